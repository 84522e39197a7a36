/*
 * Button that shows its child named "Touch" while pressed and hides it on release; without such a
 * child the press feedback is skipped.
 */
using Firebase.Analytics;
using RALVEREL;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;


[AddComponentMenu("UI/GGButtonKeypad")]
public class GGButtonKeypad : Button
{
	private Transform _click_img_tf = null;

	protected override void Awake()
	{
		base.Awake();
		_click_img_tf = transform.Find("Touch");
	}

	public override void OnPointerDown(PointerEventData eventData)
	{
		base.OnPointerDown(eventData);
		// When the button is not interactable, the Touch child keeps whatever state it already
		// had.
		if( false == interactable )
			return;
		_click_img_tf?.gameObject.SetActive(true);
	}

	public override void OnPointerUp(PointerEventData eventData)
	{
		base.OnPointerUp(eventData);
		if( false == interactable )
			return;
		_click_img_tf?.gameObject.SetActive(false);
	}
}
