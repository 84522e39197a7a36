/*
 * Views holders for the club game list: BaseVH makes each subclass say which model type it can
 * show, and its default UpdateViews does nothing. VHHeader1 shows only ModelHeader1 and passes
 * display and preview calls to the Lobby_Club_Game_List_clubinfo_Item component on its root.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;

namespace RALVEREL.ClubGameList
{
    public abstract class BaseVH : BaseItemViewsHolder
    {
        public override void CollectViews()
        {
            base.CollectViews();
        }

        public abstract bool CanPresentModelType(System.Type modelType);

        public virtual void UpdateViews(H_BaseModel model)
        {
        }
    }

    public class VHHeader1 : BaseVH, IHierarchyNodeViewsHolder
    {
        public override bool CanPresentModelType(System.Type modelType)
        {
            // An exact type match only, so a subclass of ModelHeader1 would not be accepted here.
            return modelType == typeof(ModelHeader1); ;
        }

        public override void CollectViews()
        {
            base.CollectViews();
        }

        ModelHeader1 _Model;
        public override void UpdateViews(H_BaseModel model)
        {
            base.UpdateViews(model);

            // The `as` cast passes null to SetDisp when the model is not a ModelHeader1.
            root.GetComponent<Lobby_Club_Game_List_clubinfo_Item>().SetDisp(model as ModelHeader1);
        }

        public void PrevDisp(int clubNo, bool init_yn_ = false)
        {
            root.GetComponent<Lobby_Club_Game_List_clubinfo_Item>().PrevDisp(clubNo, init_yn_);
        }


        /// <summary>
        /// The explicit interface version is empty, so updates that reach this holder through
        /// IHierarchyNodeViewsHolder change nothing; only the class's own UpdateViews refreshes the
        /// display.
        /// </summary>
        void IHierarchyNodeViewsHolder.UpdateViews(H_BaseModel model, IOSAExpand osa_expand_)
        {

        }
    }

}
