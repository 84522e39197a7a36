/*
 * Shows a value as a text label and swaps in an InputField when clicked. Each edit passes through
 * an optional value-changed callback that may rewrite the text. When editing ends, the label is
 * refreshed through an optional display callback, and then the change-end callback receives the
 * field's text.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
public class GGInputFieldBtn : MonoBehaviour
{
	[SerializeField] private Button _btn		= null;
	[SerializeField] private	InputField _inputfield	= null;
	[SerializeField] private	GameObject _text_obj	= null;
	[SerializeField] private	Text	_text		 	= null;

	public	OnConvertDisplayText	_callback_display_text	= null;
	public	OnValueChanged			_callback_value_changed = null;
	public	OnChangeEnd				_callback_change_end 	= null;

	public	delegate 		string	OnConvertDisplayText(string plain_text_);
	public	delegate 		string	OnValueChanged(string plain_text_);
	public	delegate 		void	OnChangeEnd(string plain_text_);

	private void Awake()
	{
	}

	public static string GetPlainTextForClubChip(long money_)
	{
		var	text = GlobalFunction.DisplayCash(_e_currency.club_chip, _e_currency_symbol.none, money_);

		// Every comma is removed from the formatted amount.
		return text.Replace(",", "");
	}
	
	private void OnDisable()
	{
		// An edit still open on disable is finished, so the label and the change-end callback are
		// not skipped.
		if (_inputfield.gameObject.activeSelf)
		{
			OnInputFieldChangeEnd();
		}
	}

	public void InitData(string plain_text_, OnConvertDisplayText callback_display_text_ = null, OnValueChanged callback_value_changed_ = null, OnChangeEnd callback_change_end_ = null) 
	{
		_callback_display_text 	= callback_display_text_;
		_callback_value_changed = callback_value_changed_;
		_callback_change_end	= callback_change_end_;

		// The callbacks are stored first so SetMainText already uses the new display callback, and
		// no value-changed event fires for the initial text.
		_inputfield.SetTextWithoutNotify(plain_text_);
		SetMainText();
	}

	public void OnInputFieldChangeEnd()
	{
		SetMainText();

		_inputfield.gameObject.SetActive(false);
		_text_obj.SetActive(true);

		if (_callback_change_end != null)
		{
			_callback_change_end(_inputfield.text);
		}
	}
	public void OnInputFieldValueChanged()
	{
		var plain_text = _inputfield.text;

		if (_callback_value_changed != null)
		{
			plain_text = _callback_value_changed(_inputfield.text);
		}

		// Written back without notify, so the rewritten text does not raise the value-changed
		// event again.
		_inputfield.SetTextWithoutNotify(plain_text);
	}
	private void SetMainText()
	{
		if (_callback_display_text == null)
		{
			_text.text = _inputfield.text;
			return;
		}
		_text.text = _callback_display_text(_inputfield.text);
	}
	public void SetInteractive(bool interactive_)
	{
		_btn.interactable = interactive_;
	}
	public void OnClickInputStart()
	{
		_inputfield.gameObject.SetActive(true);
		_text_obj.SetActive(false);
		if (false == string.IsNullOrEmpty(_inputfield.text))
		{
			_inputfield.Select();
		}
		_inputfield.ActivateInputField();
	}
}
}
