/*
 * Extends the Unity Button with a press overlay and a colour swap that follow pointer state. Awake
 * finds a child Image named dim or release in any of three casings, stretches it over the button
 * and hides it, then records the starting colours of the assigned image and text. Each pointer
 * handler updates the down or rollover flag and calls DispEffect, which redraws everything from
 * those flags and the interactable state, so the visuals never depend on the order of events.
 * onDown and onUp expose events raised on press and release.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// A button component that handles press visual effects and callbacks.
/// Extends Unity's built-in Button component.
/// </summary>
[AddComponentMenu("UI/GGButton")]
public class GGButton : Button {
    /// <summary>
    /// Optional image and text recoloured by DispEffect; either may be left empty.
    /// </summary>
    [SerializeField]
    public Image _images;

    [SerializeField]
    public Text _texts;

    private UnityEvent mOnDown = new UnityEvent();
    private UnityEvent mOnUp = new UnityEvent();

    GameObject _active_obj = null;
    GameObject _rollover_obj = null;

    /// <summary>
    /// Colours applied to _images and _texts while the button is not interactable.
    /// </summary>
    private Color _img_color = RALVEREL.GlobalFunction.GetColor("#7C7C7C");
    private Color _text_color = RALVEREL.GlobalFunction.GetColor("#636363");

    /// <summary>
    /// Colours captured in Awake and restored whenever the button is interactable again.
    /// </summary>
    private Color _img_backup_color = Color.black;
    private Color _text_backup_color = Color.black;

    bool _btn_down_yn = false;
    bool _rollover_yn = false;

    /// <summary>
    /// Awake 시점에 visual 이펙트 관련 부분을 준비
    /// </summary>
    protected override void Awake() {
        base.Awake();

        // Passing true includes inactive children, so an overlay that starts hidden is still
        // found; if several children match, the last one becomes _active_obj.
        var imgs = base.GetComponentsInChildren<Image>(true);

        if(imgs != null) {
            foreach (var img in imgs) {
                if (img.gameObject.name == "dim" ||
                    img.gameObject.name == "Dim" ||
                    img.gameObject.name == "DIM" ||
                    img.gameObject.name == "Release" ||
                    img.gameObject.name == "release" ||
                    img.gameObject.name == "RELEASE") {
                    // Keeps the overlay's RGB but forces a fixed alpha, and the anchor and offset
                    // changes stretch it to cover the button exactly.
                    img.color = new Color(img.color.r, img.color.g, img.color.b, 0.15686275f);

                    img.GetComponent<RectTransform>().anchorMin = Vector2.zero;
                    img.GetComponent<RectTransform>().anchorMax = Vector2.one;
                    img.GetComponent<RectTransform>().offsetMin = Vector2.zero;
                    img.GetComponent<RectTransform>().offsetMax = Vector2.zero;
                    _active_obj = img.gameObject;
                }
            }
        }

        // Colours are captured here, before OnEnable runs DispEffect, so the saved values are the
        // designer's colours and not the disabled ones.
        if (null != _images) {
            _img_backup_color = _images.color;
        }

        if (null != _texts) {
            _text_backup_color = _texts.color;
        }

        if (null != _active_obj) {
            _active_obj.SetActive(false);
        }

        if (null != _rollover_obj) {
            _rollover_obj.SetActive(false);
        }

    }

    protected override void OnEnable() {
        base.OnEnable();

        DispEffect();
    }

    public void SetInteractable(bool interactable_yn_) {
        gameObject.GetComponent<Button>().interactable = interactable_yn_;
        DispEffect();
    }

    public override void OnPointerDown(PointerEventData eventData) {
        base.OnPointerDown(eventData);

        // onDown fires even on a non-interactable button; only the pressed visual is gated by
        // interactable.
        mOnDown.Invoke();

        if (gameObject.GetComponent<Button>().interactable) {
            _btn_down_yn = true;
            DispEffect();
        }
    }

    public override void OnPointerUp(PointerEventData eventData) {
        base.OnPointerUp(eventData);

        mOnUp.Invoke();

        _btn_down_yn = false;
        DispEffect();
    }

    public override void OnPointerEnter(PointerEventData eventData) {
        base.OnPointerEnter(eventData);

        if (gameObject.GetComponent<Button>().interactable) {
            _rollover_yn = true;
            DispEffect();
        }
    }

    public override void OnPointerExit(PointerEventData eventData) {
        base.OnPointerExit(eventData);

        _rollover_yn = false;
        DispEffect();
    }

    private void DispEffect() {
        if(false == gameObject.GetComponent<Button>().interactable) {
            if (_active_obj != null)
                _active_obj.SetActive(false);

            if (_rollover_obj != null)
                _rollover_obj.SetActive(false);

            if (null != _images) {
                _images.color = _img_color;
            }

            if (null != _texts) {
                _texts.color = _text_color;
            }
        }
        else {
            // A press hides the rollover: with both flags set, only the active overlay shows.
            bool active_yn = _btn_down_yn;
            bool rollover_yn = false;

            if (!active_yn) {
                rollover_yn = _rollover_yn;
            }

            if (_active_obj != null)
                _active_obj.SetActive(active_yn);

            if (_rollover_obj != null)
                _rollover_obj.SetActive(rollover_yn);

            if (null != _images) {
                _images.color = _img_backup_color;
            }

            if (null != _texts) {
                _texts.color = _text_backup_color;
            }
        }
    }

    /// <summary>
    /// Event invoked when the button is pressed down.
    /// </summary>
    public UnityEvent onDown { get { return mOnDown; } }

    /// <summary>
    /// Event invoked when the button press is released.
    /// </summary>
    public UnityEvent onUp { get { return mOnUp; } }
}
