/*
 * Drives the per-seat AIIChip objects for a table. Initialized binds each chip to its seat
 * locations and then clears everything. DOShow and DOPlay convert a server seat index into a
 * display index through the table info and forward the call to that chip. DOWaitShow stores
 * whether a turn follows; if so, it sets the table's socket command async flag before playing
 * "wait_show". The animation callbacks carry the sequence on: OnCompleteShow plays every chip and
 * continues with "wait_turn" when flagged, and OnComplete hides the chips and clears the async
 * flag.
 */
using DG.Tweening;
using UnityEngine;

namespace RALVEREL
{
    public class AIIDotweenAnimation : MonoBehaviour
    {
        [SerializeField] private AIIChip[] _aiiChips = null;

        private int _club_no = -1;
        private NHPLOGameTable _table = null;
        /// <summary>
        /// Set by DOWaitShow and read by OnCompleteShow to decide whether "wait_turn" follows; the
        /// round-end and stage-clear resets set it to false.
        /// </summary>
        private bool _turn_yn = false;

        public void Initialized(int club_no_, NHPLOGameTable table_, SeatLocationGroup seatLocationGroup, int seatCount_)
        {
            _club_no = club_no_;
            _table = table_;

            // Only the first seatCount_ chips are bound, so seatCount_ must not exceed the length
            // of _aiiChips.
            for (int i = 0; i < seatCount_; ++i)
                _aiiChips[i].Initialize(seatLocationGroup[i]);

            ClearData();
        }
        
        public void RewindChips()
        {
            foreach (AIIChip chip in _aiiChips)
                chip.Rewind();
        }

        public void ClearData()
        {
            GetComponent<DOTweenAnimation>().DORewind();
            RewindChips();
        }

        #region DOTween Interface
        public void DOPlay(int seat_idx_)
        {
            int display_idx = GetDisplaySeatIdx(seat_idx_);
            // -1 comes back when the table has no TableInfo, and the call is then ignored.
            if (-1 == display_idx)
            {
                return;
            }
            _aiiChips[display_idx].DoPlay();
        }

        public void DOShow(int seat_idx_, long chips_, long bb_, bool show_ = false)
        {
            int display_idx = GetDisplaySeatIdx(seat_idx_);
            if (-1 == display_idx)
            {
                return;
            }

            _aiiChips[display_idx].DoShow(show_, _club_no, chips_, bb_);
        }

        public void DOWaitShow(bool turn_yn_)
        {
            _turn_yn = turn_yn_;

            if (_turn_yn)
            {
                // Set to true here and back to false in OnComplete.
                LazySingleton<SocketManager>.Instance.Command.SetAsync(_table.GetGCKey(), true);
            }

            // Scoped to this gameObject's tweens with id "wait_show", whose completion is expected
            // to call OnCompleteShow.
            DG.Tweening.DOTween.Play(gameObject, "wait_show");
        }
        #endregion

        private int GetDisplaySeatIdx(int seat_idx_)
        {
            TableInfo tableInfo = (_table.GetTableInfo());
            if (null == tableInfo)
            {
                return -1;
            }

            return tableInfo.ToDisplaySeatIndex(seat_idx_);
        }

        #region Animation call-back
        public void OnCompleteShow()
        {
            foreach (AIIChip chip in _aiiChips)
                chip.DoPlay();

            if (_turn_yn)
            {
                // Unlike "wait_show", this plays every tween with the id "wait_turn", not only
                // those on this object.
                DOTween.Play("wait_turn");
            }
        }

        public void OnCompleteChipPayout(int display_seat_idx_)
        {
            _table.DisplayPlayerChip(display_seat_idx_);

            // After the payout target seat's chip display is refreshed, every chip is hidden, not
            // just the paying seat's.
            foreach (AIIChip chip in _aiiChips)
                chip.SetActive(false);
        }

        public void OnComplete()
        {
            foreach (AIIChip chip in _aiiChips)
                chip.SetActive(false);

            LazySingleton<SocketManager>.Instance.Command.SetAsync(_table.GetGCKey(), false);
        }

        public void ClearRoundEnd()
        {
            _turn_yn = false;
            ClearData();
        }

        public void OnStageClear()
        {
            _turn_yn = false;
            ClearData();
        }
        #endregion
    }
}
