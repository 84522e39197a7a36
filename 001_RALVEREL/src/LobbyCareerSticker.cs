/*
 * Keeps a pinned copy of the career scroll's header over the viewport while the real header row is
 * scrolled away. Init must be called with the scroll adapter before Update does any work. Init
 * builds one HeaderVH from _HeaderPrefab under the viewport, places it the way the scroll places
 * its items, and hides it. Each frame, ManageHeaders checks whether the adapter's first views
 * holder is a HeaderVH. If it is, the pinned copy is hidden; if not, it is shown and refreshed
 * from Data[0].
 */
using Com.TheFallenGames.OSA.Core;
using frame8.Logic.Misc.Other.Extensions;
using System;
using UnityEngine;

namespace RALVEREL
{
	public class LobbyCareerSticker : MonoBehaviour
	{
		[SerializeField] RectTransform _HeaderPrefab;

		IOSA _scroll;
        LobbyCareerScroll.HeaderVH _headerVh;
        LobbyCareerScroll.MyParams _params;

		public void Init(IOSA scroll)
		{
			_scroll = scroll;
			_params = _scroll.BaseParameters as LobbyCareerScroll.MyParams;
            _headerVh = CreateAndStoreHeader();
		}

		void Update()
		{
            if (_scroll == null)
				return;
			if (_headerVh == null)
				return;
            ManageHeaders();
		}



		LobbyCareerScroll.HeaderVH CreateAndStoreHeader()
		{
            var header = Activator.CreateInstance(typeof(LobbyCareerScroll.HeaderVH)) as LobbyCareerScroll.HeaderVH;

            AbstractViewsHolder vh = header;
			vh.Init(this._HeaderPrefab, this._scroll.BaseParameters.Viewport, -1, true, true);
			vh.root.SetAsLastSibling(); // at the moment the vertical scrollbar is added right after the initialization of the items and
										// overwrites the position of the previously-added header
			vh.root.name = "Header";

			// // Set its size and pos properly
			var layoutInfo = _scroll.GetLayoutInfoReadonly();
			vh.root.anchorMin = vh.root.anchorMax = layoutInfo.constantAnchorPosForAllItems; // we need them to be unitary space: 50%;50%;+top|left
			SetHeaderInset(header, 0);

			DeactivateVH(header);

			return header;
		}

        void SetHeaderInset(LobbyCareerScroll.HeaderVH header, float inset)
		{
			LayoutInfo layoutInfo = _scroll.GetLayoutInfoReadonly();

			AbstractViewsHolder vh = header;
			// The first call sets the position and size along the scroll axis, using the default
			// item size. The second call sets the cross-axis inset and size, taken from the
			// scroll's layout info.
			vh.root.SetInsetAndSizeFromParentEdgeWithCurrentAnchors(layoutInfo.startEdge, inset, _scroll.BaseParameters.DefaultItemSize);
			// You should rely on the hased layout info
			if (layoutInfo.transversalPaddingContentStart == -1)
				throw new OSAException("transversalPaddingContentStart is not allowed to be -1 when using LobbyCareerSticker");
			vh.root.SetInsetAndSizeFromParentEdgeWithCurrentAnchors(layoutInfo.transvStartEdge, (float)layoutInfo.transversalPaddingContentStart, (float)layoutInfo.itemsConstantTransversalSize);
		}

		void ActivateVH(LobbyCareerScroll.HeaderVH header)
		{
			header.root.gameObject.SetActive(true);
			// Rebinding on every frame keeps the pinned copy in step with later changes to the
			// header model, such as SetMainData or ResetScroll.
			header.UpdateViews((_scroll as LobbyCareerScroll)?.Data[0]);
		}

		void DeactivateVH(LobbyCareerScroll.HeaderVH header)
		{
			header.root.gameObject.SetActive(false);
		}


		/// <summary>
		/// When the real header row is the first views holder, showing the copy as well would
		/// display the header twice.
		/// </summary>
		void ManageHeaders()
		{
			// 해더가 보일때
			if (_scroll.GetBaseItemViewsHolder(0) is LobbyCareerScroll.HeaderVH)
			{
				DeactivateVH(_headerVh);
			}
			else
			{// 아닐때
				ActivateVH(_headerVh);
			}
		}
	}
}
