/*
 * Turns a server error code into what the user sees: a localized toast, a message box, a special
 * popup, quitting the app, or nothing. The two enum overloads cast the code to int and forward it
 * to the int overload, whose switch picks the handling. Most cases hand their text to
 * ShowToastMessage or ShowMessageBox, which route by gc_key_. A key of -1 shows the message
 * through PopupManager; any other key queues it on that table's info object. Codes without their
 * own case are looked up as a localization key equal to the code's decimal text, with a generic
 * template as the fallback.
 */
using System;
using Localization;

namespace RALVEREL
{
    public static class ErrorCodeHelper
    {
        /// <summary>
        /// Lobby-side codes default club_no_ to 0 and gc_key_ to -1, so a caller that passes no key
        /// gets its feedback shown globally rather than on a table.
        /// </summary>
        public static bool HandleLocalize(ls._e_err_t error_code_, string function_name_, int club_no_ = 0, long gc_key_ = -1)
        {
            return HandleLocalize((int)error_code_, function_name_, club_no_, gc_key_);
        }

        /// <summary>
        /// Game-side codes have no defaults, so every caller must name the club and the table key
        /// that the feedback belongs to.
        /// </summary>
        public static bool HandleLocalize(gs._e_err_t error_code_, string function_name_, int club_no_, long gc_key_)
        {
            return HandleLocalize((int)error_code_, function_name_, club_no_, gc_key_);
        }

