/*
 * Common base for popups. The constructor stamps each instance with its popup type and a
 * sequential index, SetParam supplies an HSVariant of options, and ShowPopup only activates the
 * object. OnEndShowPopup replays a packet stored under "pre_pk" through ResDataInfo. Packets
 * tagged with a table key reach ResDataInfo through the two-argument overload only when the key
 * matches onGetGCKey. ClosePopup deactivates the object and hands destruction to the table popup
 * controller when one was set, or to PopupManager otherwise, then runs close_callback. Awake and
 * OnDestroy log open and close events under the popup type name.
 */
using System;
using System.Collections.Generic;
using RALVEREL.Rum;
using UnityEngine;
using UnityEngine.Networking;

namespace RALVEREL
{
    public abstract class BasePopupMonoBehaviour : MonoBehaviour
    {
        private PopupController.PopupType _PopupType;

        #region Common Members
        protected HSVariant _vParam = null;
        public string PathPrefab
        {
            get
            {
                // Returns an empty string when the key is absent. SetParam must have been called
                // first, because _vParam starts null.
                if (false == _vParam.IsExistKey("path_prefab"))
                    return string.Empty;

                return _vParam.GetString("path_prefab");
            }
        }

        private TablePopupController _tablePopupController;

        static int _s_popup_idx = 0;
        private int _popup_idx = -1;
        public int GetPopupIdx()
        {
            return _popup_idx;
        }

        public BasePopupMonoBehaviour(PopupController.PopupType type)
        {
            _PopupType = type;
            // The counter is static, so indexes are shared by every subclass: the first popup
            // created gets 0, the next gets 1, and so on.
            _popup_idx = _s_popup_idx++;
        }
        public System.Action close_callback { private get; set; }

        public void SetTablePopupController(TablePopupController controller_)
        {
            _tablePopupController = controller_;
        }

        public TablePopupController GetTablePopupController()
        {
            return _tablePopupController;
        }

        public abstract long onGetGCKey();
        public int TourNo { get; protected set; }

        public PopupController.PopupType PopupType_Sub { get; set; }

        private List<int> _sub_popups = new List<int>();

        public List<int> GetSubPopups() => _sub_popups;

        #endregion

        #region 유니티

        protected virtual void Awake()
        {

			RumHelper.WriteInfo(RumLogData.Create_Popup(_PopupType.ToString(), Rum.Popup.Event.Open, EventState.Succeeded));
        }
        protected virtual void OnDestroy()
		{
			RumHelper.WriteInfo(RumLogData.Create_Popup(_PopupType.ToString(), Rum.Popup.Event.Close, EventState.Succeeded));
		}

		#endregion

		#region Other Methods

		public void SetParam(HSVariant vParam)
        {
            _vParam = vParam;
        }

        public HSVariant GetParam() { return _vParam; }

        public PopupController.PopupType GetPopupType() { return _PopupType; }

        #endregion

        #region virtual Method
        public virtual bool ShowPopup()
        {
            gameObject.SetActive(true);
            return true;
        }

        public virtual void OnEndShowPopup()
        {
            if (_vParam.IsExistKey("pre_pk"))
                ResDataInfo((hs_network.pk_encoder)_vParam.GetObject("pre_pk"));
        }

        public virtual void ClosePopup(bool auto_close_ = false)
        {
            gameObject.SetActive(false);
            if (null != _tablePopupController)
            {
                _tablePopupController.DestroyPopup(onGetGCKey(), this, auto_close_);
            }
            else
            {
                FSMonoSingleton<PopupManager>.Instance.DestroySystemPopup(onGetGCKey(), this);
            }

            // An automatic close skips close_callback, so the callback runs only when auto_close_
            // is false.
            if(!auto_close_)
                close_callback?.Invoke();
        }
        
        public virtual void OnClickClose()
        { }

        public virtual void ResDataInfo(hs_network.pk_encoder pk)
        {

        }
        public virtual void ResDataInfo(hs_network.pk_encoder pk, long gcKey)
        {
            // A packet carrying another table's key is ignored, so a packet meant for one table
            // does not update popups of another.
            if (gcKey != onGetGCKey())
                return;

            ResDataInfo(pk);
        }
        #endregion

        public void AddSubPopup(BasePopupMonoBehaviour popup_)
        {
            if (null == popup_)
                return;

            _sub_popups.Add(popup_.GetPopupIdx());
        }

    }
}
