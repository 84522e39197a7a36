using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.Core.Data;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;

namespace RALVEREL
{
    /// <summary>
    /// Rows whose size depends on their own content. A model that is marked has a size that must be
    /// recomputed the next time its row is bound to a view.
    /// </summary>
    public abstract class ResizableScroll<TModelData, TModel, TParams, TItemViewsHolder> : BaseScroll<TModelData, TModel, TParams, TItemViewsHolder>
        where TModel : ResizableItemModel<TModelData>, new()
        where TParams : BaseParamsWithPrefab
        where TItemViewsHolder : ResizableViewHolder<TModel>, new()
    {
        /// <summary>
        /// Clearing the mark after the size change keeps UpdateViewsHolder from scheduling another
        /// twin pass for the same item, which would loop.
        /// </summary>
        protected override void OnItemHeightChangedPreTwinPass(TItemViewsHolder vh)
        {
            base.OnItemHeightChangedPreTwinPass(vh);
            Data[vh.ItemIndex].Unmark();
        }

        protected override void UpdateViewsHolder(TItemViewsHolder newOrRecycled)
        {
            base.UpdateViewsHolder(newOrRecycled);
            // Only models that are marked trigger the rebuild, so unchanged rows that are recycled
            // keep their cached size.
            if (Data[newOrRecycled.ItemIndex].IsMarked)
            {
                // Only called when the item is visible, so this will force a rebuild(only that item)
                newOrRecycled.MarkForRebuild();
                // This will force an item size change, as well as some items
                // currently not visible(to the left) to become visible
                ScheduleComputeVisibilityTwinPass(true);
            }
        }

        protected override void RebuildLayoutDueToScrollViewSizeChange()
        {
            // Since we need to update the size of the items inside themselves
            // we need to recompute all sizes(a simple ResetItems won't help)
            SetAllModelsHavePendingSizeChange();
            base.RebuildLayoutDueToScrollViewSizeChange();
        }

        /// <summary>
        /// On RESET every model is marked before the base call, so each row is measured again when
        /// it first becomes visible.
        /// </summary>
        public override void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount, int indexIfInsertingOrRemoving = -1, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            // Ignore subsequent items by marking all as changed, so the sizes and positions should be updated
            if (changeMode == ItemCountChangeMode.RESET)
            {
                SetAllModelsHavePendingSizeChange();
            }

            base.ChangeItemsCount(changeMode, itemsCount, indexIfInsertingOrRemoving, contentPanelEndEdgeStationary, keepVelocity);
        }

        /// <summary>
        /// Marks every model, whether or not it is visible. The cost is a rebuild for each item as
        /// it comes into view.
        /// </summary>
        private void SetAllModelsHavePendingSizeChange()
        {
            foreach (TModel m in Data)
                m.Mark();
        }
    }
}
