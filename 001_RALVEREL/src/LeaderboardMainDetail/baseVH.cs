using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.UI.Extensions;

namespace RALVEREL.LeaderboardMainDetail
{
    /// <summary>
    /// Base implementation of <see cref="Com.TheFallenGames.OSA.DataHelpers.IPoolableViewsHolderClassHierarchy{TModel}"/> for your <see cref="ItemViewsHolder"/>s,
    /// when used alongside the <see cref="BaseViewsHolderPoolManager"/> class for managing the class hierarchy pools
    /// NOTE: It is not mandatory to extend this class when using hierarchy based views holders
    /// </summary>
    public class BaseVH : Com.TheFallenGames.OSA.Core.BaseItemViewsHolder
    {
		/// <summary>
		/// Only needed because it's hard to get a reference to the derived<see cref="ExpandableExampleScrollView"/> class after prefabs are instantiated.
		/// Could be avoided by using templating for the View's <see cref="ExpandableExampleScrollView"/> class, or if the ViewsHolders created their automatically
		/// </summary>
	    public club_leaderboard_main_detail_scroll _parent;

	    public override void CollectViews()
	    {
		    base.CollectViews();
	    }

		/// <summary>
		/// We define this to support hierarchy based model. You shouldn't need to change this. <see cref="Models.H_BaseModel"/> and <see cref="Com.TheFallenGames.OSA.Core.BaseParams.modelTypeStart"/>
		/// Merely returns whether <paramref name="modelType"/> is the type used by <see cref="Models.ExampleModel"/>
		/// </summary>
		/// <param name="modelType">This is either the model type explicitly set in a params object (<see cref="Com.TheFallenGames.OSA.DataHelpers.VariableSizeDataHelper.InsertItems(int, int, bool, Com.TheFallenGames.OSA.Core.ItemModifierParams)"/>), 
		/// or the model type retrieved from the params object's <see cref="Com.TheFallenGames.OSA.DataHelpers.VariableSizeDataHelper{TModel}.GetDefaultModelPar"/> or <see cref="Com.TheFallenGames.OSA.DataHelpers.VariableSizeDataHelper{TModel}.GetDefaultModelCount"/></param>
		/// <returns></returns>
		public bool CanPresentModelType(Type modelType)
        {
			// Only ExpandableModel rows can be shown by this holder.
			return modelType == typeof(ExpandableModel);
        }

		/// <summary>
		/// Update views based on model values. We know the model by the <see cref="Com.TheFallenGames.OSA.Core.BaseItemViewsHolder.ItemIndex"/> inherited field
		/// </summary>
		/// <param name="model"></param>
		public void UpdateViews(H_BaseModel model)
	    {
			ExpandableModel _model = model as ExpandableModel;
			// Computed but never read.
			int _idx = _parent.GetItemCnt() - 1;

			// The root must have a club_leaderboard_main_detail_scroll_item, and _parent must be
			// set before the first update.
			this.root.GetComponent<club_leaderboard_main_detail_scroll_item>().SetDisp(_parent.GetClubNo(), _model._data);
	    }
    }
}
