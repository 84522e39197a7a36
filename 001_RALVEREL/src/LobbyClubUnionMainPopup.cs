/*
 * Shows a union's summary screen. The popup reads a pre-fetched packet from its parameters, passes
 * its club number to the panel and calls Enter. Enter requests the union main data and loads the
 * chip display filter. The reply reaches the panel through the popup's ResDataInfo. It fills the
 * name, ID and count labels, and the union-master-club flag and the local user's club role decide
 * which menu buttons show. Leave and disband replies close the popup before the panel sees them.
 * Each button opens a popup keyed by the club number, except the chip display button, which sends
 * a currency symbol change.
 */
using System;
using hs_network;
using static RALVEREL.lcs_club;
using MPUIKIT;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// 조합 정보 화면.
    /// </summary>
    public class LobbyClubUnionMainPanel : BasePanel
    {
        [SerializeField]
        private Text _unionNameText;

        [SerializeField]
        private Text _unionIDText;

        [SerializeField]
        private Text _unionClubsCountText;

        [SerializeField]
        private Text _unionMembersCountText;

        [SerializeField]
        private Text _unionTablesCountText;

        [SerializeField]
        private GameObject _masterUnionApplicantNewMarkObj;

        [SerializeField]
        private GameObject _alterChipObj;

        [SerializeField]
        private UnityEngine.UI.Button _applicationButton; // "신청 현황"

        [SerializeField]
        private UnityEngine.UI.Button _chipDisplayButton; // "칩표기방식설정"

        [SerializeField]
        private UnityEngine.UI.Button _membersSearchButton; // "전체멤버검색"

        [SerializeField]
        private UnityEngine.UI.Button _membersButton; // "조합멤버보기"

        [SerializeField]
        private UnityEngine.UI.Button _unionDataButton; // "조합 기록 보기"

        [SerializeField]
        private UnityEngine.UI.Button _creditGrantButton; // "클럽간 크레딧 전송"

        [SerializeField]
        private UnityEngine.UI.Button _disbandButton; // "조합 해체"

        [SerializeField]
        private UnityEngine.UI.Button _tradeRecordButton; // "크레딧 전송 기록"

        [SerializeField]
        private UnityEngine.UI.Button _leaveButton; // "조합 탈퇴"

        /// <summary>
        /// Last union main reply. The data, credit grant and trade record handlers read its time
        /// zone and master flag, so they expect a reply to have been stored first.
        /// </summary>
        private P_Club_Union_Main_RES _unionMainPk;
        /// <summary>
        /// Chip display filter rows loaded in Enter; each row's etc holds a currency symbol value.
        /// </summary>
        private FilterInfo _filterInfo;
        /// <summary>
        /// Row last chosen in the chip display filter; it starts at 0 and is reused by the next
        /// popup.
        /// </summary>
        private int _selectFilterIdx;

        private void Start()
        {
            // Start runs once per object, so Enter can run again without adding a second set of
            // listeners.
            _applicationButton.onClick.AddListener(OnClickUnionApplication);
            _chipDisplayButton.onClick.AddListener(OnClickAlternativeClubChipDisplay);
            _membersSearchButton.onClick.AddListener(OnClickAllMemberSearch);
            _membersButton.onClick.AddListener(OnClickUnionMember);
            _unionDataButton.onClick.AddListener(OnClickUnionData);
            _creditGrantButton.onClick.AddListener(OnClickUnionCreditGrant);
            _disbandButton.onClick.AddListener(OnClickDisbandUnion);
            _tradeRecordButton.onClick.AddListener(OnClickUnionTradeRecord);
            _leaveButton.onClick.AddListener(OnClickLeaveTheUnion);
        }

        public override void Enter()
        {
            // The reply comes back through the popup's ResDataInfo into ResMain.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Main_REQ(_clubNo);

            _filterInfo = FilterDataHelper.GetFilterInfo(_e_filter_type.AlternativeClubChip);
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            // Packets of any other type are ignored here.
            var res = pk as P_Club_Union_Main_RES;
            if (res != null)
                ResMain(res);
        }

        private void ResMain(P_Club_Union_Main_RES res)
        {
            _unionMainPk = res;

            _unionNameText.text = _unionMainPk.union_name;
            _unionIDText.text = GlobalFunction.GetClubIDString(_unionMainPk.union_id);
            _unionClubsCountText.text = GlobalFunction.DisplayNumerical(_unionMainPk.club_cnt);
            _unionMembersCountText.text = GlobalFunction.DisplayNumerical(_unionMainPk.member_cnt);
            _unionTablesCountText.text = GlobalFunction.DisplayNumerical(_unionMainPk.game_cnt);

            //조합장 클럽 여부
            var isUnionMasterClub = _unionMainPk.is_union_master_club;

            // Applicant, chip display, member search and credit grant buttons exist only for the
            // union master club; members and data buttons always show.
            _applicationButton.gameObject.SetActive(isUnionMasterClub);
            _chipDisplayButton.gameObject.SetActive(isUnionMasterClub);
            _membersSearchButton.gameObject.SetActive(isUnionMasterClub);
            _membersButton.gameObject.SetActive(true);
            _unionDataButton.gameObject.SetActive(true);
            _creditGrantButton.gameObject.SetActive(isUnionMasterClub);
            // Trade record is the inverse of credit grant, so non-master clubs see the record
            // instead of the grant screen.
            _tradeRecordButton.gameObject.SetActive(!isUnionMasterClub);

            if (_unionMainPk.is_union_master_club)
            {
                // Disband shows only when the local user is master of the union master club.
                _disbandButton.gameObject.SetActive(ModuleClub.IsMaster(LazySingleton<ClubManager>.Instance.GetRole(_clubNo)));
                SetMasterMenuContents();
                ApplicantNoti(_unionMainPk.is_applicant_noti);
            }
            else
            {
                // Leave shows only when the local user is master of a member club.
                _leaveButton.gameObject.SetActive(ModuleClub.IsMaster(LazySingleton<ClubManager>.Instance.GetRole(_clubNo)));
            }
        }

        private void SetMasterMenuContents()
        {
            // The role is looked up with the club number from the reply, not _clubNo. The chip
            // object is toggled only when its state differs.
            var isSetChip = ModuleClub.IsMaster(LazySingleton<ClubManager>.Instance.GetRole(_unionMainPk.club_no));

            if (isSetChip != _alterChipObj.activeSelf)
            {
                _alterChipObj.SetActive(isSetChip);
            }
        }

        private void ApplicantNoti(bool is_noti_)
        {
            _masterUnionApplicantNewMarkObj.SetActive(is_noti_);
        }

        // 칩 표시 방식 설정
        private void OnClickAlternativeClubChipDisplay()
        {
            var currencySymbol = LazySingleton<ClubManager>.Instance.get_club_currency(_clubNo);
            // Picks the last row whose etc equals the club's currency. If none matches, the
            // previous index stays, which is 0 on first open.
            for (int i = 0; i < _filterInfo.data.Length; i++)
            {
                if (_filterInfo.data[i].etc.Equals(currencySymbol))
                {
                    _selectFilterIdx = i;
                }
            }

            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfo, _selectFilterIdx, OnCompleteSelect, ETheme.Dark);
        }

        private void OnCompleteSelect(int idx)
        {
            // Choosing the row already selected sends no request.
            if (_selectFilterIdx == idx)
                return;

            _selectFilterIdx = idx;

            // etc is cast back to the currency symbol enum and sent as an edit for _clubNo.
            var sym = (_e_currency_symbol)_filterInfo.data[_selectFilterIdx].etc;
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Edit_Currency_Symbol_REQ(_clubNo, sym);
        }

        private void OnClickUnionApplication()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowUnionApplicants(_clubNo);
        }

        private void OnClickAllMemberSearch()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowUnionMemberSearch(_clubNo);
        }

        private void OnClickUnionMember()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowUnionClubList(_clubNo);
        }

        private void OnClickUnionData()
        {
            // Passes the union time zone offset in minutes from the stored reply.
            FSMonoSingleton<PopupManager>.Instance.ShowUnionData(_clubNo, _unionMainPk.time_zone_minute);
        }

        private void OnClickUnionCreditGrant()
        {
            // The same popup serves credit grant (true here) and trade record (false there).
            FSMonoSingleton<PopupManager>.Instance.ShowUnionGrantCredit(_clubNo, _unionMainPk.is_union_master_club, true);
        }

        private void OnClickDisbandUnion()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowUnionDisband(_clubNo);
        }

        private void OnClickUnionTradeRecord()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowUnionGrantCredit(_clubNo, _unionMainPk.is_union_master_club, false);
        }

        private void OnClickLeaveTheUnion()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowUnionLeave(_clubNo);
        }
    }

    public class LobbyClubUnionMainPopup : FullPopupMonoBehaviour
    {
        [SerializeField]
        private LobbyClubUnionMainPanel _panel;

        /// <summary>
        /// Registers this popup under the Union_Main type.
        /// </summary>
        protected LobbyClubUnionMainPopup() : base(PopupController.PopupType.Union_Main) { }

        public override bool ShowPopup()
        {
            base.transform.GetComponent<RectTransform>()?.SetOffsets();

            // Callers must store a P_Club_Union_Main_Before_RES under this key; its club_no seeds
            // the panel.
            var pk = (P_Club_Union_Main_Before_RES) _vParam.GetObject("Club_Union_Main_Before_RES");

            // Init must come before Enter, because Enter sends the request for that club number.
            _panel.Init(pk.club_no);

            _panel.Enter();

            return true;
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            base.ResDataInfo(pk);

            // 조합 탈퇴/해체시
            if (pk is P_Club_Union_Leave_Union_RES || pk is P_Club_Union_Disband_RES)
            {
                // After a leave or disband reply the union screen closes; returning keeps the
                // panel from handling the packet.
                ClosePopup();

                return;
            }

            _panel.ResDataInfo(pk);
        }
    }
}
