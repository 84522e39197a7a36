/*
 * Virtualised member search list built on OSA. SetDisp sizes the list to the server's total count
 * with empty placeholder models and fills only the rows of the received page, so unloaded rows
 * render cleared. When a view holder is bound past the highest index seen, onChangeLastIndex fires
 * and the panel requests the next page.
 */
using Com.TheFallenGames.OSA.Core;
using UnityEngine;
using UnityEngine.Events;
using Com.TheFallenGames.OSA.DataHelpers;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.CustomParams;
using static RALVEREL.lcs;

namespace RALVEREL
{
    public class LobbyClubUnionMemberSearchScroll : OSA<BaseParamsWithPrefab, LobbyClubUnionMemberSearchScroll.ViewHolder>
    {
        [SerializeField] private GameObject _noDataGo = default;

        public SimpleDataHelper<Model> Data { get; private set; }

        public UnityAction<int> onChangeLastIndex = null;

        private int _viewLastIndex = 0;
        public int ViewLastIndex
        {
            get { return _viewLastIndex; }
            set
            {
                _viewLastIndex = value;
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }

        protected override void Awake()
        {
            // Data is created before base.Awake so it exists when OSA starts and binds views.
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }

        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // Assigned through the field so the next-page event is not raised here.
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                int curCount = Data.Count;
                if (curCount < totalCount)
                {
                    List<Model> datas = new List<Model>();
                    // Example: 25 total, 0 held, 10 received from 0 gives 25 placeholders with the
                    // first 10 filled.
                    for (int i = curCount; i < totalCount; i++)
                    {
                        datas.Add(new Model());
                    }
                    Data.InsertItemsAtEnd(datas);
                }
                else if (curCount > totalCount)
                {
                    Data.RemoveItemsFromEnd(curCount - totalCount);
                }

                for (int i = 0; i < models.Count; i++)
                {
                    // Rows are placed at startIdx + i, so pages land at their server positions.
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            // 리스트 초기화, 스크롤 맨 앞으로, 데이터 없음 UI
            if (startIdx == 0 && totalCount > 0)
            {
                // Only a first page that has rows scrolls back to the top; later pages keep the
                // position.
                ScrollTo(0);
            }

            _noDataGo.SetActive(totalCount == 0);
        }

        public int GetPageCount()
        {
            // Rows per page are derived from the item prefab and sent as the panel's request size.
            return GlobalFunction.CalcPageCount(this._Params.ItemPrefab.gameObject);
        }

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return instance;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);
            // The event fires only when binding reaches a higher index than before, not on every
            // rebind.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }

        public class ModelData
        {
            public P_Union_Member data;
            public int clubNo;
            public string orderField;
        }

        public class Model
        {
            public ModelData data;
        }

        public class ViewHolder : BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                if (model == null)
                {
                    return;
                }
                // The row's model data may be null for a placeholder; the item clears itself then.
                root.GetComponent<LobbyClubUnionMemberSearchItem>().SetDisp(model.data);
            }
        }
    }
}
