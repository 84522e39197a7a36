/*
 * Shows the detail view of one tournament, choosing among six child panels by tournament state
 * (registration, play, end) and by whether si_no is an SNG type. Init stores the keys and hands
 * si_no to three of the panels, and start_view and end_view open and close a server detail feed
 * tagged with _mtt_detail_info_key. Replies arrive through Draw_P_MTT_Detail_Info_Start_RES, which
 * has to come before any UpdateChangeInfo because the latter writes into _detailInfo. Display
 * draws only once both data objects exist and the object is active, and OnEnable redraws from the
 * cached data.
 */
using DG.Tweening;
using RALVEREL;
using static RALVEREL.lcs;
using Localization;


using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
public class SatelliteDetailPanel : MonoBehaviour
{
	/// <summary>
	/// _state and lr_state hold the states last drawn and are written only after SetPanel has run.
	/// </summary>
	private tour._e_state _state;
	private tour._e_lr_state lr_state;

	private int _tour_no = 0;
	private int _club_no = 0;

	/// <summary>
	/// Zero means no open feed; while it is zero, end_view sends nothing.
	/// </summary>
	private int _mtt_detail_info_key = 0;
	private long _gc_key = 0;
	private lcs.P_MTT_Lobby_Detail_Data _detailInfo;
	private lcs.P_MTT_Lobby_Detail_Update_Data _detailChangeInfo;

	[SerializeField] private SatelliteDetail_Detail_MTT_Reg_Panel _mtt_reg_panel;
	[SerializeField] private SatelliteDetail_Detail_MTT_Play_Panel _mtt_play_panel;
	[SerializeField] private SatelliteDetail_Detail_MTT_End_Panel _mtt_end_panel;

	[SerializeField] private SatelliteDetail_Detail_SNG_Reg_Panel _sng_reg_panel;
	[SerializeField] private SatelliteDetail_Detail_SNG_Play_Panel _sng_play_panel;
	[SerializeField] private SatelliteDetail_Detail_SNG_End_Panel _sng_end_panel;

    private _e_si_no _si_no;
    void Start()
	{
		HideAllPanels();
	}

	void HideAllPanels()
	{
		_mtt_reg_panel.gameObject.SetActive(false);
		_mtt_play_panel.gameObject.SetActive(false);
		_mtt_end_panel.gameObject.SetActive(false);

		_sng_reg_panel.gameObject.SetActive(false);
		_sng_play_panel.gameObject.SetActive(false);
		_sng_end_panel.gameObject.SetActive(false);
	}
    
	public void Init(long gc_key_, int tour_no_, int club_no_, _e_si_no si_no_)
	{
		_tour_no = tour_no_;
		_club_no = club_no_;

		_gc_key = gc_key_;
        _si_no = si_no_;

		_state = tour._e_state.none;

		_mtt_play_panel.SetSINO(si_no_);
        _mtt_end_panel.SetSINO(si_no_);
		_sng_play_panel.SetSINO(si_no_);
		Display();
	}

