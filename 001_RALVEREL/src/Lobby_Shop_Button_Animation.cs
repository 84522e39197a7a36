/*
 * A Button subclass that gives press feedback to every Image and Text on itself and its
 * descendants: pressing darkens their colours and drops the texts 3 units, and releasing restores
 * them. Awake captures the components once and records their starting colours and text heights in
 * lists that line up by index with the arrays. DispEffect reads those lists when the pointer goes
 * down or up and when the button is re-enabled. Extra down and up events fire alongside the usual
 * button handling.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System.Collections.Generic;

public class Lobby_Shop_Button_Animation : Button {
    private UnityEngine.UI.Image[] _images; // 自コンポーネント + 子孫で登録
	private UnityEngine.UI.Text[] _texts; // 自コンポーネント + 子孫で登録

	//--------------------------------------------------------------
	// Event
	//--------------------------------------------------------------
	private UnityEvent mOnDown = new UnityEvent();
	private UnityEvent mOnUp = new UnityEvent();

	private bool _pressed_yn = false;

	/// <summary>
	/// These hold baselines captured in Awake, one entry per element of _texts or _images in the
	/// same order. DispEffect indexes them with the array index, so the arrays must not be replaced
	/// after Awake.
	/// </summary>
	private List<float> _y_positions = new List<float>();
	private List<Color> _image_color = new List<Color>();
	private List<Color> _font_color = new List<Color>();

	// ====================================================
	/// <summary>
	/// 初期化
	/// </summary>
	protected override void Awake()
	{
		base.Awake ();

		// Passing true also collects inactive children, so hidden elements still get a baseline
		// slot.
		_images = this.GetComponentsInChildren<Image> (true);
		_texts = this.GetComponentsInChildren<Text> (true);

		if (_texts != null) {
			foreach (var item in _texts) {
				_y_positions.Add (item.GetComponent<RectTransform> ().anchoredPosition.y);
			}
		}

		if (_images != null) {
			foreach (var item in _images) {
				_image_color.Add (item.color);
			}
		}

		if (_texts != null) {
			foreach (var item in _texts) {
				_font_color.Add (item.color);
			}
		}
	}

	protected override void OnEnable()
	{
		base.OnEnable ();

		// This clears any press state left over from being disabled while held, so the button
		// reappears in its normal look.
		_pressed_yn = false;
		DispEffect ();
	}

	// ====================================================
	/// <summary>
	/// On pointer down event
	/// </summary>
	/// <param name="eventData">Pointer event data</param>
	public override void OnPointerDown (PointerEventData eventData)
	{
		base.OnPointerDown (eventData);
		this.mOnDown.Invoke ();

		_pressed_yn = true;
		DispEffect ();
	}

	// ====================================================
	/// <summary>
	/// On pointer up event
	/// </summary>
	/// <param name="eventData">Pointer event data</param>
	public override void OnPointerUp (PointerEventData eventData)
	{
		base.OnPointerUp (eventData);
		this.mOnUp.Invoke ();

		_pressed_yn = false;
		DispEffect ();
	}

	public bool IsDisable()
	{
		return !this.gameObject.GetComponent<UnityEngine.UI.Button>().interactable;
	}

	private void DispEffect()
	{
		// 子要素(画像)
		if (_images != null) {
			for(int i=0; i< _images.Length; ++i)
			{
				// 押下状態
				if (_pressed_yn == true) {
					// A channel of 1.0 becomes 0.50196. Alpha is forced to 1 in both branches, so
					// any original transparency is not kept.
					_images [i].color = new Color (_image_color[i].r * 0.50196f, _image_color[i].g * 0.50196f, _image_color[i].b * 0.50196f, 1.0f);
				} else {
					_images [i].color = new Color (_image_color[i].r, _image_color[i].g, _image_color[i].b, 1.0f);
				}
			}
		}

		// 子要素(テキスト)
		if (_texts != null) {
			for(int i=0; i< _texts.Length; ++i)
			{
				// 押下状態
				if (_pressed_yn == true) {
					// Only y moves: a text recorded at y=10 sits at 7 while pressed and returns to
					// exactly 10, so repeated presses never drift.
					_texts [i].GetComponent<RectTransform> ().anchoredPosition = new Vector2 (_texts [i].GetComponent<RectTransform> ().anchoredPosition.x, _y_positions[i] - 3.0f);
					_texts [i].color = new Color (_font_color[i].r * 0.50196f, _font_color[i].g * 0.50196f, _font_color[i].b * 0.50196f, 1.0f);
				} else {
					_texts [i].GetComponent<RectTransform> ().anchoredPosition = new Vector2 (_texts [i].GetComponent<RectTransform> ().anchoredPosition.x, _y_positions[i]);
					_texts [i].color = new Color (_font_color[i].r, _font_color[i].g, _font_color[i].b, 1.0f);
				}
			}
		}
	}

	public UnityEvent onDown {
		get {
			return mOnDown;
		}
	}

	public UnityEvent onUp {
		get {
			return mOnUp;
		}
	}
}
