/*
 * Runs the straddle choice panel for one table. Init binds the panel to a table, and ResDataInfo
 * passes it only the packets for that table's GC key. A blind command opens the panel, enables the
 * straddle, all-in and close buttons from bit flags, and shows the chip amounts. Time packets then
 * run a fill bar; when the bar finishes, a timeout request is sent and the panel usually closes.
 * Each button sends a blind request with only its own flag and then closes the panel, and ResetAni
 * stops every tween and parks the panel below view.
 */
using System.Linq;
using DG.Tweening;
using static RALVEREL.gcs;
using static RALVEREL.gcs_co;
using static RALVEREL.gcs_play;
using hs_network;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class StraddleControls : MonoBehaviour
    {
        /// <summary>
        /// Single-bit masks (bits 11, 23 and 24). They are tested against the server's btnFlags to
        /// enable each button, and one of them is sent back alone to report which button was
        /// pressed.
        /// </summary>
        private const uint BTN_FLAG_ALLIN    = 2048u;
        private const uint BTN_FLAG_STRADDLE = 8388608u;
        private const uint BTN_FLAG_CLOSE    = 16777216u;

        [SerializeField] private Button      _closeButton;
        [SerializeField] private Button      _straddleButton;
        [SerializeField] private Button      _allinButton;
        [SerializeField] private Button      _straddleGuideButton;
        [SerializeField] private Transform   _contentTrans;
        
        [SerializeField] private GGToggleTrigger _timeBankToggle;
        [SerializeField] private MPUIKIT.MPImage    _timeSlider;
        
        [SerializeField] private Text _straddleToText;
        [SerializeField] private Text _straddleText;
        [SerializeField] private Text _allinText;
        [SerializeField] private Text _timeBankText;
        
        /// <summary>
        /// Set by Init. The blind command and time-list handlers read _tableInfo, so Init has to
        /// run before those packets arrive.
        /// </summary>
        private long       _gcKey;
        private int        _clubNo;
        private TableInfo  _tableInfo;

        /// <summary>
        /// Copied from the latest blind command and sent back in every blind request.
        /// _isSendTimeBank records that a time bank was requested since that command.
        /// </summary>
        private int  _roundNo;
        private bool _isTimeBank;
        private bool _isSendTimeBank;
        
        private Sequence _timeBankSequence;
        
        private void Start()
        {
            _closeButton.onClick.AddListener(OnClickClose);
            
            _straddleButton.onClick.AddListener(OnClickStraddle);
            
            _allinButton.onClick.AddListener(OnClickAllin);
            
            _timeBankToggle.OnClick.AddListener(OnClickTimeBank);
            
            _straddleGuideButton.onClick.AddListener(OnClickStraddleGuide);
        }

        public void Init(TableInfo tableInfo)
        {
            _gcKey      = tableInfo.GetGCKey();
            _clubNo     = tableInfo.GetClubNo();
            _tableInfo  = tableInfo;
        }
        
        public void ResDataInfo(pk_encoder pk, long gcKey)
        {
            // Packets for other tables are dropped, and any table state packet closes the panel.
            if (gcKey != _gcKey) {
                return;
            }

            switch (pk)
            {
                case P_Time_Bank_Select_RES res:
                    ResTimeBank(res);
                    break;
                case P_Blind_CMD res:
                    ResBlindCmd(res);
                    break;
                case P_Time_INFO res:
                    ResTimeInfo(res);
                    break;
                case P_Time_List_INFO res:
                    ResTimeListInfo(res);
                    break;
                case P_Table_State_INFO res:
                    Close();
                    break;
            }
        }

        private void ResTimeBank(P_Time_Bank_Select_RES res)
        {
            if (gs._e_err_t.no_error != res.err_cd) {
                return;
            }
            
            // Only a successful reply is handled here. OnClickTimeBank has already locked the
            // toggle, so an error reply leaves it locked as well.
            _timeBankToggle.interactable = false;
        }

        private void ResBlindCmd(P_Blind_CMD res)
        {
            if (!gameObject.activeSelf) {
                
                gameObject.SetActive(true);
            }

            // The blind command opens the panel, but ResetAni parks it below view until a time
            // packet moves it.
            ResetAni();
            
            _roundNo = res.round_no;
            _isTimeBank = res.time_bank_mode;
            // Clearing the flag here means the next straddle wait timeout closes the panel again.
            _isSendTimeBank = false;
            
            // For example, btnFlags = 2048 | 16777216 enables all-in and close and disables
            // straddle.
            _allinButton.interactable     = 0 != (res.rBlind.btnFlags & BTN_FLAG_ALLIN);
            _straddleButton.interactable  = 0 != (res.rBlind.btnFlags & BTN_FLAG_STRADDLE);
            _closeButton.interactable     = 0 != (res.rBlind.btnFlags & BTN_FLAG_CLOSE);
            // The toggle can be used only when time-bank mode is off and bank time remains. With 0
            // seconds left it is shown but locked.
            _timeBankToggle.interactable  = !res.time_bank_mode && 0 < res.time_bank_remain_time;
            _timeBankToggle.IsOn = res.time_bank_mode;
            _timeBankText.text = $"+{res.time_bank_remain_time}";

            _straddleText.text  = GlobalFunction.DisplayGameBBChip(false, _clubNo, _tableInfo.GetBigBlind(), res.rBlind.raiseChip, _straddleText, true);
            
            _straddleToText.text  = GlobalFunction.DisplayGameBBChip(false, _clubNo, _tableInfo.GetBigBlind(), res.rBlind.raiseChip, _straddleToText, true);
            _allinText.text     = GlobalFunction.DisplayGameBBChip(false, _clubNo, _tableInfo.GetBigBlind(), res.userChip, _allinText, true);
        }

        private void SetTimeInfo(_e_time timeType, gcs_base._s_timer timer)
        {
            // Timers that arrive while the panel is hidden are ignored. Otherwise, any running
            // slide, fill or countdown is stopped first, so only one timer drives the bar.
            if (!gameObject.activeSelf) {
                return;
            }
            
            ResetAni();
            
            int remainSec = GlobalTimeManager.GetSVRemainSecsByTimer(timer);

            //스트래들 레이즈 대기
            if (timeType == _e_time.straddle_raise_wait_time) {

                // The panel slides from its parked y of -600 up to 0 while the bar fills over the
                // server's remaining seconds.
                transform.DOLocalMoveY(0, 0.06f).SetEase(Ease.OutQuad);

                // If the table still exists, the timeout is reported with its current command
                // state. The panel stays open if a time bank was requested after the last blind
                // command.
                _timeSlider.DOFillAmount(1f, remainSec).SetEase(Ease.Linear).onComplete = () =>
                {
                    var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
                    if (null != tableInfo) {
                        LazySingleton<SocketManager>.Instance.Sender.game_P_Timeout_REQ(_gcKey, tableInfo.GetCmdState());
                    }

                    if (!_isSendTimeBank) {
                        Close();
                    }
                };
            }
            else if (timeType == _e_time.turn_time_bank)
            {
                //턴타임 뱅크 잔여시간
                transform.localPosition = Vector3.zero;

                // This path snaps into place without a slide, and its completion always closes the
                // panel.
                _timeSlider.DOFillAmount(1f, remainSec).SetEase(Ease.Linear).onComplete = () =>
                {
                    var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
                    if (null != tableInfo) {
                        LazySingleton<SocketManager>.Instance.Sender.game_P_Timeout_REQ(_gcKey, tableInfo.GetCmdState());
                    }
                    Close();
                };

                _timeBankSequence = DOTween.Sequence();
                
                // Counts down to 0 inclusive with a one-second wait after each step. For remainSec
                // = 3 it shows 3, 2, 1, 0 over 4 s; a negative remainSec adds no steps.
                for (int i = remainSec; 0 <= i; i--)
                {
                    // The value is copied because a C# for loop shares one variable across its
                    // iterations, so without the copy every callback would show the final value.
                    int sec = i;
                    _timeBankSequence.AppendCallback(() =>
                    {
                        _timeBankText.text = $"{sec:D}";
                    });
                    _timeBankSequence.AppendInterval(1f);
                }
            }
        }

        private void ResTimeInfo(P_Time_INFO res)
        {
            SetTimeInfo(res.rTTD.timeTy, res.rTTD.timer);
        }
        
        private void ResTimeListInfo(P_Time_List_INFO res)
        {
            // Only this player's real seat entry is used, together with the list-level time type.
            // If there is no matching entry, the panel is left unchanged.
            var data = res.datas.FirstOrDefault(x => x.seatIdx == _tableInfo.GetMySeatInfo().GetRealSeatIndex());
            
            if (null == data) {
                return;
            }
            
            SetTimeInfo(res.timeTy, data.timer);
        }

        public void Close()
        {
            ResetAni();
            gameObject.SetActive(false);
            // Every button handler and the table state packet end here, which tells the focus
            // manager this table's action is over.
            LazySingleton<SmartFocusManager>.Instance.OnActionEnd(_gcKey);
        }

        private void ResetAni()
        {
            // The tweens are killed before the reset values are written, so a running tween cannot
            // overwrite those values on its next update.
            transform.DOKill();
            _timeSlider.DOKill();
            
            if (null != _timeBankSequence)
            {
                _timeBankSequence.Kill();
                _timeBankSequence = null;
            }

            _timeSlider.fillAmount = 0f;
            transform.localPosition = new Vector3(0, -600f, 0);
        }

        public void OnClickClose()
        {
            // Sends only the close bit, not the server's full flag set, together with the round
            // number and time-bank mode stored from the last blind command.
            LazySingleton<SocketManager>.Instance.Sender.game_P_Blind_REQ(_gcKey, _e_bet_action.Normal, _roundNo, _isTimeBank,
                new P_Blind(){btnFlags = BTN_FLAG_CLOSE});
            Close();
        }
        private void OnClickStraddle()
        {
            LazySingleton<SocketManager>.Instance.Sender.game_P_Blind_REQ(_gcKey, _e_bet_action.Normal, _roundNo, _isTimeBank,
                new P_Blind(){btnFlags = BTN_FLAG_STRADDLE});
            Close();
        }
        private void OnClickAllin()
        {
            LazySingleton<SocketManager>.Instance.Sender.game_P_Blind_REQ(_gcKey, _e_bet_action.Normal, _roundNo, _isTimeBank,
                new P_Blind(){btnFlags = BTN_FLAG_ALLIN});
            Close();
        }

        private void OnClickTimeBank()
        {
            // The toggle locks at once so the request is not sent twice. The flag stops a
            // finishing straddle timer from closing the panel.
            LazySingleton<SocketManager>.Instance.Sender.game_P_Time_Bank_Select_REQ(_gcKey);

            _timeBankToggle.interactable = false;
            _isSendTimeBank = true;
        }

        private void OnClickStraddleGuide()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowGuideInGame(_gcKey, "title_straddle", new System.Collections.Generic.List<string>()
            {
                "msg_straddle_guide_1",
                "msg_straddle_guide_2",
                "msg_straddle_guide_3",
                "msg_straddle_guide_4"
            });
        }
    }
}
