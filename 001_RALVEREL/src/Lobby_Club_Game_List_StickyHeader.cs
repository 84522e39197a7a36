/*
 * Keeps one floating header view above the top of a scrolling club game list. Init creates the
 * header from a prefab through the views-holder type, places it in the viewport and hides it.
 * Update then calls ManageHeaders every frame once initialized. ManageHeaders shows the header
 * only when the list overflows its viewport and the first visible item is at index 2 or later, or
 * at index 1 and partly scrolled past the start. Otherwise it hides the header. While the header
 * is shown, its content comes from the list's UpdateModels.
 */
using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using frame8.Logic.Misc.Visual.UI;
using frame8.Logic.Misc.Other.Extensions;
using System;
using UnityEngine.UI;

namespace RALVEREL {
	public class Lobby_Club_Game_List_StickyHeader : MonoBehaviour {
		[SerializeField]
		private RectTransform		_HeaderPrefab;

		/// <summary>
		/// Null until an Init method runs; Update does no work while this or the header is null.
		/// </summary>
		private IOSA				_HierarchyOSA;
		private Type				_VHType;

		private ClubGameList.IHierarchyNodeViewsHolder	_Headers;
		/// <summary>
		/// Tracks whether the header is shown, letting ActivateVH and DeactivateVH return early
		/// when nothing would change.
		/// </summary>
		bool _AtLeastOneActivated;

		void Update() {
			if(_HierarchyOSA == null)
				return;

			if(_Headers == null)
				return;

			ManageHeaders();
		}

		public void InitWithCustomItemViewsHolder<TCustomItemViewsHolder>(IOSA hierarchyOSA) where TCustomItemViewsHolder : AbstractViewsHolder, ClubGameList.IHierarchyNodeViewsHolder {
			Init(hierarchyOSA, typeof(TCustomItemViewsHolder));
		}
		public void InitWithSameItemViewsHolder(IOSA hierarchyOSA) {
			Init(hierarchyOSA, hierarchyOSA.GetViewsHolderType());
		}

		void Init(IOSA hierarchyOSA, Type itemVHType) {
			_HierarchyOSA = hierarchyOSA;
			_VHType = itemVHType;

			_HierarchyOSA.ScrollPositionChanged += OnScrollPositionChanged;

			// Create
			_Headers = CreateAndStoreHeader(0);

			// Initially empty
			DeactivateVH();
		}
		ClubGameList.IHierarchyNodeViewsHolder CreateAndStoreHeader(int i) {
			// Built by reflection, so the type needs a public parameterless constructor and must
			// implement both the header interface and AbstractViewsHolder.
			ClubGameList.IHierarchyNodeViewsHolder header = Activator.CreateInstance (_VHType) as ClubGameList.IHierarchyNodeViewsHolder;
			AbstractViewsHolder header_AVH = header as AbstractViewsHolder;
			header_AVH.Init (_HeaderPrefab, _HierarchyOSA.BaseParameters.Viewport);

			// Lame sorting
			header_AVH.root.SetAsLastSibling ();
			header_AVH.root.name = "Header" + i;

			// Put it in position. I say in position because it's not the actual place the item will have, since it will depend on the
			// current pos/rotation of its direct parent (transform.SetParent doesn't work instantly)
			LayoutInfo layoutInfo = _HierarchyOSA.GetLayoutInfoReadonly ();
			// All list items share one anchor point from the layout, and the header is anchored
			// the same way.
			header_AVH.root.anchorMin = header_AVH.root.anchorMax = layoutInfo.constantAnchorPosForAllItems;
			SetHeaderInset (header, 0f);

			return header;
		}
		void OnScrollPositionChanged(double position) {
		}

