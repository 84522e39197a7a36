/*
 * Shows a clickable bubble next to a seat in one of two forms, straddle or all-in, each with its
 * own image and text, mirrored to face the seat's side. Clicking the bubble hides it in either
 * form, while HideBubble(false) hides it only when the straddle form is showing.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

namespace RALVEREL
{
    public class PlayerSeat_StraddleBubble : UIMonoBehaviour
    {
        [SerializeField] private Button _button;
        
        [Space(10)]
        [SerializeField] private GameObject _straddleGo;
        [SerializeField] private Image _straddleImage;
        [SerializeField] private Text _straddleText;
        
        [Space(10)]
        [SerializeField] private GameObject _allinGo;
        [SerializeField] private Image _allinImage;
        [SerializeField] private Text _allinText;

        void Start()
        {
            _button.onClick.AddListener(OnClickHide);
        }
        
        public void SetRelativePos(SeatDirection direction)
        {
            // Seats on any side other than Left rotate the images 180 degrees about Y, which
            // mirrors them horizontally.
            _straddleImage.transform.localRotation = Quaternion.Euler(0f, direction == SeatDirection.Left ? 0 : 180, 0);
            _allinImage.transform.localRotation = Quaternion.Euler(0f, direction == SeatDirection.Left ? 0 : 180, 0);
        }

        public void ShowBubble(gcd._e_straddle_bubble bubbleTy, long value1, int clubNo, long bb)
        {
            SetActive(true);

            if (bubbleTy == gcd._e_straddle_bubble.straddle)
            {
                _allinGo.SetActive(false);
                _straddleGo.SetActive(true);
                _straddleText.text = GlobalFunction.DisplayGameBBChip(false, clubNo, bb, value1, _straddleText, true) ;
            }
            else
            {
                _allinGo.SetActive(true);
                _straddleGo.SetActive(false);

                // The all-in amount shows only when it is positive; zero or negative clears and
                // hides the text, so only the all-in image remains.
                if (0 < value1)
                {
                    _allinText.text = GlobalFunction.DisplayGameBBChip(false, clubNo, bb, value1, _straddleText, true);
                    _allinText.gameObject.SetActive(true);
                }
                else
                {
                    _allinText.text = string.Empty;
                    _allinText.gameObject.SetActive(false);
                }
            }
        }

        public void HideBubble(bool isAllHide)
        {
            // With isAllHide false an all-in bubble stays up, because only an active straddle
            // group lets it hide.
            if (isAllHide || _straddleGo.activeSelf)
            {
                SetActive(false);
            }
        }

        private void OnClickHide()
        {
            HideBubble(true);
        }
    }
}
