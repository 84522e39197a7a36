/*
 * Slide-in popup showing live results for one game table. Header details come from the popup
 * parameters, a coroutine keeps the remaining time current, and the embedded result panel fetches
 * and shows the lists. Incoming packets update the player's buy-in, winnings and VPIP, the
 * observer count and the end time, and each packet is then passed on to the panel. Clicking close
 * slides the view out before the popup closes and its timer stops.
 */
using DG.Tweening;
using static RALVEREL.gcs_play;
using hs_network;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Util;


namespace RALVEREL
{
    public class InGameRealTimeResultPopup : BasePopupMonoBehaviour
    {
        [SerializeField] private Button _closeButton;
        [SerializeField] private Button _dimButton;

        [SerializeField] private InGameRealTimeResultPanel _panel;

        [SerializeField] private RectTransform _slideMove;

        [SerializeField] private Text _table_name_text;
        [SerializeField] private Text _blinds_text;
        [SerializeField] private Text _game_type_text;
        [SerializeField] private Text _restriction_text;
        [SerializeField] private Text _remaining_time_text;
        [SerializeField] private Text _buyin_text;
        [SerializeField] private Text _winnings_text;
        [SerializeField] private Text _vpip_text;
        [SerializeField] private Text _Observers_head_text;

        /// <summary>
        /// Holds -1 until ShowPopup reads the key from the parameters.
        /// </summary>
        private long _gc_key = -1;
        private int _club_no = -1;

        private _e_si_no _si_no;
        private long _end_game_time;
        private int _game_length_mins;
        private bool _is_tour;

        protected InGameRealTimeResultPopup() : base(PopupController.PopupType.InGameRealTimeResultPopup)
        {
        }

        private void Start()
        {
            // Either button may be left unassigned; each assigned button closes through the
            // slide-out animation.
            if (_dimButton.IsAssigned())
            {
                _dimButton.onClick.AddListener(OnClickClose);
            }

            if (_closeButton.IsAssigned())
            {
                _closeButton.onClick.AddListener(OnClickClose);
            }
        }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            // Slides the content into place over about 0.17 seconds; landscape moves the anchored
            // position and portrait moves the local position.
            if (App.IsHorizontal())
            {
                _slideMove.DOAnchorPosX(0, 0.17493f).SetEase(Ease.OutCirc);
            }
            else
            {
                _slideMove.DOLocalMoveX(540, 0.17493f).SetEase(Ease.OutCirc);
            }

            _gc_key = _vParam.GetLong("gcKey");
            _club_no = _vParam.GetInt("club_no");
            // Any nonzero is_tour value counts as a tournament, and the flag is passed on to the
            // chip and winnings formatters.
            _is_tour = _vParam.GetInt("is_tour") != 0;

            _table_name_text.text = _vParam.GetString("table_name");

            _blinds_text.text = _vParam.GetString("blinds");
            _si_no = (_e_si_no)_vParam.GetInt("si_no");
            _restriction_text.text = _vParam.GetString("restriction");

            _end_game_time = _vParam.GetLong("end_time");
            _game_length_mins = _vParam.GetInt("game_length");
            // The short game type name is wrapped in a rich text color tag chosen for that type.
            _game_type_text.text = string.Format("<color={0}>{1}</color>",
                Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(_si_no).COMMON_TEXT,
                ModuleGameType.ToGameString_Short(_si_no));

            StartCoroutine(DoUpdateTime());

            // The panel must get the keys before Enter, because Enter sends the result request for
            // _gc_key.
            _panel.Init(_club_no, _gc_key, _si_no, _is_tour);

            _panel.Enter();

            return true;
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            base.ResDataInfo(pk);

            switch (pk)
            {
                case P_Realtime_Result_Player_INFO p_realtime_result_player:
                    ResRealTimeResultPlayer(p_realtime_result_player); break;
                case P_Realtime_Result_Spc_INFO p_realtime_result_spc:
                    ResRealtimeResultSpc(p_realtime_result_spc); break;
                case P_Club_Game_Start_INFO p_club_game_start:
                    ResClubGameStart(p_club_game_start); break;
            }

            // Every packet, whether handled above or not, also goes to the panel, which reads the
            // hand and spectator lists.
            _panel.ResDataInfo(pk);
        }

        private void ResRealTimeResultPlayer(P_Realtime_Result_Player_INFO pk_)
        {
            _buyin_text.text = GlobalFunction.DisplayGameChip(_is_tour, _club_no, pk_.sum_buyin);
            _winnings_text.text = GlobalFunction.DisplayWinLoseGame(_is_tour, _club_no, pk_.winnings);
            _vpip_text.text = GlobalFunction.DisplayPercent(pk_.cur_vpip_bps);
        }

        private void ResRealtimeResultSpc(P_Realtime_Result_Spc_INFO pk_)
        {
            ShowSpcCnt(pk_.users.Count);
        }

        private void ResClubGameStart(P_Club_Game_Start_INFO pk_)
        {
            // Only an auto-started game replaces the end time; the timer loop also shows it on its
            // next tick.
            if (pk_.isAutoStart)
            {
                _end_game_time = pk_.expireTime;
                ShowGameEndTime();
            }
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            // Stops the time loop so it no longer writes to the label after closing.
            StopAllCoroutines();
            base.ClosePopup(auto_close_);

            // Only a close that is not automatic reports the end of the action for this game key.
            if (!auto_close_)
            {
                LazySingleton<SmartFocusManager>.Instance.OnActionEnd(_gc_key);
            }
        }

        private IEnumerator DoUpdateTime()
        {
            yield return new WaitForSeconds(0.03f); // 0.03초
            // Runs until stopped by ClosePopup and refreshes about every 0.03 seconds.
            while (true)
            {
                ShowGameEndTime();
                yield return new WaitForSeconds(0.03f);
            }
        }

        private void ShowGameEndTime()
        {
            // A zero end time shows the full game length instead: 90 minutes passes 5400 seconds.
            if (_end_game_time == 0)
            {
                _remaining_time_text.text = GlobalTimeManager.GetTimeStringHour(_game_length_mins * 60);
            }
            else
            {
                // Otherwise the end time is converted to local time, and the seconds left until
                // then are shown.
                _remaining_time_text.text =
                    GlobalTimeManager.GetTimeStringHour(
                        GlobalTimeManager.ToRemainSecs(GlobalTimeManager.ToLocalTime(_end_game_time)));
            }
        }

        private void ShowSpcCnt(int count = 0)
        {
            // A count of zero clears the label instead of showing 0.
            _Observers_head_text.text = count == 0 ? "" : $"{count}";
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // The popup closes only after the half-second slide-out finishes.
            if (App.IsHorizontal())
            {
                _slideMove.DOAnchorPosX(-1200, 0.5f).SetEase(Ease.OutCirc).OnComplete(()=>
                {
                    ClosePopup();
                });
            }
            else
            {
                _slideMove.DOLocalMoveX(1620, 0.5f).SetEase(Ease.OutCirc).OnComplete(() =>
                {
                    ClosePopup();
                });
            }
        }
    }
}
