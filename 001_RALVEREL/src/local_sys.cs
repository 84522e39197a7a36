/*
 * Defines one packet-type ID per local message and one pk_encoder subclass per message. Each class
 * passes its ID to set in its constructor. ReadContent parses fields from a byte buffer by moving
 * a shared index forward, and WriteContent appends the same fields to an ArrayList in the same
 * order. Both methods stop at the first helper that fails and return false. Two packets are marked
 * req; all the others are cmd. Several packets carry no body, so their type ID alone is the
 * message.
 */
using System.Collections;
using hs_network;
using RALVEREL;

namespace RALVEREL
{
    public class local_sys
    {
        /// <summary>
        /// Every ID here uses group 200 with its own second argument. A new packet needs an unused
        /// number in this group, or it would be built from the same arguments as an existing ID.
        /// </summary>
        public static uint Create_Channel_INFO = Macro.PTYPE_DECLARE(200, 1);
        public static uint MGC_PRE_DATA_INFO = Macro.PTYPE_DECLARE(200, 2);
        public static uint Reload_GameSetting_Req = Macro.PTYPE_DECLARE(200, 3);
        public static uint Reload_GameSetting_Info = Macro.PTYPE_DECLARE(200, 4);
        public static uint Show_Lobby = Macro.PTYPE_DECLARE(200, 5);
        public static uint Reload_Block_Avata = Macro.PTYPE_DECLARE(200, 6);
        public static uint Change_Table_No = Macro.PTYPE_DECLARE(200, 7);
        public static uint Set_Login_Manager_State = Macro.PTYPE_DECLARE(200, 8);
        public static uint Set_Select_Time = Macro.PTYPE_DECLARE(200, 9);
        public static uint Set_No_TopMost = Macro.PTYPE_DECLARE(200, 10);
        public static uint Show_Counter = Macro.PTYPE_DECLARE(200, 11);
        public static uint MyProfile_Update = Macro.PTYPE_DECLARE(200, 12);
        public static uint Smart_Focus = Macro.PTYPE_DECLARE(200, 13);
        public static uint Smart_Focus_GC = Macro.PTYPE_DECLARE(200, 14);
        public static uint My_Subscription_Update = Macro.PTYPE_DECLARE(200, 15);
        public static uint Get_Membership = Macro.PTYPE_DECLARE(200, 16);

        /// <summary>
        /// The relay connection packets use numbers 110 to 114. This keeps them in their own block,
        /// apart from the general local messages numbered 1 to 16.
        /// </summary>
        public static uint MGC_Relay_Connect_Req = Macro.PTYPE_DECLARE(200, 110);
        public static uint MGC_Relay_Connected = Macro.PTYPE_DECLARE(200, 111);
        public static uint MGC_Relay_ReConnect = Macro.PTYPE_DECLARE(200, 112);
        public static uint MGC_Relay_DisConnect = Macro.PTYPE_DECLARE(200, 113);
        public static uint MGC_Relay_DisConnected = Macro.PTYPE_DECLARE(200, 114);
        
        /// <summary>
        /// The GMC packets use a third block, numbers 200 to 203.
        /// </summary>
        public static uint GMC_Change_LayOut = Macro.PTYPE_DECLARE(200, 200);
        public static uint GMC_Game_Setting = Macro.PTYPE_DECLARE(200, 201);
        public static uint GMC_Notice = Macro.PTYPE_DECLARE(200, 202);
        public static uint GMC_Reconnect = Macro.PTYPE_DECLARE(200, 203);
        
        /// <summary>
        /// The close request sits on its own number, 9999, far from the other blocks.
        /// </summary>
        public static uint GMC_Close_Req = Macro.PTYPE_DECLARE(200, 9999);
        
