/*
 * Virtualized OSA list that holds one Model per tournament row in a SimpleDataHelper. The list is
 * sized to the server's total, so rows not yet loaded exist as Models whose data is still null.
 * SetDisp resizes the list and writes a received batch at its start index. UpdateViewsHolder binds
 * rows as they come into view and raises ViewLastIndex, whose setter notifies onChangeLastIndex
 * listeners so the owner can fetch more.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using UnityEngine.Events;


namespace RALVEREL
{
    public class MePanelMyTournamentScroll : OSA<BaseParamsWithPrefab, MePanelMyTournamentScroll.ViewHolder>
    {
        [SerializeField] private GameObject _noDataGo = null;

        public class ModelData
        {
            public int clubNo;
            public lcs.P_Pub_Hnd_Hst_Game data;
        }

        public class Model
        {
            public ModelData data;
        }

        public class ViewHolder : BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                if (model == null) { return; }
                
                // Placeholder rows pass null data here until their batch arrives.
                root.GetComponent<MePanelMyTournamentItem>().SetDisp(model.data);
            }
        }

        public SimpleDataHelper<Model> Data { get; private set; }
        private int _viewLastIndex = 0;
        public UnityAction<int> onChangeLastIndex;
        public int ViewLastIndex
        {
            get { return _viewLastIndex; }
            set {
                _viewLastIndex = value;
                // Fires on every assignment, even when the value is the same.
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }

        protected override void Awake()
        {
            // Created before base.Awake runs. The panel treats a null Data as not ready yet.
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }
        
        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // Assigned through the field, not the property, so moving back to the batch start
            // raises no event.
            _viewLastIndex = startIdx;
            
            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                int curCount = Data.Count;
                // Example: 10 Models are held, totalCount is 25, startIdx is 10 and 15 rows
                // arrive. Fifteen empty Models are appended, then indices 10 to 24 receive their
                // data.
                if (curCount < totalCount)
                {
                    List<Model> itemModels = new List<Model>();
                    for (int i = curCount; i < totalCount; i++)
                    {
                        itemModels.Add(new Model());
                    }
                    Data.InsertItemsAtEnd(itemModels);
                }
                else if (curCount > totalCount)
                {
                    Data.RemoveItemsFromEnd(curCount - totalCount);
                }
                
                for (int i = 0; i < models.Count; ++i)
                {
                    Data[i + startIdx].data = models[i];
                    // Rows already on screen are rebound now. Others pick up their data when OSA
                    // binds them.
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }
            
            // Only a first, non-empty page jumps the view back to the top.
            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0, 0f, -1f);
            }
            
            _noDataGo.SetActive(totalCount == 0);
        }
        
        public int GetPageCount() => GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        
        
        #region overrides

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            ViewHolder newViewHolder = new ViewHolder();
            newViewHolder.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return newViewHolder;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // Only a higher index moves ViewLastIndex. Each move fires onChangeLastIndex, which
            // can trigger the next fetch.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }

        #endregion
    }
}
