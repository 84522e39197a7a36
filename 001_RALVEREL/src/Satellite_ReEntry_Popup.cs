/*
 * Shows the re-entry popup for a satellite tournament. ShowPopup reads tour_no and the title from
 * the popup parameters and shows the membership block that matches the user's grade, and SetDisp
 * later fills buy-in, chips, entry count and ticket text from a P_MTT_Registration_Before_RES
 * packet that it keeps in _pk. While the popup is enabled, it listens for membership updates; if
 * the user becomes platinum while the packet says buy-in is blocked by membership, it asks the
 * server for the packet again. The confirm button either takes the membership route or sends the
 * registration request, and SetDispComplete hands over to the registration popup in its completed
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;
using Localization;
using Util;


namespace RALVEREL
{
public class Satellite_ReEntry_Popup : BottomPopupMonoBehaviour
{
    [SerializeField] private Text _title_text;
    [SerializeField] private Text _buy_in_text;
    [SerializeField] private Text _starting_chips_text;
    [SerializeField] private Text _reentry_info_text;
    [SerializeField] private GameObject[] _myInformationObjs; 
    [SerializeField] private Text[] _reentry_my_tickets;
    [SerializeField] private GameObject _reentryNeedMembershipMsgObj = null;
    [SerializeField] private Button _reentry_confirm_btn;
    [SerializeField] private Text _reentryConfirmText;
    private lcs_mtt.P_MTT_Registration_Before_RES _pk;
    /// <summary>
    /// Stays -1 until ShowPopup reads tour_no.
    /// </summary>
    private int _tour_no = -1;

    public Satellite_ReEntry_Popup() : base(PopupController.PopupType.Satellite_ReEntry_Popup) { }
    public int GetTourNo() { return _tour_no; }

    /// <summary>
    /// Always zero here, so in a multi-game app the re-request below sends 0 as the key instead of
    /// -1.
    /// </summary>
    public override long onGetGCKey() { return 0; }

    public override bool ShowPopup()
    {
        base.ShowPopup();

        RectTransform rect = transform.GetComponent<RectTransform>();
        if (rect != null)
            UIUtil.SetOffsets(rect, 0, 0, 0, 0);

        SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

        _tour_no = _vParam.GetInt("tour_no");
        UIUtil.SetTextWithEllipsis(_title_text, _vParam.GetString("title"));

        _e_user_membership grade_ty_ = MembershipManager.GetGrade();
        // Indexes are fixed: 0 for platinum, 1 for standard, 2 for none; any other grade hides all
        // three.
        _myInformationObjs[0].SetActive(_e_user_membership.platinum == grade_ty_);
        _myInformationObjs[1].SetActive(_e_user_membership.standard == grade_ty_);
        _myInformationObjs[2].SetActive(_e_user_membership.none == grade_ty_);

        return true;
    }

    private void OnEnable() 
    {
        Set_Signal_Manager(true);   
    }
    private void OnDisable() 
    {
        Set_Signal_Manager(false);
    }

    private void Set_Signal_Manager(bool init_)
    {
        // init_ is true from OnEnable and false from OnDisable, tying the membership signal hookup
        // to the time the popup is active.
        FSSignalService.Connect(init_, FSSignalKeys.UpdateMembership, OnSignalMembershipUpdate);        
    }
    
    public void OnSignalMembershipUpdate(HSVariant vParam)
    {
		_e_user_membership grade_ty_ = MembershipManager.GetGrade();
        // Does nothing until SetDisp has stored a packet.
        if(_pk != null)
		{
			if(_e_user_membership.platinum == grade_ty_)
			{
				if(tour._e_enable_buyin.disable_by_user_membership == _pk.enable_buyin_ty)
				{
					long gc_key = -1;
					if (App.IsMultiGame())
					{
						gc_key = onGetGCKey();
					}
					SocketManager.Instance.Sender.lcs_tgm_P_MTT_Registration_Before_REQ(_pk.club_no, _tour_no, "", true, gc_key);
				}
			}
		}
    }



    public void SetDisp(lcs_mtt.P_MTT_Registration_Before_RES pk_)
    {
        _pk = pk_;

        _buy_in_text.text = pk_.buyin_txt;
        _starting_chips_text.text = string.Format("{0} {1}", GlobalFunction.DisplayGameChip(true, 0, pk_.start_chip), LocalizationService.Instance.GetTextByKey("label_mtt_info_players_chips"));
        // The entry number is shown in green, and a re_entry_cnt of 255 shows the unlimited label:
        // last_entry_no 2 with re_entry_cnt 3 reads 2/3, while with 255 it reads 2/ followed by
        // the unlimited text.
        _reentry_info_text.text = string.Format("<color=#08a555>{0}</color>/{1}", pk_.last_entry_no, 255 == pk_.re_entry_cnt? LocalizationService.Instance.GetTextByKey("label_club_chip_unlimited") : pk_.re_entry_cnt.ToString());

        // Index 0 carries the ticket count text and shows when there are tickets; index 1 shows
        // when there are none.
        _reentry_my_tickets[0].gameObject.SetActive(pk_.ticket_cnt != 0);
        _reentry_my_tickets[1].gameObject.SetActive(pk_.ticket_cnt == 0);

        if (0 < pk_.ticket_cnt)
        {
            string str_ = "";
    
            // Any stage other than final or stage 2 falls back to the stage 1 text.
            if (tour._e_satellite_stage.stage_final == pk_.satellite_stage)
            {
                str_ = string.Format(LocalizationService.Instance.GetTextByKey("label_my_ticket_final"),pk_.ticket_cnt);
            }
            else if (tour._e_satellite_stage.stage_2 == pk_.satellite_stage)
            {
                str_ = string.Format(LocalizationService.Instance.GetTextByKey("label_my_ticket_stage2"),pk_.ticket_cnt);
            }
            else
            {
                str_ = string.Format(LocalizationService.Instance.GetTextByKey("label_my_ticket_stage1"),pk_.ticket_cnt);
            }

            _reentry_my_tickets[0].text = str_;
        }

        if (_reentryConfirmText.IsAssigned())
        {
            if (tour._e_enable_buyin.disable_by_user_membership == pk_.enable_buyin_ty)
            {
                _reentryConfirmText.text = LocalizationService.Instance.GetTextByKey("btn_up_membership").ParceNewLine();
            }
            else
            {
                _reentryConfirmText.text = LocalizationService.Instance.GetTextByKey("btn_confirm").ParceNewLine();
            }
        }

        // The button stays clickable when buy-in is blocked by membership because the click then
        // leads to membership; any other blocked state disables it.
        if(tour._e_enable_buyin.disable_by_user_membership == pk_.enable_buyin_ty
            || tour._e_enable_buyin.enable == pk_.enable_buyin_ty)
        {
            _reentry_confirm_btn.interactable = true;
        }
        else
        {
            _reentry_confirm_btn.interactable = false;
        }

        if(_reentryNeedMembershipMsgObj.IsAssigned())
        {
            _reentryNeedMembershipMsgObj.SetActive(tour._e_enable_buyin.disable_by_user_membership == pk_.enable_buyin_ty);
        }
    }

    public void SetDispComplete(bool baro_enter_)
    {
        // Reopens as the registration popup in its completed state, with the same title and color,
        // then closes this popup.
        FSMonoSingleton<PopupManager>.Instance.ShowSatelliteRegistration(_tour_no, _vParam.GetString("title"), _vParam.GetString("name_color"), "", true, baro_enter_);
        OnClickClose();
    }

    public override void ClosePopup(bool auto_close_ = false)
    {
        base.ClosePopup(auto_close_);
    }

    public void OnClickRegister()
    {
        if (null == _pk)
            return;

        // When buy-in is blocked by membership, a multi-game app asks MultiProcessHelper for
        // membership; otherwise the membership shop opens.
        if (tour._e_enable_buyin.disable_by_user_membership == _pk.enable_buyin_ty)
        {
            if (App.IsMultiGame())
            {
                MultiProcessHelper.SendGetMembership();
            }
            else 
            {
                FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();
            }
        }
        else 
        {
            SocketManager.Instance.Sender.lcs_tgm_P_MTT_Registration_REQ(0, _tour_no, 1, true);
        }
    }
}
}
