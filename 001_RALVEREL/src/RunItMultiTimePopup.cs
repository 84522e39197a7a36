/*
 * Drives the run-it-multiple-times popup for one table, choosing from a type code what to show and
 * when to close. ShowPopup reads the table key, the type, the seat index and the match count from
 * _vParam and hides every panel. It then shows the message panel, the compose panel or the confirm
 * panel, and may put a speech bubble over the seat through the table's chat emoji controller. Many
 * types start a one-second coroutine that ends in OnCompleteMsg. That method always clears the
 * table's async command flag and closes the popup, except for the propose_wait and
 * other_confirm_wait types, which stay open. ClosePopup hides the seat bubble, and OnDisable stops
 * any pending coroutine so that no completion runs after the popup is disabled.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

namespace RALVEREL
{
    public class RunItMultiTimePopup : BasePopupMonoBehaviour
    {
        /// <summary>
        /// These values arrive as the integer "type" and are cast directly, so their numeric order
        /// must match the sender. Any value without a case, including none, makes ShowPopup throw.
        /// </summary>
        public enum _e_type
        {
            none = 0,

            propose_decide,         // 대상자 결정 팝업
            propose_wait,           // RunItTwice를 제시한 사람대신 대기중 표시
            propose_agree,          // RunItTwice를 제시한 사람대신 OK
            propose_dis_agree,      // RunItTwice를 제시한 사람대신 NO THANKS

            confirm_wait,           // 결정 대기
            confirm_decide,         // 진행 결정 팝업
            confirm_agree,          // 수락
            confirm_dis_agree,      // 거절

            other_propose_wait,     // 다른 사람 제시 대기
            other_confirm_wait,     // 다른 사람 응답 대기
            other_agree,            // 다른 사람 응답 수락
            other_dis_agree,        // 다른 사람 응답 거절
        }
        /// <summary>
        /// Apart from none, each value is an index into _panels, so the array needs the msg,
        /// compose and confirm panels at positions 0, 1 and 2. The value none is never used as an
        /// index; passing it to ShowPanel hides all three.
        /// </summary>
        public enum _e_panel_type
        {
            msg = 0,                // 대기
            compose,        // 대상자 결정 패널
            confirm,        // 진행 결정 패널
            none            // 없음
        }

        [SerializeField]
        private UnityEngine.UI.Text _msg_text;
        [SerializeField]
        private GameObject[] _panels;

        private long _gc_key;
        /// <summary>
        /// Kept after ShowPopup because OnClickClose and OnCompleteMsg branch on it.
        /// </summary>
        private RunItMultiTimePopup._e_type _type;

        public RunItMultiTimePopup() : base(PopupController.PopupType.RunItMultiTime) { }

        // 팝업 처리용 GCKEY. DEFAULT 는 0입니다.
        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            if(gameObject == null)
            {
                return false;
            }

            _gc_key = _vParam.GetLong("gc_key");
            _type = (RunItMultiTimePopup._e_type)_vParam.GetInt("type");

            int seatIndex = _vParam.GetInt("seat_idx");
            int matchCount = _vParam.GetInt("match_cnt");
            // Fetched once and may be null when there is no table info or game table. Each bubble
            // call below checks for null first.
            ChatEmojiController emoji = GetChatEmoji();
            // Hides everything first, so only the panel chosen by the case stays visible. The
            // confirm_agree and confirm_dis_agree cases show no panel, only a bubble.
            ShowPanel(_e_panel_type.none);
            switch (_type)
            {
                case RunItMultiTimePopup._e_type.propose_decide:            // 대상자 결정 팝업
                    ShowPanel(_e_panel_type.compose);
                    // The compose panel receives the server timer and starts its own countdown,
                    // which skips automatically when it runs out.
                    _panels[(int)_e_panel_type.compose].GetComponent<RunItMultiTimePopup_ComposePanel>().SetData(_gc_key, (gcs_base._s_timer)_vParam.GetObject("time"));
                    break;
                case RunItMultiTimePopup._e_type.propose_wait:              // RunItTwice를 제시한 사람대신 대기중 표시
                    ShowPanel(_e_panel_type.msg);
                    // A match count of exactly 2 selects the twice texts. Any other value, for
                    // example 3, selects the three-times texts.
                    if (matchCount == 2)
                        _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_deciding_twice"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Ask));
                    else
                        _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_deciding_3times"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Ask));

                    // The bubble code is "28" when the match count is 2 and "29" otherwise, chosen
                    // by the same test as the text.
                    if(null != emoji)
                        emoji.ShowRitMsg(seatIndex, 2 == matchCount ?Localization.StringExtension.ParceNewLine(Localization.LocalizationService.Instance.GetTextByKey("msg_lets_twice")) : Localization.StringExtension.ParceNewLine(Localization.LocalizationService.Instance.GetTextByKey("msg_lets_3times")), 2 == matchCount ? "28" : "29");

                    // After one second, OnCompleteMsg clears the async flag, but this type keeps
                    // the popup open.
                    StartCoroutine(OnNextTime());
                    break;
                case RunItMultiTimePopup._e_type.propose_agree:             // RunItTwice를 제시한 사람대신 OK
                    ShowPanel(_e_panel_type.msg);
                    if (matchCount == 2)
                        _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_twice_agree"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Agree));
                    else
                        _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_3times_agree"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Agree));

                    if (null != emoji)
                        emoji.ShowRitMsg(seatIndex, Localization.LocalizationService.Instance.GetTextByKey("msg_lets_do_it"), "25");

                    StartCoroutine(OnNextTime());
                    break;
                case RunItMultiTimePopup._e_type.propose_dis_agree:         // RunItTwice를 제시한 사람대신 NO THANKS
                    ShowPanel(_e_panel_type.msg);
                    if (matchCount == 2)
                        _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_twice_reject"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Reject));
                    else
                        _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_3times_reject"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Reject));

                    if (null != emoji)
                        emoji.ShowRitMsg(seatIndex, Localization.StringExtension.ParceNewLine(Localization.LocalizationService.Instance.GetTextByKey("msg_not_this_time")), "20");

                    StartCoroutine(OnNextTime());
                    break;
                // No coroutine is started, so this message stays until the popup is closed from
                // elsewhere.
                case RunItMultiTimePopup._e_type.confirm_wait:              // 결정 대기
                    ShowPanel(_e_panel_type.msg);
                    _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_deciding_rit"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Ask));
                    break;
                // The bubble is shown before the confirm panel, which receives the timer, the
                // nickname and the match count.
                case RunItMultiTimePopup._e_type.confirm_decide:            // 진행 결정 팝업
                    if (null != emoji)
                        emoji.ShowRitMsg(seatIndex, 2 == matchCount ? Localization.StringExtension.ParceNewLine(Localization.LocalizationService.Instance.GetTextByKey("msg_lets_twice")) : Localization.StringExtension.ParceNewLine(Localization.LocalizationService.Instance.GetTextByKey("msg_lets_3times")), 2 == matchCount ? "28" : "29");

                    ShowPanel(_e_panel_type.confirm);
                    _panels[(int)_e_panel_type.confirm].GetComponent<RunItMultiTimePopup_ConfirmPanel>().SetData(_gc_key, (gcs_base._s_timer)_vParam.GetObject("time"), _vParam.GetString("nickname"), matchCount);
                    break;
                // Shows only the bubble with no panel, then closes after one second.
                case RunItMultiTimePopup._e_type.confirm_agree:             // 수락
                    if (null != emoji)
                        emoji.ShowRitMsg(seatIndex, Localization.LocalizationService.Instance.GetTextByKey("msg_lets_do_it"), "25");

                    StartCoroutine(OnNextTime());
                    break;
                case RunItMultiTimePopup._e_type.confirm_dis_agree:         // 거절
                    if (null != emoji)
                        emoji.ShowRitMsg(seatIndex, Localization.StringExtension.ParceNewLine(Localization.LocalizationService.Instance.GetTextByKey("msg_not_this_time")), "20");

                    StartCoroutine(OnNextTime());
                    break;
                // Like confirm_wait, no timer is started, so the message waits for an outside
                // close.
                case RunItMultiTimePopup._e_type.other_propose_wait:        // 다른 사람 제시 대기
                    ShowPanel(_e_panel_type.msg);
                    _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_deciding_rit"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Ask));
                    break;
                // The coroutine still runs and clears the async flag after one second, but
                // OnCompleteMsg leaves this type open.
                case RunItMultiTimePopup._e_type.other_confirm_wait:        // 다른 사람 응답 대기
                    ShowPanel(_e_panel_type.msg);
                    if (null != emoji)
                        emoji.ShowRitMsg(seatIndex, 2 == matchCount ? Localization.StringExtension.ParceNewLine(Localization.LocalizationService.Instance.GetTextByKey("msg_lets_twice")) : Localization.StringExtension.ParceNewLine(Localization.LocalizationService.Instance.GetTextByKey("msg_lets_3times")), 2 == matchCount ? "28" : "29");

                    if (matchCount == 2)
                        _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_deciding_twice"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Ask));
                    else
                        _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_deciding_3times"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Ask));

                    StartCoroutine(OnNextTime());
                    break;
                case RunItMultiTimePopup._e_type.other_agree:               // 다른 사람 응답 수락
                    ShowPanel(_e_panel_type.msg);
                    if (matchCount == 2)
                        _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_twice_agree"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Agree));
                    else
                        _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_3times_agree"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Agree));

                    if (null != emoji)
                        emoji.ShowRitMsg(seatIndex, Localization.LocalizationService.Instance.GetTextByKey("msg_lets_do_it"), "25");

                    StartCoroutine(OnNextTime());
                    break;
                case RunItMultiTimePopup._e_type.other_dis_agree:           // 다른 사람 응답 거절
                    ShowPanel(_e_panel_type.msg);
                    if (matchCount == 2)
                        _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_twice_reject"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Reject));
                    else
                        _msg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_rit_3times_reject"), _vParam.GetString("nickname"), GlobalFunction.GetColor(Theme.Color.COLOR_Reject));

                    if (null != emoji)
                        emoji.ShowRitMsg(seatIndex, Localization.StringExtension.ParceNewLine(Localization.LocalizationService.Instance.GetTextByKey("msg_not_this_time")), "20");

                    StartCoroutine(OnNextTime());
                    break;
                // Reached for none and for any integer outside the defined cases.
                default:
                    throw new System.ArgumentOutOfRangeException();
            }

            return true;
        }

        /// <summary>
        /// Follows table info to the game table and then to its chat emoji controller. It returns
        /// null when either step finds nothing, and it asserts that a found table has a game table.
        /// </summary>
        private ChatEmojiController GetChatEmoji()
        {
            ChatEmojiController chatEmoji = null;

            TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gc_key);
            if (tableInfo != null)
            {
                GameTable gameTable = tableInfo.GetGameTable();
                HSDebug.IsTrue(null != gameTable, "GetGameTable", MethodBase.GetCurrentMethod().Name);
                if (null != gameTable)
                {
                    chatEmoji = gameTable.GetChatEmoji();
                }
            }

            return chatEmoji;
        }

        /// <summary>
        /// Each of the three panels is active only when it matches the requested type. For example,
        /// compose gives msg off, compose on and confirm off.
        /// </summary>
        private void ShowPanel(RunItMultiTimePopup._e_panel_type type_)
        {
            _panels[(int)_e_panel_type.msg].SetActive(type_ == _e_panel_type.msg ? true : false);
            _panels[(int)_e_panel_type.compose].SetActive(type_ == _e_panel_type.compose ? true : false);
            _panels[(int)_e_panel_type.confirm].SetActive(type_ == _e_panel_type.confirm ? true : false);
        }

        /// <summary>
        /// Hides the bubble at the seat index from _vParam before the base close, so a bubble shown
        /// by ShowPopup does not stay over the seat.
        /// </summary>
        public override void ClosePopup(bool auto_close_ = false)
        {
            if (gameObject == null)
            {
                HSDebug.ErrLog("RunItMultiTimeWaitPopup", "ClosePopup - gameObject is null");
                return;
            }

            ChatEmojiController emoji = GetChatEmoji();
            if(null != emoji)
            {
                emoji.HideRitMsg(_vParam.GetInt("seat_idx"));
            }

            base.ClosePopup(auto_close_);
        }

        /// <summary>
        /// Plays the click sound but never closes the popup itself. In propose_decide it acts as
        /// the compose panel's skip; every other type does nothing more.
        /// </summary>
        public override void OnClickClose()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            if (_type == RunItMultiTimePopup._e_type.propose_decide)
            {
                _panels[(int)_e_panel_type.compose].GetComponent<RunItMultiTimePopup_ComposePanel>().OnClickSkip();
            }

            return;
        }

        /// <summary>
        /// Stops a pending OnNextTime, so OnCompleteMsg cannot run after the popup has been
        /// disabled.
        /// </summary>
        private void OnDisable()
        {
            StopAllCoroutines();
        }

        /// <summary>
        /// Waits one second of scaled game time, then completes.
        /// </summary>
        IEnumerator OnNextTime()
        {
            yield return new WaitForSeconds(1.0f);
            OnCompleteMsg();
        }

        /// <summary>
        /// The async flag for the table is cleared even for the two types that stay open.
        /// </summary>
        public void OnCompleteMsg()
        {
            SocketManager.Instance.Command.SetAsync(_gc_key, false);

            if (RunItMultiTimePopup._e_type.propose_wait == _type || RunItMultiTimePopup._e_type.other_confirm_wait == _type)
            {
                // 끝나지 않음.
                return;
            }

            // 종료
            ClosePopup();
        }
    }
}
