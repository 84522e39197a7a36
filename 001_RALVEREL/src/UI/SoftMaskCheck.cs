/*
 * Watches the screen size every frame and, after it changes, turns the soft mask off and on around
 * a forced canvas update so the mask is rebuilt for the new resolution. A resize that comes within
 * 0.2 seconds of the previous one restarts the delay, so a burst of resizes triggers only one
 * rebuild after the last.
 */
using System.Collections;
using Coffee.UISoftMask;
using UnityEngine;

namespace UI
{
    [RequireComponent(typeof(SoftMask))]
    public class SoftMaskCheck : MonoBehaviour
    {
        [SerializeField] private SoftMask _mask;
        private int _width;
        private int _height;
        private Coroutine _coroutine;

        private void Start()
        {
            _width = Screen.width;
            _height = Screen.height;
        }

        private void Reset()
        {
            _mask = GetComponent<SoftMask>();
        }

        private void OnDisable()
        {
            if (_coroutine != null)
                StopCoroutine(_coroutine);
        }

        private void Update()
        {
            if (_width != Screen.width || _height != Screen.height)
            {
                _width = Screen.width;
                _height = Screen.height;
                if (_coroutine != null)
                    StopCoroutine(_coroutine);
                _coroutine = StartCoroutine(UpdateMask());
            }
        }

        private IEnumerator UpdateMask()
        {
            yield return new WaitForSeconds(0.2f);
            // Cleared before the toggle so that Update and OnDisable treat the rebuild as no
            // longer pending.
            _coroutine = null;
            _mask.enabled = false;
            Canvas.ForceUpdateCanvases(); 
            _mask.enabled = true;
        }
    }
}
