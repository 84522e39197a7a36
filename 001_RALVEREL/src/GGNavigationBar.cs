/*
 * Builds a row of indicator instances under this object and marks one as current by activating its
 * child named "on". Clear destroys the instances and resets the mark, and it runs before every
 * rebuild and on destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class GGNavigationBar : MonoBehaviour
{
	[SerializeField] private GameObject			_prefab = null;
	[SerializeField] private GameObject			_prefab2 = null;

	private List<GameObject>		_instant_prefabs = new List<GameObject>();
	private int						_position = -1;

	private void Awake()
	{

	}

    private void OnDestroy()
    {
		Clear();
    }

	public void InitData(int count_, int position_)
	{
		Clear();
		for(int i=0;i<count_;++i)
		{
			InstantiatePrefab(_prefab);
		}
		SetPosition(position_);
	}

	public void InitDataForClubHome(int count_, int position_)
	{
		Clear();
		for(int i=0;i<count_;++i)
		{
			// The last instance uses _prefab2, e.g. a count of 3 gives _prefab, _prefab, _prefab2.
			InstantiatePrefab((i == count_ - 1) ? _prefab2 : _prefab);
		}
		SetPosition(position_);
	}
	
	private void InstantiatePrefab(GameObject prefab_)
	{
		GameObject obj = GameObject.Instantiate(prefab_);
		if (null != obj)
		{
			obj.transform.SetParent(this.transform);
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.SetActive(true);
			_instant_prefabs.Add(obj);
		}
	}

	public void SetPosition(int position_)
	{
		// Out-of-range positions are ignored and the previous mark stays; with a count of 0
		// nothing is marked.
		if (0 > position_ || _instant_prefabs.Count <= position_) return;

		// -1 means nothing is marked yet, as after Clear, so there is nothing to switch off.
		if (-1 != _position) SetPointed(_instant_prefabs[_position], false);
		SetPointed(_instant_prefabs[position_], true);

		_position = position_;
	}

	private void SetPointed(GameObject obj_, bool on_)
	{
		if (null == obj_) return;
		obj_.transform.Find("on")?.gameObject.SetActive(on_);
	}
	
	public void Clear()
	{
		for(int i=0;i<_instant_prefabs.Count;++i)
		{
			DestroyImmediate(_instant_prefabs[i]);
		}
		_instant_prefabs.Clear();
		_position = -1;
	}
}
