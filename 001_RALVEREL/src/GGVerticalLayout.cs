/*
 * Stretches or shrinks the children's heights so that the difference between this object's height
 * and _basic_height is shared among them in proportion to their original heights.
 */
using RALVEREL;
using System.Collections.Generic;
using UnityEngine;

public class GGVerticalLayout : MonoBehaviour
{
	public float					 _basic_height = 1080.0f;
	private bool					 _init_yn = false;
	private List<float>				 _heights = new List<float>();
	private List<Transform>			 _trs = new List<Transform>();

	public void Awake()
	{
		StoreInfo();
	}

	private void StoreInfo()
	{
		if(_init_yn)
			return;
		_init_yn = true;
		// The heights are recorded only once, so children added later are not resized and each
		// enable starts from the original sizes.
		for( int i = 0; i < transform.childCount; i++ )
		{
			Transform item = transform.GetChild(i);
			float height_ = item.GetComponent<RectTransform>().sizeDelta.y;
			_heights.Add(height_);
			_trs.Add(item);
		}
	}

    public void OnEnable()
    {
		StoreInfo();

		float context_height = transform.GetComponent<RectTransform>().rect.height - _basic_height;
		float sum = 0;
		foreach(var height in _heights)
			sum += height;

		for (int i=0;i<_trs.Count;++i)
		{
			// Example: heights of 100 and 300, an own height of 1280 and a _basic_height of 1080
			// give an extra 200, so the new heights are 150 and 450.
			float newheight = _heights[i] + context_height * _heights[i] / sum;
			_trs[i].GetComponent<RectTransform>().sizeDelta = new Vector2(_trs[i].GetComponent<RectTransform>().sizeDelta.x, newheight);
		}
	}
    
}
