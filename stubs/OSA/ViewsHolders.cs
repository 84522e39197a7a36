// Stand-in for Optimized ScrollView Adapter (OSA): the views holders (AbstractViewsHolder, BaseItemViewsHolder).
using UnityEngine;

namespace Com.TheFallenGames.OSA.Core
{
    public abstract class AbstractViewsHolder
    {
        public RectTransform root;
        public int ItemIndex { get; set; }

        // Makes the root by copying the prefab under parent, then collects the views.
        public virtual void Init(GameObject rootPrefabGO, RectTransform parent, int itemIndex = -1, bool activateRootGameObject = true, bool callCollectViews = true)
        {
            GameObject go = Object.Instantiate(rootPrefabGO, parent, false);
            root = go.transform as RectTransform;
            if (activateRootGameObject) go.SetActive(true);
            ItemIndex = itemIndex;
            if (callCollectViews) CollectViews();
        }

        public virtual void Init(RectTransform rootPrefab, RectTransform parent, int itemIndex = -1, bool activateRootGameObject = true, bool callCollectViews = true)
        {
            Init(rootPrefab.gameObject, parent, itemIndex, activateRootGameObject, callCollectViews);
        }

        public virtual void CollectViews() { }

        public virtual void MarkForRebuild() { }

        public virtual void UnmarkForRebuild() { }
    }

    public class BaseItemViewsHolder : AbstractViewsHolder
    {
        // position of the holder among the shown ones
        public int itemIndexInView;
    }
}
