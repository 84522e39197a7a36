/*
 * Label with an optional child named "icon". Showing the icon gives _text the offsets recorded
 * from _text_for_iconhide; hiding it sets the offsets to zero so the text spans its anchors.
 * UIUtil.ResizeWidthTextParent then sizes the object.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

public class GGTextWithIcn : MonoBehaviour
{
	[SerializeField]	private Text				_text = null;
	[SerializeField]	private RectTransform		_text_for_iconhide = null;

	private Vector2 _min = Vector2.zero;
	private Vector2 _max = Vector2.zero;
	private bool _init_yn = false;

	public void Awake()
	{
		StoreInfo();
	}

	private void StoreInfo()
	{
		if (_init_yn)
			return;
		// The offsets are recorded only once. SetText also calls this because it can run before
		// Awake, e.g. on an inactive object.
		_init_yn = true;
		if (null != _text_for_iconhide)
		{
			_min = _text_for_iconhide.offsetMin;
			_max = _text_for_iconhide.offsetMax;
		}
	}

	public void SetText(string text_, float maxWidth_ = 0, float minWidth_ = 0, float spareWidth_ = 0, Transform parent_tr_ = null, bool show_ic_yn = true)
	{
		Transform ptr = parent_tr_;
		if( null == ptr )
			ptr = transform;
		Transform ic_tr = transform.Find("icon");
		if (null != ic_tr)
		{
			ic_tr.gameObject.SetActive(show_ic_yn);
		}

		if (null != _text_for_iconhide)
		{
			this.StoreInfo();
			_text.GetComponent<RectTransform>().offsetMin = show_ic_yn ? _min : Vector2.zero;
			_text.GetComponent<RectTransform>().offsetMax = show_ic_yn ? _max : Vector2.zero;
		}

		UIUtil.ResizeWidthTextParent(this.transform, _text, text_, maxWidth_, minWidth_, spareWidth_ );
	}

}
