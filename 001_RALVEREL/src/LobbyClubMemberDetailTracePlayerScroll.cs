/*
 * Recycling OSA list of game rows for a traced player, with no click handling. SetDisp sizes the
 * item list to the total with empty placeholders and fills the slice that starts at the given
 * index. View holders render each row. UpdateViewsHolder raises ViewLastIndex and fires
 * onChangeLastIndex as new rows are shown.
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
public class LobbyClubMemberDetailTracePlayerScroll : Com.TheFallenGames.OSA.Core.OSA<BaseParamsWithPrefab, LobbyClubMemberDetailTracePlayerScroll.ViewHolder>
{
	#region Scroll

	public SimpleDataHelper<LobbyClubMemberDetailTracePlayerScroll.Model> Data { get; private set; }

	public class ModelData
	{
		public int clubNo;
		public lcs._s_club_game_data data;
	}

	public class Model
	{
		public ModelData data;
	}

	public class ViewHolder : BaseItemViewsHolder
	{
		public void SetModel(Model model)
		{
			// Placeholder models have null data, so their rows are left as they were.
			if (model == null || model.data == null)
				return;

			var item = this.root.GetComponent<Lobby_Club_Game_List_Item>();
			item.SetDisp(model.data.clubNo, model.data.data);
		}
	}
	
	#endregion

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
	
	public void SetDisp(int totalCount, int startIdx, IList<LobbyClubMemberDetailTracePlayerScroll.ModelData> models)
	{
		// Assigned to the field, not the property, so the reset does not fire onChangeLastIndex.
		this._viewLastIndex = startIdx;
		
		if (totalCount == 0)
		{
			this.Data.RemoveItems(0, this.Data.Count);
		}
		else
		{
			int curCount = this.Data.Count;
			// Example: 4 current rows with a total of 9 appends 5 placeholders; 9 rows with a
			// total of 4 removes 5 from the end.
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
				// startIdx plus models.Count must stay within totalCount, because the list was
				// just sized to it.
				this.Data[i + startIdx].data = models[i];
			}
		}

		this.ResetItems(this.Data.Count, false, true);

		// Only a slice at index 0 scrolls back to the top.
		if (startIdx == 0 && totalCount > 0)
			this.ScrollTo(0);

		// _noDataGo must be assigned; it is visible only for a zero total.
		this._noDataGo.SetActive(totalCount == 0);
	}

	public int GetPageCount()
	{
		return GlobalFunction.CalcPageCount(this._Params.ItemPrefab.gameObject);
	}

	protected override LobbyClubMemberDetailTracePlayerScroll.ViewHolder CreateViewsHolder(int itemIndex)
	{
		LobbyClubMemberDetailTracePlayerScroll.ViewHolder holder = new LobbyClubMemberDetailTracePlayerScroll.ViewHolder();
		holder.Init(this._Params.ItemPrefab, this._Params.Content, itemIndex);

		return holder;
	}
	
	protected override void UpdateViewsHolder(LobbyClubMemberDetailTracePlayerScroll.ViewHolder newOrRecycled)
	{
		newOrRecycled.SetModel(this.Data[newOrRecycled.ItemIndex]);

		// Only ever increases, so rows coming back into view do not fire the callback again.
		if (this.ViewLastIndex < newOrRecycled.ItemIndex)
			this.ViewLastIndex = newOrRecycled.ItemIndex;
	}
}
}
