using frame8.Logic.Misc.Other.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Com.TheFallenGames.OSA.Contrib;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace RALVEREL
{
    /// <summary>
    /// Scroll list laid out as header at index 0, subtitle at index 1, then one item slot per game
    /// in total_cnt, then an optional no-data row and a trailing dummy row.
    /// </summary>
    public class LobbyCareerScroll : OSA<LobbyCareerScroll.MyParams, LobbyCareerScroll.BaseVH>
    {
        [SerializeField]
        private LobbyCareerPopup _goParent; // 상위만이 갖는


        // 들어온 패킷
        lcs_sys.P_Career_Game_History_RES _pk;


        #region Data structure


        // You will need to cast these further down, to actual types you declared, so I recommend having your models as public fields for caller convenience(also a sort of contract)

        public SimpleDataHelper<BaseModel> Data { get; private set; }

        /// <summary>
        /// Each model records its runtime type once so views-holder creation, recycling and sizing
        /// can compare types without calling GetType again.
        /// </summary>
        public abstract class BaseModel
        {
            public Type CachedType { get; private set; }
            public BaseModel() { CachedType = this.GetType(); }
        }

        public class HeaderModel : BaseModel
        {
            public lcs_sys.P_Career_Main_RES Res;
        }

   
        public class SubTitleModel : BaseModel { }


        public class ItemModel : BaseModel
        {
            // 타임존
            public short TimeZoneMinute;

            // 게임 정보
            public lcs.P_Career_Game Data;
        }

        public class NoDataModel : BaseModel { }

        public class DummyModel : BaseModel { }

        #endregion


        #region Params
        [Serializable]
        public class MyParams : BaseParams
        {
            /// <summary>
            /// Each prefab must have a valid width and height, which InitIfNeeded asserts.
            /// </summary>
            public RectTransform _headerPrefab;
            public RectTransform _subTitle;
            public RectTransform _itemPrefab;
            public RectTransform _noDataPrefab;
            public RectTransform _dummyPrefab;

            // 높이 값 [해더][서브타이틀][아이템]
            public List<float> _heights;

            public override void InitIfNeeded(IOSA iAdapter)
            {
                base.InitIfNeeded(iAdapter);

                AssertValidWidthHeight(_headerPrefab);
                AssertValidWidthHeight(_subTitle);
                AssertValidWidthHeight(_itemPrefab);
                AssertValidWidthHeight(_noDataPrefab);
                AssertValidWidthHeight(_dummyPrefab);
            }
        }
        #endregion


        #region Scrolling
        protected override void OnDisable()
        {
            StopMovement(); // 닫힐때 스크롤 초기화
        }
        #endregion




        // 세팅
        public void SetDisp(lcs_sys.P_Career_Game_History_RES pk_)
        {
            // 멤버 갱신
            _pk = pk_;

            // 마지막에 다운받은 신규 인덱스
            int lastIdx = -1;


            // 이전 노데이타 / 더미 제거
            while (Data.Count > 2 && !(Data[Data.Count - 1] is ItemModel))
                Data.RemoveItemsFromEnd(1, false);

            // 기존 수
            int old_count = Data.Count - 2; 
            // Data holds header and subtitle plus item slots; the no-data and dummy rows from the
            // previous call are removed above, so old_count counts only item slots.
            if(old_count < _pk.total_cnt) // 재고보다 많을 때
            {
                // 갯수만큼 생성
                for (int i = old_count; i < _pk.total_cnt; i++)
                {
                    // Empty ItemModel slots are created for every game in total_cnt, so the list
                    // has its full length before later pages arrive and their Data stays null
                    // until filled.
                    Data.InsertOneAtEnd(new ItemModel(), false);
                }
            }
            else if(old_count > _pk.total_cnt) // 줄어들떄
            {
                // 초과분 삭제
                Data.RemoveItemsFromEnd(old_count - _pk.total_cnt, false);
            }



            // 수신된것만큼 세팅
            for(int i = 0; i < _pk.datas.Count; i++)
            {
                // i 번째 모델
                if (Data[i + 2 + _pk.s_idx] is ItemModel model_)
                {
                    // 모델 갱신
                    model_.TimeZoneMinute = _pk.time_zone_minute;
                    // Received games are written at offset 2 plus s_idx, so with s_idx 20 the
                    // first game of this page lands in Data[22].
                    model_.Data = _pk.datas[i];

                    // 마지막에 다운받은 인덱스 마킹
                    if (i + _pk.s_idx > lastIdx) lastIdx = i + _pk.s_idx;
                }
            }



            // 게임 정보가 없을떄 추가한다.
            if (_pk.total_cnt == 0) Data.InsertOneAtEnd(new NoDataModel(), false);

            // 더미 새로 추가
            Data.InsertOneAtEnd(new DummyModel(), false);

            // 갱신된 모델 리바인드
            ResetItems(Data.Count, false, false);


            // 마지막 인덱스가 토탈 카운트 보다 작을 때
            // 계속 다운 받아야 되니까 업데이트 개신으로 넘겨준다.
            if (lastIdx + 1 < _pk.total_cnt)
            {
                // 더보기 모드를 위해 갱신 체크
                _goParent.SendUpdate(lastIdx + 1, GlobalFunction.CalcPageCount(_Params._itemPrefab));
            }
        }

        // 메인 때 호출
        public void SetMainData(lcs_sys.P_Career_Main_RES mainRes)
        {
            // 해더 찾기
            HeaderModel hd_model = Data[0] as HeaderModel;

            // 찾았으면
            if (hd_model != null)
            {
                // 갱신
                hd_model.Res = mainRes;
            }

            // 그래픽도 갱신
            ResetItems(Data.Count, false, false);
        }


        /// <summary>
        /// Drops everything after header and subtitle, clears the header data, and requests the
        /// first page from index 0.
        /// </summary>
        public void ResetScroll() // 갱신 함수
        {
            if (!IsInitialized)
                return;

            // 데이터 있을떄만
            if (Data != null
                && Data.Count > 2)
            {
                // 모든 아이템을 없앤다.
                Data.RemoveItemsFromEnd(Data.Count - 2, false);
            }


            // 해더 찾기
            HeaderModel hd_model = Data[0] as HeaderModel;

            // 찾았으면
            if (hd_model != null)
            {
                // 갱신
                hd_model.Res = null;
            }

            // UI 갱신
            ResetItems(Data.Count, false, false);

            // 갱신시 데이터 다시 더 요청함
            _goParent.SendUpdate(0, GlobalFunction.CalcPageCount(_Params._itemPrefab));
        }


        protected override void Start()
        {
            // Gallery effect amount is set before base.Start so the adapter initialises with the
            // effect off.
            _Params.effects.Gallery.OverallAmount = 0;// 이펙트
            base.Start();

            // Data is created after base.Start; SetDisp, SetMainData and ResetScroll index into it
            // and need Start to have run first.
            Data = new SimpleDataHelper<BaseModel>(this, true);


            
            // 헤더 붙인다.
            Data.InsertOneAtEnd(new HeaderModel(), false);

            // 서브 타이틀 넣는다.
            Data.InsertOneAtEnd(new SubTitleModel(), false);


            // 스크롤 초기화
            ResetScroll();
        }

        #region Adapter pattern implementations
        /// <summary>
        /// Chooses the views holder by model type; any type not matched earlier, which is
        /// SubTitleModel, falls through to SubTitleVH.
        /// </summary>
        protected override LobbyCareerScroll.BaseVH CreateViewsHolder(int itemIndex)
        {
            var model = Data[itemIndex];
            BaseVH newInstance = null;

            // 일반 아이템
            if (model.CachedType == typeof(ItemModel))
            {
                newInstance = new LobbyCareerScroll.ItemVH();
                // Only item rows pass the two extra true arguments to Init; header, no-data, dummy
                // and subtitle rows use the defaults.
                newInstance.Init(_Params._itemPrefab, _Params.Content, itemIndex, true, true);
            }
            // 해더
            else if (model.CachedType == typeof(HeaderModel)) 
            {
                newInstance = new LobbyCareerScroll.HeaderVH();
                newInstance.Init(_Params._headerPrefab, _Params.Content, itemIndex);
            }
            else if (model.CachedType == typeof(NoDataModel))
            {
                newInstance = new LobbyCareerScroll.NoDataVH();
                newInstance.Init(_Params._noDataPrefab, _Params.Content, itemIndex);
            }
            else if (model.CachedType == typeof(DummyModel))
            {
                newInstance = new LobbyCareerScroll.DummyVH();
                newInstance.Init(_Params._dummyPrefab, _Params.Content, itemIndex);
            }
            // 서브 타이틀
            else
            {
                newInstance = new LobbyCareerScroll.SubTitleVH();
                newInstance.Init(_Params._subTitle, _Params.Content, itemIndex);
            }



            return newInstance;
        }

        protected override void UpdateViewsHolder(LobbyCareerScroll.BaseVH newOrRecycled)
        {
            var model = Data[newOrRecycled.ItemIndex]; // cached is usually updated first i.e. when it is determined that this instance only can hold items of a certain type
            newOrRecycled.UpdateViews(model);
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(LobbyCareerScroll.BaseVH shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
            // Views are rebound after an insert or remove shifts an index, so a holder shows the
            // model now at its new position.
            shiftedViewsHolder.UpdateViews(Data[shiftedViewsHolder.ItemIndex]);
        }

        /// <summary>
        /// Heights are set only on RESET, which is the mode that ResetItems triggers; insert and
        /// remove keep the sizes from the base call.
        /// </summary>
        protected override void CollectItemsSizes(ItemCountChangeMode changeMode, int count, int indexIfInsertingOrRemoving, ItemsDescriptor itemsDesc)
        {
            base.CollectItemsSizes(changeMode, count, indexIfInsertingOrRemoving, itemsDesc);

            // 상태 값
            // https://docs.openscrollablearea.com/en/latest/api/Com.TheFallenGames.OSA.Mechanics.ItemCountChangeMode.html

            // RESET 이 아니면 스킵
            if (changeMode != ItemCountChangeMode.RESET)
                return;

            // 없으면 패스
            if (count == 0)
                return;

            // 시작 설정
            int __start = 0;

            // 종료
            int __end = __start + count;
   


            itemsDesc.BeginChangingItemsSizes(__start);
            bool isNoDataType = false;


            // 타입 별로 사이즈 분기
            for (int i = __start; i < __end; ++i)
            {
                Type tipe = Data[i].CachedType;
                if (tipe == typeof(ItemModel))
                {
                    // _heights must hold at least three entries: 0 header, 1 subtitle, 2 item.
                    itemsDesc[i] = _Params._heights[2];
                }
                else if (tipe == typeof(HeaderModel))
                {
                    itemsDesc[i] = _Params._heights[0];
                }
                else if (tipe == typeof(NoDataModel))
                {
                    var myRectTrans = transform as RectTransform;

                    // 사이즈는 - 해더와 서브타이틀 빼고 남은 공간
                    itemsDesc[i] = myRectTrans.rect.height - this._Params._heights[0] - this._Params._heights[1];
    

                    // 노 데이타때, 더미는 항상 해더 크기
                    isNoDataType = true;
                }
                else if (tipe == typeof(DummyModel))
                {
                    var myRectTrans = transform as RectTransform;

                    // 노 데이타 타입이면
                    if (isNoDataType)
                    {
                        // This relies on the no-data row being checked before the dummy, which
                        // holds because SetDisp adds the no-data row first.
                        itemsDesc[i] = this._Params._heights[0];
                    }
                    else
                    {// 아니면
                        // 더미 사이즈는 - [해더][서브타이틀][아이템 모델 수] 만큼 빼고 남은 공간
                        var size = myRectTrans.rect.height - this._Params._heights[0] - this._Params._heights[1] - (Data.Count - 3) * this._Params._heights[2];

                        // 빼봤는데 0 보다 작으면
                        if (size < 0)
                        {
                            // 0 으로
                            itemsDesc[i] = 0;
                        }
                        else
                        {// 아니면
                            // Header height is added to the leftover space, so with 200 left over
                            // and a 300 header the dummy is 500.
                            itemsDesc[i] = size + this._Params._heights[0];
                        }
                    }
       
                }
                else
                {// 서브 타이틀
                    itemsDesc[i] = this._Params._heights[1]; // 높이 값으로 사이즈 결정
                }
            }

            itemsDesc.EndChangingItemsSizes();
        }


        protected override bool IsRecyclable(LobbyCareerScroll.BaseVH potentiallyRecyclable, int indexOfItemThatWillBecomeVisible, double sizeOfItemThatWillBecomeVisible)
        {
            // This method is called when a new row/column is needed and the ScrollView checks if a new one has to be instantiated OR
            // an existing one can be used (recycled) for displaying the new content

            // cached is usually updated first i.e. when it is determined that this instance only can hold items of a certain type
            var model = Data[indexOfItemThatWillBecomeVisible];

            // A holder is reused only for the model type it was built for, so prefabs of different
            // row types are never swapped.
            return potentiallyRecyclable.CanPresentModelType(model.CachedType);
        }


        #endregion

        #region views holders declaration
        /// <summary>
        /// <para/> <see cref="BaseItemViewsHolder.Init"/> used in the overriden <see cref="LobbyCareerScroll.CreateViewsHolder(int)"/> method
        /// </summary>
        /// 
        public abstract class BaseVH : BaseItemViewsHolder
        {
            // You don't always need such a method, but it might help cast the abstract type "BaseVH" of One ViewHolder to
            // its derived, concrete type. Then you would have fields specific to that type and will know how to populate them effectively
            // https://forum.unity.com/threads/open-source-osa-framework-for-advanced-scrolls.521168/page-71#post-3958232
            public abstract void UpdateViews(BaseModel model);

            /// <summary>Returns whether the concrete vh can display <paramref name="modelType"/></summary>
            /// <param name="modelType"></param>
            public abstract bool CanPresentModelType(Type modelType);
        }

        public class HeaderVH : BaseVH
        {
            public override void UpdateViews(BaseModel model)
            {
                var lcs = root.GetComponent<LobbyCareerHeaderItem>();

                lcs.SetDisplay((model as HeaderModel).Res);
            }

            // 컨버터
            public override bool CanPresentModelType(Type modelType)
            {
                return modelType == typeof(HeaderModel);
            }
        }

        public class SubTitleVH : BaseVH
        {
            public override void UpdateViews(BaseModel model)
            {

            }

            // 컨버터
            public override bool CanPresentModelType(Type modelType)
            {
                return modelType == typeof(SubTitleModel);
            }
        }

        public class ItemVH : BaseVH
        {
            public override void UpdateViews(BaseModel model)
            {
                var lcs = root.GetComponent<LobbyCareerItem>();

                lcs.SetDisp(model as ItemModel);
            }

            // 컨버터
            public override bool CanPresentModelType(Type modelType)
            {
                return modelType == typeof(ItemModel);
            }
        }

        public class NoDataVH : BaseVH
        {
            public override void UpdateViews(BaseModel model)
            {

            }

            public override bool CanPresentModelType(Type modelType)
            {
                return modelType == typeof(NoDataModel);
            }
        }

        public class DummyVH : BaseVH
        {
            public override void UpdateViews(BaseModel model)
            {

            }

            public override bool CanPresentModelType(Type modelType)
            {
                return modelType == typeof(DummyModel);
            }
        }

        #endregion
    }
}
