/*
 * Runs a tabbed club counter popup that hosts four panels and forwards server packets to whichever
 * panel is active. ShowPopup initialises every panel with the club number, opens a starting tab
 * chosen by the user's role, and subscribes to balance signals; ClosePopup unsubscribes.
 * ResDataInfo first passes each packet to the current panel and then reacts itself. It toggles the
 * chip request notification marker, switches back to the trade tab after a send out or claim back,
 * and clears the trade panel's stopwatch or resets its scroll.
 */
namespace RALVEREL
{
    using RALVEREL.club;
    using Lobby;
    using Localization;
    using UI;
    using UnityEngine;
    using UnityEngine.UI;

    public class LobbyClubCounterPopup : TopDimPopupMonoBehaviour
    {
        [SerializeField] LobbyClubCounterTradePanel _tradePanel;
        [SerializeField] LobbyClubCounterRecodePanel _recodePanel;
        [SerializeField] LobbyClubCounterApplicationPanel _applicationPanel;
        [SerializeField] LobbyClubCounterRecodePanel _recodePlayerPanel;
        [SerializeField] Button[] _tabs;

        /// <summary>
        /// The panel currently shown. It stays null until the first OnChangePanel call.
        /// </summary>
        BasePanel _panel;

        [SerializeField] private GameObject _notifyGo;

        private int _clubNo = 0;

        protected LobbyClubCounterPopup() : base(PopupController.PopupType.ClubCounter)
        {
        }

        protected override void Start()
        {
            base.Start();
            for (int i = 0; i < _tabs.Length; i++)
            {
                // The loop index is copied so each listener captures its own tab number rather
                // than the shared loop variable.
                int idx = i;
                _tabs[i].onClick.AddListener(() =>
                {
                    OnChangePanel(idx);
                });
            }
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            _clubNo = _vParam.GetInt("club_no");
            _tradePanel.Init(_clubNo);
            _recodePanel.Init(_clubNo);
            _applicationPanel.Init(_clubNo);
            _recodePlayerPanel.Init(_clubNo);

            // Role "R" opens tab 3, the player record panel. Any other role opens tab 0, the trade
            // panel.
            OnChangePanel(LazySingleton<ClubManager>.Instance.GetRole(_clubNo) == "R" ? 3 : 0);

            // This is paired with the disconnect in ClosePopup, so the handler is removed again
            // when the popup closes.
            FSSignalService.Connect(true, FSSignalKeys.ClubGetBalance, OnSignalClubGetBalance);
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
            FSSignalService.Connect(false, FSSignalKeys.ClubGetBalance, OnSignalClubGetBalance);
        }

        private void OnSignalClubGetBalance(HSVariant vParam)
        {
            var res = (lcs_club.P_Club_Get_Balance_RES)vParam.GetObject("data");
            if (res == null)
                return;

            ResDataInfo(res);
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);
            // _panel must already be set by OnChangePanel, which ShowPopup does before returning.
            _panel.ResDataInfo(pk);

            switch (pk)
            {
                case lcs_club.P_Club_Counter_Main_RES res_main:
                    if (res_main.is_request_of_club_counter)
                    {
                        // The marker is updated only when the main response is flagged as a club
                        // counter request.
                        SetNotify(res_main.counter_data.is_chip_request_noti);
                    }
                    break;

                case lcs_club.P_Club_Chip_Request_List_RES res1:
                    SetNotify(res1.total_cnt > 0);
                    break;

                // After a send out or claim back, the popup returns to the trade panel, and
                // switching tabs calls its Enter again.
                case lcs_club.P_Club_Send_Out_RES _:
                case lcs_club.P_Club_Claim_Back_RES _:
                    OnChangePanel(0);
                    break;

                case lcs_club.P_Club_Chip_Request_Approve_INFO _:
                case lcs_club.P_Club_Chip_Request_Approve_RES _:
                    _tradePanel.ClearStopwatch();
                    break;

                case lcs_club.P_Club_SendOut_ClaimBack_INFO res_info:
                    // Info for a different club is ignored.
                    if (res_info.club_no != _clubNo)
                        return;

                    _tradePanel.ClearStopwatch();
                    _tradePanel.ResetScroll();
                    break;
            }
        }

        private void SetNotify(bool isOn)
        {
            // Updates three things in order: the on-screen marker, the stored alert state for this
            // club, and an UpdateAlert signal carrying the club number.
            _notifyGo.SetActive(isOn);
            FSMonoSingleton<DataManager>.Instance.Alert_SetChipRequest(_clubNo, isOn);
            FSSignalService.Emit(FSSignalKeys.UpdateAlert, new HSVariant()
                                                                .AppendInt("club_no", _clubNo));
        }

        void OnChangePanel(int idx)
        {
            if (_panel != null)
            {
                _panel.gameObject.SetActive(false);
            }

            // Indices 1 to 3 map to the record, application and player record panels. Any other
            // index, including 0, falls back to the trade panel.
            switch (idx)
            {
                case 1:
                    _panel = _recodePanel;
                    break;
                case 2:
                    _panel = _applicationPanel;
                    break;
                case 3:
                    _panel = _recodePlayerPanel;
                    break;
                default:
                    _panel = _tradePanel;
                    break;
            }

            _panel.gameObject.SetActive(true);
            // Enter runs after the panel is activated, so its refresh work happens on an active
            // object.
            _panel.Enter();
        }
    }
}
