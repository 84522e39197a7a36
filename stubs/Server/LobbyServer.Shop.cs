// Stand-in for the game's lobby server (LS), shop part: diamond shop, player memberships (subscriptions) and club memberships.
using System;
using System.Collections.Generic;
using System.Linq;
using hs_network;
using RALVEREL;
using RALVEREL.ls;

namespace Server
{
    public partial class LobbyServer
    {
        partial void RegisterShop()
        {
            _state.MembershipOf = a => MembershipOf(a).grade;
            On(lcs_shop.Purchase_Before_REQ, PurchaseBefore);
            On(lcs_shop.Purchase_AOS_REQ, PurchaseAos);
            On(lcs_shop.IOS_Purchase_REQ, PurchaseIos);
            On(lcs_shop.Purchase_Subscription_Before_REQ, SubscriptionBefore);
            On(lcs_shop.Purchase_Subscription_Step1_REQ, SubscriptionStep1);
            On(lcs_shop.Purchase_Subscription_StepReset_REQ, SubscriptionStepReset);
            On(lcs_sys.User_Membership_Expire_Check_REQ, MembershipExpireCheck);
            On(lcs_shop.Club_Membership_Info_REQ, ClubMembershipInfo);
            On(lcs_shop.Club_Membership_Purchase_Step1_REQ, ClubMembershipPurchaseStep1);
            On(lcs_shop.Club_Membership_Purchase_REQ, ClubMembershipPurchase);
        }

        private const byte Jewel = (byte)_e_currency.jewel;

        private static long JewelOf(Account a_) => a_.Balances.TryGetValue(Jewel, out long v) ? v : 0;

        #region diamond shop
        private void PurchaseBefore(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_shop.P_Purchase_Before_REQ();
            if (!Read(req, po_)) return;
            // the web shop (xsolla or braintree) is the PC edition's; the stand-in's PSP is xsolla
            s_.Link.Send(new lcs_shop.P_Purchase_Before_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error,
                is_braintree_of_psp = false,
            }, req.request_uid);
        }

        /// <summary>
        /// A store purchase the client reports. The stand-in holds no store key, so it cannot check a
        /// receipt with the store: a report is credited only when its order id is new and its product
        /// is in the catalogue (the client sends one only after its own receipt check passed).
        /// </summary>
        private _e_err_t CreditPurchase(Account a_, string order_id_, string product_id_, out int added_)
        {
            added_ = 0;
            if (a_ == null) return _e_err_t.not_login;
            global::inapp.diamond d = _state.Shop.Diamonds.FirstOrDefault(x => x.id == product_id_);
            if (d == null || string.IsNullOrEmpty(order_id_)) return _e_err_t.common_invalid_parameter;
            if (!_state.Shop.Orders.Add(order_id_)) return _e_err_t.db_shop_already_exist_order_id;
            added_ = d.quantity;
            a_.Balances[Jewel] = JewelOf(a_) + d.quantity;
            Console.WriteLine("[ls] " + a_.UserNo + " bought " + product_id_ + ": +" + d.quantity + " diamonds");
            return _e_err_t.no_error;
        }

        private void PurchaseAos(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_shop.P_Purchase_AOS_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_shop.P_Purchase_AOS_RES { product_id = req.product_id ?? "" };
            res.err_cd = CreditPurchase(s_.Account, req.transaction_id, req.product_id, out res.added_jewel);
            s_.Link.Send(res, req.request_uid);
        }

        // iOS receipts come in slices; the order is credited when its last slice arrives
        private readonly Dictionary<string, string> _iosReceipts = new Dictionary<string, string>();

