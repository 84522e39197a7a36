// Stand-in for SuperScrollView's LoopListView2, LoopListViewItem2 and LoopListViewInitParam (the enums are the game's own).
// Every item is made (no recycling) through the game's callback and stacked top to bottom in the container.
// A drag (begin, drag, end) moves the list by whole rows and settles on the item at the snap slot, as item snap does.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SuperScrollView
{
    public class LoopListViewInitParam
    {
        public float mSmoothDumpRate = 0.3f;
        public float mSnapVecThreshold = 145f;
    }

    public class LoopListViewItem2 : MonoBehaviour
    {
        public int ItemIndex { get; set; } = -1;
        public string ItemPrefabName { get; set; }
        public LoopListView2 ParentListView { get; set; }
    }

    public class LoopListView2 : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        // the row of the viewport that item snap settles on, counted from its top row (what the editor's viewport
        // height and snap pivot give: a three-row wheel settles on its middle row, 1)
        public int mSnapRow;

        // the item templates, by name (what the editor's item prefab list holds)
        public List<GameObject> ItemPrefabDataList = new List<GameObject>();

        public Action<int> mOnScrollChangedAction;
        public Action<LoopListView2, LoopListViewItem2> mOnSnapNearestChanged;
        public Action<LoopListView2, LoopListViewItem2> mOnSnapItemFinished;

        Func<LoopListView2, int, LoopListViewItem2> _onGetItemByIndex;
        readonly List<LoopListViewItem2> _shown = new List<LoopListViewItem2>();
        readonly Dictionary<string, GameObject> _templates = new Dictionary<string, GameObject>();
        RectTransform _container;
        int _itemCount;
        bool _inited;
        int _top, _nearest = -1;
        bool _dragging;
        float _dragY;

        public RectTransform ContainerTrans
        {
            get
            {
                if (_container == null)
                {
                    Transform c = transform.Find("Viewport/Content") ?? transform.Find("Content");
                    if (c == null)
                    {
                        var go = new GameObject("Content");
                        go.transform.SetParent(transform, false);
                        c = go.transform;
                    }
                    _container = (RectTransform)c;
                }
                return _container;
            }
        }

        public float ViewPortHeight => ((RectTransform)transform).rect.height;
        public bool IsDraging => _dragging;
        public int CurSnapNearestItemIndex => _nearest;
        public int ShownItemCount => _shown.Count;

        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex, LoopListViewInitParam initParam = null)
        {
            _onGetItemByIndex = onGetItemByIndex;
            _inited = true;
            SetListItemCount(itemTotalCount);
        }

        public void SetListItemCount(int itemCount, bool resetPos = true)
        {
            _itemCount = Math.Max(0, itemCount);
            if (!_inited) return;
            RefreshAllShownItem();
        }

        // Makes every item again through the game's callback.
        public void RefreshAllShownItem()
        {
            foreach (LoopListViewItem2 item in _shown)
                if (item != null) Destroy(item.gameObject);
            _shown.Clear();
            if (_onGetItemByIndex == null) return;
            float y = 0f;
            for (int i = 0; i < _itemCount; i++)
            {
                LoopListViewItem2 item = _onGetItemByIndex(this, i);
                if (item == null) continue;
                item.ItemIndex = i;
                item.ParentListView = this;
                _shown.Add(item);
                var rt = (RectTransform)item.transform;
                rt.SetSiblingIndex(_shown.Count - 1);
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, -y);
                y += rt.rect.height;
            }
            ContainerTrans.sizeDelta = new Vector2(ContainerTrans.sizeDelta.x, y);
        }

        public void ResetListView(bool resetPos = true) => RefreshAllShownItem();

        public void OnItemSizeChanged(int itemIndex)
        {
            float y = 0f;
            foreach (LoopListViewItem2 item in _shown)
            {
                var rt = (RectTransform)item.transform;
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, -y);
                y += rt.rect.height;
            }
            ContainerTrans.sizeDelta = new Vector2(ContainerTrans.sizeDelta.x, y);
        }

        // A copy of the named item template under the container, carrying a LoopListViewItem2.
        public LoopListViewItem2 NewListViewItem(string itemPrefabName)
        {
            RectTransform container = ContainerTrans;
            GameObject template = FindTemplate(itemPrefabName);
            GameObject go = Instantiate(template, container, false);
            go.name = itemPrefabName;
            go.SetActive(true);
            LoopListViewItem2 item = go.GetComponent<LoopListViewItem2>() ?? go.AddComponent<LoopListViewItem2>();
            item.ItemPrefabName = itemPrefabName;
            item.ParentListView = this;
            return item;
        }

        GameObject FindTemplate(string name)
        {
            if (_templates.TryGetValue(name, out GameObject t) && t != null) return t;
            foreach (GameObject p in ItemPrefabDataList)
                if (p != null && p.name == name) return _templates[name] = p;
            // the game names a template it holds itself: look for it around the list
            for (Transform a = transform; a != null && t == null; a = a.parent)
                t = FindByName(a, name);
            if (t == null)
            {
                t = new GameObject(name);
                t.m_Blank = true;
                t.transform.SetParent(transform, false);
                t.SetActive(false);
            }
            return _templates[name] = t;
        }

        GameObject FindByName(Transform root, string name)
        {
            if (root == _container) return null;
            if (root.name == name) return root.gameObject;
            for (int i = 0; i < root.childCount; i++)
            {
                GameObject r = FindByName(root.GetChild(i), name);
                if (r != null) return r;
            }
            return null;
        }

        public LoopListViewItem2 GetShownItemByItemIndex(int itemIndex)
        {
            foreach (LoopListViewItem2 item in _shown)
                if (item != null && item.ItemIndex == itemIndex) return item;
            return null;
        }

        public LoopListViewItem2 GetShownItemByIndex(int index) => index >= 0 && index < _shown.Count ? _shown[index] : null;

        public int GetIndexInShownItemList(LoopListViewItem2 item) => item == null ? -1 : _shown.IndexOf(item);

        // All items are shown; moving to an item reports the scroll change and the snap to it.
        // The item goes to the top row; the list settles on the item at the snap row.
        public void MovePanelToItemIndex(int itemIndex, float offset)
        {
            if (_itemCount == 0) return;
            _top = Math.Max(0, Math.Min(itemIndex, _itemCount - 1));
            mOnScrollChangedAction?.Invoke(_top);
            _nearest = -1;
            Settle();
        }

        void Settle()
        {
            LoopListViewItem2 item = GetShownItemByItemIndex(Math.Min(_top + mSnapRow, _itemCount - 1));
            if (item != null)
            {
                if (item.ItemIndex != _nearest) mOnSnapNearestChanged?.Invoke(this, item);
                _nearest = item.ItemIndex;
                mOnSnapItemFinished?.Invoke(this, item);
            }
        }

        // the rows a drag moved the list by (up: later items), the top row kept within the list's ends
        int DraggedTop()
        {
            LoopListViewItem2 first = GetShownItemByIndex(0);
            float step = first == null ? 0f : ((RectTransform)first.transform).rect.height;
            int rows = step > 0f ? (int)Math.Round(_dragY / step) : 0;
            return Math.Max(0, Math.Min(_top + rows, _itemCount - 1 - 2 * mSnapRow));
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _dragging = true;
            _dragY = 0f;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!_dragging || _itemCount == 0) return;
            _dragY += eventData.delta.y;
            LoopListViewItem2 item = GetShownItemByItemIndex(Math.Min(DraggedTop() + mSnapRow, _itemCount - 1));
            if (item == null || item.ItemIndex == _nearest) return;
            _nearest = item.ItemIndex;
            mOnSnapNearestChanged?.Invoke(this, item);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!_dragging) return;
            _dragging = false;
            if (_itemCount == 0) return;
            _top = DraggedTop();
            mOnScrollChangedAction?.Invoke(_top);
            Settle();
        }
    }
}
