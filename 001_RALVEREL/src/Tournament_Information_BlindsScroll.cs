/*
 * Virtualized list, built on the OSA scroll adapter, that shows blind-level rows. SetDisp resizes
 * the backing Data list and writes row data into it. OSA then calls CreateViewsHolder and
 * UpdateViewsHolder for the visible rows; these hand each row's model to its item component and
 * track the furthest row bound so far.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL {

	public class Tournament_Information_BlindsScroll : Com.TheFallenGames.OSA.Core.OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, Tournament_Information_BlindsScroll.ViewHolder>
	{

		/// <summary>
		/// One list row. It is a normal blind level, or, when multiDay is nonzero, an end-of-day
		/// marker that uses only the day number.
		/// </summary>
		public class ModelData
		{
			public int clubNo;
			public _e_si_no si_no;
			public bool isCurrentLv;

			public int lv;
			public lcs.P_Blind data;

			public int multiDay;

		}
		public class Model
		{
			public ModelData data;

		}

		public class ViewHolder : Com.TheFallenGames.OSA.Core.BaseItemViewsHolder
		{
			public void SetModel (Model model) {
				if (model?.data == null) return;
				var d = model.data;
				var item = root.GetComponent<Lobby_Mtt_Infomation_Blinds_Item>();
				if (d.multiDay == 0) {
					item.SetDisp(d.clubNo, model.data.isCurrentLv, d.lv, d.data, d.si_no);
				}
				else {
					item.SetEndLv(d.multiDay);
				}
			}
		}
		[SerializeField] GameObject _noDataGo = null;
		public Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<Model> Data { get; private set; }



		public UnityEngine.Events.UnityAction<int> onChangeLastIndex;
		private int _viewLastIndex = 0;


		public int ViewLastIndex {
			get {
				return _viewLastIndex;
			}
			set {
				_viewLastIndex = value;
				onChangeLastIndex?.Invoke(_viewLastIndex);
			}
		}
		protected override void Awake () {
			// Data stays null until this Awake runs, and the blinds panel checks for that before
			// using the list.
			Data = new Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<Model>(this);
			base.Awake();
		}

		public void SetDisp (int totalCount, int startIdx, IList<ModelData> models) {
			// Set through the field, so onChangeLastIndex is not raised for this reset.
			_viewLastIndex = startIdx;
			if (totalCount == 0) {
				Data.RemoveItems(0, Data.Count, false);
			}
			else {
				// Rows are added or removed at the end until the count matches totalCount; for
				// example, 4 existing rows and 6 wanted appends 2 empty models. The models then
				// fill positions from startIdx, so startIdx + models.Count must not exceed
				// totalCount.
				int dataCount = Data.Count;

				if (dataCount < totalCount) {
					for (int i = dataCount; i < totalCount; i++) {
						Data.InsertOneAtEnd(new Model());
					}
				}
				else if (dataCount > totalCount) {
					Data.RemoveItemsFromEnd(dataCount - totalCount, false);
				}
				for (int i = 0; i < models.Count; i++)
					Data[i + startIdx].data = models[i];
			}

			// Rebinds all rows so that reused Model objects show their new data.
			ResetItems(Data.Count);

			if (startIdx == 0 && totalCount > 0) {
				ScrollTo(0);
			}

			if (_noDataGo.IsAssigned()) _noDataGo.SetActive(totalCount == 0);
		}
		public int GetPageCount () {
			return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
		}


		protected override ViewHolder CreateViewsHolder (int itemIndex) {
			var instance = new ViewHolder();
			instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
			return instance;
		}

		protected override void UpdateViewsHolder (ViewHolder newOrRecycled) {
			int index = newOrRecycled.ItemIndex;
			newOrRecycled.SetModel(Data[index]);
			// ViewLastIndex only grows here, so the callback fires only when a row further down
			// than any bound before is bound.
			if (ViewLastIndex < index) {
				ViewLastIndex = index;
			}
		}


	}
}
