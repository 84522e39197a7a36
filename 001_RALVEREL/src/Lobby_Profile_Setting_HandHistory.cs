/*
 * Displays hand history rows in an OSA recycling scroll view and fills each row from server data.
 * The list is sized to the server's total count up front with placeholder models, and each page
 * that arrives writes its rows into place. Binding a row with a higher index than any bound so far
 * raises onChangeLastIndex, which the hand history panel uses to request the next page.
 * LobbyProfileHandHistoryItem renders one game: label and state, blind or buy-in text chosen by
 * game type, hand count, end time in the response's time zone, and either winnings or the next
 * multi-day step.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.DataHelpers;
using RALVEREL;
using static RALVEREL.lcs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    using Localization;

    public class LobbyProfileHandHistoryScroll : Com.TheFallenGames.OSA.Core.OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, LobbyProfileHandHistoryScroll.ViewHolder>
    {
        [SerializeField]
        private GameObject _noDataGo = null;

        /// <summary>
        /// Assigned in Awake before base.Awake runs. The panel sends no request while this is null.
        /// </summary>
        public SimpleDataHelper<Model> Data { get; private set; }

        public UnityEngine.Events.UnityAction<int> onChangeLastIndex;
        private int _viewLastIndex;
        /// <summary>
        /// High-water mark of bound row indexes. Every set raises onChangeLastIndex, but
        /// UpdateViewsHolder sets it only when a bound index is higher.
        /// </summary>
        public int ViewLastIndex
        {
            get => _viewLastIndex;
            set
            {
                _viewLastIndex = value;
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }

        /// <summary>
        /// One game row: the game record plus the club number and the time zone offset in minutes
        /// taken from the response.
        /// </summary>
        public class ModelData
        {
            public int clubNo;
            public P_Hnd_Hst_Game game;
            public short timeZoneMinute;
        }

        /// <summary>
        /// A placeholder keeps null data until its page arrives.
        /// </summary>
        public class Model
        {
            public ModelData data;
        }

        public class ViewHolder : BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                if (model == null)
                    return;

                // The item prefab's root needs a component deriving from Item. Placeholder rows
                // pass null data, which LobbyProfileHandHistoryItem.SetDisp ignores.
                root.GetComponent<Item>().SetDisp(model.data);
            }
        }

        public abstract class Item : MonoBehaviour
        {
            public abstract void SetDisp(ModelData model);
        }

        protected override void Awake()
        {
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }
        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // Resets the high-water mark to the page start without raising the event, so binds at
            // later indexes notify again.
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                // A total of 0 empties the list, and the no-data object is shown below.
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                var prev = Data.Count;

                // Example: an empty list with a total of 40 gets 40 empty models. If the total
                // later drops to 35, 5 models are removed from the end.
                if (prev < totalCount)
                {
                    List<Model> boxModels = new List<Model>();
                    for (int i = prev; i < totalCount; i++)
                    {
                        boxModels.Add(new Model());
                    }

                    Data.InsertItemsAtEnd(boxModels);
                }
                else if (prev > totalCount)
                {
                    Data.RemoveItemsFromEnd(prev - totalCount);
                }

                // Page rows are written from startIdx onward, so startIdx plus the page size must
                // not exceed totalCount. With startIdx 10 and 30 models, rows 10 to 39 are filled.
                for (var i = 0; i < models.Count; i++)
                {
                    Data[startIdx + i].data = models[i];
                    ForceUpdateViewsHolderIfVisible(startIdx + i);
                }
            }

            // Jumps to the top only for a first page that has rows, so loading later pages does
            // not move the view.
            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0, 0);
            }

            _noDataGo.SetActive(totalCount == 0);
        }

        /// <summary>
        /// 한 화면에 표시될 수 있는 갯수.
        /// </summary>
        /// <returns></returns>
        public int GetPageCount()
        {
            // One screen's worth of rows, computed from the item prefab. The panel requests this
            // many first and three times as many on later pages.
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

            return instance;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }
    }

    public class LobbyProfileHandHistoryItem : LobbyProfileHandHistoryScroll.Item
    {
        [SerializeField]
        private UIGameLabel _gameLabel = default;
        [SerializeField]
        private UIGameState _gameState = default;
        [SerializeField]
        private UITextResize _gameTitleText = default;
        [SerializeField]
        private Text _gameBlindNameText = default;
        [SerializeField]
        private Text _gameBlindText = default;
        [SerializeField]
        private Text _gameHandNameText = default;
        [SerializeField]
        private Text _gameHandText = default;
        [SerializeField]
        private Text _gameDateNameText = default;
        [SerializeField]
        private Text _gameDateText = default;
        [SerializeField]
        private Text _gameWinningNameText = default;
        [SerializeField]
        private Text _gameWinningText = default;
        [SerializeField]
        private Button _detailButton = default;

        [Header("MultiDay")]
        [SerializeField]
        private GameObject _multiDayObj = default;
        [SerializeField]
        private Text _multiDayText = default;


        private LobbyProfileHandHistoryScroll.ModelData _modelData;
        private bool _isBounty;

        private void Start()
        {
            _detailButton.onClick.AddListener(OnClickDetailButton);
        }

        private void OnClickDetailButton()
        {
            // Does nothing before data is set or when the game has no hands, matching the disabled
            // button state.
            if (_modelData == null || _modelData.game.hand_cnt == 0)
                return;

            var game = _modelData.game;

            FSMonoSingleton<PopupManager>.Instance.ShowHandHistoryPopup(
                -1,
                _modelData.clubNo,
                game.hand_cnt,
                game.si_no,
                game.max_seat,
                game.game_option_no,
                game.sb,
                game.bb,
                game.ante,
                game.game_name,
                false,
                false,
                string.Empty,
                game.bounty_ty,
                true);
        }

        public override void SetDisp(LobbyProfileHandHistoryScroll.ModelData modelData)
        {
            if (modelData == null)
                return;

            _modelData = modelData;

            var clubNo = _modelData.clubNo;
            var timezone = _modelData.timeZoneMinute;
            var game = _modelData.game;

            // The detail button is usable only when the hand count is nonzero.
            _detailButton.interactable = game.hand_cnt != 0;

            _gameLabel.SetSiNo(game.si_no);
            _gameLabel.SetSatelliteStage(game.satellite_stage);
            _gameState.SetDisp((_e_game_state)game.state);

            // The multi-day badge shows only for a nonzero step, but its text is set either way.
            _multiDayObj.SetActive(game.multiday_step != 0);
            _multiDayText.text = game.multiday_step.ConvertString();

            // An MTT with a positive ante takes the bounty buy-in text path below.
            _isBounty = ModuleGameType.IsMtt(game.si_no) && game.ante > 0;

            _gameTitleText.SetText(game.game_name);
            // Ring games show blinds, and all other games show a buy-in. For a buy-in, a small
            // blind of 0 or less shows as a freeroll.
            if (ModuleGameType.IsRing(game.si_no))
            {
                if (ModuleGameType.ToGame(game.si_no) == _e_game.SixPlusHo)
                {
                    _gameBlindNameText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_button_blinds_2");
                }
                else
                {
                    _gameBlindNameText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_blind_type3");
                }
                _gameBlindText.text = GlobalFunction.GetBlind(false, clubNo, game.sb, game.bb, game.ante, game.si_no);
            }
            else if (_isBounty)
            {
                _gameBlindNameText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_buyin");
                if (game.sb <= 0)
                {
                    _gameBlindText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_freeroll"));
                }
                else
                {
                    _gameBlindText.text = GlobalFunction.GetTourBuyinBounty(clubNo, game.sb, game.ante, game.bb);
                }
            }
            else
            {
                _gameBlindNameText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_buyin");
                if (game.sb <= 0)
                {
                    _gameBlindText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_freeroll"));
                }
                else
                {
                    // Example: sb 100 and bb 10 give the two DisplayCash amounts joined by " + ",
                    // while bb 0 shows only the sb amount.
                    _gameBlindText.text = string.Format("{0}{1}", GlobalFunction.DisplayCash(clubNo, game.sb), 0 < game.bb ? string.Format(" + {0}", GlobalFunction.DisplayCash(clubNo, game.bb)) : "");
                }
            }

            _gameHandNameText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hands1");
            _gameHandText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hands2"), game.hand_cnt);
            _gameDateNameText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_enddate");
            // The server end time is converted with the response's time zone minutes, formatted
            // with dashes, and passed through AddString_TimeZoneUTCIf with the same offset.
            _gameDateText.text = GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(game.end_time, timezone)), timezone);
            _gameWinningNameText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_result_winnings");

            // A game that leads to another multi-day step shows the entry label for that step
            // instead of winnings.
            if (game.multiday_next_step == tour._e_multiday_step.none)
            {
                _gameWinningText.text = GlobalFunction.DisplayWinLoseGame(false, clubNo, game.winnings);
            }
            else
            {
                _gameWinningText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_entry_to"), game.multiday_next_step.ConvertString()) ?? "";
            }
        }
    }
}
