/*
 * Shows a club leaderboard's detail as a full-screen popup for a player: summary fields, a state
 * badge with a live time message, the player's own rank and reward, and a ranking list held in a
 * child panel. ShowPopup reads club_no and lb_no from the popup parameters, opens a detail view
 * session with a new view id and subscribes to the per-second signal. The server's detail packet
 * then fills the summary and initialises the panel once; after that, ranking packets are forwarded
 * to the panel. Closing unsubscribes from the signal, and disabling ends the detail session. For
 * announced leaderboards the list is built locally from the detail packet's reward table instead
 * of from ranking packets.
 */
using System.Collections;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class club_leaderboard_player_main_detail_popup : BasePopupMonoBehaviour
    {
        [SerializeField] private club_leaderboard_player_main_detail_panel _list_scroll;
        [SerializeField] private Text _title_text;
        [SerializeField] private Text _period_text;
        [SerializeField] private GGMultiCurrencyClub _total_rewards;
        [SerializeField] private Text _buyin_text;
        [SerializeField] private Text _tourtype_text;
        [SerializeField] private Text _gametype_text;
        [SerializeField] private UIGradient _state_img;
        [SerializeField] private Text _state_text;
        [SerializeField] private Text _state_title_text;
        [SerializeField] private Text _state_msg_text;
        [SerializeField] private Text _my_rank_text;
        [SerializeField] private Text _my_points_text;
        [SerializeField] private GGCurrencyClub _my_currency;

        /// <summary>
        /// Stays -1 until ShowPopup reads the club number from the parameters; the child panel
        /// reads it for its requests.
        /// </summary>
        public int club_no { get; private set; } = -1;
        public int lb_no { get; private set; }

        private int _view_uid;
        /// <summary>
        /// Holds the last detail packet accepted for this view id. It is null until one arrives,
        /// which keeps the per-second text refresh and the ranking forwarding idle.
        /// </summary>
        private lcs_club.P_Club_TLB_View_Detail_Update_INFO _info;

        private enum _e_type
        {
            announced = 0,
            in_progress,
            ended,
            deleted,
            max,
        }

        public club_leaderboard_player_main_detail_popup() : base(PopupController.PopupType.ClubLeaderBoardPlayerMainDetail)
        {

        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            // Zero offsets stretch the popup to fill its parent rect.
            var rt = GetComponent<RectTransform>();
            if (null != rt)
            {
                UIUtil.SetOffsets(rt, 0, 0, 0, 0);
            }

            club_no = _vParam.GetInt("club_no");
            lb_no = _vParam.GetInt("lb_no");

            _view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_View_Detail_Start_REQ(_view_uid, club_no, lb_no);

            // The per-second signal drives both the time message and the scroll's paging check;
            // ClosePopup disconnects it.
            FSSignalService.Connect(true, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
            return true;
        }

        private void OnSignalNoticeTimeChange(HSVariant vParam)
        {
            // The scroll is ticked even before any detail packet arrives, but it sends nothing
            // until its own check flag is set.
            _list_scroll.OnSecTime();

            if (null == _info)
                return;
            // The time message is recomputed every second from the stored state and dates, so it
            // keeps changing without new packets.
            string __msg = GlobalFunction.Leaderboard_GetTimeMsg(_info.lb_data.lb_state, _info.lb_data.start_dt, _info.lb_data.end_dt);
            UIUtil.ResizeTextByStringLengthN(_state_msg_text, __msg, 0, 0);
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
            FSSignalService.Connect(false, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
        }

        /// <summary>
        /// Plays the full-screen slide-out when the object has that animator and waits for it to
        /// finish before closing; without the animator it closes at once.
        /// </summary>
        private IEnumerator ClosePopupRoutine()
        {
            var animator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (animator != null)
            {
                yield return StartCoroutine(animator.MoveOutFullScreen());
            }

            ClosePopup();
        }

        public void OnDisable()
        {
            // Ends the server-side detail session for this view id whenever the popup object is
            // disabled.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_View_Detail_End_INFO(_view_uid);
        }

        public void Draw_P_Club_TLB_View_Detail_Update_INFO(lcs_club.P_Club_TLB_View_Detail_Update_INFO pk_)
        {
            if (pk_.view_uid != _view_uid)
                return;
            _info = pk_;

            // The panel is initialised only on the first accepted packet, so its row layout is
            // fixed by the union flag and state of that first packet.
            if (false == _list_scroll.init_yn)
            {
                _list_scroll.InitPanel(pk_.lb_data.is_union, pk_.lb_data.lb_state);
            }
            SetDisp(pk_);
        }
        public void Draw_P_Club_TLB_View_Ranking_Update_INFO(lcs_club.P_Club_TLB_View_Ranking_Update_INFO pk_)
        {
            // Ranking packets are ignored until the detail packet has arrived, and also for
            // announced leaderboards, whose list SetDisp builds from the reward table.
            if (null == _info || (_e_leaderboard_state.announced == _info.lb_data.lb_state))
                return;
            _list_scroll.Draw_P_Club_TLB_View_Ranking_Update_INFO(pk_, _info.lb_data.lb_state);
        }

        private void SetDisp(lcs_club.P_Club_TLB_View_Detail_Update_INFO pk_)
        {
            UIUtil.SetTextWithEllipsis(_title_text, pk_.lb_data.title);
            // Start and end dates are each formatted by GlobalTimeManager and joined with " ~ ";
            // the buy-in line below uses the same pattern with cash amounts.
            _period_text.text = string.Format("{0} ~ {1}", GlobalTimeManager.GetTimeStringYYMMDDDot_Date(pk_.lb_data.start_dt), GlobalTimeManager.GetTimeStringYYMMDDDot_Date(pk_.lb_data.end_dt));
            _total_rewards.SetDisp(club_no, pk_.total_prize_chip_amount, pk_.total_prize_membership_cnt, pk_.total_prize_merchandise_cnt);
            _buyin_text.text = string.Format("{0} ~ {1}", GlobalFunction.DisplayCash(club_no, pk_.lb_data.buyin_start), GlobalFunction.DisplayCash(club_no, pk_.lb_data.buyin_end));
            _tourtype_text.text = ModuleGameType.ToTourTypeString(pk_.lb_data.tour_ty);
            _gametype_text.text = ModuleGameType.GetLeaderboardGameStrings(pk_.lb_data.game_list);

            // Ended and deleted share one look and the same "ended" label; any other state keeps
            // the previous colours and text.
            switch (pk_.lb_data.lb_state)
            {
                case _e_leaderboard_state.announced:
                    _state_img.SetColor("#737068", "#9c988d");
                    _state_text.color = GlobalFunction.GetColor("#f7f7f7");
                    _state_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_status_announced");

                    _state_title_text.color = GlobalFunction.GetColor("#c8cacf");
                    _state_msg_text.color = GlobalFunction.GetColor("#b1a88f");
                    break;
                case _e_leaderboard_state.in_progress:
                    _state_img.SetColor("#14749f", "#1ba6c8");
                    _state_text.color = GlobalFunction.GetColor("#f7f7f7");
                    _state_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_status_progress");

                    _state_title_text.color = GlobalFunction.GetColor("#C8CACF");
                    _state_msg_text.color = GlobalFunction.GetColor("#0CDAFF");
                    break;
                case _e_leaderboard_state.ended: 
                case _e_leaderboard_state.deleted:
                    _state_img.SetColor("#4e5153", "#636668");
                    _state_text.color = GlobalFunction.GetColor("#d4d6d9");
                    _state_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_status_ended");

                    _state_title_text.color = GlobalFunction.GetColor("#C8CACF");
                    _state_msg_text.color = GlobalFunction.GetColor("#959EA4");
                    break;
            }
            _state_title_text.text = GlobalFunction.Leaderboard_GetTimeTitle(pk_.lb_data.lb_state, pk_.lb_data.start_dt, pk_.lb_data.end_dt);
            UIUtil.ResizeTextByStringLengthN(_state_msg_text, GlobalFunction.Leaderboard_GetTimeMsg(pk_.lb_data.lb_state, pk_.lb_data.start_dt, pk_.lb_data.end_dt), 0, 0);

            // With no entry for the player, rank and points show dashes and the currency widget is
            // set to none; otherwise only the first entry of my_rank is shown.
            if (0 == pk_.my_rank.Count)
            {
                _my_rank_text.text = "-";
                _my_points_text.text = "-";
                _my_currency.SetDisp(0, 0, _e_currency.none, _e_user_membership.none, 0, "");
            }
            else
            {
                _my_rank_text.text = GlobalFunction.DisplayNumerical(pk_.my_rank[0].rank);
                _my_points_text.text = GlobalFunction.Leaderboard_GetPointString(pk_.my_rank[0].lb_point);
                _my_currency.SetDisp(club_no, pk_.my_rank.Count, pk_.my_rank[0].reward_ty, pk_.my_rank[0].reward_grade, pk_.my_rank[0].reward_amount, pk_.my_rank[0].reward_txt);
            }

            // Announced leaderboards have no ranking yet, so the list shows the prize table
            // instead: entry i becomes rank i + 1 with that entry's reward.
            if (_e_leaderboard_state.announced == pk_.lb_data.lb_state)
            {
                System.Collections.Generic.List<lcs_base.P_Club_TLB_Rank> datas = new System.Collections.Generic.List<lcs_base.P_Club_TLB_Rank>();
                for (int i = 0; i < pk_.datas.Count; i++)
                {
                    lcs_base.P_Club_TLB_Rank rank_ = new lcs_base.P_Club_TLB_Rank();

                    // For membership rewards, reward_amount is used as a key into
                    // DataManager.SendMembership, and the row shows that entry's day count and
                    // grade instead of the raw amount.
                    if (_e_currency.membership == pk_.datas[i].reward_ty)
                    {
                        var mem_pk = DataManager.SendMembership.GetByGpNo((int)pk_.datas[i].reward_amount);

                        rank_.rank = i + 1;
                        rank_.reward_ty = pk_.datas[i].reward_ty;
                        rank_.reward_amount = mem_pk.day;
                        rank_.reward_txt = pk_.datas[i].reward_txt;
                        rank_.reward_grade = mem_pk.grade;
                    }
                    else
                    {
                        rank_.rank = i + 1;
                        rank_.reward_ty = pk_.datas[i].reward_ty;
                        rank_.reward_amount = pk_.datas[i].reward_amount;
                        rank_.reward_txt = pk_.datas[i].reward_txt;
                    }

                    datas.Add(rank_);
                }
                // The whole table is passed at start index 0, with the total equal to its length,
                // so the scroll holds exactly these rows.
                _list_scroll.SetScroll(0, datas.Count, 0, ref datas, pk_.lb_data.lb_state, false);
            }
        }

        public override void OnClickClose()
        {
            // Plays the click sound, then runs the slide-out routine, which closes the popup when
            // it finishes.
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }

    }

}