		void ActivateVH() {
			if(_Headers == null)
				return;
			
			if(_AtLeastOneActivated && (_Headers as AbstractViewsHolder).root.gameObject.activeSelf)
				return;
			
			(_Headers as AbstractViewsHolder).root.gameObject.SetActive(true);
			UpdateHeaderViews();
			_AtLeastOneActivated = true;
		}
		void DeactivateVH() {
			if(_Headers == null)
				return;
			
			if(!_AtLeastOneActivated && !(_Headers as AbstractViewsHolder).root.gameObject.activeSelf)
				return;
			
			_AtLeastOneActivated = false;
			(_Headers as AbstractViewsHolder).root.gameObject.SetActive(false);
		}
		public void UpdateHeaderViews() {
			// Hidden headers are not refreshed; the cast means the IOSA given to Init has to be a
			// Lobby_Club_Game_List_Scroll for this call to work.
			if(!(_Headers as AbstractViewsHolder).root.gameObject.activeSelf)
				return;

			(_HierarchyOSA as Lobby_Club_Game_List_Scroll).UpdateModels(_Headers);
		}
		void SetHeaderInset(ClubGameList.IHierarchyNodeViewsHolder header, float inset) {
			LayoutInfo layoutInfo = _HierarchyOSA.GetLayoutInfoReadonly();
			AbstractViewsHolder header_AVH = header as AbstractViewsHolder;

			// Main dimension
			header_AVH.root.SetInsetAndSizeFromParentEdgeWithCurrentAnchors(
				layoutInfo.startEdge,
				inset,
				_HeaderPrefab.rect.height
			);

			// Transversal
			if (layoutInfo.transversalPaddingContentStart == -1)
				throw new OSAException ("transversalPaddingContentStart is not allowed to be -1 when using " + typeof(Lobby_Club_Game_List_StickyHeader).Name);
			
			// Across the scroll axis the header takes the list's start padding and item size, so
			// it lines up with the items below it.
			header_AVH.root.SetInsetAndSizeFromParentEdgeWithCurrentAnchors(
				layoutInfo.transvStartEdge,
				(float)layoutInfo.transversalPaddingContentStart,
				(float)layoutInfo.itemsConstantTransversalSize
			);
		}

		void ManageHeaders() {
			// Manage headers

			ClubGameList.IHierarchyNodeViewsHolder firstVisibleItemVH = _HierarchyOSA.GetBaseItemViewsHolder (0) as ClubGameList.IHierarchyNodeViewsHolder;
			// With no visible item, for example an empty list, the header is hidden.
			if(firstVisibleItemVH == null) {
				if(_AtLeastOneActivated)
					DeactivateVH();

				return;
			}
			
			// No need to draw a header if all the content fits inside a single viewport
			double contentToViewportRatio = _HierarchyOSA.GetContentSizeToViewportRatio();
			if(contentToViewportRatio <= 1d) {
				if(_AtLeastOneActivated)
					DeactivateVH();

				return;
			}
			
			//Ensure there's always enough headers to cover the visual overlap between the current and the next one.
			int firstVisibleItemIndex = firstVisibleItemVH.ItemIndex;
			if(firstVisibleItemIndex >= 1) {
				AbstractViewsHolder firstVisibleItemAVH = firstVisibleItemVH as AbstractViewsHolder;
				// A negative inset means the first visible item has scrolled partly above the
				// viewport's start edge.
				bool wouldCurrentHeaderOverlapNextOne = _HierarchyOSA.GetItemRealInsetFromParentStart(firstVisibleItemAVH.root) < 0f;

				// Example: index 1 fully in view keeps the header hidden; index 1 at inset -10, or
				// any index of 2 and up, shows it.
				if(firstVisibleItemIndex >= 1 && (firstVisibleItemIndex >= 2 || wouldCurrentHeaderOverlapNextOne)) {
					bool wasActive = _AtLeastOneActivated;
					ActivateVH();
					
					// Initially inset == 0
					// Doesn't work in Awake() or even Start()
					if(!wasActive) {
						SetHeaderInset(_Headers, 0);
						UpdateHeaderViews();
					}
				}
				else
					DeactivateVH();
			}
			else
				DeactivateVH();
		}
	}
}
