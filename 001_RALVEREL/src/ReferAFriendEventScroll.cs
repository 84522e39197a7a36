/*
 * An OSA recycling list for the referral rows. SetDisp resizes the SimpleDataHelper to the total
 * count, writes the given models from startIdx onward, and resets the items. Each view holder then
 * passes its model's ModelData to the ReferAFriendEventItem on its prefab when updated.
 * ViewLastIndex keeps the highest index drawn so far and notifies onChangeLastIndex when it
 * changes.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine.Events;
using static RALVEREL.lcs;
using Util;

namespace RALVEREL
{
	public class ReferAFriendEventScroll : OSA<BaseParamsWithPrefab, ReferAFriendEventScroll.ViewHolder>
	{
		[SerializeField]
		private GameObject _noDataGo;

		public SimpleDataHelper<Model> Data { get; private set; }

		private int _viewLastIndex;
		public int ViewLastIndex
		{
			get => _viewLastIndex;
			set
			{
				_viewLastIndex = value;
				onChangeLastIndex?.Invoke(_viewLastIndex);
			}
		}
		public UnityAction<int> onChangeLastIndex;

		protected override void Awake()
		{
			Data = new SimpleDataHelper<Model>(this, true);

			base.Awake();
		}

		public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
		{
			// Written through the field, so the reset does not fire onChangeLastIndex.
			_viewLastIndex = startIdx;

			if (totalCount == 0)
			{
				Data.RemoveItems(0, Data.Count);
			}
			else
			{
				var nowCount = Data.Count;
				if (nowCount < totalCount)
				{
					for (int i = nowCount; i < totalCount; i++)
					{
						Data.InsertOneAtEnd(new Model());
					}
				}
				else if (nowCount > totalCount)
				{
					Data.RemoveItemsFromEnd(nowCount - totalCount);
				}

				// startIdx plus models.Count must not exceed totalCount. For example, a total of 5
				// with start 0 and 5 models fills every slot.
				for (int i = 0; i < models.Count; i++)
				{
					Data[i + startIdx].model = models[i];
				}
			}

			ResetItems(Data.Count);

			// Only a first page with items scrolls back to the top.
			if (startIdx == 0 && totalCount > 0)
			{
				ScrollTo(0, 0);
			}

			if (_noDataGo.IsAssigned())
				_noDataGo.SetActive(totalCount == 0);
		}

		public int GetPageCount()
		{
			return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
		}

		public class ViewHolder : BaseItemViewsHolder
		{
			public void SetModel(Model model)
			{
				// A null model leaves the recycled row showing what it had before.
				if (model == null)
				{
					return;
				}
				root.GetComponent<ReferAFriendEventItem>().SetDisp(model.model);
			}
		}
																				#region OSA implementation
				protected override ViewHolder CreateViewsHolder(int itemIndex)
				{
					var instance = new ViewHolder();
					instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

					return instance;
				}

				protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
				{
					newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

					// Raises ViewLastIndex only to a larger index, which fires the change event.
					if (ViewLastIndex < newOrRecycled.ItemIndex)
					{
						ViewLastIndex = newOrRecycled.ItemIndex;
					}
				}

																				#endregion

		public class ModelData
		{
			public P_Refer_Friend_Event_Data data;
			public bool isLast;
		}

		public class Model
		{
			public ModelData model;
		}
	}
}
