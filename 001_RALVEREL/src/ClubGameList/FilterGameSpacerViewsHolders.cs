namespace RALVEREL.ClubGameList
{
    /// <summary>
    /// The filter row (ModelHeader2): the prefab root carries Lobby_Club_Game_List_filter_Item.
    /// The sticky header builds a second one through reflection, without _parent, and refreshes
    /// it through IHierarchyNodeViewsHolder.
    /// </summary>
    public class VHHeader2 : BaseVH, IHierarchyNodeViewsHolder
    {
        public Lobby_Club_Game_List_Scroll _parent;

        public override bool CanPresentModelType(System.Type modelType)
        {
            return modelType == typeof(ModelHeader2);
        }

        public override void UpdateViews(H_BaseModel model)
        {
            base.UpdateViews(model);
            Show(model as ModelHeader2, _parent);
        }

        void IHierarchyNodeViewsHolder.UpdateViews(H_BaseModel model, IOSAExpand osa_expand_)
        {
            Show(model as ModelHeader2, osa_expand_ as Lobby_Club_Game_List_Scroll);
        }

        /// <summary>The filter's panel shows while the list has the filter row expanded (or expanding).</summary>
        private void Show(ModelHeader2 model, Lobby_Club_Game_List_Scroll scroll_)
        {
            if (model == null)
                return;

            root.GetComponent<Lobby_Club_Game_List_filter_Item>().InitFilterItem(model, scroll_ != null ? scroll_.IsFilterExpand() : model.ExpandYn);
        }
    }

    /// <summary>
    /// A game row (ExpandableModel): the prefab root carries Lobby_Club_Game_List_Item, which
    /// opens and closes its detail cell through _parent.
    /// </summary>
    public class ExpandableVH : BaseVH, IHierarchyNodeViewsHolder
    {
        public Lobby_Club_Game_List_Scroll _parent;

        public override bool CanPresentModelType(System.Type modelType)
        {
            return modelType == typeof(ExpandableModel);
        }

        public override void UpdateViews(H_BaseModel model)
        {
            base.UpdateViews(model);

            var game = model as ExpandableModel;
            if (game == null || _parent == null)
                return;

            root.GetComponent<Lobby_Club_Game_List_Item>().SetDisp(_parent, ItemIndex, _parent.GetClubNo(), game._data, _parent._multiview_scroll_yn, game.ExpandYn);
        }

        void IHierarchyNodeViewsHolder.UpdateViews(H_BaseModel model, IOSAExpand osa_expand_)
        {
            UpdateViews(model);
        }
    }

    /// <summary>
    /// The spacer row (EmptyWeightData) under a short list: it shows nothing; its height comes from
    /// the model.
    /// </summary>
    public class VHNoData : BaseVH, IHierarchyNodeViewsHolder
    {
        public override bool CanPresentModelType(System.Type modelType)
        {
            return modelType == typeof(EmptyWeightData);
        }

        void IHierarchyNodeViewsHolder.UpdateViews(H_BaseModel model, IOSAExpand osa_expand_)
        {
        }
    }
}
