/*
 * Slides a full-screen panel in from the right and back out again, raising UnityEvents when each
 * slide ends. Awake turns off the panel's Lean drag, snap and swipe components. MoveShowFullScreen
 * places the panel one adjusted display width to the right and updates the loading UI through
 * PopupManager. After a short wait it tweens the panel's local X to 0 and fires onMoveEnd when the
 * tween completes. MoveOutFullScreen tweens the panel back out by that width and fires onOutEnd
 * after waiting the tween length. Both are coroutines, and the caller must start them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class FullScreenPanelOpenAnimator : UIMonoBehaviour
    {
        public float _wait_duration = 0.023324f; // 1.4는 0프레임

        public float _move_duration2 = 0.17493f; // 10는 아웃너머 12프레임

        [SerializeField]
        private GameObject _move_obj;

        [SerializeField]
        private UnityEvent _e_move_end = new UnityEvent();
        public UnityEvent onMoveEnd => _e_move_end;

        [SerializeField]
        private UnityEvent _e_out_end = new UnityEvent();
        public UnityEvent onOutEnd => _e_out_end;

        private DataManager.DisplayInfo _dpInfo;

        /// <summary>
        /// Loads the DisplayInfo table on first read and caches it; if the cast yields null, the
        /// next read fetches it again.
        /// </summary>
        private DataManager.DisplayInfo dpInfo
        {
            get
            {
                if (_dpInfo == null)
                {
                    _dpInfo = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
                }

                return _dpInfo;
            }
        }

        void Awake()
        {
            // Any Lean drag, snap and swipe components on the panel start disabled as soon as the
            // component loads.
            SetActiveLean(false);
        }

        void Reset()
        {
            // Unity calls Reset when the component is added or reset in the editor, so the panel
            // target defaults to this GameObject.
            this._move_obj = gameObject;
        }

        void SetActiveLean(bool active)
        {
    		// Each Lean component is optional; TryGetComponent skips any that are missing.
    		if( _move_obj.TryGetComponent( out Lean.Gui.LeanDrag leanDrag ) )
                leanDrag.enabled	= active;
    	
    		if( _move_obj.TryGetComponent( out Lean.Gui.LeanSnap leanSnap ) ) 
                leanSnap.enabled	= active;

    		if( _move_obj.TryGetComponent( out Lean.Gui.LeanSwipe leanSwipe ) ) 
                leanSwipe.enabled	= active;
        }

        public IEnumerator MoveShowFullScreen()
        {
            // MoveIn
            (_move_obj.transform as RectTransform).anchoredPosition = new Vector2(dpInfo._adjustedWidth, 0);

            PopupManager.Instance.HideLoadingUI_NetworkWait(true);
            PopupManager.Instance.ShowLoading(false, true, string.Empty, true);

            // If no panel is assigned, the coroutine ends here without tweening, and onMoveEnd
            // never fires.
            if (!_move_obj.IsAssigned())
            {
                yield break;
            }

            yield return Yielders.WaitForSeconds(_wait_duration);

            // The coroutine returns right after starting the tween; onMoveEnd is raised from the
            // tween's OnComplete.
            _move_obj.transform.DOLocalMoveX(0, _move_duration2)
                .OnComplete(OnAniEndMoveIn);
        }

        void OnAniEndMoveIn()
        {
            _e_move_end?.Invoke();
        }

        // 작업 순서상 바로나오면 팝업이 초기값으로 이동하기 저에 출력되는 문제로 재생 느리면 바로 끝 시키기
        public void SetMoveEnd()
        {
            (_move_obj.transform as RectTransform).localPosition = Vector2.zero;
        }

        public IEnumerator MoveOutFullScreen()
        {
            if (!_move_obj.IsAssigned())
            {
                yield break;
            }

            // MoveOut
            _move_obj.transform.DOLocalMoveX(dpInfo._adjustedWidth, _move_duration2);
            // onOutEnd is raised after a wait of the same length as the tween, not from the
            // tween's completion.
            yield return Yielders.WaitForSeconds(_move_duration2);

            onOutEnd?.Invoke();
        }
    }
}