        /// <summary>
        /// Every path ends at the single return false below, so the result never reports whether
        /// anything was shown. Callers learn nothing from it beyond the side effects of the chosen
        /// case.
        /// </summary>
        public static bool HandleLocalize(int error_code_, string function_name_, int club_no_ = 0, long gc_key_ = -1)
        {
            switch (error_code_)
            {
                // This code closes the application; the method still breaks out and returns false
                // afterwards.
                case -2082:
                {
                    App.ApplicationQuit();
                    break;
                }

                // These three codes fall through to the break and produce no feedback at all.
                case -5017:
                case -1126:
                case 2101:
                    break;
                
                //=====================================================================================
                // 라이브 방송 서버 관련
                //=====================================================================================
                case (int)gs._e_err_t.LIVE_REGISTER_DUPLICATE_USER:
                {
                    // This goes straight to PopupManager and ignores gc_key_, so the box is never
                    // queued on a table even when a key is given.
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_live_register"), LazySingleton<LocalizationService>.Instance.GetTextByKey("-200927").ParceNewLine(),
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"));
                    break;
                }
                case (int)ls._e_err_t.partition_club_out_admission_member_limit:
                {
                    // The tournament registration popup, if open, is closed before the restriction
                    // box is shown, so the form does not stay up behind the notice.
                    BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.TournamentRegistration);

                    if (popup != null)
                    {
                        popup.ClosePopup(false);
                    }

                    ShowMessageBox(gc_key_,
                        E_MESSAGEBOX_TYPE.OK,
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("title_admission_restrictions"),
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("info_admission_restrictions").ParceNewLine(),
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm")
                    );
                    break;
                }
                //=====================================================================================
                
                //=====================================================================================
                // 클럽 게임 생성 - 선톡방 대기 위한 경고 메세지
                //=====================================================================================
                case (int)ls._e_err_t.CREATE_GAME_WAIT_UNION_CHAT:
                {
                    // The callback runs when the box closes and shuts whichever of the two club
                    // create-game popups is open. The as casts mean a popup registered under those
                    // types but of another class is left alone.
                    ShowMessageBox(gc_key_, E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"), LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_restrict_create_game_wait_union").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"), string.Empty,
                        (code, data) =>
                        {
                            var popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame) as Lobby_Create_Game_Popup;
                            if (null != popup)
                            {
                                popup.ClosePopup(false);
                            }

                            var popup2 = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGameNewTable) as Lobby_Create_Game_New_Table_Popup;
                            if (null != popup2)
                            {
                                popup2.ClosePopup(false);
                            }
                        });
                    break;
                }
                //=====================================================================================
                            
                //=====================================================================================
                // 멤버쉽 관련
                //=====================================================================================
                case (int)gs._e_err_t.MEMBERSHIP_CUSTOMRIGHT_EXPIRE:
                // This membership code is handled silently: it breaks without showing anything.
                break;

                case (int)gs._e_err_t.MEMBERSHIP_CUSTOMRIGHT_DIAMOND:
                {
                    // Passes the condition club_no_ != -1 to HSDebug.IsTrue, tagged "Membership"
                    // with the calling function's name and the code, before the diamond prompt is
                    // shown.
                    HSDebug.IsTrue(-1 != club_no_, "Membership", "{0} err:{1}", function_name_, error_code_);
                    // This is a yes/no box whose answer goes to PopupManager's diamond shop
                    // callback; unlike the other membership cases, no club number is passed as
                    // callback data.
                    ShowMessageBox(gc_key_, E_MESSAGEBOX_TYPE.YESNO, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"), LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_insufficient_diamonds_popup").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"), FSMonoSingleton<PopupManager>.Instance.callback_DiamondShop);
                }
                break;

                case (int)gs._e_err_t.MEMBERSHIP_LEVEL_LIMIT:
                {
                    HSDebug.IsTrue(-1 != club_no_, "Membership", "{0} err:{1}", function_name_, error_code_);
                    // club_no_ is passed as the callback data, so the upgrade handler receives the
                    // club the limit applies to.
                    ShowMessageBox(gc_key_, E_MESSAGEBOX_TYPE.YESNO, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_membership_level_limit"), LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_level_limit").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_upgrade"), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"), FSMonoSingleton<PopupManager>.Instance.callback_MemberShipExpiration_YesOrNo, club_no_);
                }
                break;

                case (int)gs._e_err_t.MEMBERSHIP_CUSTOMRIGHT_EXPIRE_POPUP:
                {
                    HSDebug.IsTrue(-1 != club_no_, "Membership", "{0} err:{1}", function_name_, error_code_);
                    // This has the same shape as the level-limit case, but with expiration texts,
                    // a purchase button and the expiration callback, again carrying club_no_.
                    ShowMessageBox(gc_key_, E_MESSAGEBOX_TYPE.YESNO, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_membership_expiration"), LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_expiration").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_purchase"), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"), FSMonoSingleton<PopupManager>.Instance.callback_MemberShipExpiration, club_no_);
                }
                break;

                case (int)gs._e_err_t.MEMBERSHIP_CUSTOMRIGHT_EXPIRE_POPUP_UNION_CHECK:
                {
                    HSDebug.IsTrue(-1 != club_no_, "Membership", "{0} err:{1}", function_name_, error_code_);
                    // This differs from the plain expiration popup only in its message key; it
                    // uses the same purchase callback and club data.
                    ShowMessageBox(gc_key_, E_MESSAGEBOX_TYPE.YESNO, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_membership_expiration"), LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_expiration_union1").ParceNewLine(),
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_purchase"), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"), FSMonoSingleton<PopupManager>.Instance.callback_MemberShipExpiration, club_no_);
                }
                break;

                case (int)gs._e_err_t.MEMBERSHIP_CUSTOMRIGHT_EXPIRE_POPUP_UNION_CHECK2:
                {
                    HSDebug.IsTrue(-1 != club_no_, "Membership", "{0} err:{1}", function_name_, error_code_);
                    // This is an OK-only notice with no callback, so closing it triggers nothing
                    // further.
                    ShowMessageBox(gc_key_, E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"), LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_expiration_union2").ParceNewLine(),
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_ok"));
                }
                break;

                //=====================================================================================
                // 유니온 게임과 일반 게임 일때... 생성/입장/삭제 같은 경우
                //=====================================================================================
                case (int)gs._e_err_t.CLUBGAME_UNION_CHECK:
                {
                    ShowMessageBox(gc_key_, E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice"),
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_cannot_union_game").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"));
                    break;
                }
                //=====================================================================================

                case (int)ls._e_err_t.blacklist:
                {
                    // Blacklisted users get the dedicated block popup, shown globally regardless
                    // of gc_key_.
                    FSMonoSingleton<PopupManager>.Instance.ShowBlockMessagePopup(LazySingleton<LocalizationService>.Instance.GetTextByKey("-200787"));
                    break;
                }
                case (int)ls._e_err_t.RENAME_INVALID:
                {
                    // The three nickname codes map to fixed keys and are shown as warning toasts
                    // on the table or globally, depending on gc_key_.
                    ShowToastMessage(gc_key_, LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_nickname_error1").ParceNewLine());
                    break;
                }
                case (int)ls._e_err_t.RENAME_NOT_NEED: 
                {
                    ShowToastMessage(gc_key_, LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_nickname_change").ParceNewLine());
                    break;
                }
                case (int)ls._e_err_t.edit_nickname_jewel_fail:
                {
                    ShowToastMessage(gc_key_, LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_change_nickname_Insufficient_diamond").ParceNewLine());
                    break;
                }

                case (int)gs._e_err_t.MEMBERSHIP_CONTRACT_EXPIRE:
                {
                    // The upgrade answer goes to the membership-upgrade callback, with club_no_ as
                    // the data identifying the club.
                    ShowMessageBox(gc_key_,  E_MESSAGEBOX_TYPE.YESNO, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice"), LazySingleton<LocalizationService>.Instance.GetTextByKey("-100288").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_up_membership"), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"), FSMonoSingleton<PopupManager>.Instance.callback_MembershipUpgrade, club_no_);
                    break;
                }

                case (int)gs._e_err_t.MEMBERSHIP_UNION_MEMBER_DISABLE:
                {
                    ShowToastMessage(gc_key_, LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_disband_union5").ParceNewLine());
                    break;
                }

                case -200002:
                {
                    // This uses PopupManager's ShowToastMessage_W with the code's own text as the
                    // key, skipping ParceNewLine and the table routing.
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage_W(LazySingleton<LocalizationService>.Instance.GetTextByKey(error_code_.ToString()), true);
                    break;
                }
                
                case -200396:
                case -200362:
                case -200921:
                case -200922:
                case -200737:
                case -200736:
                case -200733:
                {
                    // For this group, the key is the code itself, for example -200396 becomes
                    // "-200396". It is used without a ContainsKey check and without ParceNewLine.
                    string key_ = error_code_.ToString();
                    ShowToastMessage(gc_key_, LazySingleton<LocalizationService>.Instance.GetTextByKey(key_));
                    break;
                }
                
                default:
                {
                    string key_ = error_code_.ToString();

                    // The key is checked first, so an unknown code still produces a message
                    // instead of showing a missing key.
                    if (LazySingleton<LocalizationService>.Instance.ContainsKey(key_))
                    {
                        ShowToastMessage(gc_key_, LazySingleton<LocalizationService>.Instance.GetTextByKey(key_).ParceNewLine());
                    }
                    else
                    {
                        // The common error template gets the code text as its {0}: an unmapped
                        // code 3001 yields the template with "3001" inserted.
                        ShowToastMessage(gc_key_, String.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_common_err").ParceNewLine(), key_));
                    }
                    break;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Toasts default to warning style, and all callers in this class rely on that default.
        /// </summary>
        private static void ShowToastMessage(long gc_key_, string _message, bool is_warning_ = true)
        {
            // A key of -1 means no table is involved, so the toast goes to the global popup
            // manager.
            if (-1 == gc_key_)
            {
                // 엣지 방어 코드
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(_message,is_warning_);
                return;
            }

            var table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key_);
            // When no table info exists for the key, the null-conditional call drops the message
            // without error.
            table_info?.AddToastMessage(_message, is_warning_);
        }

        /// <summary>
        /// Defaults give a small box with empty button labels, no callback and no callback data.
        /// The routing by gc_key_ matches ShowToastMessage.
        /// </summary>
        private static void ShowMessageBox(
            long gc_key_, E_MESSAGEBOX_TYPE type, string title_, string strMessage, string btn_ok_ = "", string btn_cancel_ = "", OnCloseMessageBox callback_ = null, object callback_data_ = null, E_MESSAGEBOX_Size size_ = E_MESSAGEBOX_Size.Small)
        {
            if (-1 == gc_key_)
            {
                // 엣지 방어 코드
                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(type, title_, strMessage, btn_ok_, btn_cancel_, callback_, callback_data_, size_);
                return;
            }

            var table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key_);
            // An unknown table key drops the box silently, just as it does for toasts.
            table_info?.AddMessageBox(type, title_, strMessage, btn_ok_, btn_cancel_, callback_, callback_data_, size_);
        }
    }
}
