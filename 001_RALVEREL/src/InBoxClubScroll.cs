
/*
 * Resizable scroll list for club inbox rows: each view holder passes its model data to the
 * InBoxClubItem on its root object, and a null model is skipped.
 */
namespace RALVEREL {
    public class InBoxClubScroll : ResizableScroll<InBoxClubScroll.ModelData, InBoxClubScroll.Model,
       Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, InBoxClubScroll.ViewHolder> {
        public class ModelData {
            public long clubNo;
            public lcs.P_Inbox_Club_info data;
        }

        public class Model : ResizableItemModel<ModelData> {
        }

        public class ViewHolder : ResizableViewHolder<Model> {
            public override void SetModel(Model model) {
                if (null == model)
                    return;

                root.GetComponent<InBoxClubItem>().SetDisp(model.data);
            }
        }
    }
}
