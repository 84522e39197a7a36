/*
 * Runs the registration popup for a satellite tournament in two steps. ShowPopup resets the view
 * and reads the title, eligibility text and tour_no, then SetDisp picks a button set from the
 * server's buy-in verdict. Enabled buy-in offers registration; a membership block offers getting
 * or upgrading membership by grade; a ticket block offers tickets and keeps the first upcoming
 * tour as the place to win one. SetDispComplete turns the popup into a completion notice whose
 * confirm button only closes it, and when _baro_enter is set, closing also closes the satellite
 * information popup and sends a tour enter request.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;
using Localization;


namespace RALVEREL
{
public class Satellite_Registration_Popup : BottomPopupMonoBehaviour
{
    [SerializeField] private Button _confirmButton;
    [SerializeField] private Button _cancelButton;
    /// <summary>
    /// Close-only button, shown when GPS restriction blocks registration.
    /// </summary>
    [SerializeField] private Button _restricedButton;

    [SerializeField] private Text _possible_tournament_title_text;
    [SerializeField] private Text _possible_eligible_text;
    [SerializeField] private Text _impossible_text;
    [Space(24)]
    [SerializeField] private GameObject _complete_registration_base_obj;
    [SerializeField] private GameObject _complete_registration_btn;

    /// <summary>
    /// Stays -1 until ShowPopup reads tour_no.
    /// </summary>
    private int _tour_no = -1;
    /// <summary>
    /// OnClickGetMembership reads this to decide where its shared confirm handler leads.
    /// </summary>
    private tour._e_enable_buyin _enable_buyin_ty;
    private lcs_base._s_open_tour_base _target_info;
    /// <summary>
    /// Set only by SetDispComplete; it decides whether closing also enters the tour.
    /// </summary>
    private bool _baro_enter;
    public Satellite_Registration_Popup() : base(PopupController.PopupType.Satellite_Registration_Popup) { }

    protected override void Start()
    {
        base.Start();

        _cancelButton.onClick.AddListener(OnClickClose);

        _restricedButton.onClick.AddListener(OnClickClose);
    }

    public int GetTourNo() { return _tour_no; }

    public override bool ShowPopup()
    {
        base.ShowPopup();

        RectTransform rect = transform.GetComponent<RectTransform>();
        if (rect != null)
            UIUtil.SetOffsets(rect, 0, 0, 0, 0);

        SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

        UIUtil.SetTextWithEllipsis(_possible_tournament_title_text, _vParam.GetString("title"));
        UIUtil.SetTextWithEllipsis(_possible_eligible_text, _vParam.GetString("eligible"));
        _tour_no = _vParam.GetInt("tour_no");

        // Buttons, message and completion view start hidden or empty until SetDisp or
        // SetDispComplete fills them.
        _cancelButton.gameObject.SetActive(false);
        _confirmButton.gameObject.SetActive(false);

        _impossible_text.text = string.Empty;

        _complete_registration_base_obj.SetActive(false);

        // When opened straight into the completed state, this calls SetMoveEnd on the open
        // animator, if there is one, before switching to the completion view.
        if (_vParam.GetBool("complete_yn"))
        {
            BottomPopupOpenAnimator anim_ = base.gameObject.GetComponent<BottomPopupOpenAnimator>();
            if (anim_ != null)
            {
                anim_.SetMoveEnd();
            }
        
            SetDispComplete(_vParam.GetBool("baro_enter"));
        }

        return true;
    }

    public void SetDisp(lcs_mtt.P_MTT_Registration_Before_RES pk_)
    {
        // Registration is blocked only when GPS restriction is on and the user cannot register
        // under it; returning early leaves _enable_buyin_ty at its previous value and the confirm
        // button hidden.
        if (pk_.restrict_gps && !pk_.restrict_gps_registerable)
        {
            _impossible_text.text = LocalizationService.Instance.GetTextByKey("msg_event_restricted").ParceNewLine();
            _restricedButton.gameObject.SetActive(true);

            return;
        }

        _enable_buyin_ty = pk_.enable_buyin_ty;

        switch (_enable_buyin_ty)
        {
            case tour._e_enable_buyin.enable:
                SetRegisterUI();
                break;
            case tour._e_enable_buyin.disable_by_user_membership:
                // A user with no grade is offered membership and any other grade is offered an
                // upgrade; both routes use the same click handler.
                _e_user_membership grade_ty_ = MembershipManager.GetGrade();
                if (_e_user_membership.none == grade_ty_)
                {
                    SetGetMemberShipUI();
                }
                else
                {
                    SetUpgradeUI();
                }
                break;
            case tour._e_enable_buyin.disable_by_satelite_ticket:
                SetTicketUI();
                
                // Only the first upcoming tour is kept; with a null or empty list, _target_info
                // keeps whatever it held before.
                if( pk_.satellite_upcomming_tour_info != null && 0 < pk_.satellite_upcomming_tour_info.Count )
                {
                    _target_info = pk_.satellite_upcomming_tour_info[0];
                }
                break;
        }
    }

    void SetRegisterUI()
    {
        _confirmButton.gameObject.SetActive(true);

        _confirmButton.GetComponentInChildren<Text>(true).text = LocalizationService.Instance.GetTextByKey("btn_register");
        _confirmButton.onClick.AddListener(OnClickRegister);       
    }

    void SetGetMemberShipUI()
    {
        _confirmButton.gameObject.SetActive(true);
        _confirmButton.GetComponentInChildren<Text>(true).text = LocalizationService.Instance.GetTextByKey("label_get_memberships");
        _confirmButton.onClick.AddListener(OnClickGetMembership);

        _cancelButton.gameObject.SetActive(true);

        _impossible_text.text = LocalizationService.Instance.GetTextByKey("msg_get_memberships");
    }

    
    void SetUpgradeUI()
    {
        _confirmButton.gameObject.SetActive(true);
        _confirmButton.GetComponentInChildren<Text>(true).text = LocalizationService.Instance.GetTextByKey("btn_upgrade");
        _confirmButton.onClick.AddListener(OnClickGetMembership);

        _cancelButton.gameObject.SetActive(true);

        _impossible_text.text = LocalizationService.Instance.GetTextByKey("msg_get_memberships");
    }


    void SetTicketUI()
    {
        _confirmButton.gameObject.SetActive(true);
        _confirmButton.GetComponentInChildren<Text>(true).text = LocalizationService.Instance.GetTextByKey("btn_get_tickets");
        // The ticket button reuses OnClickGetMembership, which branches on _enable_buyin_ty.
        _confirmButton.onClick.AddListener(OnClickGetMembership);

        _cancelButton.gameObject.SetActive(true);

        _impossible_text.text = LocalizationService.Instance.GetTextByKey("msg_get_tickets");
    }

    public void SetDispComplete(bool baro_enter_)
    {
        _baro_enter = baro_enter_;

        _complete_registration_base_obj.SetActive(true);
        _complete_registration_btn.SetActive(true);
        _confirmButton.gameObject.SetActive(true);
        // Clearing the listeners drops whatever SetDisp attached, so confirm now only closes the
        // popup.
        _confirmButton.onClick.RemoveAllListeners();
        _confirmButton.onClick.AddListener(OnClickClose);
        _confirmButton.GetComponentInChildren<UnityEngine.UI.Text>().text = LocalizationService.Instance.GetTextByKey("btn_confirm");

    }

    public override void ClosePopup(bool auto_close_ = false)
    {
        base.ClosePopup(auto_close_);
        
        // After the base close, direct entry also closes the information popup and requests entry
        // to _tour_no.
        if (_baro_enter == true)
        {
            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup);
            SocketManager.Instance.Sender.lcs_tgm_P_MTT_Tour_Enter_REQ(0, _tour_no, 0, false);
        }
    }

    public void OnClickRegister()
    {
        SocketManager.Instance.Sender.lcs_tgm_P_MTT_Registration_REQ(0, _tour_no, 1, false);
    }

    public void OnClickGetMembership()
    {
        // When buy-in is blocked by membership, this closes the popup and opens the membership
        // shop.
        if(tour._e_enable_buyin.disable_by_user_membership == _enable_buyin_ty)
        {
            OnClickClose();
            FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();
        }
        else if( tour._e_enable_buyin.disable_by_satelite_ticket == _enable_buyin_ty )
        {
            // When buy-in is blocked by tickets and a target tour exists, this closes the popup
            // and opens that tour's information popup; without a target, it shows a toast that
            // there are no win tickets and the popup stays open.
            if (null != _target_info)
            {
                OnClickClose();
                FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Public(-1,
                                                                        _target_info.tour_no,
                                                                        _target_info.name,
                                                                        _target_info.time_start,
                                                                        _target_info.si_no,
                                                                        _target_info.name_color,
                                                                        _target_info.buyin_txt,
                                                                        _target_info.satellite_group,
                                                                        _target_info.satellite_stage,
                                                                        false);
                return;
            }

            FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_no_win_tickets").ParceNewLine(), true);
        }
    }
}
}
