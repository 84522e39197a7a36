/*
 * Drives a recycling scroll list of club members whose row count is set up front and whose row
 * data arrives page by page. SetDisp resizes the list to the total count with empty models and
 * fills only the given page. The scroller then calls UpdateViewsHolder for each visible row, which
 * passes the model to the row's LobbyClubMemberListItem and pushes ViewLastIndex forward, raising
 * onChangeLastIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static RALVEREL.lcs;

namespace RALVEREL
{
	public class LobbyClubMemberListScroll : Com.TheFallenGames.OSA.Core.OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, LobbyClubMemberListScroll.ViewHolder>
	{
		public Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<LobbyClubMemberListScroll.Model>	Data	{ get; private set; }
		[SerializeField] private GameObject	_noDataGo = null;
		public UnityEngine.Events.UnityAction<int>	onChangeLastIndex = null;

		private int	_viewLastIndex = 0;
		/// <summary>
		/// Each set fires onChangeLastIndex; UpdateViewsHolder sets it only when a higher row index
		/// comes into view.
		/// </summary>
		public int	ViewLastIndex
		{
			get => _viewLastIndex;
			set
			{
				_viewLastIndex = value;

				onChangeLastIndex?.Invoke(_viewLastIndex);
			}
		}

		public class ModelData
		{
			public int		clubNo;
			public _s_club_member		data;
			public string		orderField;

			public ModelData()
			{
			}
		}

		public class Model
		{
			public ModelData		data;

			public Model()
			{
			}
		}


		public class ViewHolder : Com.TheFallenGames.OSA.Core.BaseItemViewsHolder
		{
			public void SetModel(Model model)
			{
				if (model == null)
					return;

				root.GetComponent<LobbyClubMemberListItem>().SetDisp(model.data);
			}
		}


		protected override void Awake()
		{
			Data = new Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<Model>(this);
			base.Awake();
		}

		public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
		{
			// Written to the field, not the property, so this reset raises no onChangeLastIndex
			// event.
			_viewLastIndex = startIdx;

			if (totalCount == 0)
			{
				Data.RemoveItems(0, Data.Count);
			}
			else
			{
				int count = Data.Count;
				if (count < totalCount)
				{
					var add_list = new List<Model>();
					for (int i = count; i < totalCount; i++)
					{
						add_list.Add(new Model());
					}
					Data.InsertItemsAtEnd(add_list);
				}
				else if (count > totalCount)
				{
					Data.RemoveItemsFromEnd(count - totalCount);
				}

				// Models land from startIdx onward: with totalCount 50, startIdx 20 and 10 models,
				// rows 20 to 29 are filled. Newly added rows outside the page keep a null data
				// field until their page arrives.
				for (int i = 0; i < models.Count; i++)
				{
					Data[i + startIdx].data = models[i];
					ForceUpdateViewsHolderIfVisible(i + startIdx);
				}
			}

			// Only the first page scrolls back to the top, so later pages keep the user's
			// position.
			if (startIdx == 0 && totalCount > 0)
				ScrollTo(0, 0f);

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

			if (ViewLastIndex < newOrRecycled.ItemIndex)
				ViewLastIndex = newOrRecycled.ItemIndex;
		}
	}
}//namespace RALVEREL
