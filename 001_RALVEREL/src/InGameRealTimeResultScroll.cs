/*
 * Virtualized scroll list, built on the OSA adapter, of hand result groups whose rows differ in
 * height. SetDisp resizes the model list, stores the groups and then resets the item count. That
 * reset, like any scroll view resize, marks every model as needing measurement. When a marked row
 * is bound, its ContentSizeFitter is enabled and a twin pass is scheduled so the adapter lays the
 * row out at its content size; unmarking turns the fitter off again. A placeholder object is shown
 * when there are no results.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using static RALVEREL.gcs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameRealTimeResultScroll : OSA<BaseParamsWithPrefab, InGameRealTimeResultScroll.ViewHolder>
    {
        [SerializeField] private GameObject _noDataGo;

        public UnityAction<int> onChangeLastIndex;

        public SimpleDataHelper<Model> Data { get; private set; }

        private int _viewLastIndex;

        public int ViewLastIndex
        {
            get
            {
                return _viewLastIndex;
            }
            set
            {
                _viewLastIndex = value;
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }

        protected override void Awake()
        {
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }

        public void SetDisp(int totalCount, int startIdx, System.Collections.Generic.IList<ModelData> models)
        {
            // Set through the field so this reset does not raise onChangeLastIndex.
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                var listCount = Data.Count;
                // The list is grown one empty model at a time, or trimmed from the end, until it
                // matches totalCount; with 4 items and a total of 6, two models are appended.
                if (listCount < totalCount)
                {
                    for (var i = listCount; i < totalCount; i++)
                    {
                        Data.InsertOneAtEnd(new Model());
                    }
                }
                else if (listCount > totalCount)
                {
                    Data.RemoveItemsFromEnd(listCount - totalCount);
                }

                // Groups fill slots from startIdx onward, so startIdx plus models.Count must fit
                // within totalCount.
                for (var i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].data = models[i];
                }
            }

            // A full reset rebinds every visible row to its new data, which the assignments above
            // do not do by themselves.
            ResetItems(Data.Count);

            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0);
            }

            _noDataGo.SetActive(totalCount == 0);
        }

        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(this._Params.ItemPrefab.gameObject);
        }

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex, true);

            return instance;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // New models start marked, so each row is measured the first time it is bound.
            if (Data[newOrRecycled.ItemIndex].HasPendingSizeChange)
            {
                newOrRecycled.MarkForRebuild();
                ScheduleComputeVisibilityTwinPass();
            }

            // ViewLastIndex only grows here and records the furthest row bound since the last
            // SetDisp.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }

        #region Insert/remove updates 

        protected override void OnItemIndexChangedDueInsertOrRemove(ViewHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
            // A row shifted by an insert or remove is rebound to the model now at its index, and
            // visibility is computed again.
            shiftedViewsHolder.SetModel(Data[shiftedViewsHolder.ItemIndex]);

            ScheduleComputeVisibilityTwinPass();
        }

        #endregion

        #region Height size change handling

        protected override void RebuildLayoutDueToScrollViewSizeChange()
        {
            // This must be called always before ComputeVisibilityForCurrentViews() or UpdateViewHoldersIfVisible()
            SetAllModelsHavePendingSizeChange();

            base.RebuildLayoutDueToScrollViewSizeChange();
        }

        #endregion

        #region Size change handling when changing whole data items count

        public override void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount, int indexIfInsertingOrRemoving = -1, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            // Only a full reset marks all models; inserts and removals leave the existing marks as
            // they are.
            if (changeMode == ItemCountChangeMode.RESET)
            {
                // This must be called always before ComputeVisibilityForCurrentViews() or UpdateViewHoldersIfVisible()
                SetAllModelsHavePendingSizeChange();
            }
            base.ChangeItemsCount(changeMode, itemsCount, indexIfInsertingOrRemoving, contentPanelEndEdgeStationary, keepVelocity);
        }

        #endregion

        private void SetAllModelsHavePendingSizeChange()
        {
            foreach (var model in Data)
            {
                model.HasPendingSizeChange = true;
            }
        }

        [System.Serializable]
        public class ModelData
        {
            public int _clubNo;
            public long _gcKey;

            public _e_si_no _siNo;
            public bool _isTour;

            public P_RealTime_Result_Hnd data;
        }

        public class Model
        {
            public ModelData data;
            /// <summary>
            /// Set by resets and resizes; while it is true, binding the row triggers a new
            /// measurement.
            /// </summary>
            public bool HasPendingSizeChange { get; set; }

            public Model()
            {
                HasPendingSizeChange = true;
            }
        }

        public class ViewHolder : BaseItemViewsHolder
        {
            private ContentSizeFitter CSF { get; set; }

            public override void CollectViews()
            {
                base.CollectViews();
                this.CSF = this.root.GetComponent<ContentSizeFitter>();
                // The fitter stays off outside rebuilds, so it does not resize the row between the
                // adapter's layout passes.
                this.CSF.enabled = false;
            }

            public override void MarkForRebuild()
            {
                base.MarkForRebuild();
                if (this.CSF)
                {
                    this.CSF.enabled = true;
                }
            }

            public override void UnmarkForRebuild()
            {
                if (this.CSF)
                {
                    this.CSF.enabled = false;
                }

                base.UnmarkForRebuild();
            }

            public void SetModel(Model model)
            {
                // A null model leaves the row as it is; a model whose data is null is still passed
                // on to the group.
                if (model == null)
                {
                    return;
                }

                root.GetComponent<InGameRealTimeResultGroup>().SetDisp(model.data);
            }
        }
    }
}
