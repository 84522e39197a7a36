/*
 * Recycling list view (OSA) for trade records. Data holds one Model per record in the total count;
 * rows not yet loaded have a null data field. SetDisp resizes Data to the server's total and fills
 * one page, while UpdateViewsHolder binds a row and raises ViewLastIndex whenever a higher index
 * is shown, which the panel uses to request more. Each row is drawn by the Item subclass on the
 * prefab root.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.DataHelpers;

namespace RALVEREL
{
    public class LobbyClubUnionGrantCreditRecodeScroll : OSA<BaseParamsWithPrefab, LobbyClubUnionGrantCreditRecodeScroll.ViewHolder>
    {
        public class ModelData
        {
            public int clubNo;
            public lcs.P_Union_Trade_Data data;
            public Int16 timeZoneMinute;
        }
        public class Model
        {
            public ModelData data;
        }

        [SerializeField] private GameObject _noDataGo;

        public SimpleDataHelper<Model> Data { get; private set; }

        protected override void Awake()
        {
            // Data must exist before base.Awake, since the view can start binding rows from there.
            Data = new SimpleDataHelper<Model>(this);
            
            base.Awake();
        }

        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // Sets the field, not the property, so no paging event fires here; later bindings
            // above startIdx then fire it again.
            _viewLastIndex = startIdx;
            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                var count = Data.Count;
                // Example: 20 rows and a total of 50 appends 30 empty Models; 60 rows and a total
                // of 50 removes 10 from the end.
                if (count < totalCount)
                {
                    var addData = new List<Model>();
                    for (var i = count; i < totalCount; i++)
                    {
                        addData.Add(new Model());
                    }
                    Data.InsertItemsAtEnd(addData);
                }
                else if (count > totalCount)
                {
                    Data.RemoveItemsFromEnd(count - totalCount);
                }

                // startIdx plus models.Count must stay within totalCount, since the rows are
                // written at those indices after resizing.
                for (var i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            // Only a first page scrolls back to the top; later pages leave the scroll position as
            // it is.
            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0);
            }

            _noDataGo.SetActive(totalCount == 0);
        }

        public int GetPageCount()
        {
            // Rows per screen, computed by GlobalFunction.CalcPageCount from the item prefab.
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }
        
        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

            return instance;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            // Placeholder rows pass a null ModelData to the item.
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // The index only ever rises between SetDisp calls, and each rise fires
            // onChangeLastIndex.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }
        
        // VIEWS HOLDER

        public class ViewHolder : BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                if (model == null)
                {
                    return;
                }
                // The prefab root must carry an Item subclass, which draws the record.
                root.GetComponent<Item>().SetDisp(model.data);
            }
        }

        public abstract class Item : MonoBehaviour
        {
            public abstract void SetDisp(ModelData modelData);
        }
        
        private int _viewLastIndex = 0;
        public int ViewLastIndex
        {
            get => _viewLastIndex;
            set
            {
                _viewLastIndex = value;
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }
        
        public UnityEngine.Events.UnityAction<int> onChangeLastIndex;
    } //class end
} //namespace end
