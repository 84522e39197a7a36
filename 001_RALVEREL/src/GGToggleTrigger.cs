/*
 * Toggle built from a Button and an Animator: each click flips IsOn.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
[RequireComponent(typeof(Animator))]
public class GGToggleTrigger : MonoBehaviour
{
	[SerializeField] private Button		_button = null;
	[SerializeField] private Animator	_animator = null;

	private bool _isOn = false;

	public bool IsOn
	{
		get { return _isOn; }
		set
		{
			_isOn = value;
			// Every assignment to IsOn, including those made from code, drives the Animator bool
			// "is_on".
			_animator.SetBool("is_on", _isOn);
		}
	}

	public bool interactable
	{
		get { return _button.interactable; }
		set { _button.interactable = value; }
	}

	public Button.ButtonClickedEvent OnClick { get { return _button.onClick; } }

	private void Start()
	{
		_button.onClick.AddListener(() => IsOn = !_isOn);
	}

	/// <summary>
	/// Reset runs when the component is added or reset in the editor, and fills both references
	/// from this object.
	/// </summary>
	private void Reset()
	{
		_button = GetComponent<Button>();
		_animator = GetComponent<Animator>();
	}
}