        /// <summary>
        /// Carries the channel-creation data: a gc key, an index field and a process id. They are
        /// encoded in that order.
        /// </summary>
        public class P_Create_Channel_INFO : pk_encoder
        {
            /// <summary>
            /// This is one of the two packets marked req. The other one is P_MGC_PRE_DATA_INFO.
            /// </summary>
            public P_Create_Channel_INFO() { _pk_type = _e_packet_type.req; set(Create_Channel_INFO); }

            public long gc_key;
            /// <summary>
            /// The field is still read and written, so it keeps its slot in the byte layout even if
            /// nothing else uses its value.
            /// </summary>
            public int no_use_gc_index;
            public int process_id;
            /// <summary>
            /// Each read helper fills one field and moves idx_ forward. The order of the calls is
            /// the wire layout. If the buffer ends after gc_key, the first read_int fails and the
            /// method returns false, but gc_key has already been assigned. A failed parse can
            /// therefore leave the packet partly filled.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(out gc_key, buf_, ref idx_)) return false;
                if (!read_int(out no_use_gc_index, buf_, ref idx_)) return false;
                if (!read_int(out process_id, buf_, ref idx_)) return false;
                // The final check returns true only when the index has not gone past the end of
                // the buffer. Any bytes left after process_id are not treated as an error.
                if (buf_.Length >= idx_) return true; return false;
            }
            /// <summary>
            /// Writes the fields in exactly the order ReadContent reads them. Reordering, adding or
            /// removing a field on only one side shifts every field after it for the receiver.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, gc_key)) return false;
                if (!write_int(buffer, no_use_gc_index)) return false;
                if (!write_int(buffer, process_id)) return false;
                return true;
            }
        }
        
        /// <summary>
        /// The largest packet here. It bundles the session keys, the tour registration info, the
        /// login manager state, the API and GPS location readings, the site index, and membership
        /// and subscription details.
        /// </summary>
        public class P_MGC_PRE_DATA_INFO : pk_encoder
        {
            /// <summary>
            /// The strings start as empty strings rather than null, and tour_reg_info gets a new
            /// instance. ReadContent and WriteContent call methods directly on tour_reg_info, so a
            /// null value would throw instead of returning false.
            /// </summary>
            public P_MGC_PRE_DATA_INFO() { _pk_type = _e_packet_type.req; set(MGC_PRE_DATA_INFO); session_key = ""; otp_session_key = ""; tour_reg_info = new local.P_Tour_Reg_Info(); subs_product_id = ""; subs_purchase_token = ""; }

            public long user_no;
            public string session_key;
            public string otp_session_key;
            public local.P_Tour_Reg_Info tour_reg_info;
            public int login_manager_state;
            public int ApiStatus;
            public double ApiLatitude;
            public double ApiLongitude;
            public int GpsStatus; 
            public double GpsLatitude; 
            public double GpsLongitude;
            public int SiteIdx;
            public _e_membership membership_ty;
            public _e_user_membership subs_membership;
            public long subs_expire_dt;
            public string subs_product_id;
            public string subs_purchase_token;
            public long subs_aos_pause_resume_dt;
            public bool subs_is_auto_renew_cancel;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(out user_no, buf_, ref idx_)) return false;
                if (!read_string(out session_key, buf_, ref idx_)) return false;
                if (!read_string(out otp_session_key, buf_, ref idx_)) return false;
                // The nested packet reads its own fields from the same buffer and index. Its whole
                // encoded body therefore sits between otp_session_key and login_manager_state.
                if (!tour_reg_info.ReadContent(buf_, ref idx_)) return false;
                if (!read_int(out login_manager_state, buf_, ref idx_)) return false;
                if (!read_int(out ApiStatus , buf_, ref idx_)) return false;
                if (!read_double(out ApiLatitude , buf_, ref idx_)) return false;
                if (!read_double(out ApiLongitude , buf_, ref idx_)) return false;
                if (!read_int(out GpsStatus , buf_, ref idx_)) return false;
                if (!read_double(out GpsLatitude , buf_, ref idx_)) return false;
                if (!read_double(out GpsLongitude , buf_, ref idx_)) return false;
                if (!read_int(out SiteIdx, buf_, ref idx_)) return false;
                // The enum fields are read through the generic byte helper. Each one takes exactly
                // one byte on the wire.
                if (!read_byte<_e_membership>(out membership_ty, buf_, ref idx_)) return false;
                if (!read_byte<_e_user_membership>(out subs_membership, buf_, ref idx_)) return false;
                if (!read_long(out subs_expire_dt, buf_, ref idx_)) return false;
                if (!read_string(out subs_product_id, buf_, ref idx_)) return false;
                if (!read_string(out subs_purchase_token, buf_, ref idx_)) return false;
                if (!read_long(out subs_aos_pause_resume_dt, buf_, ref idx_)) return false;
                if (!read_bool(out subs_is_auto_renew_cancel, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            /// <summary>
            /// The write order must match ReadContent field by field, including the nested
            /// tour_reg_info in the fourth position.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, user_no)) return false;
                if (!write_string(buffer, session_key)) return false;
                if (!write_string(buffer, otp_session_key)) return false;
                if (!tour_reg_info.WriteContent(buffer)) return false;
                if (!write_int(buffer, login_manager_state)) return false;
                if (!write_int(buffer, ApiStatus)) return false;
                if (!write_double(buffer, ApiLatitude)) return false;
                if (!write_double(buffer, ApiLongitude)) return false;
                if (!write_int(buffer, GpsStatus)) return false;
                if (!write_double(buffer, GpsLatitude)) return false;
                if (!write_double(buffer, GpsLongitude)) return false;
                if (!write_int(buffer, SiteIdx)) return false;
                // Each enum is cast to byte, which matches the one-byte read_byte<T> on the
                // reading side.
                if (!write_byte(buffer, (byte)membership_ty)) return false;
                if (!write_byte(buffer, (byte)subs_membership)) return false;
                if (!write_long(buffer, subs_expire_dt)) return false;
                if (!write_string(buffer, subs_product_id)) return false;
                if (!write_string(buffer, subs_purchase_token)) return false;
                if (!write_long(buffer, subs_aos_pause_resume_dt)) return false;
                if (!write_bool(buffer, subs_is_auto_renew_cancel)) return false;
                return true;
            }
        }
        
        /// <summary>
        /// A body-less command. Both methods return true without touching the buffer, so only the
        /// packet type ID tells the receiver what to do.
        /// </summary>
        public class P_Reload_GameSetting_Req : pk_encoder
        {
            public P_Reload_GameSetting_Req() { _pk_type = _e_packet_type.cmd; set(Reload_GameSetting_Req); }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                return true;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                return true;
            }
        }
        
        public class P_Reload_GameSetting_Info : pk_encoder
        {
            public P_Reload_GameSetting_Info() { _pk_type = _e_packet_type.cmd; set(Reload_GameSetting_Info); }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                return true;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                return true;
            }
        }
        
        /// <summary>
        /// Carries the tournament display data: keys, numbers, name, start time, si_no, colour
        /// text, buy-in text and the satellite group and stage.
        /// </summary>
        public class P_Show_Lobby : pk_encoder
        {
            /// <summary>
            /// The three string fields start empty, so writing a packet before they are set sends
            /// empty text instead of null.
            /// </summary>
            public P_Show_Lobby() { _pk_type = _e_packet_type.cmd; set(Show_Lobby); name = ""; name_color = ""; buyin_txt = ""; }

            public long gc_key;
            public int union_no;
            public int club_no;
            public int tour_no;
            public string name;
            public long start_time;
            public _e_si_no si_no; 
            public string name_color; 
            public string buyin_txt; 
            public tour._e_satellite_group satellite_group;
            public tour._e_satellite_stage satellite_stage;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(out gc_key, buf_, ref idx_)) return false;
                // Here union_no is read before club_no. P_Show_Counter uses the opposite order, so
                // the two layouts must not be mixed up.
                if (!read_int(out union_no, buf_, ref idx_)) return false;
                if (!read_int(out club_no, buf_, ref idx_)) return false;
                if (!read_int(out tour_no, buf_, ref idx_)) return false;
                if (!read_string(out name, buf_, ref idx_)) return false;
                if (!read_long(out start_time, buf_, ref idx_)) return false;
                // The enum si_no is read with the ushort helper and written back with a ushort
                // cast. It occupies two bytes.
                if (!read_ushort(out si_no, buf_, ref idx_)) return false;
                if (!read_string(out name_color, buf_, ref idx_)) return false;
                if (!read_string(out buyin_txt, buf_, ref idx_)) return false;
                // The satellite group and stage are one byte each. They are read through the byte
                // helper and written with byte casts.
                if (!read_byte(out satellite_group, buf_, ref idx_)) return false;
                if (!read_byte(out satellite_stage, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, gc_key)) return false;
                if (!write_int(buffer, union_no)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, tour_no)) return false;
                if (!write_string(buffer, name)) return false;
                if (!write_long(buffer, start_time)) return false;
                if (!write_ushort(buffer, (ushort)si_no)) return false;
                if (!write_string(buffer, name_color)) return false;
                if (!write_string(buffer, buyin_txt)) return false;
                if (!write_byte(buffer, (byte)satellite_group)) return false;
                if (!write_byte(buffer, (byte)satellite_stage)) return false;
                return true;
            }
        }
        
        /// <summary>
        /// Carries a club number followed by a union number.
        /// </summary>
        public class P_Show_Counter : pk_encoder
        {
            public P_Show_Counter() { _pk_type = _e_packet_type.cmd; set(Show_Counter); }

            public int club_no;
            public int union_no;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(out club_no, buf_, ref idx_)) return false;
                if (!read_int(out union_no, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, union_no)) return false;
                return true;
            }
        }
        
        /// <summary>
        /// Carries the updated nickname and avatar image name as two strings. Both start empty.
        /// </summary>
        public class P_MyProfile_Update : pk_encoder
        {
            public P_MyProfile_Update() { _pk_type = _e_packet_type.cmd; set(MyProfile_Update); nickname = ""; avatarImageName = ""; }

            public string nickname;
            public string avatarImageName;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_string(out nickname, buf_, ref idx_)) return false;
                if (!read_string(out avatarImageName, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_string(buffer, nickname)) return false;
                if (!write_string(buffer, avatarImageName)) return false;
                return true;
            }
        }

        /// <summary>
        /// Its fields and their order match the subscription tail of P_MGC_PRE_DATA_INFO, from
        /// membership_ty through the auto-renew flag. A change to one layout is likely needed in
        /// the other.
        /// </summary>
        public class P_My_Subscription_Update : pk_encoder
        {
            public P_My_Subscription_Update() { _pk_type = _e_packet_type.cmd; set(My_Subscription_Update); product_id = ""; purchase_token = ""; }

            public _e_membership membership_ty;
            public _e_user_membership membership;
            public long expire_dt;
            public string product_id;
            public string purchase_token;
            public long aos_pause_resume_dt;
            public bool is_auto_renew_cancel;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // As in the pre-data packet, both membership enums are one byte each.
                if (!read_byte<_e_membership>(out membership_ty, buf_, ref idx_)) return false;
                if (!read_byte<_e_user_membership>(out membership, buf_, ref idx_)) return false;
                if (!read_long(out expire_dt, buf_, ref idx_)) return false;
                if (!read_string(out product_id, buf_, ref idx_)) return false;
                if (!read_string(out purchase_token, buf_, ref idx_)) return false;
                if (!read_long(out aos_pause_resume_dt, buf_, ref idx_)) return false;
                if (!read_bool(out is_auto_renew_cancel, buf_, ref idx_)) return false;

                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, (byte)membership_ty)) return false;
                if (!write_byte(buffer, (byte)membership)) return false;
                if (!write_long(buffer, expire_dt)) return false;
                if (!write_string(buffer, product_id)) return false;
                if (!write_string(buffer, purchase_token)) return false;
                if (!write_long(buffer, aos_pause_resume_dt)) return false;
                if (!write_bool(buffer, is_auto_renew_cancel)) return false;

                return true;
            }
        }

        /// <summary>
        /// A body-less command. The type ID alone carries the request.
        /// </summary>
        public class P_Get_Membership : pk_encoder
        {
            public P_Get_Membership() { _pk_type = _e_packet_type.cmd; set(Get_Membership); }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                return true;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                return true;
            }
        }

        
        /// <summary>
        /// Carries one user number.
        /// </summary>
        public class P_Reload_Block_Avata : pk_encoder
        {
            public P_Reload_Block_Avata() { _pk_type = _e_packet_type.cmd; set(Reload_Block_Avata); }

            public long user_no;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(out user_no, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, user_no)) return false;
                return true;
            }
        }
        
        /// <summary>
        /// Carries the new table number as a single int.
        /// </summary>
        public class P_Change_Table_No : pk_encoder
        {
            public P_Change_Table_No() { _pk_type = _e_packet_type.cmd; set(Change_Table_No); }

            public int table_no;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(out table_no, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, table_no)) return false;
                return true;
            }
        }
        
        /// <summary>
        /// Carries a single int state, the same kind of value that P_MGC_PRE_DATA_INFO sends as
        /// login_manager_state.
        /// </summary>
        public class P_Set_Login_Manager_State : pk_encoder
        {
            public P_Set_Login_Manager_State() { _pk_type = _e_packet_type.cmd; set(Set_Login_Manager_State); }

            public int state;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(out state, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, state)) return false;
                return true;
            }
        }
        
        /// <summary>
        /// Carries a selection timer: a type, the total and remaining seconds as ushort values, and
        /// an end time.
        /// </summary>
        public class P_Set_Select_Time : pk_encoder
        {
            public P_Set_Select_Time() { _pk_type = _e_packet_type.cmd; set(Set_Select_Time); }

            public int type;
            public ushort total_secs;
            public ushort remain_secs;
            public long sv_time_end;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(out type, buf_, ref idx_)) return false;
                // total_secs and remain_secs are ushort, so each ranges from 0 to 65535 seconds.
                if (!read_ushort(out total_secs, buf_, ref idx_)) return false;
                if (!read_ushort(out remain_secs, buf_, ref idx_)) return false;
                // The end time goes through the time helpers rather than the long helpers. Reader
                // and writer must both use read_time and write_time for it.
                if (!read_time(out sv_time_end, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, type)) return false;
                if (!write_ushort(buffer, total_secs)) return false;
                if (!write_ushort(buffer, remain_secs)) return false;
                if (!write_time(buffer, sv_time_end)) return false;
                return true;
            }
        }
        
        /// <summary>
        /// A body-less command whose meaning rests on its type ID.
        /// </summary>
        public class P_Set_No_TopMost : pk_encoder
        {
            public P_Set_No_TopMost() { _pk_type = _e_packet_type.cmd; set(Set_No_TopMost); }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                return true;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                return true;
            }
        }

        /// <summary>
        /// Identifies the target by process id. P_Smart_Focus_GC below uses a gc key instead.
        /// </summary>
        public class P_Smart_Focus : pk_encoder
        {
            public P_Smart_Focus() { _pk_type = _e_packet_type.cmd; set(Smart_Focus); }

            public int process_id;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(out process_id, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, process_id)) return false;
                return true;
            }
        }
        /// <summary>
        /// The same idea as P_Smart_Focus, but keyed by a long gc key.
        /// </summary>
        public class P_Smart_Focus_GC : pk_encoder
        {
            public P_Smart_Focus_GC() { _pk_type = _e_packet_type.cmd; set(Smart_Focus_GC); }

            public long gc_key;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(out gc_key, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, gc_key)) return false;
                return true;
            }
        }

        /// <summary>
        /// The first of the body-less relay signals. Connect request, connected and reconnect all
        /// rely on their type ID alone.
        /// </summary>
        public class P_MGC_Relay_Connect_Req : pk_encoder
        {
            public P_MGC_Relay_Connect_Req() { _pk_type = _e_packet_type.cmd; set(MGC_Relay_Connect_Req); }
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                return true;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                return true;
            }
        }

        public class P_MGC_Relay_Connected : pk_encoder
        {
            public P_MGC_Relay_Connected() { _pk_type = _e_packet_type.cmd; set(MGC_Relay_Connected); }
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                return true;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                return true;
            }
        }
        
        public class P_MGC_Relay_ReConnect : pk_encoder
        {
            public P_MGC_Relay_ReConnect() { _pk_type = _e_packet_type.cmd; set(MGC_Relay_ReConnect); }
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                return true;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                return true;
            }
        }

        /// <summary>
        /// Carries an address as a string followed by an int port. ip starts as an empty string.
        /// </summary>
        public class P_MGC_Relay_DisConnect : pk_encoder
        {
            public P_MGC_Relay_DisConnect() { _pk_type = _e_packet_type.cmd; set(MGC_Relay_DisConnect); ip = ""; }

            public string ip;
            public int port;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_string(out ip, buf_, ref idx_)) return false;
                if (!read_int(out port, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_string(buffer, ip)) return false;
                if (!write_int(buffer, port)) return false;
                return true;
            }
        }
        
        /// <summary>
        /// Carries one flag telling the receiver whether the socket is closed along with the relay.
        /// </summary>
        public class P_MGC_Relay_DisConnected : pk_encoder
        {
            public P_MGC_Relay_DisConnected() { _pk_type = _e_packet_type.cmd; set(MGC_Relay_DisConnected); }

            public bool is_close_socket;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_bool(out is_close_socket, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_bool(buffer, is_close_socket)) return false;
                return true;
            }
        }
        
        /// <summary>
        /// Carries a single int layout type.
        /// </summary>
        public class P_GMC_Change_LayOut : pk_encoder
        {
            public P_GMC_Change_LayOut() { _pk_type = _e_packet_type.cmd; set(GMC_Change_LayOut); }

            public int type;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(out type, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, type)) return false;
                return true;
            }
        }
        
        /// <summary>
        /// A body-less command.
        /// </summary>
        public class P_GMC_Game_Setting : pk_encoder
        {
            public P_GMC_Game_Setting() { _pk_type = _e_packet_type.cmd; set(GMC_Game_Setting); }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                return true;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                return true;
            }
        }
        
        /// <summary>
        /// Carries a single int notice type.
        /// </summary>
        public class P_GMC_Notice : pk_encoder
        {
            public P_GMC_Notice() { _pk_type = _e_packet_type.cmd; set(GMC_Notice); }

            public int type;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(out type, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, type)) return false;
                return true;
            }
        }
        
        /// <summary>
        /// Carries only an OTP session key string, which starts empty.
        /// </summary>
        public class P_GMC_Reconnect : pk_encoder
        {
            public P_GMC_Reconnect() { _pk_type = _e_packet_type.cmd; set(GMC_Reconnect); otp_session_key = ""; }

            public string otp_session_key;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_string(out otp_session_key, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_string(buffer, otp_session_key)) return false;
                return true;
            }
        }
        
        
        /// <summary>
        /// Carries the process id that the close request applies to.
        /// </summary>
        public class P_GMC_Close_Req : pk_encoder
        {
            public P_GMC_Close_Req() { _pk_type = _e_packet_type.cmd; set(GMC_Close_Req); }

            public int process_id;
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(out process_id, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true; return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, process_id)) return false;
                return true;
            }
        }
        
    }
}
