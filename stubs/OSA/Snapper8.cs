// Stand-in for OSA's Snapper8 component and frame8's RectTransform extension used by the sticky headers.
using System;
using UnityEngine;

namespace Com.TheFallenGames.OSA.Core
{
    // Snaps an adapter's items to the viewport middle; raises SnappingEndedOrCancelled when a snap ends.
    public class Snapper8 : MonoBehaviour
    {
        public event Action SnappingEndedOrCancelled;

        IOSA Adapter => GetComponentInParent<IOSA>() ?? (transform.parent != null ? transform.parent.GetComponentInChildren<IOSA>() : null);

        // The views holder at the adapter's current position.
        public AbstractViewsHolder GetMiddleVH(out float distanceToTarget)
        {
            distanceToTarget = 0f;
            IOSA adapter = Adapter;
            if (adapter == null || adapter.GetItemsCount() == 0) return null;
            int index = (int)Math.Round(adapter.GetNormalizedPosition() * (adapter.GetItemsCount() - 1));
            for (int i = 0; ; i++)
            {
                AbstractViewsHolder vh = adapter.GetBaseItemViewsHolder(i);
                if (vh == null) return null;
                if (vh.ItemIndex == index) return vh;
            }
        }

    }
}

namespace frame8.Logic.Misc.Other.Extensions
{
    public static class RectTransformExtensions
    {
        // Places the item at inset from the given edge of its parent with the given size, keeping its anchors.
        public static void SetInsetAndSizeFromParentEdgeWithCurrentAnchors(this RectTransform child, RectTransform.Edge fixedEdge, float newInset, float newSize)
        {
            Vector2 pos = child.anchoredPosition;
            Vector2 size = child.sizeDelta;
            switch (fixedEdge)
            {
                case RectTransform.Edge.Top: pos.y = -newInset; size.y = newSize; break;
                case RectTransform.Edge.Bottom: pos.y = newInset; size.y = newSize; break;
                case RectTransform.Edge.Left: pos.x = newInset; size.x = newSize; break;
                case RectTransform.Edge.Right: pos.x = -newInset; size.x = newSize; break;
            }
            child.anchoredPosition = pos;
            child.sizeDelta = size;
        }
    }
}
