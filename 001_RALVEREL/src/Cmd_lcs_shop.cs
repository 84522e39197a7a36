/*
 * Handles the shop and membership responses that arrive from the server, one nested command class
 * per response packet, each reading its payload from `_pk` inside `RunCommand`. Several handlers
 * work as pairs. The "before" responses open the shop or membership popups. Subscription Step1
 * passes its purchase key to `IapManager` for step 2, and StepReset clears that key. The platform
 * purchase responses confirm and remove the pending purchases that `IapManager` holds, then apply
 * the result to `AccountManager`, `DataManager` and `TournamentManager` and show completion or
 * failure popups. Most handlers first hide the network-wait loading UI, and all of them except
 * Step1's error path return true.
 */
using System;
using RALVEREL.ls;
using Localization;
using inapp;

namespace RALVEREL
{
    /// <summary>
    /// Static container only. Each nested class derives from `LsCommand&lt;T&gt;` for its own
    /// packet type, and `RunCommand` is the one overridden member in each.
    /// </summary>
    public static class Cmd_lcs_shop
    {
        /// <summary>
        /// <para>
        /// Member Ship 구매전 정보
        /// 구매 가능 여부, 버튼 표시 여부 ecc 
        /// </para>
        /// </summary>
        public class Purchase_Subscription_Before_RES : LsCommand<lcs_shop.P_Purchase_Subscription_Before_RES>
        {
            /// <summary>
            /// Hides the loading UI before any check, so it is cleared on the multi-game, error,
            /// paused and normal paths alike. The result is then routed either to a notice, when
            /// the membership is paused, or to one of two membership popups.
            /// </summary>
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait(true);

                // In multi-game mode the response is accepted without looking at `err_cd` and
                // without showing any popup.
                if (App.IsMultiGame())
                {
                    return true;
                }

                if (_e_err_t.no_error != this._pk.err_cd)
                {
                    // On failure the command returns whatever `HandleLocalize` returns.
                    // `GetCurrentMethod().Name` evaluates to "RunCommand" here, as it does in
                    // every handler below that uses it, so the name passed does not identify the
                    // class.
                    return ErrorCodeHelper.HandleLocalize(this._pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, -1, this._gcKey);
                }

                if (this._pk.is_paused)
                {
                    // The localized text takes one format argument, the automatic resume time from
                    // the packet, formatted by `GlobalTimeManager`. `ParceNewLine` is applied
                    // after formatting, so it also sees the inserted time text.
                    string strMsg = StringExtension.ParceNewLine(string.Format(LocalizationService.Instance.GetTextByKey("msg_membership_paused"), GlobalTimeManager.GetTimeString_monthDD_year_hhmm(this._pk.auto_resume_dt_at_paused, true)));
                    // Only Android shows a "manage subscriptions" button wired to a callback.
                    // Every other platform gets a plain OK message box with no callback.
                    if (App.IsAos())
                        PopupManager.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LocalizationService.Instance.GetTextByKey("title_notice_popup"), strMsg, LocalizationService.Instance.GetTextByKey("btn_manage_subscriptions"), "", (E_BUTTON_TYPE returnCode, object data) =>
                        {
                            // The callback reacts only to `Yes`. Its `data` argument is the
                            // `product_id` passed as the last argument to `ShowMessageBox`, cast
                            // back to string, so that argument must stay a string.
                            if (E_BUTTON_TYPE.Yes == returnCode)
                            {
                                GlobalFunction.OpenUrlMembershipManagerPage((string)data);
                            }
                        }, this._pk.product_id);
                    else
                        PopupManager.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LocalizationService.Instance.GetTextByKey("title_notice_popup"), strMsg, LocalizationService.Instance.GetTextByKey("btn_ok"), "");
                }
                else
                {
                    // A gift-type membership gets the check popup and any other type gets the buy
                    // popup. Both receive the same five packet flags in the same order, so a
                    // change to one call's argument order should be mirrored in the other.
                    if (_e_membership.gift == MembershipManager.GetTy())
                    {
                        PopupManager.Instance.ShowMembershipCheckPopup(this._pk.is_braintree_of_psp,
                                                                    this._pk.is_xsolla_of_sbsc,
                                                                    this._pk.is_unable_pruchase,
                                                                    this._pk.is_down_reserve,
                                                                    this._pk.can_no_more_up_down_for_pc);
                    }
                    else
                    {
                        PopupManager.Instance.ShowMemberShipBuyPopup(this._pk.is_braintree_of_psp,
                                                                 this._pk.is_xsolla_of_sbsc,
                                                                 this._pk.is_unable_pruchase,
                                                                 this._pk.is_down_reserve,
                                                                 this._pk.can_no_more_up_down_for_pc);
                    }
                }
              
