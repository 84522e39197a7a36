using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using hs_network;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
	/// <summary>
	/// Paged list of buy-in requests; rows are placeholders until a page response fills them, so
	/// the list length always matches the server's total count.
	/// </summary>
	public class InGameBuyInAuthorizationScroll : OSA<BaseParamsWithPrefab, InGameBuyInAuthorizationScroll.ViewHolder>
	{
		[SerializeField]
		private GameObject _noDataGo = null;

		public SimpleDataHelper<Model> Data { get; private set; }

		public class ModelData
        {
			public long user_no;
			public string user_id;
			public string nickname;
			public string country_code;
			public string user_img;
			public string user_img_prev;
			public _e_user_membership membership;

			public bool onRequest;
			public UnityEvent<bool, long> onClickApprove = new UnityEvent<bool, long>();
		}

		public class Model
		{
			public ModelData data;
		}

		public int ViewLastIndex
        {
			get => _viewLastIndex;
			set
			{
				_viewLastIndex = value;
				this.onChangeLastIndex?.Invoke(_viewLastIndex);
			}
		}

		public UnityAction<int> onChangeLastIndex;
		private int _viewLastIndex;


		/// <summary>
		/// Data must exist before base Awake, since the adapter may ask for the item count during
		/// its own setup.
		/// </summary>
		protected override void Awake()
		{
			Data = new SimpleDataHelper<Model>(this);

			base.Awake();
		}
		/// <summary>
		/// Sets the backing field directly so the reset does not fire onChangeLastIndex and request
		/// another page mid-update.
		/// </summary>
		public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
		{
			_viewLastIndex = startIdx;

			if (totalCount == 0)
			{
				Data.RemoveItems(0, Data.Count);
			}
			else
			{
				int nowCount = Data.Count;

				// Grows or shrinks to totalCount first; models then land at startIdx, e.g.
				// totalCount 30, startIdx 10 and 10 models fill rows 10 to 19, leaving the rest
				// empty.
				if (nowCount < totalCount)
				{
					for (int ix = nowCount; ix < totalCount; ++ix)
					{
						Data.InsertOneAtEnd(new Model());
					}
				}
				else if (nowCount > totalCount)
				{
					Data.RemoveItemsFromEnd(nowCount - totalCount);
				}

				for (int ix = 0; ix < models.Count; ++ix)
				{
					Data[ix + startIdx].data = models[ix];
				}
			}

			// Rebinds every visible row so placeholder rows that just received data are redrawn.
			ResetItems(Data.Count);

			// Only a fresh first page jumps back to the top; later pages keep the user's scroll
			// position.
			if (startIdx == 0 && totalCount > 0)
			{
				ScrollTo(0, 0, -1f);
			}

			_noDataGo.SetActive(totalCount == 0);
		}

		public int GetPageCount()
		{
			return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
		}

		override protected ViewHolder CreateViewsHolder(int itemIndex)
		{
			var instance = new ViewHolder();

			// Notice that the root has to be provided. Basically, the items are
			// positioned inside root, and root is inside Content
			instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

			return instance;
		}

		public class ViewHolder : BaseItemViewsHolder
        {
			/// <summary>
			/// Null models are skipped, leaving the recycled view showing whatever it last held.
			/// </summary>
			public void SetModel(Model model)
            {
                if (model == null)
                    return;

				var item = root.GetComponent<InGameBuyInAuthorizationItem>();
				item.SetDisp(model.data);
			}
		}

		// This is called initially for all views and on scrolling later for those which go out of the viewport and are recycled to show other items
		protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
		{
			// Here, we just setup the view based on the model at newOrRecycled.ItemIndex
			newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // Tracks the furthest row ever shown; listeners use a rise to load the next page.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
				ViewLastIndex = newOrRecycled.ItemIndex;
			}
		}
	}
}
