// Stand-in for Optimized ScrollView Adapter (OSA): BaseParams, BaseParamsWithPrefab and the small data types around them.
using System;
using System.Reflection;
using UnityEngine;

namespace Com.TheFallenGames.OSA.Core
{
    public enum ItemCountChangeMode { RESET, INSERT, REMOVE }

    public class OSAException : Exception
    {
        public OSAException(string message) : base(message) { }
    }

    // Layout values of the adapter (items run top to bottom, anchored at the top left).
    public class LayoutInfo
    {
        public RectTransform.Edge startEdge = RectTransform.Edge.Top;
        public RectTransform.Edge transvStartEdge = RectTransform.Edge.Left;
        public double transversalPaddingContentStart;
        public double itemsConstantTransversalSize;
        public Vector2 constantAnchorPosForAllItems = new Vector2(0f, 1f);
    }

    // Sizes of the items, by item index, as collected for a count change.
    public class ItemsDescriptor
    {
        readonly System.Collections.Generic.List<double> _sizes = new System.Collections.Generic.List<double>();
        internal float defaultSize;

        internal int Count => _sizes.Count;

        internal void Reset(int count)
        {
            _sizes.Clear();
            for (int i = 0; i < count; i++) _sizes.Add(defaultSize);
        }

        internal void Insert(int index, int count)
        {
            for (int i = 0; i < count; i++) _sizes.Insert(index, defaultSize);
        }

        internal void Remove(int index, int count) => _sizes.RemoveRange(index, count);

        public double this[int itemIndex]
        {
            get => _sizes[itemIndex];
            set => _sizes[itemIndex] = value;
        }

        /// <summary>
        /// Both calls are empty here, so sizes written through the indexer take effect without
        /// them. OSA expects size changes to be made between these two calls.
        /// </summary>
        public void BeginChangingItemsSizes(int indexOfFirstItemThatWillChangeSize) { }

        public void EndChangingItemsSizes() { }
    }

    [Serializable]
    public class BaseParams
    {
        public RectTransform Content;
        public RectTransform Viewport;
        public float DefaultItemSize = 100f;
        public bool UseUnscaledTime = true;
        public bool freezeItemEndEdgeWhenResizing;
        public EffectsParams effects = new EffectsParams();
        public AnimationParams Animation = new AnimationParams();

        [Serializable]
        public class EffectsParams
        {
            public GalleryEffectParams Gallery = new GalleryEffectParams();
        }

        [Serializable]
        public class GalleryEffectParams
        {
            public float OverallAmount;
        }

        [Serializable]
        public class AnimationParams
        {
            public CancelParams Cancel = new CancelParams();

            [Serializable]
            public class CancelParams
            {
                public UserAnimationsParams UserAnimations = new UserAnimationsParams();

                [Serializable]
                public class UserAnimationsParams
                {
                    public bool OnCountChanges = true;
                    public bool OnSizeChanges = true;
                }
            }
        }

        // Fills what the editor would have wired: the viewport (the adapter's own RectTransform), the content
        // panel under it, and any prefab reference left empty (a blank template object kept inactive).
        public virtual void InitIfNeeded(IOSA iAdapter)
        {
            var adapter = (MonoBehaviour)iAdapter;
            if (Viewport == null)
            {
                Transform vp = adapter.transform.Find("Viewport");
                Viewport = vp != null ? (RectTransform)vp : (RectTransform)adapter.transform;
            }
            if (Content == null)
            {
                Transform c = Viewport.Find("Content");
                if (c == null)
                {
                    var go = new GameObject("Content");
                    go.transform.SetParent(Viewport, false);
                    c = go.transform;
                }
                Content = (RectTransform)c;
            }
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.IsNotSerialized || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                if (f.Name == nameof(Content) || f.Name == nameof(Viewport)) continue;
                if (f.GetValue(this) is UnityEngine.Object o && o != null) continue;
                if (f.FieldType == typeof(RectTransform) || f.FieldType == typeof(GameObject))
                {
                    GameObject template = OSAUtil.MakeBlankTemplate(f.Name, adapter.transform);
                    f.SetValue(this, f.FieldType == typeof(GameObject) ? template : template.transform);
                }
            }
        }

        protected void AssertValidWidthHeight(RectTransform rt)
        {
            if (rt == null) throw new OSAException("A prefab of the adapter's parameters is not set");
        }
    }
}

namespace Com.TheFallenGames.OSA.CustomParams
{
    using Com.TheFallenGames.OSA.Core;

    [Serializable]
    public class BaseParamsWithPrefab : BaseParams
    {
        public RectTransform ItemPrefab;

        public override void InitIfNeeded(IOSA iAdapter)
        {
            base.InitIfNeeded(iAdapter);
            AssertValidWidthHeight(ItemPrefab);
            float h = ItemPrefab.rect.height;
            if (h > 0f) DefaultItemSize = h;
        }
    }
}
