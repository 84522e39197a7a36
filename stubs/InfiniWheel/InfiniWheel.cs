// Stand-in for the InfiniWheel picker (global namespace): a wheel of itemCount rows over an endless list of
// choices; the middle row is the selection. FiniWheel (the game's) overrides SetData and UpdateContent.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InfiniWheelItem : MonoBehaviour
{
    public int ItemIndex { get; private set; } = -1;

    public void Init(string text, int itemIndex)
    {
        ItemIndex = itemIndex;
        Text label = GetComponentInChildren<Text>();
        if (label == null)
        {
            var go = new GameObject("Text");
            go.transform.SetParent(transform, false);
            label = go.AddComponent<Text>();
        }
        label.text = text;
    }
}

public class InfiniWheel : MonoBehaviour
{
    public int itemCount = 5;
    public float prefabHeight = 60f;
    public RectTransform contentRect;

    protected string[] itemData = new string[0];
    protected List<InfiniWheelItem> _items = new List<InfiniWheelItem>();
    protected int _curSelection;

    public int SelectedIndex => _curSelection;

    // Makes the rows under contentRect, top to bottom around the middle one, and shows the choices.
    protected void Init(string[] choices)
    {
        itemData = choices;
        if (contentRect == null) contentRect = (RectTransform)transform;
        foreach (InfiniWheelItem it in _items) if (it != null) Destroy(it.gameObject);
        _items.Clear();
        int half = (itemCount - 1) / 2;
        for (int i = 0; i < itemCount; i++)
        {
            var go = new GameObject("Item" + i);
            go.transform.SetParent(contentRect, false);
            var rt = (RectTransform)go.transform;
            rt.sizeDelta = new Vector2(rt.sizeDelta.x, prefabHeight);
            rt.anchoredPosition = new Vector2(0f, (half - i) * prefabHeight);
            InfiniWheelItem item = go.AddComponent<InfiniWheelItem>();
            int idx = getDataIndex(_curSelection + i - half);
            item.Init(itemData.Length > 0 ? itemData[idx] : "", idx);
            _items.Add(item);
        }
    }

    public virtual void SetData(string[] choices)
    {
        Init(choices);
    }

    // wraps an index onto the choices (the list is endless)
    protected int getDataIndex(int index)
    {
        int n = itemData.Length;
        if (n == 0) return 0;
        return ((index % n) + n) % n;
    }

    protected virtual void Update()
    {
        UpdateContent();
    }

    // When the content has moved half a row, the rows shift by one and the middle one is selected.
    public virtual void UpdateContent()
    {
        if (_items == null || _items.Count < itemCount) return;
        int half = (itemCount - 1) / 2;
        var r = (RectTransform)_items[half].transform;
        float y = contentRect.anchoredPosition.y + r.anchoredPosition.y;
        if (y > prefabHeight * 0.5f) { ShiftWheelItems(true, false); Select(_items[half]); }
        else if (y < -prefabHeight * 0.5f) { ShiftWheelItems(false, false); Select(_items[half]); }
    }

    // down: the top row moves to the bottom with the next choice (or blank); else the bottom row moves to the top
    protected void ShiftWheelItems(bool down, bool blank)
    {
        if (_items.Count == 0) return;
        if (down)
        {
            InfiniWheelItem first = _items[0];
            InfiniWheelItem last = _items[_items.Count - 1];
            _items.RemoveAt(0);
            var rt = (RectTransform)first.transform;
            rt.anchoredPosition = ((RectTransform)last.transform).anchoredPosition - new Vector2(0f, prefabHeight);
            int idx = last.ItemIndex + 1;
            first.Init(blank ? "" : itemData[getDataIndex(idx)], blank ? -1 : idx);
            _items.Add(first);
        }
        else
        {
            InfiniWheelItem last = _items[_items.Count - 1];
            InfiniWheelItem first = _items[0];
            _items.RemoveAt(_items.Count - 1);
            var rt = (RectTransform)last.transform;
            rt.anchoredPosition = ((RectTransform)first.transform).anchoredPosition + new Vector2(0f, prefabHeight);
            int idx = first.ItemIndex - 1;
            last.Init(blank ? "" : itemData[getDataIndex(idx)], blank ? -1 : idx);
            _items.Insert(0, last);
        }
    }

    protected void Select(InfiniWheelItem item)
    {
        if (item != null && item.ItemIndex >= 0) _curSelection = getDataIndex(item.ItemIndex);
    }
}
