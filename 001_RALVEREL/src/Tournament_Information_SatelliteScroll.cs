/*
 * An OSA scroll that displays club game rows from a SimpleDataHelper of Model slots. SetDisp sizes
 * the slot list to the server total, fills the received block at its start index, and redraws.
 * Slots not yet filled hold a Model with no data, which ViewHolder.SetModel skips. Whenever a view
 * is filled for an index beyond the furthest one seen so far, ViewLastIndex rises and raises
 * onChangeLastIndex, which the owning panel uses to request more rows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.DataHelpers;
using Com.TheFallenGames.OSA.CustomParams;
using Util;

namespace RALVEREL
{
    public class Tournament_Information_SatelliteScroll : OSA<BaseParamsWithPrefab, Tournament_Information_SatelliteScroll.ViewHolder>
    {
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
                // Placeholder slots without data leave the recycled row's previous content in
                // place.
                if(model == null || model.data == null)
                {
                    return;
                }
                
                root.GetComponent<Lobby_Club_Game_List_Item>().SetDisp(model.data.clubNo, model.data.data);
            }
        }

		[SerializeField]
		GameObject _noDataGo;

		/// <summary>
		/// Created in Awake before base.Awake, so it exists before OSA initialises. It is null
		/// before that, which ResetScroll in the panel checks for.
		/// </summary>
		public SimpleDataHelper<Model> Data { get; private set; }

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
				// The setter fires the event on every assignment, even when the value is
				// unchanged.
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
			// Assigning the field directly resets the furthest index to the block start without
			// firing the event.
			_viewLastIndex = startIdx;
			if (totalCount == 0)
			{
				Data.RemoveItems(0, Data.Count);
			}
			else
			{
				var currentCount = Data.Count;

				if (currentCount < totalCount)
				{
					for (int i = currentCount; i < totalCount; i++)
					{
						Data.InsertOneAtEnd(new Model());
					}
				}
				else if (currentCount > totalCount)
				{
					Data.RemoveItemsFromEnd(currentCount - totalCount);
				}

				for (int i=0; i < models.Count; i++)
				{
					// Requires startIdx + models.Count <= totalCount, because the slots were sized
					// to the total just above.
					Data[i + startIdx].data = models[i];
				}
			}
			// Every call resets the item count, so all visible rows are rebuilt from Data.
			ResetItems(Data.Count, false, true);

			// Only a block starting at 0 with rows scrolls back to the top.
			if(startIdx == 0 && totalCount > 0)
			{
				ScrollTo(0);
			}

			if(_noDataGo.IsAssigned())
			{
				_noDataGo.SetActive(totalCount == 0);
			}
		}

        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ViewHolder();
			instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
			return instance;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);
            // Only a higher index raises the event, so scrolling back up requests nothing.
            if(ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }
    }
}
