/*
 * Dispatches incoming packets by segment (hv) and offset (lv). When App.IsMultiMain() is true, it
 * also relays chosen packets through MultiProcessHelper, before or instead of handling them
 * locally. Broadcast packets go through SendAll. Targeted packets need a gc key: GetGCKey looks up
 * the packet's request uid in _pkRelay and, on a hit, rewrites the encoder header in place so the
 * uid becomes the stored gcUid. Most relayed packets still reach the base Run_* handler
 * afterwards, paths returning true skip local handling, and RunGs forwards whole game segments the
 * same way.
 */
using System.Collections;
using UnityEngine;

using System;

using RALVEREL.club;

namespace RALVEREL
{
    /// <summary>
    /// PkProcess variant whose overrides put relay steps in front of the base Run_* handlers; the
    /// constructor only hands the relay and command services to the base.
    /// </summary>
    public class PkProcess_multi : PkProcess
    {
        public PkProcess_multi(PkRelayService pkRelay, PkCommandService command) : base(pkRelay, command) { }

        /// <summary>
        /// Returns true only when a packet was relayed and local handling is skipped; every other
        /// path, including LOCAL, unknown segments and failed lookups, ends at the final return
        /// false. Inside each inner switch, break leaves only that switch, so control still reaches
        /// the segment's Run_* call.
        /// </summary>
        public override bool RunLs(ushort hv, ushort lv, PacketObject pko)
        {
            switch ((_e_lcs_seg)hv)
            {
                case _e_lcs_seg.SYS:
                    {
                        // Relaying happens only in the main process; other processes go straight
                        // to Run_lcs_sys.
                        if (App.IsMultiMain() == true)
                        {
                            _e_lcs_sys_offset e_offset = (_e_lcs_sys_offset)lv;
                            switch (e_offset)
                            {
                                case _e_lcs_sys_offset.Server_Time_RES:
                                case _e_lcs_sys_offset.Profile_Load_Labels_RES:
                                case _e_lcs_sys_offset.Setting_Get_RES:
                                case _e_lcs_sys_offset.Setting_Change_RES:
                                case _e_lcs_sys_offset.User_Membership_Expire_Check_RES:
                                    {
                                        MultiProcessHelper.SendAll(hv, lv, pko);
                                    }
                                    break;
                                // With no gc key (-1) nothing is sent but Run_lcs_sys still
                                // handles the packet; on a hit, the local handler gets the header
                                // already rewritten by GetGCKey.
                                case _e_lcs_sys_offset.GS_Info_RES:
                                    {
                                        long gcKey = GetGCKey(ref pko);
                                        if (gcKey == -1) { break; }

                                        MultiProcessHelper.Send(gcKey, hv, lv, pko);
                                    }
                                    break;
                                // Sent only to the matching target and then returned as handled;
                                // because return true is reached even when the lookup fails, an
                                // unmatched packet is neither sent nor handled locally.
                                case _e_lcs_sys_offset.Profile_Player_Label_RES:
                                    {
                                        long gcKey = GetGCKey(ref pko);
                                        if (gcKey != -1)
                                        {
                                            MultiProcessHelper.Send(gcKey, hv, lv, pko);
                                        }
                                    }
                                    return true;
                                // The target key comes from the response body's relay_gc_key
                                // rather than from GetGCKey, so the header is not rewritten; a
                                // failed read returns false before any sending or local handling.
                                case _e_lcs_sys_offset.Hnd_Hst_Detail_RES:
                                    {
                                        lcs_sys.P_Hnd_Hst_Detail_RES resp = new lcs_sys.P_Hnd_Hst_Detail_RES();
                                        if (!resp.read(pko)) { return false; }

                                        MultiProcessHelper.Send(resp.relay_gc_key, hv, lv, pko);
                                    }
                                    break;
                                // Broadcast to all and returned as handled, so Run_lcs_sys never
                                // sees these responses in the main process.
                                case _e_lcs_sys_offset.Profile_Game_Player_Label_Edit_RES:
                                case _e_lcs_sys_offset.Profile_Save_Labels_RES:
                                case _e_lcs_sys_offset.Profile_Game_Player_Note_Edit_RES:
                                    {
                                        MultiProcessHelper.SendAll(hv, lv, pko);
                                    }
                                    return true;
                            }
                        }
                        Run_lcs_sys((_e_lcs_sys_offset)lv, pko);
                    }
                    break;
                case _e_lcs_seg.MTT:
                    {
                        if (App.IsMultiMain() == true)
                        {
                            _e_lcs_mtt_offset e_offset = (_e_lcs_mtt_offset)lv;
                            switch (e_offset)
                            {
                                // Unlike the next case, a found key means forward-only (return
                                // true), while a missing key breaks out to Run_lcs_mtt, so the
                                // packet is handled locally without the header rewrite.
                                case _e_lcs_mtt_offset.MTT_Registration_Before_RES:
                                    {
                                        long gcKey = GetGCKey(ref pko);
                                        if (gcKey == -1) { break; }

                                        MultiProcessHelper.Send(gcKey, hv, lv, pko);
                                    }
                                    return true;
                                case _e_lcs_mtt_offset.MTT_Registration_RES:
                                case _e_lcs_mtt_offset.MTT_Registration_INFO:
                                    {
                                        long gcKey = GetGCKey(ref pko);
                                        if (gcKey == -1) { break; }

                                        MultiProcessHelper.Send(gcKey, hv, lv, pko);
                                    }
                                    break;
                                case _e_lcs_mtt_offset.MTT_Tour_Bust_Out_INFO:
                                case _e_lcs_mtt_offset.MTT_Tour_Enter_RES:
                                    {
                                        MultiProcessHelper.SendAll(hv, lv, pko);
                                    }
                                    break;
                            }
                        }
                        Run_lcs_mtt((_e_lcs_mtt_offset)lv, pko);
                    }
                    break;
                // RING and SHOP packets are never relayed; they always go to their local handlers.
                case _e_lcs_seg.RING:
                    {
                        Run_lcs_ring((_e_lcs_ring_offset)lv, pko);
                    }
                    break;
                case _e_lcs_seg.CLUB:
                    {
                        // Responses tied to one request go to a single target via GetGCKey, the
                        // others are broadcast; no club case returns, so Run_lcs_club runs after
                        // each of them.
                        if (true == App.IsMultiMain())
                        {
                            _e_lcs_club_offset offset = (_e_lcs_club_offset)lv;
                            switch (offset)
                            {
                                case _e_lcs_club_offset.Club_Get_Balance_RES:
                                    {
                                        long gcKey = GetGCKey(ref pko);
                                        if (-1 == gcKey) { break; }

                                        MultiProcessHelper.Send(gcKey, hv, lv, pko);
                                    }
                                    break;
                                case _e_lcs_club_offset.Club_Game_Result_Detail_TG_RES:
                                    {
                                        long gcKey = GetGCKey(ref pko);
                                        if (-1 == gcKey) { break; }

                                        MultiProcessHelper.Send(gcKey, hv, lv, pko);
                                    }
                                    break;
                                case _e_lcs_club_offset.Club_Member_Role_Change_INFO:
                                    {
                                        MultiProcessHelper.SendAll(hv, lv, pko);
                                    }
                                    break;
                                case _e_lcs_club_offset.Club_Main_Lobby_InGame_RES:
                                    {
                                        MultiProcessHelper.SendAll(hv, lv, pko);
                                    }
                                    break;
                                case _e_lcs_club_offset.Club_Create_RES:
                                    {
                                        MultiProcessHelper.SendAll(hv, lv, pko);
                                    }
                                    break;
                                case _e_lcs_club_offset.Club_Main_Lobby_Start_RES:
                                    {
                                        MultiProcessHelper.SendAll(hv, lv, pko);
                                    }
                                    break;
                                case _e_lcs_club_offset.Club_Game_Result_Detail_RG_RES:
                                    {
                                        long gcKey = GetGCKey(ref pko);
                                        if (-1 == gcKey) { break; }

                                        MultiProcessHelper.Send(gcKey, hv, lv, pko);
                                    }
                                    break;
                                case _e_lcs_club_offset.Club_Chip_Request_RES:
                                    {
                                        MultiProcessHelper.SendAll(hv, lv, pko);
                                    }
                                    break;
                                case _e_lcs_club_offset.Club_PinOfTop_Edit_RES:
                                case _e_lcs_club_offset.Club_Autho_Buyin_Edit_RES:
                                case _e_lcs_club_offset.Club_Sng_Auto_Create_Edit_RES:      // SnG 자동 생성 수정
                                    {
                                        long gcKey = GetGCKey(ref pko);
                                        if (-1 == gcKey) { break; }

                                        MultiProcessHelper.Send(gcKey, hv, lv, pko);
                                    }
                                    break;
                            }
                        }
                        Run_lcs_club((_e_lcs_club_offset)lv, pko);
                    }
                    break;
                case _e_lcs_seg.MSG:
                    {
                        if (App.IsMultiMain() == true)
                        {
                            _e_lcs_msg_offset e_offset = (_e_lcs_msg_offset)lv;
                            switch (e_offset)
                            {
                                // System-wide messages are broadcast and then also handled locally
                                // by Run_lcs_msg.
                                case _e_lcs_msg_offset.SYS_WIDE_MSG_INFO:
                                case _e_lcs_msg_offset.SYS_WIDE_MSG_CANCEL_INFO:
                                    {
                                        MultiProcessHelper.SendAll(hv, lv, pko);
                                    }
                                    break;
                            }
                        }
                        Run_lcs_msg((_e_lcs_msg_offset)lv, pko);
                    }
                    break;
                case _e_lcs_seg.SHOP:
                    {
                        Run_lcs_shop((_e_lcs_shop_offset)lv, pko);
                    }
                    break;
                // LOCAL packets get no handling here, and the method returns false.
                case _e_lcs_seg.LOCAL:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns true only in the main process for PLAY, CO and TCO, which are forwarded to gcKey
        /// with no local handling; those segments reach their Run_gcs_* handlers only in non-main
        /// processes. CONN and OFC are never forwarded.
        /// </summary>
        public override bool RunGs(long gcKey, ushort hv, ushort lv, PacketObject data)
        {
            if (App.IsMultiMain())
            {
                switch ((_e_gcs_seg)hv)
                {
                    case _e_gcs_seg.PLAY:
                    case _e_gcs_seg.CO:
                    case _e_gcs_seg.TCO:
                        {
                            MultiProcessHelper.Send(gcKey, hv, lv, data);
                            return true;
                        }
                }
            }

            switch ((_e_gcs_seg)hv)
            {
                case _e_gcs_seg.CONN:
                    {
                        // LCS Login의 GS 전송 CASE
                        if (lv == (ushort)_e_gcs_conn_offset.Connect_RES)
                        {
                            // Registered on every Connect_RES, in any process, ahead of
                            // Run_gcs_conn.
                            LazySingleton<SocketManager>.Instance.Command.AddGs(gcKey);
                        }

                        Run_gcs_conn((_e_gcs_conn_offset)lv, data, gcKey);
                    }
                    break;
                case _e_gcs_seg.PLAY: 
                    {
                        Run_gcs_play((_e_gcs_play_offset)lv, data, gcKey);
                    }
                    break;
                case _e_gcs_seg.CO:
                    {
                        Run_gcs_co( (_e_gcs_co_offset)lv, data, gcKey );
                    }
                    break;
                case _e_gcs_seg.TCO:
                    {
                        Run_gcs_tco((_e_gcs_tco_offset)lv, data, gcKey);
                    }
                    break;
                // OFC packets are accepted with no handling.
                case _e_gcs_seg.OFC:
                    break;
            }
            return false;
        }

        #region Method

        /// <summary>
        /// PacketOject를 직접 변경하므로 RUN로직에 들어가기 전에 해주어야함!! (_pkRelay에서 데이터 제거해줌 )
        /// </summary>
        protected long GetGCKey(ref PacketObject pko)
        {
            local.P_Encoder encoder = new local.P_Encoder();
            // Filled by the header read and written back unchanged; this local hv is separate from
            // the segment value passed to RunLs.
            ushort hv = 0;
            // An unreadable header yields -1, the sentinel every caller checks before sending.
            if (false == encoder.read_encoder_8Bytes(ref hv, pko))
            {
                return -1;
            }

            // The request uid is the lookup key into _pkRelay; a miss returns -1 and leaves pko
            // unmodified.
            if (_pkRelay.TryGet(encoder.request_uid, out PkTransferData pkTransfer))
            {
                // Swaps the relay uid for the stored one, e.g. a header carrying uid 7 mapped to
                // gcUid 3 is re-encoded carrying 3.
                encoder.request_uid = pkTransfer.gcUid;

                ArrayList outList = new ArrayList();
                encoder.write_encoder_8Bytes(hv, outList);
                // ToArray(typeof(byte)) needs each element added by write_encoder_8Bytes to be a
                // boxed byte, or it throws InvalidCastException; the re-encoded bytes are then
                // loaded into pko through ConvertBytes, so callers relay and handle the rewritten
                // packet.
                pko.ConvertBytes((byte[])outList.ToArray(typeof(byte)), 0, outList.Count);

                return pkTransfer.gcKey;
            }
            return -1;
        }
        #endregion
    }
}
