/*
 * Handles incoming server packets of the lcs_msg family: each nested class binds one packet type
 * to a RunCommand override that reads the received packet in _pk and hands it to UI or data
 * singletons. Responses carrying err_cd are checked against no_error first, and failures are sent
 * either to ErrorCodeHelper or to a toast whose text is looked up by the numeric error code.
 * RunCommand returns true on most paths; it returns false only when the forced-update version
 * check does not qualify and when User_Config_Set_RES carries an error. User_Config_List_INFO
 * walks a list of per-user config entries, queues opening popups and records system notice
 * numbers, then starts an unawaited notice-detail pass on the page UI.
 */
using System.Reflection;
using UnityEngine;
using Cysharp.Threading.Tasks;
using Util;

using RALVEREL;
using static RALVEREL.lcs_msg;

namespace RALVEREL
{
    public static class Cmd_lcs_msg
    {
        public class SYS_WIDE_MSG_INFO : LsCommand<P_SYS_WIDE_MSG_INFO>
        {
            protected override bool RunCommand()
            {
                // The whole packet is forwarded unchanged; this command does no validation and
                // always reports success.
                FSMonoSingleton<PopupManager>.Instance.ShowSystemWideMessagePopup(_pk);
                return true;
            }
        }
        public class SYS_WIDE_MSG_CANCEL_INFO : LsCommand<P_SYS_WIDE_MSG_CANCEL_INFO>
        {
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.RemoveDataWideNoticePopup(_pk);
                return true;
            }
        }
        public class Banner_List_RES : LsCommand<P_Banner_List_RES>
        {
            protected override bool RunCommand()
            {
                // Looks up the club panel of the main lobby; if the panel object is missing or has
                // no Home_Club_Panel component, the banner list is dropped silently and the
                // command still returns true.
                GameObject go = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel(LobbyUISlideController._e_panel_type.club);

                if (go.IsAssigned() && go.TryGetComponent<Home_Club_Panel>(out Home_Club_Panel clubPanel))
                {
					clubPanel.ResDataInfo(_pk);
				}
				return true;
            }
        }
        public class Banner_Get_Tour_RES : LsCommand<P_Banner_Get_Tour_RES>
        {
            protected override bool RunCommand()
            {
				// Only the first found tournament is shown, so extra entries in find_tour are
				// ignored; an error or an empty list shows nothing.
				if (_pk.err_cd == ls._e_err_t.no_error && _pk.find_tour.Count >= 1)
				{
					FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Public(-1, _pk.find_tour[0].tour_no, _pk.find_tour[0].name, _pk.find_tour[0].time_start, _pk.find_tour[0].si_no, _pk.find_tour[0].name_color, _pk.find_tour[0].buyin_txt, _pk.find_tour[0].satellite_group, _pk.find_tour[0].satellite_stage, false);
				}
				return true;
            }
        }
        public class BRAVONOR_Draw_Event_CMD : LsCommand<P_BRAVONOR_Draw_Event_CMD>
        {
            protected override bool RunCommand()
            {
                FSMonoSingleton<AlraNoEventManager>.Instance.SetBRAVONOR_Offline_LuckyDrawEvent(_pk);
                return true;
            }
        }
        public class BRAVONOR_Draw_Event_Apply_RES : LsCommand<P_BRAVONOR_Draw_Event_Apply_RES>
        {
            protected override bool RunCommand()
            {
		        // On success the already-open lucky draw popup is fetched by type; if none is open
		        // (null), the response advances no UI.
		        if (_pk.err_cd == ls._e_err_t.no_error)
                {
                    Event_LuckyDraw_Popup popup = (Event_LuckyDraw_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Event_Lucky_Draw, -1);
                    if (null != popup)
                    {
                        popup.LuckyDrawStep2Open();
                    }
				}
		        return true;
            }
        }
        public class Refer_Friend_Event_Get_RES : LsCommand<P_Refer_Friend_Event_Get_RES>
		{
			protected override bool RunCommand()
            {
                // The network-wait overlay is hidden before the error check so it is cleared on
                // both the failure and the success path.
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    // MethodBase.GetCurrentMethod().Name evaluates to "RunCommand" here, and the
                    // helper's result becomes this command's return value.
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, -1, _gcKey);
                }

