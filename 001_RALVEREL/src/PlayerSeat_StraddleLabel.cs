/*
 * Marks a straddling seat with a label on its left or right side. Refresh shows it only when the
 * seat exists and reports IsStraddle, and a null seat hides it. SetRelativePos picks the side
 * object and leaves both as they were for any direction other than Left or Right.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

namespace RALVEREL
{
    public class PlayerSeat_StraddleLabel : UIMonoBehaviour
    {
        [SerializeField] private GameObject _leftObj;
        [SerializeField] private GameObject _rightObj;

        public void SetRelativePos(SeatDirection direction)
        {
            switch (direction)
            {
                case SeatDirection.Left:
                    _leftObj.SetActive(true);
                    _rightObj.SetActive(false);
                    break;
                case SeatDirection.Right:
                    _leftObj.SetActive(false);
                    _rightObj.SetActive(true);
                    break;
            }
        }
        
        public void Refresh(SeatInfo seatInfo)
        {
            SetActive(seatInfo?.IsStraddle ?? false);
        }
    }
}
