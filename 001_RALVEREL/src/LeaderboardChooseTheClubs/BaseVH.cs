using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.UI.Extensions;

namespace RALVEREL.LeaderboardChooseTheClubs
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
	    public club_leaderboard_choose_the_club_panel _parent;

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
			
			// Selection is read from the model, never from the recycled view.
			this.root.GetComponent<club_leaderboard_choose_the_club_scroll_item>().SetDisp(_model._data, _model.selected_yn);
	    }
    }
}