                return true;
            }
        }

        /// <summary>
        /// Membership 구매 Step1 (Google, apple, xsolla 공통 relay)
        /// </summary>
        public class Purchase_Subscription_Step1_RES : LsCommand<lcs_shop.P_Purchase_Subscription_Step1_RES>
        {
            /// <summary>
            /// On failure nothing is passed to `IapManager`, so step 2 never starts for this
            /// purchase.
            /// </summary>
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait(true);

                if (_e_err_t.no_error != this._pk.err_cd)
                {
                    // Writes a failed in-app event carrying the product, buy type, subscription
                    // purchase key and error code, before any popup is chosen.
                    Rum.RumHelper.WriteError(Rum.RumLogData.Create_InApp(Rum.InApp.Minor.Subscription, Rum.InApp.Event.Iap, Rum.EventState.Failed)
                        .AddProperty("Message", $"product_id:{this._pk.product_id} buy_ty:{this._pk.buy_ty} sbsc_purchase_key:{this._pk.sbsc_purchase_key} err:{this._pk.err_cd}"));
                    // If the membership buy popup is currently open, the user sees the dedicated
                    // purchase-fail popup. Otherwise the error goes through the generic localized
                    // error handler.
                    var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.GetMemberShipBuyPopup) as GetMemberShipBuyPopup;
                    if (popup != null)
                    {
                        //005-2187 팝업 추가
                        PopupManager.Instance.ShowMembershipPurchaseFailPopup(inapp.IapError.Purchase_Subscription_Step1_REQErr);
                    }
                    else
                    {
                        ErrorCodeHelper.HandleLocalize(this._pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, -1, this._gcKey);
                    }

                    // This is the only handler that returns false. It does so on Step1 failure
                    // regardless of which popup path ran.
                    return false;
                }

                // On success the server-issued purchase key, product id and buy type are passed
                // together into `IapManager`'s second step. Step2 therefore depends on this
                // response having arrived without error.
                IapManager.Instance.SubscriptionPurchaseStep2(this._pk.sbsc_purchase_key, this._pk.product_id, this._pk.buy_ty);

                return true;
            }
        }

        /// <summary>
        /// Membership 구매 Step Reset 
        /// </summary>
        public class Purchase_Subscription_StepReset_RES : LsCommand<lcs_shop.P_Purchase_Subscription_StepReset_RES>
        {
            /// <summary>
            /// Resets the subscription purchase flow on the client by clearing the stored key, but
            /// only after the server reports success.
            /// </summary>
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait(true);

                if (_e_err_t.no_error != this._pk.err_cd)
                {
                    // On error the stored purchase key is left as it was, because the function
                    // returns before `SetSbscPurchaseKey` runs.
                    return ErrorCodeHelper.HandleLocalize(this._pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, -1, this._gcKey);
                }

                // Clears the key held by `IapManager`, which `Purchase_Subscription_Step1_RES`
                // feeds into step 2.
                IapManager.Instance.SetSbscPurchaseKey(string.Empty);

                return true;
            }
        }

        /// <summary>
        /// 다이아 상점 구매전 정보
        /// </summary>
        public class Purchase_Before_RES : LsCommand<lcs_shop.P_Purchase_Before_RES>
        {
            /// <summary>
            /// Opens the diamond shop only when the server answers without error. On error the
            /// localized handler's result is returned and no shop popup appears.
            /// </summary>
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait(true);

                if (_e_err_t.no_error != this._pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(this._pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, -1, this._gcKey);
                }

                // The single flag from the packet is forwarded so the shop popup can be built with
                // it.
                PopupManager.Instance.ShowDiamondShopPopup(this._pk.is_braintree_of_psp);
                

                return true;
            }
        }

        /// <summary>
        /// Aos 다이아 구매 relay.
        /// 구글 플레이 콘솔 설정 오류 문제 발생하여
        /// 클라쪽에서 구매 아이템을 이미 소비 처리한 경우 relay로 진행 하도록 했다.
        /// v9.10.3 appset_consume_google_iap_before_relay (consume 전에 relay 통신할지 여부) 
        /// </summary>
        public class Purchase_AOS_RES : LsCommand<lcs_shop.P_Purchase_AOS_RES>
        {
            /// <summary>
            /// Android diamond purchase result. It confirms the pending store purchase through
            /// `IapManager` on every path, then credits diamonds and shows popups according to the
            /// error code.
            /// </summary>
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait(true);

                // Only `no_error` and `db_shop_already_exist_order_id` mark the receipt as
                // processed. For example, `shop_not_match_user` leaves the flag false, yet
                // confirmation is still called below with false.
                bool isReceiptProcess = false;
                switch (_pk.err_cd)
                {
                    case _e_err_t.no_error:
                    case _e_err_t.db_shop_already_exist_order_id:
                        isReceiptProcess = true;
                        break;
                }

                // The log line records the decision before confirmation, so the logged `isConfirm`
                // value always matches the flag passed on the next call.
                Rum.RumHelper.WriteInfo(Rum.RumLogData.Create_InApp(Rum.InApp.Minor.Consumable, Rum.InApp.Event.Consume, Rum.EventState.Start)
                    .AddProperty("Message", $"err_cd:{_pk.err_cd} verifyPurchaseProcessKey:{_pk.request_uid} productId:{_pk.product_id} isConfirm:{isReceiptProcess}"));
                // Called for every error code, before any diamond credit, with `request_uid` as
                // the key that identifies the pending purchase in `IapManager`.
                IapManager.Instance.ConfirmPendingPurchaseDiamond(this._pk.request_uid, this._pk.product_id, isReceiptProcess);

                // A second switch, separate from the flag above. `db_shop_already_exist_order_id`
                // confirms the receipt but does not add diamonds or show a popup here. Only
                // `no_error` credits `added_jewel` to the account.
                switch (_pk.err_cd)
                {
                    case _e_err_t.no_error:
                        {
                            // The diamond count is added to the local balance before the
                            // completion popup shows it, so the two use the same `added_jewel`
                            // value.
                            AccountManager.Instance.AddDiamond(this._pk.added_jewel);
                            PopupManager.Instance.ShowDiamondPurchaseCompletePopup(this._pk.added_jewel, this._pk.product_id);                            
                        }
                        break;
                    // These three codes end silently, with no completion or failure popup.
                    case _e_err_t.shop_not_match_user:                    
                    case _e_err_t.db_shop_already_exist_order_id:
                    case _e_err_t.shop_not_match_user_no_user_info:                        
                        break;                    
                    default:
                        {
                            // Any error code not listed above reaches this branch and shows the
                            // diamond purchase fail popup.
                            PopupManager.Instance.ShowDiamondPurchaseFailPopup(inapp.IapError.NoErr);                            
                            //shop_not_match_user db_shop_already_exist_order_id shop_not_match_user_no_user_info 경우는 팝업 노출 않도록 처리.
                        }
                        break;
                }

                return true;
            }
        }

        /// <summary>
        /// Ios 다이아 구매 비동기 relay
        /// </summary>
        public class IOS_Purchase_RES : LsCommand<lcs_shop.P_IOS_Purchase_RES>
        {
            /// <summary>
            /// iOS diamond purchase result. It follows the same sequence as the Android handler:
            /// decide the confirm flag, log, confirm the pending purchase, then credit or report by
            /// error code.
            /// </summary>
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait(true);

                // As on Android, `no_error` and the already-existing order id are the two codes
                // that mark the receipt as processed.
                bool isReceiptProcess = false;
                switch (_pk.err_cd)
                {
                    case _e_err_t.no_error:
                    case _e_err_t.db_shop_already_exist_order_id:
                        isReceiptProcess = true;
                        break;
                }

                Rum.RumHelper.WriteInfo(Rum.RumLogData.Create_InApp(Rum.InApp.Minor.Consumable, Rum.InApp.Event.Consume, Rum.EventState.Start)
                    .AddProperty("Message", $"err_cd:{_pk.err_cd} verifyPurchaseProcessKey:{_pk.request_uid} productId:{_pk.product_id} isConfirm:{isReceiptProcess}"));
                // Confirmation runs on every path, keyed by `request_uid`, before any balance
                // change.
                IapManager.Instance.ConfirmPendingPurchaseDiamond(this._pk.request_uid, this._pk.product_id, isReceiptProcess);

                switch (_pk.err_cd)
                {
                    case _e_err_t.no_error:
                        {
                            // Credits the account locally only on `no_error`. A repeated order id
                            // confirms without adding diamonds again in this handler.
                            AccountManager.Instance.AddDiamond(this._pk.added_jewel);                            
                            PopupManager.Instance.ShowDiamondPurchaseCompletePopup(this._pk.added_jewel, this._pk.product_id);                            
                        }
                        break;
                    // These three codes pass without any popup. Every other failure code falls to
                    // `default`.
                    case _e_err_t.shop_not_match_user:                    
                    case _e_err_t.db_shop_already_exist_order_id:
                    case _e_err_t.shop_not_match_user_no_user_info:
                        break;                    
                    default:
                        {
                            PopupManager.Instance.ShowDiamondPurchaseFailPopup(inapp.IapError.NoErr);                            
                            //shop_not_match_user db_shop_already_exist_order_id shop_not_match_user_no_user_info 경우는 팝업 노출 않도록 처리.
                        }
                        break;
                }

                return true;
            }
        }



        /// <summary>
        /// AOS Memeber Ship 구매 (use credit card, webshop의 개인 squared card을 이용하는 유저의 멤버쉽)
        /// </summary>
        public class AOS_Purchase_Subscription_RES : LsCommand<lcs_shop.P_AOS_Purchase_Subscription_RES>
        {
            /// <summary>
            /// Android subscription purchase result. Three independent steps run in order: confirm
            /// the pending subscription (skipped for a downgrade reservation), remove the pending
            /// entry, then apply account and UI changes for success codes or show a message for
            /// other failures.
            /// </summary>
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait(true);

                // The start event is logged on every path, with the error code, product id and buy
                // type.
                Rum.RumHelper.WriteInfo(Rum.RumLogData.Create_InApp(Rum.InApp.Minor.Subscription, Rum.InApp.Event.Consume, Rum.EventState.Start)
                    .AddProperty("Message", $"Purchase_Subscription_RES err_cd:{this._pk.err_cd} product_id:{this._pk.product_id} buy_ty:{this._pk.buy_ty}"));

                // A downgrade reservation never confirms the pending subscription here. Instead it
                // logs a succeeded consume event whatever `err_cd` is.
                if (_e_sbsc_buy.downgrade_reserve != this._pk.buy_ty)
                {
                    switch (_pk.err_cd)
                    {
                        case _e_err_t.no_error:
                        case _e_err_t.db_shop_already_exist_order_id:
                            {
                                // Confirmation is keyed only by `product_id`, not by `request_uid`
                                // as in the diamond handlers.
                                IapManager.Instance.ConfirmPendingPurchaseSubscription(this._pk.product_id);
                            }
                            break;                        
                    }
                }
                else
                {
                    Rum.RumHelper.WriteInfo(Rum.RumLogData.Create_InApp(Rum.InApp.Minor.Subscription, Rum.InApp.Event.Consume, Rum.EventState.Succeeded)); 
                }

                // The pending entry is deleted for `no_error`, `shop_not_match_user` and a
                // repeated order id. `shop_not_match_user` therefore removes the entry without it
                // ever having been confirmed above.
                switch (_pk.err_cd)
                {
                    case _e_err_t.no_error:
                    case _e_err_t.shop_not_match_user:
                    case _e_err_t.db_shop_already_exist_order_id:
                        {
                            IapManager.Instance.DeleteSubsPurchaseList(this._pk.request_uid, this._pk.product_id);
                        }
                        break;                    
                }

                //다운그레이드 예약일때는 멤버쉽이 업데이트가 안되어 있일단 ok 일때만 저장할수 있도록 수정
                if (_e_err_t.no_error == this._pk.err_cd || _e_err_t.db_shop_already_exist_order_id == this._pk.err_cd)
                {
                    // The completion popup is opened only when the buy popup is currently open. If
                    // the user has already closed it, the account is still updated below but no
                    // completion popup appears.
                    var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.GetMemberShipBuyPopup) as GetMemberShipBuyPopup;
                    if (popup != null)
                    {
                        // The buy popup is closed before the completion popup is queued, so the
                        // two are not open at once.
                        popup.OnClickClose();

                        // Maps `buy_ty` to the completion popup type. For example, `upgrade` gives
                        // `EType.Upgrade` and `none` gives `Normal`. Any `buy_ty` not listed stays
                        // `None`.
                        var _type = GetMemberShip_CompletePopup.EType.None;
                        if (_e_sbsc_buy.downgrade_reserve == this._pk.buy_ty) _type = GetMemberShip_CompletePopup.EType.DowngradeReserve;
                        else if (_e_sbsc_buy.downgrade_cancel == this._pk.buy_ty) _type = GetMemberShip_CompletePopup.EType.DowngradeCancel;
                        else if (_e_sbsc_buy.upgrade == this._pk.buy_ty) _type = GetMemberShip_CompletePopup.EType.Upgrade;
                        else if (_e_sbsc_buy.none == this._pk.buy_ty) _type = GetMemberShip_CompletePopup.EType.Normal;

                        PopupManager.Instance.OpeningPopupAddMembershipComplete(this._pk.pur_sbsc.kyc_proof_of_identity_popup,
                                                                            this._pk.pur_sbsc.final_ticket_cnt_by_membership_royalty_bonus,
                                                                            this._pk.pur_sbsc.membership, _type);
                    }

                    // Only a plain purchase or an upgrade writes the new subscription and referral
                    // data locally. A downgrade reservation or cancellation leaves the account's
                    // subscription info unchanged.
                    if (_e_sbsc_buy.none == this._pk.buy_ty || _e_sbsc_buy.upgrade == this._pk.buy_ty)
                    {
                        // The subscription is stored with `curr_product_id`, not the `product_id`
                        // that was confirmed and deleted above.
                        AccountManager.Instance.set_subscription_info(_e_membership.subscription,
                                                                            this._pk.pur_sbsc.membership,
                                                                            this._pk.pur_sbsc.membership_expire,
                                                                            this._pk.curr_product_id,
                                                                            this._pk.pur_sbsc.purchased_token);
                        DataManager.Instance.refer_gift_info.show_referee_yn = this._pk.pur_sbsc.is_enable_refer_friend_referee_reward;
                        DataManager.Instance.refer_gift_info.referee_reward_cnt = this._pk.pur_sbsc.raf_reward_ticket_cnt;
                    }
                    
                    // Skipped when the list is null or empty. Otherwise each tournament number in
                    // it is removed from the local registration list, and any open information
                    // popup for it refreshes its bottom buttons.
                    if ((null != this._pk.unreg_tour_list_at_downgrade) && (0 < this._pk.unreg_tour_list_at_downgrade.Count))
                    {
                        // The current satellite panel's tournament filter is refreshed once before
                        // the loop, not once per tournament.
                        var satellitePanel = GameUIManager.Instance.GetPageUI().GetCurrentSatellitePanel();
                        if (null != satellitePanel)
                        {
                            satellitePanel.GetComponent<SatellitePanel>().MyTournamentFilterUpdate();
                        }

                        System.Collections.Generic.List<Tournament_InformationPopup> lstTTPopupPanel;
                        // System-level popups are used when `GetSystemPopups` reports success.
                        // Only otherwise does the code fall back to `GetPopups`, and either may
                        // leave the list null, which the loop checks.
                        if (!Tournament_InformationPopup.GetSystemPopups(out lstTTPopupPanel))
                        {
                            Tournament_InformationPopup.GetPopups(out lstTTPopupPanel);
                        }

                        System.Collections.Generic.List<SatelliteInformationPopup> lstSatellitPopupPanel;
                        if (!SatelliteInformationPopup.GetSystemPopups(out lstSatellitPopupPanel))
                        {
                            SatelliteInformationPopup.GetPopups(out lstSatellitPopupPanel);
                        }

                        for (int i = 0; i < this._pk.unreg_tour_list_at_downgrade.Count; ++i)
                        {
                            var _tourNo = this._pk.unreg_tour_list_at_downgrade[i];

                            // Registration is removed whether or not any popup for this tournament
                            // is open.
                            LazySingleton<TournamentManager>.Instance.RemoveRegistList(_tourNo);

                            if (null != lstTTPopupPanel)
                            {
                                // `Find` returns only the first popup whose `TourNo` matches, so
                                // at most one tournament popup per number is refreshed.
                                Tournament_InformationPopup _ttPopupPanel = lstTTPopupPanel.Find(x => x.TourNo == _tourNo);
                                if (null != _ttPopupPanel)
                                {
                                    _ttPopupPanel.DisplayBottomBtn();
                                }
                            }

                            if (null != lstSatellitPopupPanel)
                            {
                                // Satellite popups are searched the same way, independently of
                                // whether a tournament popup was found.
                                SatelliteInformationPopup _satellitePopupPanel = lstSatellitPopupPanel.Find(x => x.TourNo == _tourNo);
                                if (null != _satellitePopupPanel)
                                {
                                    _satellitePopupPanel.DisplayBottomBtn();
                                }
                            }

                        }

                    }

                }
                else
                {
                    // The five listed failure codes end without any message. Every other failure
                    // code shows a notice with the numeric code appended. For example, an error
                    // whose integer value is 57 gives a suffix of "(sv:57)".
                    switch (_pk.err_cd)
                    {
                        case _e_err_t.db_remain_receipt_refund:
                        case _e_err_t.shop_purchase_token:
                        case _e_err_t.shop_not_match_user_no_user_info:
                        case _e_err_t.purchase_list_update_fail_because_product_by_purchase_token:
                        case _e_err_t.shop_membership_status_different:
                            break;

                        default:
                            {
                                var strMsg = $"{StringExtension.ParceNewLine(LocalizationService.Instance.GetTextByKey("info_purchase_fail_membership"))}(sv:{(int)_pk.err_cd})";
                                PopupManager.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                                    LocalizationService.Instance.GetTextByKey("title_notice_popup"),
                                    strMsg,
                                    LocalizationService.Instance.GetTextByKey("btn_confirm"), "",
                                    (E_BUTTON_TYPE returnCode, object data) =>
                                    {
                                        // Pressing Yes opens the membership management page, with
                                        // `curr_product_id` passed as the message box data and
                                        // cast back to string.
                                        if (E_BUTTON_TYPE.Yes == returnCode)
                                        {
                                            GlobalFunction.OpenUrlMembershipManagerPage((string)data);
                                        }
                                    }, this._pk.curr_product_id);
                            }
                            break;
                    }

                }

                return true;
            }
        }

        /// <summary>
        /// IOS 구독 갱신
        /// </summary>
        public class IOS_Subscription_Renew_RES : LsCommand<lcs_shop.P_IOS_Subscription_Renew_RES>
        {
            /// <summary>
            /// iOS subscription renewal result. Unlike the purchase handlers, it does not hide the
            /// loading UI. It also runs the KYC and tournament steps outside the success branch.
            /// </summary>
            protected override bool RunCommand()
            {
                // The whole `pur_sbsc` object is serialized to JSON into the log message.
                Rum.RumHelper.WriteInfo(Rum.RumLogData.Create_InApp(Rum.InApp.Minor.Subscription, Rum.InApp.Event.Consume, Rum.EventState.Start)
                    .AddProperty("Message", $"IOS_Subscription_Renew_RES err_cd:{this._pk.err_cd} product_id:{this._pk.product_id} pur_sbsc:{Newtonsoft.Json.JsonConvert.SerializeObject(this._pk.pur_sbsc)}"));
                // Confirmation happens for `no_error` and a repeated order id, with no `buy_ty`
                // exemption because renewals have no downgrade check here.
                switch (this._pk.err_cd)
                {
                    case _e_err_t.no_error:
                    case _e_err_t.db_shop_already_exist_order_id:
                        {
                            IapManager.Instance.ConfirmPendingPurchaseSubscription(this._pk.product_id);
                        }
                        break;
                }

                switch (_pk.err_cd)
                {
                    case _e_err_t.no_error:
                    case _e_err_t.shop_not_match_user:
                    case _e_err_t.db_shop_already_exist_order_id:
                        {
                            IapManager.Instance.DeleteSubsPurchaseList(this._pk.request_uid, this._pk.product_id);
                            // `shop_not_match_user` returns right after its pending entry is
                            // deleted. It skips the account update, the KYC popup and the
                            // tournament cleanup that follow.
                            if (_e_err_t.shop_not_match_user == this._pk.err_cd)
                            {
                                return true;
                            }
                        }
                        break;
                }

                // The account subscription is written for four codes, including the two product
                // and status mismatch codes. Those two are not confirmed or deleted above.
                if (_e_err_t.no_error == this._pk.err_cd ||
                    _e_err_t.purchase_list_update_fail_because_product_by_purchase_token == this._pk.err_cd ||
                    _e_err_t.shop_membership_status_different == this._pk.err_cd ||
                    _e_err_t.db_shop_already_exist_order_id == this._pk.err_cd)
                {
                    AccountManager.Instance.set_subscription_info(_e_membership.subscription,
                        this._pk.pur_sbsc.membership,
                        this._pk.pur_sbsc.membership_expire,
                        this._pk.curr_product_id,
                        this._pk.pur_sbsc.purchased_token);

                    // Referral reward data is updated only on a clean `no_error`, not on the other
                    // three codes that still update the subscription.
                    if (_e_err_t.no_error == this._pk.err_cd)
                    {
                        DataManager.Instance.refer_gift_info.show_referee_yn = this._pk.pur_sbsc.is_enable_refer_friend_referee_reward;
                        DataManager.Instance.refer_gift_info.referee_reward_cnt = this._pk.pur_sbsc.raf_reward_ticket_cnt;
                    }
                }

                // Checked for every error code that reaches this point, so the KYC popup can open
                // even when the renewal reported a failure.
                if (this._pk.pur_sbsc.kyc_proof_of_identity_popup)
                {
                    PopupManager.Instance.OpeningPopupAddKYCVerifyYourIdentity();
                }

                // Tournament cleanup also runs for any error code that reaches here, not only on
                // success as in the purchase handlers.
                if ((null != this._pk.unreg_tour_list_at_downgrade) && (0 < this._pk.unreg_tour_list_at_downgrade.Count))
                {
                    var satellitePanel = GameUIManager.Instance.GetPageUI().GetCurrentSatellitePanel();
                    if (null != satellitePanel)
                    {
                        // The filter refresh happens once, before per-tournament removal, as in
                        // the purchase handlers.
                        satellitePanel.GetComponent<SatellitePanel>().MyTournamentFilterUpdate();
                    }

                    System.Collections.Generic.List<Tournament_InformationPopup> lstTTPopupPanel;
                    // Prefers system popups, falling back to ordinary popups only when the first
                    // call returns false.
                    if (!Tournament_InformationPopup.GetSystemPopups(out lstTTPopupPanel))
                    {
                        Tournament_InformationPopup.GetPopups(out lstTTPopupPanel);
                    }

                    System.Collections.Generic.List<SatelliteInformationPopup> lstSatellitPopupPanel;
                    if (!SatelliteInformationPopup.GetSystemPopups(out lstSatellitPopupPanel))
                    {
                        SatelliteInformationPopup.GetPopups(out lstSatellitPopupPanel);
                    }

                    for (int i = 0; i < this._pk.unreg_tour_list_at_downgrade.Count; ++i)
                    {
                        var _tourNo = this._pk.unreg_tour_list_at_downgrade[i];

                        // Each listed tournament is removed from `TournamentManager` regardless of
                        // which popups are open.
                        LazySingleton<TournamentManager>.Instance.RemoveRegistList(_tourNo);

                        if (null != lstTTPopupPanel)
                        {
                            // Only the first popup matching this tournament number gets its bottom
                            // buttons redrawn.
                            Tournament_InformationPopup _ttPopupPanel = lstTTPopupPanel.Find(x => x.TourNo == _tourNo);
                            if (null != _ttPopupPanel)
                            {
                                _ttPopupPanel.DisplayBottomBtn();
                            }
                        }

                        if (null != lstSatellitPopupPanel)
                        {
                            // Satellite popups for the same number are refreshed independently.
                            SatelliteInformationPopup _satellitePopupPanel = lstSatellitPopupPanel.Find(x => x.TourNo == _tourNo);
                            if (null != _satellitePopupPanel)
                            {
                                _satellitePopupPanel.DisplayBottomBtn();
                            }
                        }

                    }

                }

                return true;
            }
        }

        /// <summary>
        /// IOS Membership 구매
        /// </summary>
        public class IOS_Purchase_Subscription_RES : LsCommand<lcs_shop.P_IOS_Purchase_Subscription_RES>
        {
            /// <summary>
            /// iOS subscription purchase result. It matches the Android handler up to the success
            /// branch, but a downgrade reservation logs no succeeded event, and some failure codes
            /// update the account before returning.
            /// </summary>
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait(true);

                Rum.RumHelper.WriteInfo(Rum.RumLogData.Create_InApp(Rum.InApp.Minor.Subscription, Rum.InApp.Event.Consume, Rum.EventState.Start)
                    .AddProperty("Message", $"IOS_Purchase_Subscription_RES err_cd:{this._pk.err_cd} product_id:{this._pk.product_id} pur_sbsc:{Newtonsoft.Json.JsonConvert.SerializeObject(this._pk.pur_sbsc)}"));

                // For a downgrade reservation the pending subscription is left unconfirmed, and
                // nothing is logged in its place.
                if (_e_sbsc_buy.downgrade_reserve != this._pk.buy_ty)
                {
                    switch (_pk.err_cd)
                    {
                        case _e_err_t.no_error:
                        case _e_err_t.db_shop_already_exist_order_id:
                            {
                                IapManager.Instance.ConfirmPendingPurchaseSubscription(this._pk.product_id);
                            }
                            break;                        
                    }
                }

                // The pending entry is removed for the same three codes as on Android, including
                // the unconfirmed `shop_not_match_user`.
                switch (_pk.err_cd)
                {
                    case _e_err_t.no_error:
                    case _e_err_t.shop_not_match_user:
                    case _e_err_t.db_shop_already_exist_order_id:
                        {
                            IapManager.Instance.DeleteSubsPurchaseList(this._pk.request_uid, this._pk.product_id);
                        }
                        break;
                }

                //다운그레이드 예약일때는 멤버쉽이 업데이트가 안되어 있일단 ok 일때만 저장할수 있도록 수정
                if (_e_err_t.no_error == this._pk.err_cd || _e_err_t.db_shop_already_exist_order_id == this._pk.err_cd)
                {
                    // As on Android, the completion popup depends on the buy popup still being
                    // open when the response arrives.
                    var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.GetMemberShipBuyPopup) as GetMemberShipBuyPopup;                    
                    if (popup != null)
                    {
                        popup.OnClickClose();

                        var _type = GetMemberShip_CompletePopup.EType.None;
                        // A `buy_ty` outside the four listed values leaves the completion type as
                        // `None`.
                        if (_e_sbsc_buy.downgrade_reserve == this._pk.buy_ty) _type = GetMemberShip_CompletePopup.EType.DowngradeReserve;
                        else if (_e_sbsc_buy.downgrade_cancel == this._pk.buy_ty) _type = GetMemberShip_CompletePopup.EType.DowngradeCancel;
                        else if (_e_sbsc_buy.upgrade == this._pk.buy_ty) _type = GetMemberShip_CompletePopup.EType.Upgrade;
                        else if (_e_sbsc_buy.none == this._pk.buy_ty) _type = GetMemberShip_CompletePopup.EType.Normal;

                        PopupManager.Instance.OpeningPopupAddMembershipComplete(this._pk.pur_sbsc.kyc_proof_of_identity_popup,
                                                                            this._pk.pur_sbsc.final_ticket_cnt_by_membership_royalty_bonus,
                                                                            this._pk.pur_sbsc.membership, _type);
                    }

                    // Only a plain purchase or an upgrade stores the new subscription and the
                    // referral data.
                    if (_e_sbsc_buy.none == this._pk.buy_ty || _e_sbsc_buy.upgrade == this._pk.buy_ty)
                    {
                        AccountManager.Instance.set_subscription_info(_e_membership.subscription,
                                                                            this._pk.pur_sbsc.membership,
                                                                            this._pk.pur_sbsc.membership_expire,
                                                                            this._pk.curr_product_id,
                                                                            this._pk.pur_sbsc.purchased_token);
                        DataManager.Instance.refer_gift_info.show_referee_yn = this._pk.pur_sbsc.is_enable_refer_friend_referee_reward;
                        DataManager.Instance.refer_gift_info.referee_reward_cnt = this._pk.pur_sbsc.raf_reward_ticket_cnt;
                    }

                    // Null or empty lists skip the cleanup. Otherwise each tournament is
                    // unregistered locally and matching open popups refresh their buttons.
                    if ((null != this._pk.unreg_tour_list_at_downgrade) && (0 < this._pk.unreg_tour_list_at_downgrade.Count))
                    {
                        var satellitePanel = GameUIManager.Instance.GetPageUI().GetCurrentSatellitePanel();
                        if (null != satellitePanel)
                        {
                            satellitePanel.GetComponent<SatellitePanel>().MyTournamentFilterUpdate();
                        }

                        System.Collections.Generic.List<Tournament_InformationPopup> lstTTPopupPanel;
                        // The same system-first lookup as the other handlers. A null list is
                        // handled inside the loop.
                        if (!Tournament_InformationPopup.GetSystemPopups(out lstTTPopupPanel))
                        {
                            Tournament_InformationPopup.GetPopups(out lstTTPopupPanel);
                        }

                        System.Collections.Generic.List<SatelliteInformationPopup> lstSatellitPopupPanel;
                        if (!SatelliteInformationPopup.GetSystemPopups(out lstSatellitPopupPanel))
                        {
                            SatelliteInformationPopup.GetPopups(out lstSatellitPopupPanel);
                        }

                        for (int i = 0; i < this._pk.unreg_tour_list_at_downgrade.Count; ++i)
                        {
                            var _tourNo = this._pk.unreg_tour_list_at_downgrade[i];

                            // Registration removal does not depend on any popup being found.
                            LazySingleton<TournamentManager>.Instance.RemoveRegistList(_tourNo);

                            if (null != lstTTPopupPanel)
                            {
                                Tournament_InformationPopup _ttPopupPanel = lstTTPopupPanel.Find(x => x.TourNo == _tourNo);
                                if (null != _ttPopupPanel)
                                {
                                    _ttPopupPanel.DisplayBottomBtn();
                                }
                            }

                            if (null != lstSatellitPopupPanel)
                            {
                                SatelliteInformationPopup _satellitePopupPanel = lstSatellitPopupPanel.Find(x => x.TourNo == _tourNo);
                                if (null != _satellitePopupPanel)
                                {
                                    _satellitePopupPanel.DisplayBottomBtn();
                                }
                            }

                        }

                    }

                }
                else
                {
                    // Receipt verification failures, user mismatch and order-id mismatch all
                    // return silently, with no message and no account change.
                    switch (_pk.err_cd)
                    {
                        case _e_err_t.shop_recipt_verification:
                        case _e_err_t.shop_recipt_verification_2:
                            return true;

                        case _e_err_t.shop_not_match_user:
                            return true;

                        case _e_err_t.shop_recipt_not_match_order_id:
                            return true;

                        // These two codes store the subscription info from the packet and return
                        // without a message, even though they count as failures.
                        case _e_err_t.purchase_list_update_fail_because_product_by_purchase_token:
                        case _e_err_t.shop_membership_status_different:
                            {                                
                                AccountManager.Instance.set_subscription_info(_e_membership.subscription,
                                                                            this._pk.pur_sbsc.membership,
                                                                            this._pk.pur_sbsc.membership_expire,
                                                                            this._pk.curr_product_id,
                                                                            this._pk.pur_sbsc.purchased_token);
                                return true;
                            }                            
                    }

                    // Any failure code not handled in the switch shows a notice with its integer
                    // value appended as "(sv:N)".
                    var strMsg = $"{StringExtension.ParceNewLine(LocalizationService.Instance.GetTextByKey("info_purchase_fail_membership"))}(sv:{(int)_pk.err_cd})";
                    PopupManager.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, 
                        LocalizationService.Instance.GetTextByKey("title_notice_popup"), 
                        strMsg,
                        LocalizationService.Instance.GetTextByKey("btn_confirm"), "", 
                        (E_BUTTON_TYPE returnCode, object data) => {
                            if (E_BUTTON_TYPE.Yes == returnCode)
                            {
                                // The management page is opened with an empty string here, unlike
                                // the Android handler, which passes `curr_product_id`.
                                GlobalFunction.OpenUrlMembershipManagerPage("");
                            }
                        });
                }

                return true;
            }
        }

        /// <summary>
        /// PC Xsolla 추가 정보중 화폐(다이아)정보.
        /// UI 변경만 있는 경우는 "CMD_ADD_PC_XSOLLA_INFO" 해당 커맨드로 전달 받는다.
        /// </summary>
        public class Xsolla_Purchase_INFO : LsCommand<lcs_shop.P_Xsolla_Purchase_INFO>
        {
            /// <summary>
            /// Applies diamond information pushed for a PC Xsolla purchase. On other platforms it
            /// only logs and returns true, with no balance change.
            /// </summary>
            protected override bool RunCommand()
            {
                Rum.RumHelper.WriteInfo(Rum.RumLogData.Create_InApp(Rum.InApp.Minor.Consumable, Rum.InApp.Event.Consume, Rum.EventState.Start)
                    .AddProperty("Message", $"jewel_cnt:{_pk.added_jewel_cnt} verifyPurchaseProcessKey:{_pk.request_uid} productId:{_pk.product_id}"));

                if (App.IsPc())
                {
                    // Diamonds are added before `show_popup` is checked, so the balance changes
                    // even when no popup is requested.
                    AccountManager.Instance.AddDiamond(this._pk.added_jewel_cnt);

                    // When the server asks for no popup, the progress popups below are also left
                    // open, because the method returns before closing them.
                    if (false == this._pk.show_popup)
                    {
                        return true;
                    }

                        //Braintree 상점 팝업이 닫혀 있는지 체크, 살아 있을시 닫히는 후에 "PurchaseCompleteBraintreePopup" 팝업 호출
                        var braintreeExist = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Braintree_Shop);
                        // If the Braintree shop popup is open, the completion popup is deferred to
                        // that popup's close callback, replacing any callback already assigned. If
                        // the found popup is not a `Lobby_Shop_Braintree_Shop_Popup`, no
                        // completion popup is shown at all.
                        if (null != braintreeExist)
                        {
                            Lobby_Shop_Braintree_Shop_Popup braintreePopup = braintreeExist as Lobby_Shop_Braintree_Shop_Popup;
                            if (null != braintreePopup)
                                braintreePopup.close_callback = () => PopupManager.Instance.ShowDiamondPurchaseCompletePopup(this._pk.added_jewel_cnt, this._pk.product_id);
                        }else PopupManager.Instance.ShowDiamondPurchaseCompletePopup(this._pk.added_jewel_cnt, this._pk.product_id);

                        // Both progress popups are closed in every case that reaches here, whether
                        // the completion popup was shown now or deferred.
                        PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.PurchaseProgressPCPopup, false);
                        PopupManager.Instance.CloseMessageBoxPopups(PopupController.PopupType.PurchaseProgress_failed, true);
                }

                return true;
            }
        }

        /// <summary>
        /// Club_Membership_Info_RES
        /// </summary>
        public class Club_Membership_Info_RES : LsCommand<lcs_shop.P_Club_Membership_Info_RES>
        {
            /// <summary>
            /// Club membership info result. It does not hide the loading UI. On error it passes
            /// `club_no` as the third argument to the localized handler and returns true either
            /// way.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_e_err_t.no_error != _pk.err_cd)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no);
                }
                else
                {
                    // Sets the diamond balance to the absolute value from the packet, rather than
                    // adding to it as the purchase handlers do.
                    AccountManager.Instance.SetDiamond(_pk.jewel);

                    // The club's membership level and expiry are updated locally before the packet
                    // is forwarded to the membership popup.
                    LazySingleton<ClubManager>.Instance.UpdateMemberShipInfo(_pk.club_no, _pk.membership_level, _pk.membership_expire_time);

                    var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Membership_Popup);
                    if (null != popup)
                    {
                        // The raw packet is handed to the open membership popup, so the popup's
                        // handling depends on this packet type.
                        popup.ResDataInfo(_pk);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Club_Membership_Purchase_Step1_RES
        /// </summary>
        public class Club_Membership_Purchase_Step1_RES : LsCommand<lcs_shop.P_Club_Membership_Purchase_Step1_RES>
        {
            /// <summary>
            /// Club membership purchase step 1. It changes no account or club state and only
            /// forwards the packet to the membership popup, when one is open.
            /// </summary>
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait(true);

                if (_e_err_t.no_error != _pk.err_cd)
                {
                    // On error the popup is not updated, and the command still returns true.
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no);
                }
                else
                {
                    var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Membership_Popup);
                    if (null != popup)
                    {
                        popup.ResDataInfo(_pk);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Club_Membership_Purchase_RES
        /// </summary>
        public class Club_Membership_Purchase_RES : LsCommand<lcs_shop.P_Club_Membership_Purchase_RES>
        {
            /// <summary>
            /// Club membership purchase result. On success it first requests a fresh diamond
            /// balance from the server instead of adjusting it locally, then closes the confirm
            /// popup, forwards the packet, updates the club and shows the completion popup.
            /// </summary>
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait(true);

                if (_e_err_t.no_error != _pk.err_cd)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no);
                }
                else
                {
                    //클럽 멤버십 구매 중 세션이 끊어지는 경우를 대비하여
                    //재접속할 때 모든 화폐를 다시 얻어오지 않고 다이아 화폐만 얻어오도록 보완한다
                    //서버에서 패치로 응답을 한번 변경해주어야 한다
                    //무료 화폐는 지갑 클럽 멤버쉽 사용 성공시로 획득하기 때문에 문제가 없지만
                    //다이아 화폐는 지갑 결제에서 브레인트리 A/S 처리로 회수될 수 있기 때문에 문제가 되고 있음
                    LazySingleton<SocketManager>.Instance.Sender.lcs_P_Get_Balance_REQ(_e_currency_bit.jewel);

                    // The purchase confirmation popup is closed before the membership popup
                    // receives the result packet.
                    PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.MemberShip_Purchase_Confirm, false);

                    var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Membership_Popup);
                    if (null != popup)
                    {
                        popup.ResDataInfo(_pk);
                    }

                    // The club's membership info is updated before the completion popup opens, and
                    // that popup is given the club number and `relay_new_member_limit` from the
                    // packet.
                    LazySingleton<ClubManager>.Instance.UpdateMemberShipInfo(_pk.club_no, _pk.membership_level, _pk.membership_expire_time);
                    PopupManager.Instance.ShowMemberShipPurchaseCompletePopup(_pk.club_no, _pk.relay_new_member_limit);
                }

                return true;
            }
        }
    }
}
