/*
 * MonoBehaviour base for UI objects that caches its RectTransform and toggles the GameObject only
 * when the active state actually changes.
 */
using UnityEngine;

namespace RALVEREL
{
    public class UIMonoBehaviour : MonoBehaviour
    {
        RectTransform _rectTransform;
        public RectTransform rectTransform {
            get
            {
                if (_rectTransform == null)
                {
                    // The as cast yields null on a plain Transform, and in that case the lookup
                    // repeats on every access.
                    _rectTransform = transform as RectTransform;
                }
                return _rectTransform;            }
        }

        public bool activeSelf => gameObject.activeSelf;

        public virtual void SetActive(bool active)
        {
            if (gameObject.activeSelf == active)
            {
                return;
            }

            gameObject.SetActive(active);
        }
    }
}
