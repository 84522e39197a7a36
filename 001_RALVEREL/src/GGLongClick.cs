using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Handles short click, long press (hold), and mouse-over long press input via EventSystem pointer events.
/// </summary>
public class GGLongClick : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerEnterHandler {
    [SerializeField]
    [Tooltip("How long must pointer be down on this object to trigger a long press")]
    private float holdTime = 1f;

    [SerializeField]
    private bool _use_mouse_over_yn;

    public UnityEvent OnClick;
    public UnityEvent OnLongClick;
    public UnityEvent OnLongClickEnd;

    bool _click = false;
    bool _long_click = false;

    //+ IBeginDragHandler, IDragHandler, IEndDragHandler 인터페이스
    public virtual void OnBeginDragCancellable() {

    }

    public virtual void OnDragCancellable() {

    }

    public virtual void OnEndDragCancellable() {

    }
    //- IBeginDragHandler, IDragHandler, IEndDragHandler 인터페이스

    //+ IBeginDragHandler, IDragHandler, IEndDragHandler 인터페이스 구현
    public void OnBeginDrag(PointerEventData eventData) {
        OnBeginDragCancellable();
    }

    public void OnDrag(PointerEventData eventData) {
        OnDragCancellable();
    }

    public void OnEndDrag(PointerEventData eventData) {
        OnEndDragCancellable();
    }
    //- IBeginDragHandler, IDragHandler, IEndDragHandler 인터페이스 구현

    //+ IPointerDownHandler, IPointerUpHandler 인터페이스 구현
    public void OnPointerDown(PointerEventData eventData) {
        // Ignores a second down while one press is already tracked.
        if (_click)
            return;

        // Ends any long press left over from a previous interaction before starting a new one.
        EndLongClickInvoke();

        _click = true;

        if (false == _use_mouse_over_yn) {
            // In hold mode the long press fires after holdTime seconds unless up or exit cancels
            // it.
            Invoke("OnLongPress", holdTime);
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        _click = false;

        CancelInvoke("OnLongPress");

        // Only one of OnClick and OnLongClickEnd fires per release. _long_click is cleared here,
        // so the next down's EndLongClickInvoke does not raise OnLongClickEnd again.
        if (_long_click) {
            OnLongClickEnd.Invoke();
            _long_click = false;
        }
        else
            OnClick.Invoke();
    }
    //- IPointerDownHandler, IPointerUpHandler 인터페이스 구현

    //+ IPointerEnterHandler, IPointerExitHandler 인터페이스 구현
    public void OnPointerEnter(PointerEventData eventData) {
        // In mouse-over mode entering the object starts the long press at once, without a press.
        if(_use_mouse_over_yn) {
            if(false == _long_click)
                OnLongPress();
        }
    }

    public void OnPointerExit(PointerEventData eventData) {
        if (_use_mouse_over_yn) {
            EndLongClickInvoke();
        }
        else {
            CancelInvoke("OnLongPress");
        }
    }
    //- IPointerEnterHandler, IPointerExitHandler 인터페이스 구현

    private void OnLongPress() {
        _long_click = true;
        OnLongClick.Invoke();
    }

    /// <summary>
    /// Resets press state; OnLongClickEnd fires only if a long press was active.
    /// </summary>
    public void EndLongClickInvoke() {
        _click = false;

        CancelInvoke("OnLongPress");

        if (_long_click) {
            OnLongClickEnd.Invoke();
            _long_click = false;
        }
    }
}
