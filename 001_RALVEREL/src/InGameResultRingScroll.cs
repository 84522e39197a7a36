namespace RALVEREL
{
    using System.Collections;
    using System.Collections.Generic;
    using Com.TheFallenGames.OSA.Core;
    using Com.TheFallenGames.OSA.DataHelpers;
    using Com.TheFallenGames.OSA.CustomParams;
    using UnityEngine;
    using UnityEngine.Events;
    /// <summary>
    /// 게임결과 상세 ring 스크롤뷰
    /// </summary>
    public class InGameResultRingScroll : OSA<BaseParamsWithPrefab, InGameResultRingScroll.ViewHolder>
    {
        // 커스텀 프리팹에서 참조할 수 있는래퍼
        public class ModelData
        {
            public int clubNo;
            public global::RALVEREL.lcs.P_Game_Result_Ring data;
            /// <summary>
            /// CE 사용여부
            /// </summary>
            public bool isUnionGame;
        }
        /// <summary>
        /// OSA stores one Model per slot; data stays null until its page arrives, and the item
        /// shows a blank row then.
        /// </summary>
        public class Model
        {
            public ModelData data;
        }
        public class ViewHolder : BaseItemViewsHolder
        {
            // OSA Model을 Unity 프리팹의 논리적 구성 요소와 연결
            public void SetModel(Model model)
            {
                if (model == null) return;

                // 같은 루트 객체의 스크립트 참조
                var _view = root.GetComponent<InGameResultRingItem>();

                //아이템 표기
                _view.SetDisp(model.data);
            }
        }
        public SimpleDataHelper<Model> Data { get; private set; }
        
        [SerializeField] private GameObject _noDataGo;
        public UnityAction<int> onChangeLastIndex;

        /// <summary>
        /// 데이터 리스트에서 보이고 있는 마지막 데이터 인덱스
        /// </summary>
        private int _viewLastIndex;
        /// <summary>
        /// Setting this property fires onChangeLastIndex; writing the field directly does not.
        /// </summary>
        public int ViewLastIndex { get { return _viewLastIndex; } set { _viewLastIndex = value; onChangeLastIndex?.Invoke(_viewLastIndex); } }

        protected override void Awake()
        {
            // Must exist before base.Awake, which may start OSA and call back into
            // UpdateViewsHolder that reads Data.
            Data = new SimpleDataHelper<Model>(this, true);

            base.Awake();
        }

        /// <summary>
        /// 받아온 list 데이터 갱신
        /// </summary>
        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // Written through the field so resetting the marker does not raise another page
            // request from inside the reply handler.
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                // 데이터 전체 크기 조정
                var dataSize = Data.Count;
                // Placeholders fill the list to the server's total so the scrollbar shows the full
                // length before all pages load, e.g. 5 loaded of 40 adds 35 empty models.
                if (dataSize < totalCount)
                {
                    var newListModels = new List<Model>();
                    for (int i = dataSize; i < totalCount; i++)
                    {
                        newListModels.Add(new Model());
                    }

                    Data.InsertItemsAtEnd(newListModels);
                }
                else if (dataSize > totalCount)
                {
                    Data.RemoveItemsFromEnd(dataSize - totalCount);
                }

                // 받아온 데이터 세팅
                for (int i = 0; i < models.Count; i++)
                {
                    // Assumes startIdx + models.Count never exceeds totalCount; otherwise the
                    // index goes out of range.
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            // 첫 페이지면 첫 인덱스로 스크롤
            if(startIdx == 0 && totalCount > 0) ScrollTo(0);

            // The empty-state object shows only when the server reports no rows.
            _noDataGo.SetActive(totalCount == 0);
        }

        /// <summary>
        /// 리스트에서 1페이지에 보여지는 아이템 갯수
        /// </summary>
        /// <returns></returns>
        public int GetPageCount()
        {
            // Rows per screen, used as the request page size.
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

            return instance;
        }
        // 모델을 보여주기 착수 시 배치되는 뷰모델의 일관성
        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // Only grows; scrolling back up does not lower it or re-request pages.
            if (ViewLastIndex < newOrRecycled.ItemIndex) ViewLastIndex = newOrRecycled.ItemIndex;
        }
    }

}
