using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Slide animator of popups shown at the top of the screen: on enable the object comes down
    /// from above its top edge; MoveOutBottomScreen sends it back up and ends when it is gone.
    /// </summary>
    public class TopPopupOpenAnimator : MonoBehaviour
    {
        public float _move_duration = 0.17493f;

        [SerializeField] private GameObject _move_obj;

        private Coroutine _coroutine;

        RectTransform MoveRect => (_move_obj != null ? _move_obj : gameObject).GetComponent<RectTransform>();

        void OnEnable()
        {
            _coroutine = StartCoroutine(MoveShowTopScreen());
        }

        void OnDisable()
        {
            if (_coroutine != null) StopCoroutine(_coroutine);
        }

        IEnumerator MoveShowTopScreen()
        {
            var rt = MoveRect;
            if (rt == null) yield break;
            rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, rt.rect.height);
            rt.DOAnchorPosY(0, _move_duration);
            yield return new WaitForSeconds(_move_duration);
        }

        public IEnumerator MoveOutBottomScreen()
        {
            var rt = MoveRect;
            if (rt == null) yield break;
            rt.DOAnchorPosY(rt.rect.height, _move_duration);
            yield return new WaitForSeconds(_move_duration);
        }
    }
}
