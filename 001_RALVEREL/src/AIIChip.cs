/*
 * Shows one seat's chip animation. Initialize places the chip at the seat's betting spot and
 * points its first tween at the seat's gain-chip spot. DoShow fills the pot display and sets
 * visibility, DoPlay runs the tween, and Rewind hides the chip and resets it.
 */
using DG.Tweening;
using DG.Tweening.Core.Enums;
using UnityEngine;

namespace RALVEREL
{
    public class AIIChip : UIMonoBehaviour
    {
        [SerializeField] private DOTweenAnimation _tween = null;
        [SerializeField] private GGPot _pot;

        public void Initialize(SeatLocation seatLocation)
        {
            // The chip must be positioned before the end value is computed, because
            // InverseTransformPoint converts the target into this transform's local space.
            transform.position = seatLocation.BettingChip.position;

            ((Tweener)_tween.GetTweens()[0]).ChangeEndValue(transform.InverseTransformPoint(seatLocation.GainChip.position), -1, false);
        }

        private void Reset()
        {
            _tween = GetComponent<DOTweenAnimation>();
            _pot = GetComponentInChildren<GGPot>();
        }

        public void Rewind()
        {
            SetActive(false);
            _tween.DORewind();
        }

        public void DoPlay()
        {
            // A hidden chip never animates, so only chips revealed through DoShow(true, ...) move.
            if (false == activeSelf)
                return;

            _tween.DOPlay();
        }
        public void DoShow(bool show, int clubNo, long chips, long bb)
        {
            _pot.DispChips(chips, true, false, clubNo, bb);
            SetActive(show);
        }
    }
}