        private void PurchaseIos(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_shop.P_IOS_Purchase_REQ();
            if (!Read(req, po_)) return;
            string key = req.transaction_id ?? "";
            _iosReceipts[key] = (_iosReceipts.TryGetValue(key, out string part) ? part : "") + (req.receipt_data ?? "");
            if (!req.receipt_is_last) return;
            string receipt = _iosReceipts[key];
            _iosReceipts.Remove(key);
            var res = new lcs_shop.P_IOS_Purchase_RES { product_id = req.product_id ?? "" };
            if (receipt.Length != req.receipt_sent_total_size) res.err_cd = _e_err_t.common_invalid_parameter;
            else res.err_cd = CreditPurchase(s_.Account, req.transaction_id, req.product_id, out res.added_jewel);
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region player membership (subscription)
        /// <summary>The account's membership while it lasts (the stand-in's are gifts, as coupons give them).</summary>
        private (_e_user_membership grade, long expire) MembershipOf(Account a_)
        {
            return a_ != null && _memberships.TryGetValue(a_.UserNo, out var m) && m.expire > Now() ? m : (_e_user_membership.none, 0);
        }

        private void SubscriptionBefore(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_shop.P_Purchase_Subscription_Before_REQ();
            if (!Read(req, po_)) return;
            var m = MembershipOf(s_.Account);
            s_.Link.Send(new lcs_shop.P_Purchase_Subscription_Before_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error,
                product_id = "",
                membership = m.grade,
                membership_expire = m.expire,
                is_paused = false,
                sbsc_purchased_token = "",
                is_unable_pruchase = _state.Config.NoMembershipPurchase,
                is_braintree_of_psp = false,
                is_xsolla_of_sbsc = false,
                is_down_reserve = false,
                can_no_more_up_down_for_pc = false,
            }, req.request_uid);
        }

