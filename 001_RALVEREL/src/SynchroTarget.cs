/*
 * Receives a size for one axis and applies it to its own RectTransform with the current anchors,
 * after adding its margin and raising it to its minimum.
 */
using UnityEngine;

namespace RALVEREL
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public class SynchroTarget : MonoBehaviour
    {
        [SerializeField]
        private RectSize _min;

        [SerializeField]
        private RectSize _margin;

        private RectTransform _rectTransformCache;
        public RectTransform RectTransform
        {
            get
            {
                if (_rectTransformCache == null)
                {
                    _rectTransformCache = GetComponent<RectTransform>();
                }

                return _rectTransformCache;
            }
        }

        public void Synchro(RectTransform.Axis axis, float size)
        {
            // Example: size 200, margin width 10 and min width 250 give max(210, 250) = 250.
            RectTransform.SetSizeWithCurrentAnchors(axis, axis == RectTransform.Axis.Horizontal ? Mathf.Max(size + _margin.width, _min.width) : Mathf.Max( size +  _margin.height, _min.height));
        }
    }
}
