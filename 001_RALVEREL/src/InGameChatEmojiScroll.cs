/*
 * A recycling chat list built on OSA that shows five kinds of rows: own and other players' text,
 * own and other players' emoji images, and failed-send rows. Rows live as Model objects in a
 * SimpleDataHelper. The concrete Model subclass picks both the prefab and the view-holder class in
 * CreateViewsHolder, and IsRecyclable only reuses a holder for a model of the matching type. Each
 * holder passes its model to the InGameChatItem component on its root, which draws the row and
 * hands back the ContentSizeFitter used for sizing. A model with HasPendingSizeChange makes its
 * holder rebuild and schedules a twin visibility pass so the row is measured again; a reset or a
 * scroll-view resize flags every model.
 */
using System;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameChatEmojiScroll : OSA<InGameChatEmojiScroll.MyParams, InGameChatEmojiScroll.ViewHolder>
    {
        /// <summary>
        /// Chat payload shared by every row model; the item components read the message from info.
        /// </summary>
        public class ModelData
        {
            public bool isSendError;
            public _c_chat_info info;
        }

        public class Model
        {
            public ModelData modelData;

            /// <summary>
            /// Starts true, so a new model is measured on its first bind;
            /// SetAllModelsHavePendingSizeChange sets it again on reset or resize.
            /// </summary>
            public bool HasPendingSizeChange { get; set; }

            /// <summary>
            /// Captured once in the base constructor, where GetType already returns the concrete
            /// subclass, so IsRecyclable can compare it with typeof directly.
            /// </summary>
            public Type CachedType { get; private set; }

            public Model()
            {
                HasPendingSizeChange = true;
                CachedType = GetType();
            }
        }

        #region View Model
        public class TextMineModel : Model
        {
        }

        public class TextPlayerModel : Model
        {
        }


        public class ImageMineModel : Model
        {
        }

        public class ImagePlayerModel : Model
        {
        }

        public class ApiErrorModel : Model
        {
            /// <summary>
            /// Copied into InGameChatItemApiError by SetDisp and invoked with the message's send
            /// index when the resend or delete button is clicked.
            /// </summary>
            public UnityAction<long> OnResend;
            public UnityAction<long> OnDelete;
        }

        #endregion      

        #region View Holder
        public class TextMineVH : ViewHolder
        {
        }

        public class TextPlayerVH : ViewHolder
        {
        }


        public class ImageMineVH : ViewHolder
        {
            /// <summary>
            /// Overrides without calling the base, so the content size fitter is never enabled for
            /// this row and it is laid out at a fixed 194 units tall.
            /// </summary>
            public override void MarkForRebuild()
            {
                root.sizeDelta = new Vector2(0, 194);
            }
        }
        public class ImagePlayerVH : ViewHolder
        {
            public override void MarkForRebuild()
            {
                // Same fixed-size approach as ImageMineVH, but 228 units tall, leaving room for
                // the avatar and nickname of the other player's emoji row.
                root.sizeDelta = new Vector2(0, 228);
            }
        }

        public class ApiErrorVH : ViewHolder
        {
        }

        public class ViewHolder : BaseItemViewsHolder
        {
            ContentSizeFitter CSF { get; set; }

            /// <summary>
            /// A null model leaves the holder unchanged; otherwise the row component draws the
            /// model and its fitter is cached so MarkForRebuild and UnmarkForRebuild can toggle it.
            /// </summary>
            public void SetModel(Model model)
            {
                if (model == null)
                {
                    return;
                }
                var item = root.GetComponent<InGameChatItem>();
                item.SetDisp(model);
                CSF = item._csf;
            }

            public override void MarkForRebuild()
            {
                // The base runs first here and last in UnmarkForRebuild, so the fitter is enabled
                // only for the span in which the rebuild measures the row.
                base.MarkForRebuild();
                if (CSF != null)
                {
                    CSF.enabled = true;
                }
            }

            public override void UnmarkForRebuild()
            {
                if (CSF != null)
                {
                    CSF.enabled = false;
                }
                base.UnmarkForRebuild();
            }
        }
        #endregion

        #region adapter implementation

        [Serializable]
        public class MyParams : BaseParams
        { // You can define any helper methods in the parameters class
          // These parameters will be accessible from InGameChatEmojiScroll.Parameters

            // Here, in the inspector, you can populate the different list item prefabs
            public RectTransform textMinePrefab;
            public RectTransform textPlayerPrefab;
            public RectTransform imageMinePrefab;
            public RectTransform imagePlayerPrefab;
            public RectTransform ApiErrorPrefab;

            /// <summary>
            /// All five prefabs are checked at init, so each one must be assigned in the inspector
            /// even if that row type is never shown.
            /// </summary>
            public override void InitIfNeeded(IOSA iAdapter)
            {
                base.InitIfNeeded(iAdapter);

                base.AssertValidWidthHeight(textMinePrefab);
                base.AssertValidWidthHeight(textPlayerPrefab);
                base.AssertValidWidthHeight(imageMinePrefab);
                base.AssertValidWidthHeight(imagePlayerPrefab);
                base.AssertValidWidthHeight(ApiErrorPrefab);
            }
        }

        public SimpleDataHelper<Model> Data { get; private set; }

        #region OSA implementation

        protected override void Awake()
        {
            // Init special data helpers
            Data = new SimpleDataHelper<Model>(this);

            base.Awake();
        }

        /// <summary>  
        /// 맨 아래 인덱스로 보냄.
        /// isForce : SetNormalizedPosition 2번을 하는이유는 TextPlayerModel 일때 잘보여짐.
        /// </summary>
        /// <param name="isForce"></param>
        public void MoveLastIndex(bool isForce = false)
        {
            // With no data there is nothing to scroll to.
            if (Data == null || Data.Count == 0)
            {
                return;
            }

            if (isForce)
            {
                SetNormalizedPosition(0);
                SetNormalizedPosition(0);
            }
            else
            {
                // Without force, the list jumps to the end only if the second-to-last item is
                // currently visible. For example, with 10 items it checks index 8, so a reader
                // scrolled far up is not pulled down.
                var vh = GetItemViewsHolderIfVisible(Data.Count - 2);
                if (vh != null)
                {
                    SetNormalizedPosition(0);
                }
            }
        }

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            ViewHolder item = null;
            RectTransform prefab = null;
            try
            {
                var model = Data[itemIndex];
                // For example, an ImagePlayerModel gets an ImagePlayerVH cloned from
                // imagePlayerPrefab, whose rebuild then fixes the height at 228.
                if (model is TextMineModel)
                {
                    item = new TextMineVH();
                    prefab = _Params.textMinePrefab;
                }
                else if (model is TextPlayerModel)
                {
                    item = new TextPlayerVH();
                    prefab = _Params.textPlayerPrefab;
                }
                else if (model is ImageMineModel)
                {
                    item = new ImageMineVH();
                    prefab = _Params.imageMinePrefab;
                }
                else if (model is ImagePlayerModel)
                {
                    item = new ImagePlayerVH();
                    prefab = _Params.imagePlayerPrefab;
                }
                else if (model is ApiErrorModel)
                {
                    item = new ApiErrorVH();
                    prefab = _Params.ApiErrorPrefab;
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                item.Init(prefab, _Params.Content, itemIndex, true);
            }
            return item;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            // Rebinds on every bind, including recycling, so a reused holder never keeps the
            // previous row's content.
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            if (Data[newOrRecycled.ItemIndex].HasPendingSizeChange)
            {
                newOrRecycled.MarkForRebuild();
                // Marking the holder lets the enabled fitter compute the new size, and the twin
                // pass has OSA re-read sizes after that layout.
                ScheduleComputeVisibilityTwinPass(true);
            }
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(ViewHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
            // The holder's index has moved, so it is rebound to the model now at that index, and
            // sizes are recomputed because the neighbouring rows changed.
            shiftedViewsHolder.SetModel(Data[shiftedViewsHolder.ItemIndex]);
            ScheduleComputeVisibilityTwinPass(true);
        }

        protected override void RebuildLayoutDueToScrollViewSizeChange()
        {
            // Every row's height can change with the width, so all models are flagged before the
            // base rebuilds the layout.
            SetAllModelsHavePendingSizeChange();
            base.RebuildLayoutDueToScrollViewSizeChange();
        }

        public override void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount, int indexIfInsertingOrRemoving = -1, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            // On a reset all holders are rebound, so every model is flagged to be measured again;
            // inserts and removals leave existing flags alone.
            if (changeMode == ItemCountChangeMode.RESET)
                SetAllModelsHavePendingSizeChange();

            base.ChangeItemsCount(changeMode, itemsCount, indexIfInsertingOrRemoving, contentPanelEndEdgeStationary, keepVelocity);
        }
        #endregion

        protected override bool IsRecyclable(ViewHolder potentiallyRecyclable, int indexOfItemThatWillBecomeVisible, double sizeOfItemThatWillBecomeVisible)
        {
            // A holder is reused only for a model of its own type. For example, a TextMineVH
            // offered for a TextPlayerModel returns false, so OSA creates or finds another holder;
            // the size argument plays no part.
            if (potentiallyRecyclable is TextMineVH)
            {
                if (Data[indexOfItemThatWillBecomeVisible].CachedType == typeof(TextMineModel))
                {
                    return true;
                }
            }
            else if (potentiallyRecyclable is TextPlayerVH)
            {
                if (Data[indexOfItemThatWillBecomeVisible].CachedType == typeof(TextPlayerModel))
                {
                    return true;
                }
            }
            else if (potentiallyRecyclable is ImageMineVH)
            {
                if (Data[indexOfItemThatWillBecomeVisible].CachedType == typeof(ImageMineModel))
                {
                    return true;
                }
            }
            else if (potentiallyRecyclable is ImagePlayerVH)
            {
                if (Data[indexOfItemThatWillBecomeVisible].CachedType == typeof(ImagePlayerModel))
                {
                    return true;
                }
            }
            else if (potentiallyRecyclable is ApiErrorVH)
            {
                if (Data[indexOfItemThatWillBecomeVisible].CachedType == typeof(ApiErrorModel))
                {
                    return true;
                }
            }
            return false;
        }

        private void SetAllModelsHavePendingSizeChange()
        {
            foreach (var model in Data)
                model.HasPendingSizeChange = true;
        }

        #endregion
    }
}