	public void start_view()
	{
		// An existing key is reused, so calling start_view twice sends the same key; only end_view
		// and renewal replace it.
		if (_mtt_detail_info_key == 0)
		{
			_mtt_detail_info_key = DataManager.Instance.alloc_sequential_key();
		}

		// _gc_key is narrowed to int for this request.
		SocketManager.Instance.Sender.lcs_tgm_P_MTT_Detail_Info_Start_REQ((int)_gc_key, _tour_no, LazySingleton<TournamentManager>.Instance.GetEntryNo(_tour_no), _club_no, ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_club_no)), _mtt_detail_info_key);
	}

	public void end_view()
	{
		if (_mtt_detail_info_key == 0)
		{
			return;
		}

		SocketManager.Instance.Sender.lcs_tgm_P_MTT_Detail_Info_End_REQ((int)_gc_key, _tour_no, _mtt_detail_info_key);
		_mtt_detail_info_key = 0;
	}

	public void renewal()
	{
		// Setting a fresh key first makes start_view skip allocation and send the new key; no end
		// request is sent for the old one.
		_mtt_detail_info_key = DataManager.Instance.alloc_sequential_key();
		start_view();
	}

	void OnEnable()
	{
		Display();
	}

	void OnDisable()
	{
		// Because disabling closes the feed, OnEnable only redraws cached data, and start_view
		// must be called again to resume updates.
		end_view();

		StopAllCoroutines();
	}

	void Display()
	{
		if (_detailInfo == null || _detailChangeInfo == null)
		{
			return;
		}

		// This checks activeSelf, not activeInHierarchy, so drawing still happens when only a
		// parent is inactive.
		if (!gameObject.activeSelf)
		{
			return;
		}

		SetPanel();

		_state = _detailChangeInfo.state;
		lr_state = _detailChangeInfo.lr_state;
	}

	private void SetPanel()
	{
		// Hiding every panel first leaves at most one of the six visible after the branch below.
		HideAllPanels();

		// States compare by enum order: at or past end picks the end panels, before play picks the
		// registration panels, and everything from play up to end picks the play panels.
		if( tour._e_state.end <= _detailChangeInfo.state)
		{
			if(ModuleGameType.IsSng(_detailInfo.si_no))
            {
				_sng_end_panel.gameObject.SetActive(true);
				_sng_end_panel.SetDisplay(_detailChangeInfo, _detailInfo);
			}
            else
            {
				_mtt_end_panel.gameObject.SetActive(true);
				_mtt_end_panel.SetDisplay(_detailChangeInfo, _detailInfo);
			}

		}
		else if (tour._e_state.play > _detailChangeInfo.state)
		{
			if (ModuleGameType.IsSng(_detailInfo.si_no))
			{
				_sng_reg_panel.gameObject.SetActive(true);
				_sng_reg_panel.SetDisplay(_detailChangeInfo, _detailInfo);
			}
			else
			{
				_mtt_reg_panel.gameObject.SetActive(true);
				_mtt_reg_panel.SetDisplay(_detailChangeInfo, _detailInfo);
			}
		}
		else if (tour._e_state.play <= _detailChangeInfo.state)
		{
			if (ModuleGameType.IsSng(_detailInfo.si_no))
			{
				_sng_play_panel.gameObject.SetActive(true);
				_sng_play_panel.SetDisplay(_detailChangeInfo, _detailInfo);
			}
			else
			{
				_mtt_play_panel.gameObject.SetActive(true);
				_mtt_play_panel.SetDisplay(_detailChangeInfo, _detailInfo);
			}
		}
	}

	public void Draw_P_MTT_Detail_Info_Start_RES( P_MTT_Lobby_Detail_Data data_, P_MTT_Lobby_Detail_Update_Data update_data_)
	{
		_detailInfo = data_;
		UpdateChangeInfo(update_data_);
	}

	public void UpdateChangeInfo(lcs.P_MTT_Lobby_Detail_Update_Data detailChangeInfo_)
	{
		_detailChangeInfo = detailChangeInfo_;

		Display();

		// The start time is copied into _detailInfo after Display, so _detailInfo must already be
		// set by Draw_P_MTT_Detail_Info_Start_RES.
		Draw_Modify_Start_Time(_detailChangeInfo.start_time);
	}

	public void Draw_Modify_Start_Time(long time_)
	{
		_detailInfo.start_time = time_;
	}

	public void SetDPTourState(Text state_text_, Image state_image_, Text head_text_, Text value_text_)
	{
		if (_detailChangeInfo == null)
			return;

		string label_str = "";
		string value_str = "";
		string color_str = "";

		// Every state up to and including view counts as announced; within play, lr_state chooses
		// between the lr countdown, the standby countdown and the running time.
		if (tour._e_state.view >= _detailChangeInfo.state)
		{
			state_text_.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_status_announced");
			GlobalTourManager.StateString_View(_detailInfo.time_start_reg, ref label_str, ref value_str, ref color_str);
		}
		else if (tour._e_state.reg == _detailChangeInfo.state)
		{
			state_text_.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_status_registering");
			GlobalTourManager.StateString_Reg(_detailInfo.si_no, _detailInfo.start_time, 0, 0, ref label_str, ref value_str, ref color_str);
		}
		else if (tour._e_state.play == _detailChangeInfo.state)
		{
			if (tour._e_lr_state.time == _detailChangeInfo.lr_state)
			{
				state_text_.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_status_lr");
				GlobalTourManager.StateString_Lr(_detailChangeInfo.lr_end_time, ref label_str, ref value_str, ref color_str);
			}
            else if (tour._e_lr_state.standby == _detailChangeInfo.lr_state)
            {
                state_text_.text = LocalizationService.Instance.GetTextByKey("label_standby");
                GlobalTourManager.StateString_StandBy(_detailChangeInfo.standby_end_time, ref label_str, ref value_str, ref color_str);
            }
            else
			{
				state_text_.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_status_running");
				GlobalTourManager.StateString_Play_RunningTime(_detailInfo.start_time, ref label_str, ref value_str, ref color_str);
			}
		}
		else if (tour._e_state.end <= _detailChangeInfo.state)
		{
			state_text_.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_status_ended");
			// With no end_time, the label, value and color strings stay empty.
			if (_detailChangeInfo.end_time != 0)
			{
				GlobalTourManager.StateString_End(_detailChangeInfo.end_time, ref label_str, ref value_str, ref color_str);
			}
		}

		// One color string tints the image and both texts.
		state_image_.color = GlobalFunction.GetColor(color_str);
		head_text_.text = label_str;
		head_text_.color = GlobalFunction.GetColor(color_str);
		value_text_.text = value_str;
		value_text_.color = GlobalFunction.GetColor(color_str);
	}
}
}
