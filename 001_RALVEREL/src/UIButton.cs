/*
 * Selectable label that colors its children "Image" and "Text" with Selected_Color or
 * No_Selected_Color. The children are looked up in Awake, so calls before Awake, or a missing
 * child, leave those graphics unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIButton : MonoBehaviour 
{
	/// <summary>
	/// Each channel is a byte value divided by 255 into the 0 to 1 range that Color uses, e.g. 0xaf
	/// gives about 0.686; alpha defaults to 1.
	/// </summary>
	public Color			No_Selected_Color		= new Color(0xaf / 255.0f, 0xaf / 255.0f, 0xaf / 255.0f);
	public Color			Selected_Color			= new Color(0xe3 / 255.0f, 0x31 / 255.0f, 0x34 / 255.0f);

	private bool 			_selected_yn			= false;
	private Image			_image					= null;
	private Text			_text					= null;

	private void Awake()
	{
		Transform temp;
		if (null != (temp = this.gameObject.transform.Find("Image")) ) _image = temp.GetComponent<Image>();
		if (null != (temp = this.gameObject.transform.Find("Text")) ) _text = temp.GetComponent<Text>();
	}

	public void Init(bool selected_yn_)
	{
		SetSelect(selected_yn_);
	}

	public void Init(bool selected_yn_, Color sel_, Color noSel_)
	{
		// The new colors are stored before SetSelect applies them.
		No_Selected_Color = noSel_;
		Selected_Color = sel_;
		SetSelect(selected_yn_);
	}

	public void SetText(string name_)
	{
		if (null != _text) _text.text = name_;
	}

	public void SetSelect(bool selected_yn_)
	{
		_selected_yn = selected_yn_;

		if (false == selected_yn_)
		{
			if (null != _text) _text.color = No_Selected_Color;
			if (null != _image) _image.color = No_Selected_Color;
		}
		else
		{
			if (null != _text) _text.color = Selected_Color;
			if (null != _image) _image.color = Selected_Color;
		}
	}
}
