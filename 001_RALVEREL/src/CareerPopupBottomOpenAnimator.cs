/*
 * Slides a child object to anchored Y 0 shortly after this component is enabled, and offers a
 * coroutine that slides it down by the display's adjusted height. All timings are multiples of
 * _duration: the delay before the slide-in is 2 of them and each tween is 15, so 0.011662 × 15 ≈
 * 0.175 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

namespace RALVEREL
{
    public class CareerPopupBottomOpenAnimator : MonoBehaviour
    {
        private float _duration = 0.011662f; // 10는 6프레임
        [SerializeField]
        private GameObject _move_obj;

        private DataManager.DisplayInfo dpInfo;

        private float parent_padding_y;

        private void OnEnable()
        {
            dpInfo = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
            parent_padding_y = Mathf.Abs(_move_obj.transform.parent.GetComponent<RectTransform>().sizeDelta.y);

            StartCoroutine(MoveShowBottomScreen());
        }

        // 위치이동
        private System.Collections.IEnumerator MoveShowBottomScreen()
        {
            // MoveIn
            yield return new WaitForSeconds(_duration * 2);
            if (_move_obj != null)
            {
                // No start position is set here, so the tween runs from wherever the object sits
                // when the delay ends.
                _move_obj.transform.GetComponent<RectTransform>().DOAnchorPosY(0, _duration * 15);
            }
        }

        public System.Collections.IEnumerator MoveOutBottomScreen()
        {
            if (_move_obj != null)
            {
                // MoveOut
                _move_obj.transform.GetComponent<RectTransform>().DOAnchorPosY(-dpInfo._adjustedHeight, _duration * 15);
                yield return new WaitForSeconds(_duration * 15);
            }
        }
    }
}
