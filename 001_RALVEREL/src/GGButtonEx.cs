/*
 * Button that dims every child Image and Text, including any on the button itself, while it is
 * pressed or not interactable, and adds down, up, enter and exit events. Awake and UpdateColor
 * record each graphic's color in lists that run parallel to the component arrays. DispEffect
 * rewrites every color from those recorded values, scaling RGB by _div and keeping alpha. Pointer
 * down and up set _pressed_yn before redrawing, and SetDisable and OnEnable clear it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[AddComponentMenu("UI/GGButtonEx")]
public class GGButtonEx : Button
{
	private UnityEngine.UI.Image[] _images = null;
	private UnityEngine.UI.Text[] _texts = null;

	protected override void Awake()
	{
		base.Awake();
		// The true argument also collects graphics on inactive children, so their base colors are
		// recorded and dimmed like the rest.
		_images = GetComponentsInChildren<UnityEngine.UI.Image>(true);
		if (_images != null)
		{
			// Entry i of _img_colors belongs to _images[i], and DispEffect relies on that pairing.
			foreach(var image in _images)
				_img_colors.Add(new UnityEngine.Color(image.color.r, image.color.g, image.color.b, image.color.a));
		}
		_texts = GetComponentsInChildren<UnityEngine.UI.Text>(true);
		if (_texts != null)
		{
			foreach(var text in _texts)
				_text_colors.Add(new UnityEngine.Color(text.color.r, text.color.g, text.color.b, text.color.a));
		}
	}
	/// <summary>
	/// Re-collects the child graphics and their current colors. The colors read here become the new
	/// base values, so call it while the button shows undimmed colors.
	/// </summary>
	public void UpdateColor()
	{
		if (_images.Length > 0)
			Array.Resize(ref _images, 0);
		if (_texts.Length > 0)
			Array.Resize(ref _texts, 0);
		if (_img_colors.Count > 0)
			_img_colors.RemoveAll((x) => true);
		if (_text_colors.Count > 0)
			_text_colors.RemoveAll((x) => true);

		_images = GetComponentsInChildren<UnityEngine.UI.Image>(true);
		if (_images != null)
		{
			foreach(var image in _images)
				_img_colors.Add(new UnityEngine.Color(image.color.r, image.color.g, image.color.b, image.color.a));
		}
		_texts = GetComponentsInChildren<UnityEngine.UI.Text>(true);
		if (_texts != null)
		{
			foreach(var text in _texts)
				_text_colors.Add(new UnityEngine.Color(text.color.r, text.color.g, text.color.b, text.color.a));
		}
	}
	protected override void OnEnable()
	{
		base.OnEnable();
		_pressed_yn = false;
		DispEffect();
	}
	public override void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
	{
		base.OnPointerDown(eventData);
		mOnDown.Invoke();
		_pressed_yn = true;
		DispEffect();
	}
	public override void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
	{
		base.OnPointerUp(eventData);
		mOnUp.Invoke();
		_pressed_yn = false;
		DispEffect();
	}
	public bool IsDisable()
	{
		return (false == gameObject.GetComponent<Button>().interactable);
	}
	public override void OnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData)
	{
		base.OnPointerEnter(eventData);
		mOnPointEnter?.Invoke();
	}
	public override void OnPointerExit(UnityEngine.EventSystems.PointerEventData eventData)
	{
		base.OnPointerExit(eventData);
		mOnPointExit?.Invoke();
	}
	public void SetDisable(bool disable_yn_)
	{
		// Clearing the pressed flag means a later SetDisable(false) restores undimmed colors even
		// if the button was disabled mid-press.
		gameObject.GetComponent<Button>().interactable = !disable_yn_;
		_pressed_yn = false;
		DispEffect();
	}
	private void DispEffect()
	{
		// When disabled, RGB is scaled whether or not the button is pressed, e.g. a white
		// (1,1,1,1) graphic becomes (0.75,0.75,0.75,1).
		if(false == gameObject.GetComponent<Button>().interactable)
		{
			if (_images != null)
			{
				for (int i = 0; i < _images.Length; ++i)
					_images[i].color = new UnityEngine.Color(_img_colors[i].r * _div, _img_colors[i].g * _div, _img_colors[i].b * _div, _img_colors[i].a);
			}
			if (_texts != null)
			{
				for (int i = 0; i < _texts.Length; ++i)
					_texts[i].color = new UnityEngine.Color(_text_colors[i].r * _div, _text_colors[i].g * _div, _text_colors[i].b * _div, _text_colors[i].a);
			}
		}
		else
		{
			// When enabled, the scaling applies only while _pressed_yn is set; otherwise the
			// recorded color comes back exactly.
			if (_images != null)
			{
				for (int i = 0; i < _images.Length; ++i)
					_images[i].color = new UnityEngine.Color(_pressed_yn ? _img_colors[i].r * _div : _img_colors[i].r, _pressed_yn ? _img_colors[i].g * _div : _img_colors[i].g, _pressed_yn ? _img_colors[i].b * _div : _img_colors[i].b, _img_colors[i].a);
			}
			if (_texts != null)
			{
				for (int i = 0; i < _texts.Length; ++i)
					_texts[i].color = new UnityEngine.Color(_pressed_yn ? _text_colors[i].r * _div : _text_colors[i].r, _pressed_yn ? _text_colors[i].g * _div : _text_colors[i].g, _pressed_yn ? _text_colors[i].b * _div : _text_colors[i].b, _text_colors[i].a);
			}
		}
	}

	public UnityEngine.Events.UnityEvent onDown { get { return mOnDown; }}
	public UnityEngine.Events.UnityEvent onUp { get { return mOnUp; }}
	private UnityEngine.Events.UnityEvent mOnDown = new UnityEngine.Events.UnityEvent();
	private UnityEngine.Events.UnityEvent mOnUp = new UnityEngine.Events.UnityEvent();
	public UnityEngine.Events.UnityEvent mOnPointEnter = new UnityEngine.Events.UnityEvent();
	public UnityEngine.Events.UnityEvent mOnPointExit = new UnityEngine.Events.UnityEvent();

	bool _pressed_yn = false;
	List<UnityEngine.Color> _img_colors = new List<UnityEngine.Color>();
	List<UnityEngine.Color> _text_colors = new List<UnityEngine.Color>();
	/// <summary>
	/// Multiplier for the dimmed RGB channels; alpha is left unscaled.
	/// </summary>
	float _div = 0.75f;
}
