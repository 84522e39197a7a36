/*
 * Defines the row types for the export-history list on a resizable scroll. ModelData pairs a club
 * number with one history record. ViewHolder finds the LobbyClubDataExportHistoryItem on its root
 * and passes each model's data to its SetDisp.
 */
using static RALVEREL.lcs;
using Com.TheFallenGames.OSA.CustomParams;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubDataExportHistoryScroll : ResizableScroll<LobbyClubDataExportHistoryScroll.ModelData, LobbyClubDataExportHistoryScroll.Model, BaseParamsWithPrefab, LobbyClubDataExportHistoryScroll.ViewHolder>
	{
		public class ModelData
		{
			public int clubNo;
			public P_Export_History data;
		}

		public class Model : ResizableItemModel<ModelData>
		{
		}
		
		public class ViewHolder : ResizableViewHolder<Model>
		{
			private LobbyClubDataExportHistoryItem _item;
			private ContentSizeFitterSynchro _contentSizeFitterSynchro;

			public override void CollectViews()
			{
				base.CollectViews();

				// Looked up once when views are collected and reused for every model bound to this
				// holder.
				_item = root.GetComponent<LobbyClubDataExportHistoryItem>();
			}

			public override void SetModel(Model model)
			{
				if (model == null)
				{
					return;
				}

				_item.SetDisp(model.data);
			}
		}
	}
}
