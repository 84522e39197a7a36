/*
 * Horizontal picker for card style. The scroll holds three style entries, and _selectCardIdx
 * tracks the chosen one from snapping, scroll edges and the left and right buttons. Show sets the
 * starting index, and Start, a coroutine, builds the list one frame later, scrolls to that index
 * and hooks up the events. TableSetting2Popup reads SelectCardIdx when the user confirms.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Com.TheFallenGames.OSA.Core;

namespace RALVEREL
{
    public class TableSettingPanel : BasePanel
    {
        [Space(10)]
        [SerializeField] protected TableSettingScroll _scroll = null;

        [SerializeField] private Button _leftButton;
        [SerializeField] private Button _rightButton;

        [SerializeField] protected Snapper8 _snap = null;

        private int _selectCardIdx;
        public int SelectCardIdx => _selectCardIdx;

        public override void Init(int clubNo)
        {
            base.Init(clubNo);

            _clubNo = clubNo;
        }
        
        /// <summary>
        /// The yield delays setup by one frame; after that, the list is built and scrolled to
        /// whatever _selectCardIdx holds.
        /// </summary>
        IEnumerator Start()
        {
            yield return null;
            
            ResetScroll(_selectCardIdx);
            SetScrollButton();

            _scroll.ScrollPositionChanged += (pos) =>
            {
                // Only the ends are handled here: a position at or below 0 selects the first
                // style, and one at or above 1 selects the last. Positions in between are left to
                // the snapper.
                if (pos <= 0f)
                {
                    _selectCardIdx = 0;
                    SetScrollButton();
                    return;
                }
                
                if (pos >= 1f)
                {
                    _selectCardIdx = _scroll.Data.Count - 1;
                    SetScrollButton();
                }
            };
            
            _snap.SnappingEndedOrCancelled += () =>
            {
                // The item nearest the middle after snapping becomes the selection; the out value
                // is discarded.
                var vh = _snap.GetMiddleVH(out float useless);
                
                _selectCardIdx = vh.ItemIndex;
                SetScrollButton();
            };

            _leftButton.onClick.AddListener(() =>
            {
                // Stops at index 0 so the selection never goes negative; the button state updates
                // before the smooth scroll starts.
                if (_selectCardIdx == 0)
                {
                    return;
                }
                _selectCardIdx--;
                SetScrollButton();
                
                _scroll.SmoothScrollTo(_selectCardIdx, 0.1f);
            });

            _rightButton.onClick.AddListener(() =>
            {
                // Stops at the last item so the index never passes the end of the data.
                if (_selectCardIdx == _scroll.Data.Count - 1)
                {
                    return;
                }
                _selectCardIdx++;
                SetScrollButton();
                _scroll.SmoothScrollTo(_selectCardIdx, 0.1f);
            });
        }

        private void SetScrollButton()
        {
            // With three styles, index 0 disables left only, index 2 disables right only, and
            // index 1 enables both.
            _leftButton.interactable = (_selectCardIdx > 0);
            _rightButton.interactable = (_selectCardIdx < _scroll.Data.Count - 1);
        }
        
        /// <summary>
        /// Only stores the index; the scroll itself is positioned by ResetScroll in Start.
        /// </summary>
        public void Show(int cardIdx)
        {
            base.Enter();

            _selectCardIdx = cardIdx;
        }

        private void ResetScroll(int cardIdx)
        {
            // Nothing is built while the scroll has no data list.
            if(null == _scroll.Data)        return;
            
            // The list always holds exactly three styles, 0 to 2, which also bounds the index the
            // buttons can reach.
            var data = new System.Collections.Generic.List<TableSettingScroll.ModelData>();
            data.Add(new TableSettingScroll.ModelData { styleIdx = 0 });
            data.Add(new TableSettingScroll.ModelData { styleIdx = 1 });
            data.Add(new TableSettingScroll.ModelData { styleIdx = 2 });
            
            _scroll.SetDisp(data.Count, 0, data);
            _scroll.ScrollTo(cardIdx, 0, 0);
        }
    }
}
