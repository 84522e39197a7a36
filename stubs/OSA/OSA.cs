// Stand-in for Optimized ScrollView Adapter (OSA): the adapter base OSA<TParams,TItemViewsHolder> and IOSA.
// Every item gets its own views holder: each is made from the item prefab under Content, or, as OSA does, is one
// that a reset or a removal recycled (kept inactive, then given to a new item the adapter finds it recyclable for);
// laid out top to bottom by its size.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Com.TheFallenGames.OSA.Core
{
    public interface IOSA
    {
        BaseParams BaseParameters { get; }
        bool IsInitialized { get; }
        event Action<double> ScrollPositionChanged;
        LayoutInfo GetLayoutInfoReadonly();
        AbstractViewsHolder GetBaseItemViewsHolder(int vhIndex);
        Type GetViewsHolderType();
        double GetContentSizeToViewportRatio();
        double GetItemRealInsetFromParentStart(RectTransform withRoot);
        int GetItemsCount();
        double GetNormalizedPosition();
        void ResetItems(int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false);
        void InsertItems(int index, int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false);
        void RemoveItems(int index, int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false);
    }

    public abstract class OSA<TParams, TItemViewsHolder> : MonoBehaviour, IOSA
        where TParams : BaseParams
        where TItemViewsHolder : BaseItemViewsHolder
    {
        [SerializeField] protected TParams _Params;

        public TParams Parameters => _Params;
        public BaseParams BaseParameters => _Params;
        public RectTransform Content => _Params?.Content;

        public bool IsInitialized { get; private set; }
        public event Action Initialized;
        public event Action<double> ScrollPositionChanged;

        readonly List<TItemViewsHolder> _visible = new List<TItemViewsHolder>();
        readonly List<TItemViewsHolder> _recycled = new List<TItemViewsHolder>();
        readonly ItemsDescriptor _itemsDesc = new ItemsDescriptor();
        readonly LayoutInfo _layoutInfo = new LayoutInfo();
        int _itemsCount;
        double _normalizedPosition;

        public int VisibleItemsCount => _visible.Count;

        protected virtual bool InsertAtIndexSupported => true;
        protected virtual bool RemoveFromIndexSupported => true;

        protected virtual void Awake()
        {
            if (_Params == null)
            {
                _Params = Activator.CreateInstance<TParams>();
                OSAUtil.WireProjectFields(_Params, transform);
            }
        }

        protected virtual void Start() => Init();

        protected virtual void Update() { }

        protected virtual void OnEnable() { }

        protected virtual void OnDisable() { }

        protected virtual void OnDestroy() { }

        public void Init()
        {
            if (IsInitialized) return;
            if (_Params == null) _Params = Activator.CreateInstance<TParams>();
            _Params.InitIfNeeded(this);
            _itemsDesc.defaultSize = _Params.DefaultItemSize;
            IsInitialized = true;
            int pending = _itemsCount;
            _itemsCount = 0;
            if (pending > 0) ChangeItemsCount(ItemCountChangeMode.RESET, pending);
            OnInitialized();
            Initialized?.Invoke();
        }

        protected virtual void OnInitialized() { }

        // ---- the adapter's part
        protected abstract TItemViewsHolder CreateViewsHolder(int itemIndex);
        protected abstract void UpdateViewsHolder(TItemViewsHolder newOrRecycled);

        protected virtual void OnItemIndexChangedDueInsertOrRemove(TItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex) { }
        protected virtual void CancelUserAnimations() { }
        protected virtual bool IsRecyclable(TItemViewsHolder potentiallyRecyclable, int indexOfItemThatWillBecomeVisible, double sizeOfItemThatWillBecomeVisible) => true;
        protected virtual float UpdateItemSizeOnTwinPass(TItemViewsHolder viewsHolder) => (float)_itemsDesc[viewsHolder.ItemIndex];
        protected virtual void RebuildLayoutDueToScrollViewSizeChange() => ResetItems(_itemsCount);
        protected virtual void CollectItemsSizes(ItemCountChangeMode changeMode, int count, int indexIfInsertingOrRemoving, ItemsDescriptor itemsDesc) { }
        protected virtual void OnItemHeightChangedPreTwinPass(TItemViewsHolder vh) { }

        // ---- counts
        public int GetItemsCount() => _itemsCount;

        public virtual void ResetItems(int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
            => ChangeItemsCount(ItemCountChangeMode.RESET, itemsCount, -1, contentPanelEndEdgeStationary, keepVelocity);

        public virtual void InsertItems(int index, int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
            => ChangeItemsCount(ItemCountChangeMode.INSERT, itemsCount, index, contentPanelEndEdgeStationary, keepVelocity);

        public virtual void RemoveItems(int index, int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
            => ChangeItemsCount(ItemCountChangeMode.REMOVE, itemsCount, index, contentPanelEndEdgeStationary, keepVelocity);

        public virtual void Refresh(bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
            => ChangeItemsCount(ItemCountChangeMode.RESET, _itemsCount, -1, contentPanelEndEdgeStationary, keepVelocity);

        /// <summary>
        /// Neither flag is used in any mode here, although OSA uses them to keep the content's end
        /// edge in place and to keep the scroll velocity.
        /// </summary>
        public virtual void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount, int indexIfInsertingOrRemoving = -1, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            if (!IsInitialized)
            {
                // before Init only the count is kept; Init makes the views
                if (changeMode == ItemCountChangeMode.RESET) _itemsCount = itemsCount;
                else if (changeMode == ItemCountChangeMode.INSERT) _itemsCount += itemsCount;
                else _itemsCount = Math.Max(0, _itemsCount - itemsCount);
                return;
            }
            CancelUserAnimations();
            switch (changeMode)
            {
                case ItemCountChangeMode.RESET:
                    foreach (TItemViewsHolder vh in _visible.ToArray()) RecycleViewsHolder(vh);
                    _itemsCount = itemsCount;
                    _itemsDesc.Reset(itemsCount);
                    CollectItemsSizes(changeMode, itemsCount, -1, _itemsDesc);
                    for (int i = 0; i < itemsCount; i++) AddViewsHolder(i, i);
                    break;

                case ItemCountChangeMode.INSERT:
                {
                    int at = indexIfInsertingOrRemoving < 0 ? _itemsCount : Math.Min(indexIfInsertingOrRemoving, _itemsCount);
                    _itemsCount += itemsCount;
                    _itemsDesc.Insert(at, itemsCount);
                    CollectItemsSizes(changeMode, itemsCount, at, _itemsDesc);
                    foreach (TItemViewsHolder vh in _visible.ToArray())
                        if (vh.ItemIndex >= at)
                        {
                            int old = vh.ItemIndex;
                            vh.ItemIndex = old + itemsCount;
                            OnItemIndexChangedDueInsertOrRemove(vh, old, true, at);
                        }
                    for (int i = 0; i < itemsCount; i++) AddViewsHolder(at + i, at + i);
                    break;
                }

                case ItemCountChangeMode.REMOVE:
                {
                    int at = Math.Max(0, indexIfInsertingOrRemoving);
                    int n = Math.Max(0, Math.Min(itemsCount, _itemsCount - at));
                    _itemsCount -= n;
                    _itemsDesc.Remove(at, n);
                    CollectItemsSizes(changeMode, n, at, _itemsDesc);
                    foreach (TItemViewsHolder vh in _visible.ToArray())
                    {
                        if (vh.ItemIndex >= at && vh.ItemIndex < at + n) RecycleViewsHolder(vh);
                        else if (vh.ItemIndex >= at + n)
                        {
                            int old = vh.ItemIndex;
                            vh.ItemIndex = old - n;
                            OnItemIndexChangedDueInsertOrRemove(vh, old, false, at);
                        }
                    }
                    break;
                }
            }
            Relayout();
        }

        void AddViewsHolder(int itemIndex, int position)
        {
            double size = itemIndex < _itemsDesc.Count ? _itemsDesc[itemIndex] : _Params.DefaultItemSize;
            TItemViewsHolder vh = _recycled.Find(r => r.root != null && IsRecyclable(r, itemIndex, size));
            if (vh != null) _recycled.Remove(vh);
            else vh = CreateViewsHolder(itemIndex);
            vh.ItemIndex = itemIndex;
            int pos = Math.Min(position, _visible.Count);
            _visible.Insert(pos, vh);
            if (vh.root != null)
            {
                if (vh.root.parent != _Params.Content) vh.root.SetParent(_Params.Content, false);
                if (!vh.root.gameObject.activeSelf) vh.root.gameObject.SetActive(true);
            }
            UpdateViewsHolder(vh);
        }

        void RecycleViewsHolder(TItemViewsHolder vh)
        {
            _visible.Remove(vh);
            if (vh.root == null) return;
            vh.root.gameObject.SetActive(false);
            _recycled.Add(vh);
        }

        void DestroyViewsHolder(TItemViewsHolder vh)
        {
            _visible.Remove(vh);
            if (vh.root != null) Destroy(vh.root.gameObject);
        }

        // top-to-bottom layout: each item at the sum of the sizes before it
        void Relayout()
        {
            _visible.Sort((a, b) => a.ItemIndex.CompareTo(b.ItemIndex));
            // Items are placed with no content padding and no spacing between them, unlike OSA.
            // For example, sizes 100 and 50 give offsets 0 and -100 and a content height of 150.
            double offset = 0;
            for (int i = 0; i < _visible.Count; i++)
            {
                TItemViewsHolder vh = _visible[i];
                vh.itemIndexInView = i;
                double size = vh.ItemIndex < _itemsDesc.Count ? _itemsDesc[vh.ItemIndex] : _Params.DefaultItemSize;
                if (vh.root != null)
                {
                    vh.root.SetSiblingIndex(i);
                    vh.root.anchoredPosition = new Vector2(vh.root.anchoredPosition.x, -(float)offset);
                    vh.root.sizeDelta = new Vector2(vh.root.sizeDelta.x, (float)size);
                }
                offset += size;
            }
            if (_Params.Content != null)
                _Params.Content.sizeDelta = new Vector2(_Params.Content.sizeDelta.x, (float)offset);
        }

        public void ClearVisibleItems()
        {
            foreach (TItemViewsHolder vh in _visible.ToArray()) DestroyViewsHolder(vh);
            _visible.Clear();
        }

        // ---- views holders
        public TItemViewsHolder GetItemViewsHolder(int vhIndex)
            => vhIndex >= 0 && vhIndex < _visible.Count ? _visible[vhIndex] : null;

        public TItemViewsHolder GetItemViewsHolderIfVisible(int withItemIndex)
        {
            foreach (TItemViewsHolder vh in _visible)
                if (vh.ItemIndex == withItemIndex) return vh;
            return null;
        }

        public TItemViewsHolder GetItemViewsHolderIfVisible(RectTransform withRoot)
        {
            foreach (TItemViewsHolder vh in _visible)
                if (vh.root == withRoot) return vh;
            return null;
        }

        public AbstractViewsHolder GetBaseItemViewsHolder(int vhIndex) => GetItemViewsHolder(vhIndex);

        public Type GetViewsHolderType() => typeof(TItemViewsHolder);

        public void ForceUpdateViewsHolderIfVisible(int withItemIndex)
        {
            TItemViewsHolder vh = GetItemViewsHolderIfVisible(withItemIndex);
            if (vh != null) UpdateViewsHolder(vh);
        }

        // ---- sizes
        public float RequestChangeItemSizeAndUpdateLayout(int itemIndex, float requestedSize, bool itemEndEdgeStationary = false, bool computeVisibility = true, bool correctItemPosition = true, bool keepVelocity = false)
        {
            // The four flags after requestedSize are ignored here, though OSA acts on them. The
            // size is stored and returned just as requested, and an index outside the collected
            // sizes changes nothing.
            if (itemIndex < 0 || itemIndex >= _itemsDesc.Count) return requestedSize;
            _itemsDesc[itemIndex] = requestedSize;
            Relayout();
            return requestedSize;
        }

        public float RequestChangeItemSizeAndUpdateLayout(TItemViewsHolder withVH, float requestedSize, bool itemEndEdgeStationary = false, bool computeVisibility = true, bool correctItemPosition = true, bool keepVelocity = false)
            => RequestChangeItemSizeAndUpdateLayout(withVH.ItemIndex, requestedSize, itemEndEdgeStationary, computeVisibility, correctItemPosition, keepVelocity);

        // The "twin pass": items marked for rebuild take the size the adapter reports for them.
        public void ScheduleComputeVisibilityTwinPass(bool preferContentEndEdgeStationaryIfSizeChanges = false)
        {
            // The twin pass runs at once, inside this call, and the edge flag is ignored. OSA only
            // schedules it for its next update.
            foreach (TItemViewsHolder vh in _visible.ToArray())
            {
                float size = UpdateItemSizeOnTwinPass(vh);
                if (vh.ItemIndex < _itemsDesc.Count && Math.Abs(_itemsDesc[vh.ItemIndex] - size) > 0.001)
                {
                    OnItemHeightChangedPreTwinPass(vh);
                    _itemsDesc[vh.ItemIndex] = size;
                }
                vh.UnmarkForRebuild();
            }
            Relayout();
        }

        // ---- position (the whole list is shown; the position is remembered and reported)
        public void ScrollTo(int itemIndex, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f)
        {
            // Both offset arguments are ignored here, though OSA uses them to place the item
            // within the viewport. The position is the clamped index over the last index: item 3
            // of 7 gives 3 / 6 = 0.5, and a list of one item or none gives 0.
            SetNormalizedPosition(_itemsCount > 1 ? Math.Max(0, Math.Min(itemIndex, _itemsCount - 1)) / (double)(_itemsCount - 1) : 0d);
        }

        public bool SmoothScrollTo(int itemIndex, float duration = .75f, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f, Func<float, bool> onProgress = null, Action onDone = null, bool overrideCurrentScrollingAnimation = false)
        {
            ScrollTo(itemIndex, normalizedOffsetFromViewportStart, normalizedPositionOfItemPivotToUse);
            // The duration is ignored and onProgress is called once, with 1, its result unused.
            // OSA calls it on each frame of the animation.
            onProgress?.Invoke(1f);
            onDone?.Invoke();
            return true;
        }

        public void SetNormalizedPosition(double normalizedPosition)
        {
            _normalizedPosition = normalizedPosition;
            ScrollPositionChanged?.Invoke(_normalizedPosition);
        }

        public double GetNormalizedPosition() => _normalizedPosition;

        public void ScrollByAbstractDelta(float abstractDelta)
        {
            double size = GetContentSize();
            if (size > 0) SetNormalizedPosition(Math.Max(0d, Math.Min(1d, _normalizedPosition + abstractDelta / size)));
        }

        public void StopMovement() { }

        // the list does not move by itself: no velocity, and a smooth scroll lands at once
        public Vector2 Velocity => Vector2.zero;
        public bool IsAnyAnimationRunning() => false;
        public void CancelAllAnimations() => CancelUserAnimations();

        double GetContentSize()
        {
            double s = 0;
            for (int i = 0; i < _itemsDesc.Count; i++) s += _itemsDesc[i];
            return s;
        }

        // ---- layout queries
        public LayoutInfo GetLayoutInfoReadonly()
        {
            if (_Params?.Content != null) _layoutInfo.itemsConstantTransversalSize = _Params.Content.rect.width;
            return _layoutInfo;
        }

        public double GetContentSizeToViewportRatio()
        {
            float vp = _Params?.Viewport != null ? _Params.Viewport.rect.height : 0f;
            return vp > 0f ? GetContentSize() / vp : 0d;
        }

        public double GetItemRealInsetFromParentStart(RectTransform withRoot) => -withRoot.anchoredPosition.y;
    }
}
