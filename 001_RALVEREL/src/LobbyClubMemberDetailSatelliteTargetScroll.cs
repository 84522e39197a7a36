/*
 * Recycling OSA list of candidate game rows that can be filled in slices. SetDisp sizes the item
 * list to the server's total with empty placeholders and fills the slice that starts at the given
 * index. View holders render each row and connect its click to the model's onSelect.
 * UpdateViewsHolder raises ViewLastIndex so the owner can fetch more when new rows come into view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;

namespace RALVEREL
{
public class LobbyClubMemberDetailSatelliteTargetScroll : Com.TheFallenGames.OSA.Core.OSA<BaseParamsWithPrefab, LobbyClubMemberDetailSatelliteTargetScroll.ViewHolder>
{
	#region Scroll

	public SimpleDataHelper<LobbyClubMemberDetailSatelliteTargetScroll.Model> Data { get; private set; }

	public class ModelData
	{
		public int clubNo;
		public lcs._s_club_game_data data;
		public Action<lcs._s_club_game_data> onSelect;
	}

	public class Model
	{
		public ModelData data;
	}

	public class ViewHolder : BaseItemViewsHolder
	{
		public void SetModel(Model model)
		{
			// Placeholders added by SetDisp have null data until their batch arrives, so their
			// rows are left unchanged.
			if (model == null || model.data == null)
				return;
			
			var item = this.root.GetComponent<Lobby_Club_Game_List_Item>();
			item.SetDisp(model.data.clubNo, model.data.data);
			
			Button button = item.GetComponent<Button>();
			// Recycled holders are bound again for other items, so old listeners are cleared to
			// keep one click handler per row.
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(() =>
			{
				model.data.onSelect.Invoke(model.data.data);
			});
		}
	}
	
	#endregion

	/// <summary>
	/// Raised by every set of ViewLastIndex, even when the value is unchanged.
	/// </summary>
	public UnityAction<int> onChangeLastIndex = null;
	private int _viewLastIndex;
	public int ViewLastIndex
	{
		get => this._viewLastIndex;
		set
		{
			this._viewLastIndex = value;

			this.onChangeLastIndex?.Invoke(this._viewLastIndex);
		}
	}

	[SerializeField]
	private GameObject _noDataGo = null;

	protected override void Awake()
	{
		this.Data = new SimpleDataHelper<Model>(this);
		
		base.Awake();
	}
	
	public void SetDisp(int totalCount, int startIdx, IList<LobbyClubMemberDetailSatelliteTargetScroll.ModelData> models)
	{
		// Set through the field, not the property, so resetting it does not fire
		// onChangeLastIndex.
		this._viewLastIndex = startIdx;
		
		if (totalCount == 0)
		{
			this.Data.RemoveItems(0, this.Data.Count);
		}
		else
		{
			int curCount = this.Data.Count;
			// Example: 10 current rows with a total of 25 appends 15 placeholders; 25 rows with a
			// total of 10 removes 15 from the end.
			if (curCount < totalCount)
			{
				for (int i = curCount; i < totalCount; i++)
				{
					this.Data.InsertOneAtEnd(new Model());
				}
			}
			else if (curCount > totalCount)
			{
				this.Data.RemoveItemsFromEnd(curCount - totalCount);
			}

			for (int i = 0; i < models.Count; i++)
			{
				// startIdx plus models.Count must not exceed totalCount, because the list was just
				// sized to totalCount.
				this.Data[i + startIdx].data = models[i];
			}
		}

		this.ResetItems(this.Data.Count, false, true);

		// Only a slice at index 0 jumps to the top; later slices keep the scroll position.
		if (startIdx == 0 && totalCount > 0)
			this.ScrollTo(0);

		// _noDataGo must be assigned; it is shown only when the total is zero.
		this._noDataGo.SetActive(totalCount == 0);
	}

	public int GetPageCount()
	{
		return GlobalFunction.CalcPageCount(this._Params.ItemPrefab.gameObject);
	}

	protected override LobbyClubMemberDetailSatelliteTargetScroll.ViewHolder CreateViewsHolder(int itemIndex)
	{
		LobbyClubMemberDetailSatelliteTargetScroll.ViewHolder holder = new LobbyClubMemberDetailSatelliteTargetScroll.ViewHolder();
		holder.Init(this._Params.ItemPrefab, this._Params.Content, itemIndex);

		return holder;
	}
	
	protected override void UpdateViewsHolder(LobbyClubMemberDetailSatelliteTargetScroll.ViewHolder newOrRecycled)
	{
		newOrRecycled.SetModel(this.Data[newOrRecycled.ItemIndex]);

		// Only increases the value, so scrolling back up never triggers another request.
		if (this.ViewLastIndex < newOrRecycled.ItemIndex)
			this.ViewLastIndex = newOrRecycled.ItemIndex;
	}
}
}
