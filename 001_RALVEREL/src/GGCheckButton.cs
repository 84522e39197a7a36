/*
 * Check toggle whose state is the active flag of _check_obj. InitCheck sets it silently, SetCheck
 * invokes OnClick unless without_notice_yn_ is true, and OnClickBtn flips the state and then
 * invokes OnClick.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class GGCheckButton : MonoBehaviour
{
	[SerializeField] private GameObject _check_obj = null;

	public UnityEvent OnClick;

	public void InitCheck(bool check_yn_)
	{
		_check_obj.SetActive(check_yn_);
	}

	public void SetCheck(bool check_yn_, bool without_notice_yn_ = false)
	{
		_check_obj.SetActive(check_yn_);
		if(false == without_notice_yn_ && null != OnClick)
			OnClick.Invoke();
	}

	public bool IsCheck()
	{
		return _check_obj.activeSelf;
	}

	public void OnClickBtn()
	{
		_check_obj.SetActive(!_check_obj.activeSelf);
		if(null != OnClick)
			OnClick.Invoke();
	}
}