        private void SubscriptionStep1(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_shop.P_Purchase_Subscription_Step1_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_shop.P_Purchase_Subscription_Step1_RES { platform = req.platform, product_id = req.product_id ?? "", buy_ty = req.buy_ty, sbsc_purchase_key = "" };
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else if (!_state.Shop.Subscriptions.Any(x => x.id == req.product_id)) res.err_cd = _e_err_t.common_invalid_parameter;
            else
            {
                res.err_cd = _e_err_t.no_error;
                res.sbsc_purchase_key = _state.NewKey();
                _state.Shop.SubscriptionSteps[s_.Account.UserNo] = (res.sbsc_purchase_key, req.product_id, (byte)req.buy_ty);
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void SubscriptionStepReset(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_shop.P_Purchase_Subscription_StepReset_REQ();
            if (!Read(req, po_)) return;
            if (s_.Account != null) _state.Shop.SubscriptionSteps.Remove(s_.Account.UserNo);
            s_.Link.Send(new lcs_shop.P_Purchase_Subscription_StepReset_RES { err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error }, req.request_uid);
        }

        /// <summary>The client's membership ran out: the server's own record says what is left.</summary>
        private void MembershipExpireCheck(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_User_Membership_Expire_Check_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_User_Membership_Expire_Check_RES();
            var m = MembershipOf(s_.Account);
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else
            {
                res.err_cd = _e_err_t.no_error;
                res.membership_ty = m.grade == _e_user_membership.none ? _e_membership.none : _e_membership.gift;
                res.user_membership = m.grade;
                res.expire_dt = m.expire;
                res.user_img = res.user_img_prev = s_.Account.Img;
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The shop's pushes: braintree (the client is to show its card-payment notice) and
        /// gift-membership:SECONDS (the operator gives a standard membership that ends in that many seconds).</summary>
        private void PushShop(LobbySession s_, string kind_, string text_)
        {
            if (kind_ == "braintree")
            {
                s_.Link.Send(new lcs_msg.P_User_Config_List_INFO
                {
                    datas = new List<lcs_base.P_User_Config> { new lcs_base.P_User_Config { conf_ty = _e_user_config.braintree_popup, value = "1" } },
                });
                return;
            }
            var m = (grade: _e_user_membership.standard, expire: Now() + (long.TryParse(text_, out long secs) ? secs : 60));
            _memberships[s_.Account.UserNo] = m;
            s_.Link.Send(new lcs_sys.P_User_Membership_Change_INFO
            {
                membership_ty = _e_membership.gift,
                pur_sbsc = new lcs.P_Purchase_Subscription { membership = m.grade, membership_expire = m.expire },
            });
        }
        #endregion

        #region club membership
        private bool IsClubOwner(Account a_, int club_no_)
        {
            return a_ != null && _state.Clubs.TryGetValue(club_no_, out Club c) && c.OwnerUserNo == a_.UserNo;
        }

        private (byte level, long expire) ClubMembershipOf(int club_no_)
        {
            if (_state.Shop.ClubMemberships.TryGetValue(club_no_, out var m) && m.expire > Now()) return m;
            return (0, 0);
        }

        /// <summary>--club-membership LEVEL:DAYS: a new club holds that level, ending in that many days.</summary>
        private void SeedClubMembership(int club_no_)
        {
            string[] seed = _state.Config.ClubMembership.Split(':');
            if (seed.Length == 2 && byte.TryParse(seed[0], out byte level) && int.TryParse(seed[1], out int days))
                _state.Shop.ClubMemberships[club_no_] = (level, Now() + days * 86400L);
        }

        private void ClubMembershipInfo(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_shop.P_Club_Membership_Info_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_shop.P_Club_Membership_Info_RES { club_no = req.club_no };
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else if (!_state.Clubs.ContainsKey(req.club_no)) res.err_cd = _e_err_t.common_no_found;
            else
            {
                var m = ClubMembershipOf(req.club_no);
                res.err_cd = _e_err_t.no_error;
                res.jewel = JewelOf(s_.Account);
                res.membership_level = m.level;
                res.membership_expire_time = m.expire;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubMembershipPurchaseStep1(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_shop.P_Club_Membership_Purchase_Step1_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_shop.P_Club_Membership_Purchase_Step1_RES
            {
                club_no = req.club_no,
                membership_level = req.membership_level,
                relay_cur_member_limit = req.relay_cur_member_limit,
                relay_new_price = req.relay_new_price,
                relay_new_member_limit = req.relay_new_member_limit,
                relay_new_day = req.relay_new_day,
            };
            RALVEREL.Api.ClubMembershipInfo lv = _state.Shop.ClubLevels.FirstOrDefault(x => x.lv == req.membership_level);
            var cur = ClubMembershipOf(req.club_no);
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else if (!IsClubOwner(s_.Account, req.club_no)) res.err_cd = _e_err_t.unoin_no_authority;
            else if (lv == null || req.membership_level < cur.level) res.err_cd = _e_err_t.common_invalid_parameter;
            else
            {
                res.err_cd = _e_err_t.no_error;
                res.curr_membership_level = cur.level;
                res.remain_days = cur.level == 0 ? 0 : (int)Math.Ceiling((cur.expire - Now()) / 86400.0);
                // the days left carry over: a purchase runs on from the current expiry
                res.add_days = res.remain_days;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubMembershipPurchase(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_shop.P_Club_Membership_Purchase_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_shop.P_Club_Membership_Purchase_RES
            {
                club_no = req.club_no,
                membership_level = req.membership_level,
                days = req.days,
                relay_new_member_limit = req.relay_new_member_limit,
            };
            RALVEREL.Api.ClubMembershipInfo lv = _state.Shop.ClubLevels.FirstOrDefault(x => x.lv == req.membership_level);
            var cur = ClubMembershipOf(req.club_no);
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else if (!IsClubOwner(s_.Account, req.club_no)) res.err_cd = _e_err_t.unoin_no_authority;
            else if (lv == null || req.membership_level < cur.level) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (req.days <= 0) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (JewelOf(s_.Account) < (long)lv.jewel * req.days / lv.day) res.err_cd = _e_err_t.out_of_jewel;
            else
            {
                // the catalogue's price is for its number of days; a purchase of other days pays in proportion
                s_.Account.Balances[Jewel] = JewelOf(s_.Account) - (long)lv.jewel * req.days / lv.day;
                long from = Math.Max(Now(), cur.expire);
                long expire = from + (long)req.days * 86400;
                _state.Shop.ClubMemberships[req.club_no] = (req.membership_level, expire);
                res.err_cd = _e_err_t.no_error;
                res.relay_new_member_limit = lv.member;
                res.membership_expire_time = expire;
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion
    }
}
