using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Util;

namespace RALVEREL
{
    /// <summary>
    /// OSA라이브러리 사용에 대한 스크롤
    /// </summary>
    public class TournamentBlindsScroll : Com.TheFallenGames.OSA.Core.OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, TournamentBlindsScroll.ViewHolder>
    {
        public Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<Model> Data { get; private set; }

        [SerializeField]
        private GameObject _noDataGo;               // 데이터가 없을 경우 표시되는 게임 오브젝트
        public UnityAction<int> onChangeLastIndex;


        public class ModelData
        {
            public int clubNo;
            public _e_si_no siNo;
            public int idx;
            public lcs.P_Blind info;
        }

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

        public class Model
        {
            public ModelData modalData;
        }

        protected override void Awake()
        {
            // Initialize the data helper.
            // Pass useFactory:true to provide a method to instantiate new models automatically
            Data = new Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<Model>(this, /*useFactory:*/ true);
            base.Awake();
        }

        /// <summary>
        /// 블라인드 리스트
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="startIdx"></param>
        /// <param name="models"></param>
        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // Assigned to the field directly so onChangeLastIndex is not raised for a reset.
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                // Row count is matched to totalCount by adding or removing rows without per-item
                // notifications; ResetItems below then rebuilds the view once.
                int oldCount = Data.Count;
                if (oldCount < totalCount)
                {
                    for (int i = oldCount; i < totalCount; ++i)
                    {
                        Data.InsertOneAtEnd(new Model(), false);
                    }
                }
                else if (oldCount > totalCount)
                {
                    Data.RemoveItemsFromEnd(oldCount - totalCount, false);
                }

                for (int i = 0; i < models.Count; i++)
                {
                    // The models fill rows from startIdx onward, so startIdx + models.Count must
                    // not exceed totalCount.
                    Data[i + startIdx].modalData = models[i];
                }
            }

            ResetItems(Data.Count);

            // Only a fresh list (starting at row 0) is scrolled back to the top.
            if (startIdx == 0 && totalCount > 0) ScrollTo(0);

            // 데이터가 없을 경우 UI 표시용 게임 오브젝트 처리
            if (_noDataGo.IsAssigned())
                _noDataGo.SetActive(totalCount == 0);
        }

        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }

        #region OSA callbacks

        /// <summary>
        /// Create/destory a view holder
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <returns></returns>
        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return instance;
        }

        /// <summary>
        /// Change modify model
        /// </summary>
        /// <param name="newOrRecycled"></param>
        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // ViewLastIndex only grows: it records the highest row drawn so far, and
            // onChangeLastIndex fires on each increase.
            if (ViewLastIndex < newOrRecycled.ItemIndex)  // 자신보다 마지막 인덱스보다 크면 마지막 인덱스를 다시 보여줌.
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }
        #endregion

        /// <summary>
        /// 블라인드 정보
        /// 
        /// 각각의 블라인드 sb / bb / ante / 시간
        /// </summary>
        public class ViewHolder : Com.TheFallenGames.OSA.Core.BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                if (model == null) return;
                root.GetComponent<TournamentBlindsItem>().SetDisp(model.modalData);
            }
        }
    }
}
