/*
 * Slides a popup's child object up from below its own bottom edge each time this component is
 * enabled, and slides it back down on request. OnEnable starts the show coroutine, which places
 * the object one rect-height below rest and tweens its anchored Y to 0 with DOTween. SetMoveEnd
 * snaps it to rest and stops that coroutine. MoveOut starts the hide coroutine at most once at a
 * time, using _close_coroutine as the guard, and hands false to the callback once the slide-out
 * time has passed.
 */
using UnityEngine;

using DG.Tweening;

namespace RALVEREL
{
    public class BottomPopupOpenAnimator : MonoBehaviour
    {
        /// <summary>
        /// Seconds the show coroutine waits after starting the slide-in tween; the tween keeps
        /// running on its own after the coroutine ends.
        /// </summary>
        public float _wait_duration = 0.023324f; // 1.4는 아웃너머 2프레임

        /// <summary>
        /// Length in seconds of both the slide-in and the slide-out tween; MoveOutBottomScreen also
        /// waits exactly this long before calling back.
        /// </summary>
        public float _move_duration = 0.17493f; // 10는 아웃너머 12프레임

        [SerializeField]
        private GameObject _move_obj;

        private DataManager.DisplayInfo dpInfo;

        /// <summary>
        /// Handle of the show coroutine, kept so SetMoveEnd and OnDisable can stop it.
        /// </summary>
        private Coroutine _coroutine;

        public delegate void OnMoveHideEnd(bool auto_close_);
        private OnMoveHideEnd _callback;

        /// <summary>
        /// Non-null while a hide coroutine runs; MoveOut returns early then, so a second call
        /// during the slide-out is dropped.
        /// </summary>
        private Coroutine _close_coroutine;

        private void OnEnable()
        {
            dpInfo = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;

            // Runs on every enable, so each time the popup is shown again the slide-in replays
            // from the hidden position.
            _coroutine = StartCoroutine(MoveShowBottomScreen());
        }

        private void OnDisable()
        {
            // Clears the guard so a MoveOut after the popup is shown again is not rejected by a
            // stale handle.
            _close_coroutine = null;
            if (_coroutine != null)
            {
                StopCoroutine(_coroutine);
            }
        }

        // 위치이동
        private System.Collections.IEnumerator MoveShowBottomScreen()
        {
            // 밑으로 숨김처리하는위치
            _move_obj.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -_move_obj.GetComponent<RectTransform>().rect.height);

            // MoveIn
            if (_move_obj != null)
            {
                // With a rect height of 400, the object starts at y = -400 and reaches 0 after
                // _move_duration seconds.
                _move_obj.transform.GetComponent<RectTransform>().DOAnchorPosY(0, _move_duration);
                yield return new WaitForSeconds(_wait_duration);
            }
        }

        // 작업 순서상 바로나오면 팝업이 초기값으로 이동하기 저에 출력되는 문제로 재생 느리면 바로 끝 시키기
        public void SetMoveEnd()
        {
            // Keeps the current x and moves only y to its resting 0.
            _move_obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(_move_obj.GetComponent<RectTransform>().anchoredPosition.x, 0.0f);
            if (_coroutine != null)
            {
                StopCoroutine(_coroutine);
            }
        }

        public void MoveOut(OnMoveHideEnd callback_)
        {
            if (_close_coroutine != null)
            {
                // coroutine 구동 중 호출 예외처리
                return;
            }

            _callback = callback_;

            _close_coroutine = StartCoroutine(MoveOutBottomScreen(callback_));
        }

        public System.Collections.IEnumerator MoveOutBottomScreen(OnMoveHideEnd callback_)
        {
            if (_move_obj != null)
            {
                // MoveOut
                _move_obj.transform.GetComponent<RectTransform>().DOAnchorPosY(-_move_obj.GetComponent<RectTransform>().rect.height, _move_duration);
                // The callback fires only after the full tween length has elapsed, so the popup is
                // already off-screen.
                yield return new WaitForSeconds(_move_duration);
            }

            // Cleared before the callback runs, so the callback itself can call MoveOut again.
            _close_coroutine = null;
            callback_(false);
        }
    }
}
