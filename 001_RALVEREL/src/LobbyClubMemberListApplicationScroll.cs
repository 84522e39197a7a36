/*
 * Recycling scroll list for applicants that holds one placeholder row for each entry in the
 * server's total count and fills only the rows of each page it receives. When a row is shown at a
 * higher index than any seen before, ViewLastIndex rises and raises onChangeLastIndex, which the
 * panel uses to request the next page. An empty-state object is shown when the total is zero, or
 * when the last row has been removed.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
	public class LobbyClubMemberListApplicationScroll : Com.TheFallenGames.OSA.Core.OSA<BaseParamsWithPrefab, LobbyClubMemberListApplicationScroll.ViewHolder>
    {
        [SerializeField] private GameObject _noDataGo;

        public UnityAction<int> onChangeLastIndex;

        private int _viewLastIndex = 0;


        public SimpleDataHelper<Model> Data { get; private set; }
        public int ViewLastIndex 
        {
			get => _viewLastIndex;
			// Every assignment through this setter raises the event, even with an unchanged value.
			// SetDisp writes the field directly so its reset raises nothing.
			set
			{
				_viewLastIndex = value;
				onChangeLastIndex?.Invoke(_viewLastIndex);
			}
		}


        protected override void Awake()
        {
            // The panels' ResetScroll checks this property for null and skips requests until it is
            // set here.
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }


		public class ModelData
		{
			public int clubNo;
			public lcs._s_club_applicants data;
		}

		public class Model
        {
			public ModelData data;
		}

        public class ViewHolder : BaseItemViewsHolder
        {
			public void SetModel(Model model)
			{
				if (null == model) return;

				root.GetComponent<LobbyClubMemberListApplicationItem>().SetDisp(model.data);
			}
        }

		public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
		{
			// Resets the high mark to the page start without raising onChangeLastIndex.
			_viewLastIndex = startIdx;

			if (0 == totalCount)
			{
				Data.RemoveItems(0, Data.Count, false);
			}
			else
			{
				var currentCount = Data.Count;

				// 기존 데이터보다 더 많으면 추가
				if (currentCount < totalCount)
				{
					var addItems = new List<Model>();
					// Rows beyond those already held get empty Models whose data stays null until
					// their page arrives.
					for (int i = currentCount; i < totalCount; ++i)
					{
						addItems.Add(new Model());
					}
					Data.InsertItemsAtEnd(addItems);
				}
				// 기존 데이터보다 더 적으면 제거
				else if (currentCount > totalCount)
				{
					Data.RemoveItemsFromEnd(currentCount - totalCount);
				}

				// 데이터 설정
				for (int i = 0; i < models.Count; ++i)
				{
					// Example: startIdx 20 with 10 models fills rows 20 to 29 and redraws those
					// that are visible.
					Data[i + startIdx].data = models[i];
					ForceUpdateViewsHolderIfVisible(i + startIdx);
				}
			}

			// Only a first page that has rows scrolls back to the top.
			if (0 == startIdx && 0 < totalCount)
			{
				ScrollTo(0);
			}

			_noDataGo.SetActive(0 == totalCount);
		}

		public int GetPageCount()
		{
			return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
		}

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var viewsHolder = new ViewHolder();
            viewsHolder.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return viewsHolder;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);
            // Only a higher index raises ViewLastIndex, so scrolling back up does not trigger page
            // requests.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
				ViewLastIndex = newOrRecycled.ItemIndex;
			}
        }

		public void RemoveOneData(int idx)
		{
			Data.RemoveOne(idx, false);
			_noDataGo.SetActive(Data.Count == 0);
		}
	}
}