                // The popup is opened first and the packet is then published to popups of the
                // ReferAFriendEvent type; this order is kept so data is sent after the popup is
                // requested.
                FSMonoSingleton<PopupManager>.Instance.ShowReferAFriendEvent();
                FSMonoSingleton<PopupManager>.Instance.Publish((BasePopupMonoBehaviour popup) => { popup.ResDataInfo(_pk); }, PopupController.PopupType.ReferAFriendEvent);
                return true;
            }
		}

		public class Refer_Friend_Event_Referrer_Reward_RES : LsCommand<P_Refer_Friend_Event_Referrer_Reward_RES>
		{
			protected override bool RunCommand()
			{
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    // The error enum is cast to int and stringified to form the localization key,
                    // so an error whose numeric value is 12 looks up key "12".
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(((int)_pk.err_cd).ToString()), true);
                    return true;
                }

                // The referrer reward reuses the same ReferAFriendEvent popup as the event-get
                // response, delivered through ResDataInfo.
                FSMonoSingleton<PopupManager>.Instance.Publish((BasePopupMonoBehaviour popup) => { popup.ResDataInfo(_pk); }, PopupController.PopupType.ReferAFriendEvent);
                return true;
            }
		}

		public class Refer_Friend_Event_Referee_Reward_RES : LsCommand<P_Refer_Friend_Event_Referee_Reward_RES>
		{
			protected override bool RunCommand()
			{
                // A successful referee reward triggers nothing here; only errors produce a toast,
                // and both paths return true.
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(((int)_pk.err_cd).ToString()), true);
                }
                return true;
            }
		}

        public class Refer_Friend_Event_Bahama_Get_RES : LsCommand<P_Refer_Friend_Event_Bahama_Get_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    // Unlike the refer-a-friend get handler, the helper's result is discarded and
                    // true is returned regardless.
                    ErrorCodeHelper.HandleLocalize((int)_pk.err_cd, MethodBase.GetCurrentMethod().Name, 0, -1);
                    return true;
                }

                // The invite-earn alert flag is cleared before the data is published to the
                // EventInviteEarn popup.
                FSMonoSingleton<DataManager>.Instance.InviteEarnInfo.IsAlert = false;
                // This generic Publish overload passes the packet as an argument to the callback
                // instead of capturing _pk in the lambda.
                FSMonoSingleton<PopupManager>.Instance.Publish<P_Refer_Friend_Event_Bahama_Get_RES>((popup, pk) => { popup.ResDataInfo(pk); }, _pk, PopupController.PopupType.EventInviteEarn);
                return true;
            }
        }

		public class Subscription_Trial_Event_Popup_INFO : LsCommand<lcs_msg.P_Subscription_Trial_Event_Popup_INFO>
        {
            protected override bool RunCommand()
            {
                // The trial info is stored on DataManager before the opening popup is queued by
                // popup_id, so it is in place when the popup is added.
                FSMonoSingleton<DataManager>.Instance._membership_trial_info = _pk;
                FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddMembershipTrial(_pk.popup_id);
                return true;
            }
        }

        public class Force_Update_App_Version_Change_INFO : LsCommand<P_Force_Update_App_Version_Change_INFO>
        {
            protected override bool RunCommand()
            {
                // The forced-update popup is shown only when the version comparison succeeds and
                // yields zero or a positive value; a failed comparison or a negative result
                // returns false.
                if (ModuleVersion.TryCompareToAppVersion(_pk.app_version, out int ret) && ret >= 0)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowUpdateMessagePopup_Forced();
                    return true;
                }
                return false;
            }
        }

        public class User_Config_List_INFO : LsCommand<P_User_Config_List_INFO>
        {
            protected override bool RunCommand()
            {
                // A null list or a missing page UI exits early with true, which also skips the
                // SystemNoticeDetailAsync call at the end.
                if (_pk.datas == null)
                {
                    return true;
                }

                var pageUIContorller = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
                if (!pageUIContorller.IsAssigned())
                {
                    return true;
                }

                for (int i = 0; i < _pk.datas.Count; i++)
                {
                    switch (_pk.datas[i].conf_ty)
                    {
                        case _e_user_config.refer_friend_referee_reward_guide_popup:
                            var value1 = _pk.datas[i].value;
                            // Only the exact string "1" queues the guide popup; any other value,
                            // such as "0" or "true", moves on to the next entry.
                            if ("1" != value1)
                            {
                                continue;
                            }

                            FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddReferAFriend();
                            break;
                        case _e_user_config.kyc_proof_of_identity_popup:
                            FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddKYCVerifyYourIdentity();
                            break;
                        case _e_user_config.sbsc_royalty_bonus_popup:
                            // The value is parsed with int.Parse, so non-numeric text throws a
                            // FormatException out of RunCommand rather than skipping the entry.
                            FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddMembershipLoyaltyBonus(int.Parse(_pk.datas[i].value));
                            break;
                        case _e_user_config.braintree_popup:
                            FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddBraintreeNotice();
                            break;
                        case _e_user_config.sbsc_purchase_completion_popup:
                            // The parsed int is narrowed to byte before the cast to the completion
                            // enum.
                            _e_sbsc_purchase_completion_popup result = (_e_sbsc_purchase_completion_popup)(byte)int.Parse(_pk.datas[i].value);

                            // These defaults are kept when the value matches no case below, and
                            // the completion popup is still shown with None and none.
                            GetMemberShip_CompletePopup.EType Type = GetMemberShip_CompletePopup.EType.None;
                            _e_user_membership newMembership = _e_user_membership.none;
                            // Purchase results map to a popup kind and the resulting tier: upgrade
                            // and downgrade-cancel end on platinum, while downgrade-reserve and
                            // downgrade-apply end on standard.
                            switch (result)
                            {
                                case _e_sbsc_purchase_completion_popup.buy_standard:
                                    Type = GetMemberShip_CompletePopup.EType.Normal;
                                    newMembership = _e_user_membership.standard;
                                    break;
                                case _e_sbsc_purchase_completion_popup.buy_platinum:
                                    Type = GetMemberShip_CompletePopup.EType.Normal;
                                    newMembership = _e_user_membership.platinum;
                                    break;
                                case _e_sbsc_purchase_completion_popup.buy_upgrade:
                                    Type = GetMemberShip_CompletePopup.EType.Upgrade;
                                    newMembership = _e_user_membership.platinum;
                                    break;
                                case _e_sbsc_purchase_completion_popup.buy_downgrade_reserve:
                                    Type = GetMemberShip_CompletePopup.EType.DowngradeReserve;
                                    newMembership = _e_user_membership.standard;
                                    break;
                                case _e_sbsc_purchase_completion_popup.buy_downgrade_cancel:
                                    Type = GetMemberShip_CompletePopup.EType.DowngradeCancel;
                                    newMembership = _e_user_membership.platinum;
                                    break;
                                case _e_sbsc_purchase_completion_popup.buy_downgrade_apply:
                                    Type = GetMemberShip_CompletePopup.EType.Downgrade;
                                    newMembership = _e_user_membership.standard;
                                    break;
                            }
                            FSMonoSingleton<PopupManager>.Instance.ShowMembershipCompletePopup(Type, newMembership, false, 0);
                            break;
                        case _e_user_config.system_notice_popup:
                            // Unparsable notice numbers are skipped; valid ones are collected on
                            // the page UI for the detail pass after the loop.
                            if (!int.TryParse(_pk.datas[i].value, out int result1))
                            {
                                continue;
                            }

                            pageUIContorller.AddSystemNoticeNo(result1);
                            break;
                        case _e_user_config.bravonor_event_bahama_icon:
                            // The raw config string is handed to DataManager unparsed; the same
                            // setter is used by User_Config_Set_RES.
                            FSMonoSingleton<DataManager>.Instance.SetInviteEarn(_pk.datas[i].value);
                            break;
                        case _e_user_config.email_bind_recommend_popup:
                            FSMonoSingleton<PopupManager>.Instance.OpeningPopupBindEmailNoti();
                            break;
                    }
                }

                // The notice-detail task is started once after the whole list has been processed,
                // without being awaited, even if no notice entries were present.
                pageUIContorller.SystemNoticeDetailAsync().Forget();
                return true;
            }
        }

        public class User_Config_Set_RES : LsCommand<P_User_Config_Set_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(((int)_pk.err_cd).ToString()), true);
                    // Unlike the reward handlers, a failed config set returns false after showing
                    // the toast.
                    return false;
                }

                // Only the bahama icon setting is applied locally; other config types in a
                // successful response are ignored.
                if(_pk.user_conf.conf_ty == _e_user_config.bravonor_event_bahama_icon)
                {
                    FSMonoSingleton<DataManager>.Instance.SetInviteEarn(_pk.user_conf.value);
                }

                return true;
            }
        }
    }
}
