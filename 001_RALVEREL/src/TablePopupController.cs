/*
 * Wraps a PopupController so that popups are created under one of three depth parents, and can
 * then be looked up, broadcast to, closed or destroyed by type, index or key. OpenPopup asks the
 * controller to instantiate a popup from its parameter and treats each listed failure result as
 * false. On success it stores the close callback on the popup and closes the table snap menu. The
 * Publish overloads look up each listed type and call the action only on popups that exist.
 * DestroyPopup closes an item's sub-popups before destroying the item itself.
 */
using System;
using System.Collections.Generic;
using Util;
using UnityEngine;

namespace RALVEREL
{
    public class TablePopupController : MonoBehaviour
    {
        [SerializeField] private GameObject _bottom_obj;
        [SerializeField] private GameObject _normal_obj;
        [SerializeField] private GameObject _top_most_obj;

        private PopupController _controller = new PopupController();

        /// <summary>
        /// Each listed failure result returns false. Any other result counts as success, and
        /// close_callback_ is then stored on the created popup.
        /// </summary>
        public bool OpenPopup(HSVariant vParam_, EPopupDepth depth = EPopupDepth.Normal, Action close_callback_ = null)
        {
            var result = _controller.TryCreatePopupByUnity(vParam_, GetParentObj(depth), out var popup, this);

            switch (result)
            {
                case PopupController.CreatePopupResult.None:
                case PopupController.CreatePopupResult.Duplicated:
                case PopupController.CreatePopupResult.EmptyParameter:
                case PopupController.CreatePopupResult.EmptyParent:
                case PopupController.CreatePopupResult.EmptyPath:
                case PopupController.CreatePopupResult.NotExistPrefabInResources:
                case PopupController.CreatePopupResult.FailToShow:
                {
                    return false;
                }
            }
            popup.close_callback = close_callback_;
            // A successful open also closes the in-game table snap menu, when one exists, passing
            // false.
            InGameTableSnap snap = GameUIManager.Instance.GetTableSnap();
            if (null != snap)
            {
                snap.CloseMenu(false);
            }
            return true;
        }

        /// <summary>
        /// Maps a depth to its parent object. Any depth not listed falls back to the Normal parent.
        /// </summary>
        private GameObject GetParentObj(EPopupDepth depth)
        {
            switch (depth)
            {
                case EPopupDepth.Normal: return _normal_obj;
                case EPopupDepth.Bottom: return _bottom_obj;
                case EPopupDepth.TopMost: return _top_most_obj;
            }
            return _normal_obj;
        }

        public BasePopupMonoBehaviour GetPopup(PopupController.PopupType type_)
        {
            return _controller.GetInstantiatePopup(type_);
        }

        public bool TryGetPopup<T>(PopupController.PopupType type, out T popup) where T : BasePopupMonoBehaviour
        {
            return _controller.TryGetInstantiatePopup(type, out popup);
        }

        public List<BasePopupMonoBehaviour> GetPopups(PopupController.PopupType type_)
        {
            return _controller.GetInstantiatePopups(type_);
        }

        /// <summary>
        /// Each type is looked up on its own, and types with no live popup are skipped. A null
        /// action makes the whole call do nothing.
        /// </summary>
        public void Publish<TParam1, TParam2>(Action<BasePopupMonoBehaviour, TParam1, TParam2> action, TParam1 param1, TParam2 param2, PopupController.PopupType[] types)
        {
            foreach (var type in types)
            {
                var popup = GetPopup(type);
                if (popup.IsAssigned() && null != action)
                {
                    action(popup, param1, param2);
                }
            }
        }

        /// <summary>
        /// Uses the same lookup as the other overloads, but types is a params array, so callers can
        /// list the popup types inline.
        /// </summary>
        public void Publish<TParam>(Action<BasePopupMonoBehaviour, TParam> action, TParam param, params PopupController.PopupType[] types)
        {
            foreach (var type in types)
            {
                var popup = GetPopup(type);
                if (popup.IsAssigned() && null != action)
                {
                    action(popup, param);
                }
            }
        }

        public void Publish(Action<BasePopupMonoBehaviour> action, PopupController.PopupType[] types)
        {
            foreach (var type in types)
            {
                var popup = GetPopup(type);
                if (popup.IsAssigned() && null != action)
                {
                    action(popup);
                }
            }
        }

        public long GetPopupCount()
        {
            return _controller.GetPopupCnt();
        }

        public void ClosePopups(int tour_no_, int table_no_, bool auto_close_ = false)
        {
            _controller.ClosePopups(tour_no_, table_no_, auto_close_);
        }

        /// <summary>
        /// Returns false when no popup of that type is live. Otherwise it closes that popup with
        /// false and returns true.
        /// </summary>
        public bool ClosePopup(PopupController.PopupType type_)
        {
            var type = GetPopup(type_);
            if (null == type)
            {
                return false;
            }
            type.ClosePopup(false);
            return true;
        }

        /// <summary>
        /// Sub-popups are held as controller indices and are closed first, not from Escape, before
        /// their owner is destroyed with the given key.
        /// </summary>
        public bool DestroyPopup(Int64 gc_key_, BasePopupMonoBehaviour item_, bool auto_close_ = false)
        {
            var list = item_.GetSubPopups();
            for (var i = 0; i < list.Count; ++i)
            {
                _controller.ClosePopupByIndex(list[i], false);
            }
            return _controller.DestroyPopup(gc_key_, item_, auto_close_);
        }

        public int GetTopMostPopupIndex()
        {
            return _controller.GetTopMostPopupIndex();
        }

        /// <summary>
        /// from_esc_ tells the controller whether the close came from the Escape key.
        /// </summary>
        public bool CloseTopMostPopup(int popup_idx_, bool from_esc_)
        {
            return _controller.ClosePopupByIndex(popup_idx_, from_esc_);
        }

        public BasePopupMonoBehaviour GetTopMostPopup()
        {
            return _controller.GetTopMostPopup();
        }
    }
}
