/*
 * Recycling list, built on OSA, of a club's game records mixed with date header rows; each item is
 * a Model wrapping a ModelData. A ModelData that has game data uses the item prefab, and its row
 * is 260 units tall. A ModelData without game data is a date header of 60 units, and a Model with
 * no ModelData yet is a placeholder shown with the item prefab. SetDisp sizes Data to a total
 * count and fills one page of models at a start index. As rows are bound, ViewLastIndex records
 * the highest index seen and reports it through onChangeLastIndex.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.DataHelpers;
using Com.TheFallenGames.OSA.CustomParams;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
    public class LobbyClubDataScroll : OSA<LobbyClubDataScroll.MyParams, LobbyClubDataScroll.ViewHolder>
    {
        /// <summary>
        /// Data 리스트 모델(최상위에서 나눠짐)
        /// </summary>
        public class ModelData
        {
            public int clubNo;               // 클럽 NO
            /// <summary>
            /// When this is null, the entry is a date header rather than a game row.
            /// </summary>
            public lcs.P_Data_Game data;     // 게임 데이터
            public string date;               // 날짜

        }

        /// <summary>
        /// 최상위 모델 (날짜 추가)
        /// </summary>
        public class Model
        {
            /// <summary>
            /// Null until SetDisp fills this slot; a Model with null data is an unloaded
            /// placeholder.
            /// </summary>
            public ModelData data;              // 데이터 모델
        }

        /// <summary>
        /// 파라미터 (날짜 추가)
        /// </summary>
        [System.Serializable]
        public class MyParams : BaseParams
        {
            public RectTransform _itemPrefab;       // 공개방 일반
            public RectTransform _datePrefab;       // 공개방 날짜

            public override void InitIfNeeded(IOSA iAdapter)
            {
                base.InitIfNeeded(iAdapter);

                // Both prefabs are checked, so each must be assigned and have a valid size.
                AssertValidWidthHeight(_datePrefab);
                AssertValidWidthHeight(_itemPrefab);
            }
        }

        /// <summary>
        /// ViewHolder (날짜 추가)
        /// </summary>
        public class ViewHolder : BaseItemViewsHolder
        {
            public virtual float Height
            {
                // This fixed height is what UpdateItemSizeOnTwinPass returns, so rows are not
                // measured from their layout.
                get { return 260; }
            }

            public virtual void SetModel(Model model)
            {
                if (model == null)
                    return;

                // The item's SetDisp receives the ModelData, which is null for a slot whose page
                // has not arrived.
                root.GetComponent<LobbyClubDataItem>().SetDisp(model.data);
            }
        }

        /// <summary>
        /// 날짜 뷰 홀더 (신규 추가)
        /// </summary>
        public class DateViewHolder : ViewHolder
        {
            public override float Height
            {
                // Date rows are 60 units tall, against 260 for game rows.
                get { return 60f; }
            }

            public override void SetModel(Model model)
            {
                if (model == null)
                    return;

                root.GetComponent<LobbyClubDataItemDate>().SetDisp(model.data);
            }
        }

        [SerializeField] private GameObject _noDataGo;
        public SimpleDataHelper<Model> Data { get; private set; }
        /// <summary>
        /// Highest item index bound so far; SetDisp resets it to the page start.
        /// </summary>
        private int _viewLastIndex;

        public UnityAction<int> onChangeLastIndex;

        public int ViewLastIndex
        {
            get
            {
                return _viewLastIndex;
            }
            set
            {
                _viewLastIndex = value;

                // Writes through the property notify listeners, but SetDisp writes the field
                // directly, so a reload does not notify.
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }

        /// <summary>
        /// Awake
        /// </summary>
        protected override void Awake()
        {
            // Data is created before base.Awake so that it exists before any base-class setup
            // runs.
            Data = new SimpleDataHelper<Model>(this);

            base.Awake();
        }

        /// <summary>
        /// 디스플레이시 갱신
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="startIdx"></param>
        /// <param name="models"></param>
        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count, false);
            }
            else
            {
                // Data is resized to totalCount with empty Models, and then the page is written in
                // place. For example, with 20 stored, a total of 30 and start 20 with 10 models,
                // 10 placeholders are appended and indexes 20–29 are filled.
                var dataCount = Data.Count;

                if (dataCount < totalCount)
                {
                    List<Model> additiveData = new List<Model>();

                    for (var i = dataCount; i < totalCount; i++)
                    {
                        additiveData.Add(new Model());
                    }
                    Data.InsertItemsAtEnd(additiveData, false);
                }
                else if (dataCount > totalCount)
                {
                    Data.RemoveItemsFromEnd(dataCount - totalCount, false);
                }

                // startIdx + models.Count must not exceed totalCount, because Data is indexed
                // directly.
                for (var i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].data = models[i];
                }
            }
            // ResetItems runs on every SetDisp, so the visible rows are rebound to the new data.
            ResetItems(Data.Count, false, true);

            // Only a first page with data scrolls back to the top; later pages keep the current
            // position.
            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0);
            }

            // The empty-state object shows only when the total is zero.
            _noDataGo.SetActive(totalCount == 0);
        }

        /// <summary>
        /// 페이지 갯수 반환
        /// </summary>
        /// <returns></returns>
        public int GetPageCount()
        {
            // Returns one more than CalcPageCount gives for the item prefab.
            return GlobalFunction.CalcPageCount(_Params._itemPrefab.gameObject) + 1;
        }

        /// <summary>
        /// 뷰홀더 생성 (날짜 배치 여부에 따른 분기처리 추가)
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <returns></returns>
        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            // The holder type comes from the data: a placeholder or a game record gets the item
            // prefab, and a ModelData without game data gets the date prefab.
            ModelData modelData = Data[itemIndex].data;
            if (modelData == null || modelData.data != null)
            {
                var instance = new ViewHolder();
                instance.Init(_Params._itemPrefab, _Params.Content, itemIndex);
                return instance;
            }

            var dateInstance = new DateViewHolder();
            dateInstance.Init(_Params._datePrefab, _Params.Content, itemIndex);
            return dateInstance;
        }

        /// <summary>
        /// 뷰 홀더 갱신
        /// </summary>
        /// <param name="newOrRecycled"></param>
        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            // ScheduleComputeVisibilityTwinPass below then lets UpdateItemSizeOnTwinPass apply the
            // holder's fixed Height.
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // ViewLastIndex only grows here, so scrolling back up does not lower it.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }

            ScheduleComputeVisibilityTwinPass();
        }

        /// <summary>
        /// 높이 갱신
        /// </summary>
        /// <param name="viewsHolder"></param>
        /// <returns></returns>
        protected override float UpdateItemSizeOnTwinPass(ViewHolder viewsHolder)
        {
            return viewsHolder.Height;
        }

        /// <summary>
        /// 재활용 판정 (날짜 판별 추가)
        /// </summary>
        /// <param name="potentiallyRecyclable"></param>
        /// <param name="indexOfItemThatWillBecomeVisible"></param>
        /// <param name="sizeOfItemThatWillBecomeVisible"></param>
        /// <returns></returns>
        protected override bool IsRecyclable(ViewHolder potentiallyRecyclable, int indexOfItemThatWillBecomeVisible, double sizeOfItemThatWillBecomeVisible)
        {
            // A placeholder can take any holder. Otherwise a date holder is reused only for a date
            // entry and an item holder only for a game entry, so a loaded row is never bound with
            // the other prefab.
            if (Data[indexOfItemThatWillBecomeVisible].data == null)
                return true;

            if (potentiallyRecyclable.GetType() == typeof(DateViewHolder) &&
                Data[indexOfItemThatWillBecomeVisible].data.data == null)
            {
                return true;
            }

            if (potentiallyRecyclable.GetType() != typeof(DateViewHolder) &&
                Data[indexOfItemThatWillBecomeVisible].data.data != null)
            {
                return true;
            }

            return false;
        }
    }
}
