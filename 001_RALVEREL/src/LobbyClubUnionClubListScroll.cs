/*
 * Recycling scroll view for the union club list. `Data` holds one `Model` per club on the server,
 * and rows that have not arrived yet are empty placeholders. Pages from the panel fill their
 * slots. When a higher index is bound, `ViewLastIndex` rises and raises `onChangeLastIndex`, which
 * lets the panel ask for more.
 */
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
	public class LobbyClubUnionClubListScroll : Com.TheFallenGames.OSA.Core.OSA<BaseParamsWithPrefab, LobbyClubUnionClubListScroll.ViewHolder>
	{
		[SerializeField] private GameObject _noDataGo = null;

		public SimpleDataHelper<Model> Data { get; private set; }
		public UnityAction<int> onChangeLastIndex;

		private int _viewLastIndex;
		public int ViewLastIndex
		{
			get
			{
				return _viewLastIndex;
			}
			set
			{
				// Setting the property raises the event, but assigning the field directly does
				// not.
				_viewLastIndex = value;
				onChangeLastIndex?.Invoke(_viewLastIndex);
			}
		}

		protected override void Awake()
		{
			// `Data` is created before `base.Awake`, so it already exists when the base scroll
			// starts up.
			Data = new SimpleDataHelper<Model>(this);
			base.Awake();
		}

		public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
		{
			// The high-water mark is reset to the page start without raising the event. Rows bound
			// later above that index report again.
			_viewLastIndex = startIdx;

			if (totalCount == 0)
			{
				Data.RemoveItems(0, Data.Count);
			}
			else
			{
				int localCount = Data.Count;
				// Pads or trims the list to `totalCount`. If 10 exist and `totalCount` is 25, 15
				// empty models are added.
				if (localCount < totalCount)
				{
					List<Model> list = new List<Model>();
					for (int i = localCount; i < totalCount; i++)
					{
						list.Add(new Model());
					}

					Data.InsertItemsAtEnd(list);
				}
				else if (localCount > totalCount)
				{
					Data.RemoveItemsFromEnd(localCount - totalCount);
				}

				for (int i = 0; i < models.Count; i++)
				{
					// Received items fill slots from `startIdx` on. Ten models at `startIdx` 10
					// fill indices 10 to 19.
					Data[i + startIdx].data = models[i];
					ForceUpdateViewsHolderIfVisible(i + startIdx);
				}
			}

			if (startIdx == 0 && totalCount > 0)
			{
				ScrollTo(0, 0f, -1f);
			}

			_noDataGo.SetActive(totalCount == 0);
		}

		public int GetPageCount()
		{
			return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
		}

		protected override ViewHolder CreateViewsHolder(int itemIndex)
		{
			var instance = new ViewHolder();
			instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex, true, true);
			return instance;
		}

		protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
		{
			newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

			// Binding a row past the highest index seen so far raises `ViewLastIndex`, and this is
			// what drives paging.
			if (ViewLastIndex < newOrRecycled.ItemIndex)
			{
				ViewLastIndex = newOrRecycled.ItemIndex;
			}
		}

		public class ModelData
		{
			public int clubNo;
			public bool isMaster;
			public lcs._s_union_club_data data;
		}

		public class Model { public ModelData data; }

		public class ViewHolder : Com.TheFallenGames.OSA.Core.BaseItemViewsHolder
		{
			public void SetModel(Model model)
			{
				if (model == null) return;

				// Placeholder models carry null `data`, and the row ignores it.
				root.GetComponent<LobbyClubUnionClubListItem>().SetDisp(model.data);
			}
		}
	}
}
