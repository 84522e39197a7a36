/*
 * Virtualised list for the admin game history, built on OSA. SetDisp resizes the data to the
 * server's total count using empty placeholder models, then fills only the rows of the received
 * page. This lets the list scroll over its full length before every row has arrived. Binding a row
 * past the highest index bound so far raises onChangeLastIndex, which the panel uses to request
 * the next page.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using Com.TheFallenGames.OSA.Util;
using static RALVEREL.lcs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubAdminGameDataScroll : OSA<BaseParamsWithPrefab, LobbyClubAdminGameDataScroll.ViewHolder>
	{
		[SerializeField] GameObject _noDataGo = default;
		public SimpleDataHelper<Model> Data { get; private set; }
		int _viewLastIndex;

		public UnityAction<int> onChangeLastIndex;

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
			Data = new SimpleDataHelper<Model>(this);
			base.Awake();
		}

		public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
		{
			// Written through the field so no event fires here; later binds past startIdx raise it
			// again through the property.
			_viewLastIndex = startIdx;

			if (totalCount == 0)
			{
				Data.RemoveItems(0, Data.Count);
			}
			else
			{
				var count = Data.Count;
				if (count < totalCount)
				{
					var items = new List<Model>();
					// With totalCount 25 and an empty list, 25 models are added. A page of 10 at
					// startIdx 0 then fills rows 0 to 9. Rows 10 to 24 keep null data, and their
					// items return early when bound.
					for (int i = count; i < totalCount; i++)
					{
						items.Add(new Model());
					}
					Data.InsertItemsAtEnd(items);
				}
				else if (count > totalCount)
				{
					Data.RemoveItemsFromEnd(count - totalCount);
				}

				for (int i = 0; i < models.Count; i++)
				{
					Data[i + startIdx].data = models[i];
					ForceUpdateViewsHolderIfVisible(i + startIdx);
				}
			}

			if (startIdx == 0 && totalCount > 0)
			{
				ScrollTo(0, 0, -1);
			}

			_noDataGo.SetActive(totalCount == 0);
		}

		public int GetPageCount()
		{
			return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
		}

		#region overrider

		protected override ViewHolder CreateViewsHolder(int itemIndex)
		{
			var instance = new ViewHolder();
			instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex, true, true);

			return instance;
		}

		protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
		{
			newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);
			if (ViewLastIndex < newOrRecycled.ItemIndex)
				ViewLastIndex = newOrRecycled.ItemIndex;
		}

		public class ModelData
		{
			public P_Admin_Game_Info game;
			public short timeZoneMinute;
			public int clubNo;
		}

		public class Model
		{
			public ModelData data;
		}

		public class ViewHolder : Com.TheFallenGames.OSA.Core.BaseItemViewsHolder
		{
			public void SetModel(Model model)
			{
				if (model == null) return;
				root.GetComponent<LobbyClubAdminGameDataItem>().SetDisp(model.data);
			}
		}

		#endregion
	}
}
