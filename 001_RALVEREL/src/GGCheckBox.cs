/*
 * Checkbox that flips _check_yn on click and shows either the off or the on object set, with
 * optional hover and press overlays. Hover comes from pointer enter and exit, and press is polled
 * each frame from mouse button 0. DispEffect redraws on Awake, OnEnable, InitData, hover changes
 * and press changes. It uses _off_obj and _on_obj without checks, so both must be assigned.
 */
using RALVEREL;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;


[AddComponentMenu("UI/GGCheckBox")]
public class GGCheckBox : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
	[SerializeField]	public bool				 		_check_yn = false;

	[Header("FF")]
	[SerializeField]	public GameObject				_off_obj = null;
	[SerializeField]	public GameObject				_off_mouse_over_obj = null;
	[SerializeField]	public GameObject				_off_press_obj = null;
	[SerializeField]	public Text						_off_text = null;

	[Header("ON")]
	[SerializeField]	public GameObject				_on_obj = null;
	[SerializeField]	public GameObject				_on_mouse_over_obj = null;
	[SerializeField]	public GameObject				_on_press_obj = null;
	[SerializeField]	public Text						_on_text = null;

	[SerializeField]	public bool				 		_over_anim_yn = true;

	[Space]
	public UnityEvent OnClick;

	private bool									_mouse_over_yn = false;
	private bool									_pressed_yn = false;

	protected void Awake()
	{
		if (_off_mouse_over_obj.IsAssigned()) _off_mouse_over_obj.SetActive(false);
		if (_on_mouse_over_obj.IsAssigned()) _on_mouse_over_obj.SetActive(false);
		DispEffect();
	}

	public void InitData(string text_, bool check_yn_)
	{
		_check_yn = check_yn_;

		// Both labels get the same text, so this overload needs _off_text and _on_text assigned.
		_off_text.text = text_;
		_on_text.text = text_;

		DispEffect();
	}

	public void InitData(bool check_yn_)
	{
		_check_yn = check_yn_;

		DispEffect();
	}

	protected void OnEnable()
	{
		DispEffect();
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		_mouse_over_yn = true;
		DispEffect();
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		_mouse_over_yn = false;
		DispEffect();
	}

	public bool IsCheck()
	{
		return _check_yn;
	}

	private void DispEffect()
	{
		_off_obj.SetActive(_check_yn ? false : true);
		_on_obj.SetActive(_check_yn ? true : false);
		if (_over_anim_yn)
		{
			// The press overlay takes priority: when the box is hovered and held, only the press
			// objects show. When _over_anim_yn is false, the hover objects keep their last state,
			// which Awake set to hidden.
			bool active_yn = (false == _pressed_yn && _mouse_over_yn);
			if (_off_mouse_over_obj.IsAssigned()) _off_mouse_over_obj.SetActive(active_yn);
			if(_on_mouse_over_obj.IsAssigned()) _on_mouse_over_obj.SetActive(active_yn);
		}
		if (_off_press_obj.IsAssigned()) _off_press_obj.SetActive(_pressed_yn);
		if (_on_press_obj.IsAssigned()) _on_press_obj.SetActive(_pressed_yn);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// Flips the value and notifies listeners without calling DispEffect, so the on and off
		// objects change at the next redraw.
		_check_yn = !_check_yn;
		OnClick?.Invoke();
	}

	private void Update()
	{
		bool prev_yn = _pressed_yn;
		// A press counts only while the pointer is over the box; leaving while the button is held
		// clears it.
		if (_mouse_over_yn)
			_pressed_yn = UnityEngine.Input.GetMouseButton(0);
		else
			_pressed_yn = false;
		if(prev_yn != _pressed_yn)
		{
			DispEffect();
		}
	}
}
