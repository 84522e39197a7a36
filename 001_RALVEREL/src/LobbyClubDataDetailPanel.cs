/*
 * Base for club data detail panels that show a game header and a paged ranking list. Subclasses do
 * the requests and handle the responses. Init stores the club, table option and game type, styles
 * the game type label, calls SendMain and then restarts the list. When the scroll reports a last
 * index at or past the number of rows received, SendListUpdate fetches the next page from that
 * point. The filter popup picks the sort field that FilterType passes on, and each new pick
 * restarts the list.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace RALVEREL
{
    public abstract class LobbyClubDataDetailPanel : MonoBehaviour
    {
        [SerializeField]
        protected LobbyClubDataDetailScroll _scroll;

        /// <summary>
        /// Count of rows received so far, which is also where the next page starts.
        /// </summary>
        protected int _recvDataIdx = 0;
        /// <summary>
        /// Start index of the last list request. A value of -1 means none was sent, so a request
        /// from 0 is never skipped.
        /// </summary>
        protected int _sendDataIdx = -1;

        [SerializeField]
        protected UITextResize _gameTitleText;
        [SerializeField]
        protected Text _gameTypeText;
        [SerializeField]
        protected UIGameState _gameState;

        protected int _clubNo;
        protected int _tableOptionNo;
        protected _e_si_no _siNo;

        [SerializeField]
        protected Button _filterButton;
        [SerializeField]
        protected Text _filterText;
        protected FilterInfo _filter;
        private int _selectFilterIdx = 0;

        public abstract void SendListUpdate(int startIdx);
        public abstract void ResDataInfo(hs_network.pk_encoder pk);
        public abstract void SendMain();

        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;

            _filterButton.onClick.AddListener(OnClickFilter);
        }

        private void OnChangeLastIndex(int lastIndex)
        {
            // Example: with 20 rows received, a last index of 19 returns here, while 20 asks for
            // rows from 20.
            if (_recvDataIdx > lastIndex)
            {
                return;
            }

            SendListUpdate(_recvDataIdx);
        }

        public void Init(int clubNo, int tableOptionNo, _e_si_no siNo)
        {
            gameObject.SetActive(true);

            _clubNo = clubNo;
            _tableOptionNo = tableOptionNo;
            _siNo = siNo;

            _gameTypeText.color = GlobalFunction.GetColor(Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(_siNo, true, true).COMMON_TEXT);
            _gameTypeText.text = ModuleGameType.ToGameString_List(_siNo);

            // Rebuilds the label's layout now, so its size matches the new text in this frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(_gameTypeText.rectTransform);

            SendMain();

            ResetScroll();
        }

        private void ResetScroll()
        {
            if (_scroll.Data == null)
            {
                return;
            }

            if (_scroll.IsInitialized)
            {
                _scroll.Data.RemoveItems(0, _scroll.Data.Count, false);
                _scroll.Refresh();
            }

            // Clearing this first keeps SendListUpdate(0) from being skipped as a repeat of an
            // earlier first-page request.
            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        protected string FilterType
        {
            get
            {
                // Uses the selected filter entry's etc value as the sort field. With no filter, or
                // an index past its entries, it falls back to "fee".
                if (_filter != null && _selectFilterIdx < _filter.data.Length)
                {
                    return (string)_filter.data[_selectFilterIdx].etc;
                }
                return "fee";
            }
        }

        private void OnClickFilter()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filter, _selectFilterIdx, OnCompleteSelect, ETheme.Dark);
        }

        private void OnCompleteSelect(int idx)
        {
            // The label and index change before ResetScroll, so the restarted list is requested
            // with the new sort field.
            _filterText.text = _filter.data[idx].ToString();
            _selectFilterIdx = idx;
            ResetScroll();
        }
    }
}
