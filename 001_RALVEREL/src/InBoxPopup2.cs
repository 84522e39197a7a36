/*
 * Full-screen inbox popup with two tabs, a system inbox and a club inbox, plus a detail view for
 * single system messages. ShowPopup reads the club number from the popup parameters, initialises
 * both panels with it and opens the first tab; the tab buttons wired in Start switch the active
 * panel. Network responses reaching ResDataInfo go to whichever panel is active, and a system
 * detail response also opens the detail view. The UpdateAlert signal, connected in Start and
 * disconnected in OnDestroy, refreshes the two tab badges for the same club.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InBoxPopup2 : FullPopupMonoBehaviour
    {
        [SerializeField] InBoxSystemPanel _systemPanel = null;
        [SerializeField] InBoxClubPanel _clubPanel = null;
        [SerializeField] InBoxSystemDetailUI _systemDetailPanel = null;

        [SerializeField] GameObject _systemBadgeObj = null;
        [SerializeField] GameObject _clubBadgeObj = null;

        [SerializeField] Button[] _tabs = null;

        private BasePanel _panel = null;

        /// <summary>
        /// Stays -1 until ShowPopup reads "club_no"; the alert slot ignores signals whose club
        /// number differs from it.
        /// </summary>
        private int _club_no = -1;

        public InBoxPopup2() : base(PopupController.PopupType.InBox)
        {
        }

        protected override void Start()
        {
            base.Start();

            for (int i = 0; i < _tabs.Length; ++i)
            {
                // Copy of the loop variable so each listener captures its own tab index rather
                // than the final value of i.
                int idx = i;
                _tabs[i].onClick.AddListener(() => OnChangePanel(idx));
            }

            Set_Signal_Manager(true);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();

            Set_Signal_Manager(false);
        }

        public override bool ShowPopup()
        {
            RectTransform root_ = transform.GetComponent<RectTransform>();
            if (root_ != null)
            {
                UIUtil.SetOffsets(root_, 0f, 0f, 0f, 0f);
            }

            _club_no = _vParam.GetInt("club_no");

            _systemPanel.Init(_club_no, OnShowDetail);
            _clubPanel.Init(_club_no);

            // Every opening starts on the system tab, which calls Enter on it and sets both
            // badges.
            OnChangePanel(0);

            return true;
        }
        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);

            // _panel is set only by OnChangePanel, so this relies on ShowPopup having run before
            // any response arrives.
            _panel.ResDataInfo(pk);

            if (pk is lcs_sys.P_Inbox_System_Detail_RES detail)
            {
                _systemDetailPanel.Show(detail);
            }
        }

        /// <summary>
        /// Hides the previous panel, activates the chosen one and calls Enter, then recomputes both
        /// badges from DataManager. Index 1 selects the club panel; 0 and any other index select
        /// the system panel.
        /// </summary>
        private void OnChangePanel(int idx)
        {
            if (_panel != null)
            {
                _panel.gameObject.SetActive(false);
            }

            switch (idx)
            {
                case 0: _panel = _systemPanel; break;
                case 1: _panel = _clubPanel; break;
                default: _panel = _systemPanel; break;
            }
            _panel.gameObject.SetActive(true);

            _panel.Enter();

            _systemBadgeObj.SetActive(DataManager.Instance.Alert_IsOnSysInbox(_club_no));
            _clubBadgeObj.SetActive(DataManager.Instance.Alert_IsOnClubInbox(_club_no));
        }

        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.UpdateAlert, Slot_OnSignal_InBox_Popup);
        }

        public void Slot_OnSignal_InBox_Popup(HSVariant vParam)
        {
            if (vParam.GetInt("club_no") != _club_no)
            {
                return;
            }

            bool onSysInbox = DataManager.Instance.Alert_IsOnSysInbox(_club_no);
            // A badge is switched on whenever its alert is set, but switched off only while its
            // own panel is not the one showing, so the open tab's badge is never cleared here.
            if (onSysInbox || _panel.GetType() != typeof(InBoxSystemPanel))
            {
                _systemBadgeObj.SetActive(onSysInbox);
            }

            bool onClubInbox = DataManager.Instance.Alert_IsOnClubInbox(_club_no);
            if (onClubInbox || _panel.GetType() != typeof(InBoxClubPanel))
            {
                _clubBadgeObj.SetActive(onClubInbox);
            }
        }

        private void OnShowDetail(int seqId)
        {
            // The reply arrives through ResDataInfo as P_Inbox_System_Detail_RES and opens
            // _systemDetailPanel; the language is fixed to English.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Inbox_System_Detail_REQ(seqId, _e_language.english);
        }
    }
}
