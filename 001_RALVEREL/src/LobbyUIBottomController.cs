/*
 * Runs the lobby's bottom bar, a set of toggles that pick pages of the parent slide controller,
 * and shows badges for the inbox and for refer-a-friend. Awake hides both refer-a-friend objects.
 * OnEnable then subscribes to two signals and recomputes every badge, and OnDisable unsubscribes
 * through the same Set_Signal_Manager call. Badge state comes from PlayerPrefs, App.IsCheckLive()
 * and DataManager. Paging runs both ways: OnClick tells the parent which page to show, and
 * LobbyUISlideScrollSync lets the parent move the toggle selection.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.Networking.UnityWebRequest;
using static UnityEngine.TouchScreenKeyboard;

namespace RALVEREL
{
    public class LobbyUIBottomController : MonoBehaviour
    {
        [SerializeField]
        private Toggle[] _toggles;
        [SerializeField]
        private LobbyUISlideController _parent;

        [SerializeField]
        private Text _membership_zone_text = null;

        [SerializeField]
        private GameObject _me_inbox_alert = null;

        [SerializeField]
        GameObject _refer_a_friend_obj = null;
        [SerializeField]
        GameObject _refer_a_friend_alert_obj = null;

        void Awake()
        {
            _refer_a_friend_obj.SetActive(false);
            _refer_a_friend_alert_obj.SetActive(false);
        }

        private void OnEnable()
        {
            Set_Signal_Manager(true);
            RefreshReferAFriendMark();
            UpdateReferAFriendAlert();
            UpdateInboxAlert();
        }

        /// <summary>
        /// The mark shows only when App.IsCheckLive() is false and the "Popup_Refer_A_Friend_Mark"
        /// pref is still at its default 0; any other stored value hides it.
        /// </summary>
        public void RefreshReferAFriendMark()
        {
            if (null != _refer_a_friend_obj)
            {
                bool activeMark = false;

                // Live에서 보지않은 경우만 허용
                if (App.IsCheckLive() == false
                    && PlayerPrefs.GetInt("Popup_Refer_A_Friend_Mark", 0) == 0)
                {
                    activeMark = true;
                }

                _refer_a_friend_obj.SetActive(activeMark);
            }
        }

        // Start is called before the first frame update
        void Start()
        {
            _membership_zone_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_membership_zone"), Array.Empty<object>());

            // 초대 알림 Alert 활성 표시
            SocketManager.Instance.Sender.lcs_P_Notification_REQ((int)Pub_Notification_Type.P00_Inbox);
        }
        private void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        public void Refresh()
        {
        }

        /// <summary>
        /// Called with true from OnEnable and false from OnDisable, passing the same handler
        /// methods, so each subscription is paired with its removal.
        /// </summary>
        void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.UpdateAlert, OnUpdateInboxAlert);
            FSSignalService.Connect(init_, FSSignalKeys.UpdateReferAFriendAlert, OnUpdateReferAFriendAlert);
        }

        void OnUpdateInboxAlert(HSVariant vParam)
        {
            UpdateInboxAlert();
        }

        void UpdateInboxAlert()
        {
            if (this._me_inbox_alert.IsAssigned())
            {
                this._me_inbox_alert.gameObject.SetActive(FSMonoSingleton<DataManager>.Instance.Alert_IsOnInbox((int)Pub_Notification_Type.P00_Inbox));
            }
        }

        void OnUpdateReferAFriendAlert(HSVariant vParam = null)
        {
            UpdateReferAFriendAlert();
        }

        /// <summary>
        /// When App.IsCheckLive() is true nothing changes, so the alert keeps its current state,
        /// which is hidden from Awake unless it was set earlier.
        /// </summary>
        void UpdateReferAFriendAlert()
        {
            if (App.IsCheckLive() == false)
            {
                if (this._refer_a_friend_alert_obj.IsAssigned())
                {
                    this._refer_a_friend_alert_obj.SetActive(FSMonoSingleton<DataManager>.Instance.refer_gift_info.is_enable_refer_friend_referrer_reward);
                }
            }
        }
        public void LobbyUISlideScrollSync(int panel_idx_)
        {
            _parent.OnSelectedPanel();
            SetEnableBtn(panel_idx_);
        }

        /// <summary>
        /// panel_idx_ indexes _toggles directly, so a value outside 0 to _toggles.Length-1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void SetEnableBtn(int panel_idx_)
        {
            _toggles[panel_idx_].isOn = true;
        }

        /// <summary>
        /// lock_ is copied straight into interactable: true makes every toggle clickable and false
        /// blocks them all.
        /// </summary>
        public void BottomButtomClickLock(bool lock_)
        {
            for (int i = 0; i < _toggles.Length; i++)
                _toggles[i].interactable = lock_;
        }

        public void OnValueChangedPanel()
        {
        }
        /// <summary>
        /// If the toggle at panel_idx_ is off the call does nothing; otherwise it selects that
        /// toggle and tells the parent to show the page.
        /// </summary>
        public void OnClick(int panel_idx_)
        {
            if (!_toggles[panel_idx_].isOn) return;
            SetEnableBtn(panel_idx_);
            _parent.SetPage(panel_idx_, false);
        }
    }
}
