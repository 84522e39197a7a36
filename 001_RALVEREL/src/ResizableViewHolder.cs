/*
 * Item views holder whose ContentSizeFitter is enabled only while the item is marked for rebuild,
 * so the fitter sizes the root then and stays off otherwise; subclasses fill their views in
 * SetModel.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.TheFallenGames.OSA.Core;

namespace RALVEREL
{
	/// <summary> スクロールビュー基底クラス </summary>
	public abstract class ResizableViewHolder<TModel> : BaseItemViewsHolder
	{
		public UnityEngine.UI.ContentSizeFitter ContentSizeFitter { get; set; }
		public abstract void SetModel(TModel model);

		public override void CollectViews()
		{
			base.CollectViews();

			// The root must carry a ContentSizeFitter, because both rebuild overrides use it
			// without a null check.
			ContentSizeFitter = root.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		}

		/// <summary>
		/// リサイズ対象時にサイズフィッターを有効に
		/// </summary>
		public override void MarkForRebuild()
		{
			base.MarkForRebuild();
			ContentSizeFitter.enabled = true;
		}

		/// <summary>
		/// リサイズフィッターを無効に
		/// </summary>
		public override void UnmarkForRebuild()
		{
			ContentSizeFitter.enabled = false;
			base.UnmarkForRebuild();
		}
	}
}
