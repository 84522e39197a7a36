using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// Press-and-hold for the +/- buttons of the create-game forms: a press runs the callback once,
    /// and holding the button repeats it, first after a short delay and then at a steady rate,
    /// until the pointer is released or leaves the button.
    /// </summary>
    public class Lobby_Create_Game_Button_Event : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        const float RepeatDelay = 0.5f;
        const float RepeatInterval = 0.1f;

        UnityAction _callback;
        Coroutine _repeat;

        public void SetCallback(UnityAction callback_)
        {
            _callback = callback_;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (false == IsInteractable())
                return;

            StopRepeat();
            _callback?.Invoke();
            _repeat = StartCoroutine(Repeat());
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            StopRepeat();
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            StopRepeat();
        }

        void OnDisable()
        {
            StopRepeat();
        }

        IEnumerator Repeat()
        {
            yield return new WaitForSeconds(RepeatDelay);
            while (IsInteractable())
            {
                _callback?.Invoke();
                yield return new WaitForSeconds(RepeatInterval);
            }
            _repeat = null;
        }

        bool IsInteractable()
        {
            Selectable selectable = GetComponent<Selectable>();
            return null == selectable || selectable.IsInteractable();
        }

        void StopRepeat()
        {
            if (null != _repeat)
            {
                StopCoroutine(_repeat);
                _repeat = null;
            }
        }
    }
}
