/*
 * Defines the messages of the CONN segment. Each message gets a packet id from
 * Macro.PTYPE_DECLARE, which is given the CONN segment and a numeric offset, and each has a nested
 * pk_encoder subclass. Each subclass constructor sets its packet kind (req, res, info or cmd) and
 * passes its id to set, so the instance carries that id before any read or write. WriteContent
 * appends the fields to an ArrayList in a fixed order, and ReadContent takes them from a byte
 * array in the same order, advancing a shared index and stopping at the first failed read. is_same
 * compares two instances field by field, so a packet that was written and read back can be checked
 * against the original.
 */
using System;
using System.Collections;
using RALVEREL;
using hs_network;

namespace RALVEREL
{
    /// <summary>
    /// Holds the ids as static fields and nests one packet class per id. Callers reach both through
    /// this class, as in gcs_conn.Connect_REQ and gcs_conn.P_Connect_REQ.
    /// </summary>
    public class gcs_conn
    {
        /// <summary>
        /// Each request and its response take consecutive offsets: 1101/1102, 1103/1104, 1121/1122
        /// and 1131/1132. The info and cmd messages stand alone. All offsets here are distinct, and
        /// two messages given the same offset would pass identical arguments to PTYPE_DECLARE.
        /// </summary>
        public static uint Connect_Version_REQ = Macro.PTYPE_DECLARE((ushort)_e_gcs_seg.CONN, 1101);
        public static uint Connect_Version_RES = Macro.PTYPE_DECLARE((ushort)_e_gcs_seg.CONN, 1102);
        public static uint Connect_REQ = Macro.PTYPE_DECLARE((ushort)_e_gcs_seg.CONN, 1103);
        public static uint Connect_RES = Macro.PTYPE_DECLARE((ushort)_e_gcs_seg.CONN, 1104);
        public static uint Login_INFO = Macro.PTYPE_DECLARE((ushort)_e_gcs_seg.CONN, 1111);
        public static uint GCS_Error_INFO = Macro.PTYPE_DECLARE((ushort)_e_gcs_seg.CONN, 1112);
        public static uint Close_REQ = Macro.PTYPE_DECLARE((ushort)_e_gcs_seg.CONN, 1121);
        public static uint Close_RES = Macro.PTYPE_DECLARE((ushort)_e_gcs_seg.CONN, 1122);
        public static uint App_Refresh_REQ = Macro.PTYPE_DECLARE((ushort)_e_gcs_seg.CONN, 1131);
        public static uint App_Refresh_RES = Macro.PTYPE_DECLARE((ushort)_e_gcs_seg.CONN, 1132);
        public static uint Turn_Ping_INFO = Macro.PTYPE_DECLARE((ushort)_e_gcs_seg.CONN, 1141);
        /// <summary>
        /// Transfer_Reconnect_CMD uses offset 1201, apart from the 11xx range that every other
        /// message here uses.
        /// </summary>
        public static uint Transfer_Reconnect_CMD = Macro.PTYPE_DECLARE((ushort)_e_gcs_seg.CONN, 1201);

        /// <summary>
        /// Request with eight fields. The declaration order below matches the order that both
        /// ReadContent and WriteContent use on the wire.
        /// </summary>
        public class P_Connect_REQ : pk_encoder
        {
            /// <summary>
            /// si_no is typed as the _e_si_no enum but travels as an unsigned 16-bit value.
            /// read_ushort fills it by ref, and WriteContent casts it to UInt16.
            /// </summary>
            public _e_si_no si_no; // _e_si_no
            public int tour_no; // int
            public int tableNo; // int
            public long userNo; // long
            public int my_club_no; // int
            public string otp_login_session_key; // string
            public int gameOptionNo; // int
            public bool tour_reg_yn; // bool

            /// <summary>
            /// Marks the instance as a request and binds it to Connect_REQ through set. Each
            /// constructor in this class follows the same two steps with its own kind and id.
            /// </summary>
            public P_Connect_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(Connect_REQ);

                // Starts as the empty string rather than null. A packet sent without setting the
                // key therefore writes an empty string, and it compares equal in is_same to
                // another untouched instance.
                otp_login_session_key = "";
            }

            /// <summary>
            /// Reads from buf_ starting at idx_, which every read_* call receives by ref. It
            /// returns false at the first read that fails, so the fields after that point are never
            /// read and keep their previous values.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_ushort(ref si_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref tableNo, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref userNo, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref my_club_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_string(ref otp_login_session_key, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref gameOptionNo, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_bool(ref tour_reg_yn, buf_, ref idx_))
                {
                    return false;
                }

                // The end check passes when idx_ has not moved past the buffer's length. With a
                // 40-byte buf_, finishing at idx_ 40 returns true. Finishing at 36 also returns
                // true and leaves 4 trailing bytes unread. Finishing at 41 returns false.
                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Appends the same eight fields in the order ReadContent expects. Reordering one
            /// method without the other would make a round trip misread every field after the
            /// change. On the first failed write it returns false, and whatever was appended before
            /// that stays in buffer.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_ushort(buffer, (UInt16)si_no))
                {
                    return false;
                }
                if (!write_int(buffer, tour_no))
                {
                    return false;
                }
                if (!write_int(buffer, tableNo))
                {
                    return false;
                }
                if (!write_long(buffer, userNo))
                {
                    return false;
                }
                if (!write_int(buffer, my_club_no))
                {
                    return false;
                }
                if (!write_string(buffer, otp_login_session_key))
                {
                    return false;
                }
                if (!write_int(buffer, gameOptionNo))
                {
                    return false;
                }
                if (!write_bool(buffer, tour_reg_yn))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Returns false for a null argument; otherwise it returns true only when every field
            /// matches. The session key is compared with the string != operator, which compares
            /// content. Equal text in distinct string objects therefore counts as the same, while
            /// null and "" differ.
            /// </summary>
            public bool is_same(ref P_Connect_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (si_no != rh_.si_no)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (tableNo != rh_.tableNo)
                {
                    return false;
                }
                if (userNo != rh_.userNo)
                {
                    return false;
                }
                if (my_club_no != rh_.my_club_no)
                {
                    return false;
                }
                if (otp_login_session_key != rh_.otp_login_session_key)
                {
                    return false;
                }
                if (gameOptionNo != rh_.gameOptionNo)
                {
                    return false;
                }
                if (tour_reg_yn != rh_.tour_reg_yn)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Connect response whose only field is an error code.
        /// </summary>
        public class P_Connect_RES : pk_encoder
        {
            /// <summary>
            /// err_cd is an enum from gs. It is filled through read_int by ref and written after a
            /// cast to Int32, so it travels as one int.
            /// </summary>
            public gs._e_err_t err_cd; // _e_err_t

            public P_Connect_RES()
            {
                _pk_type = _e_packet_type.res;
                set(Connect_RES);
            }

            /// <summary>
            /// One read, then the same end check as the request. A buffer with extra bytes after
            /// the int still reads successfully.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (Int32)err_cd))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Matches when both err_cd values are equal; a null argument gives false.
            /// </summary>
            public bool is_same(ref P_Connect_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Version request whose single field is the clientVer string.
        /// </summary>
        public class P_Connect_Version_REQ : pk_encoder
        {
            public string clientVer; // string

            public P_Connect_Version_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(Connect_Version_REQ);

                // Initialized to empty, so a fresh instance gives WriteContent and is_same a
                // string rather than null.
                clientVer = "";
            }

            /// <summary>
            /// Fails if read_string fails. If the read succeeds, the end check decides the result
            /// as in the other packets.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_string(ref clientVer, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_string(buffer, clientVer))
                {
                    return false;
                }

                return true;
            }

            public bool is_same(ref P_Connect_Version_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (clientVer != rh_.clientVer)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Version response. Its payload layout is the same as P_Connect_RES; only the id passed to
        /// set differs.
        /// </summary>
        public class P_Connect_Version_RES : pk_encoder
        {
            public gs._e_err_t err_cd; // _e_err_t

            public P_Connect_Version_RES()
            {
                _pk_type = _e_packet_type.res;
                set(Connect_Version_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Writes err_cd as an Int32, matching the read_int in ReadContent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (Int32)err_cd))
                {
                    return false;
                }

                return true;
            }

            public bool is_same(ref P_Connect_Version_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Carries the same single err_cd layout as the responses, but sets _pk_type to info
        /// instead of res.
        /// </summary>
        public class P_Login_INFO : pk_encoder
        {
            public gs._e_err_t err_cd; // _e_err_t

            public P_Login_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(Login_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (Int32)err_cd))
                {
                    return false;
                }

                return true;
            }

            public bool is_same(ref P_Login_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Error report with five fields in this wire order: err_cd, two UInt16 values (segment,
        /// offset), then two longs (param1, param2).
        /// </summary>
        public class P_GCS_Error_INFO : pk_encoder
        {
            public gs._e_err_t err_cd; // _e_err_t
            public UInt16 segment; // UInt16
            public UInt16 offset; // UInt16
            public long param1; // long
            public long param2; // long

            public P_GCS_Error_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(GCS_Error_INFO);
            }

            /// <summary>
            /// Reads err_cd as an int, segment and offset as ushorts, then param1 and param2 as
            /// longs. If any read fails, the method returns before reading the fields after it.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_ushort(ref segment, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_ushort(ref offset, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref param1, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref param2, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Writes in exactly the read order. Because segment and offset are both UInt16,
            /// swapping their writes would still compile, but their values would trade places after
            /// a round trip.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (Int32)err_cd))
                {
                    return false;
                }
                if (!write_ushort(buffer, segment))
                {
                    return false;
                }
                if (!write_ushort(buffer, offset))
                {
                    return false;
                }
                if (!write_long(buffer, param1))
                {
                    return false;
                }
                if (!write_long(buffer, param2))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares all five fields and returns false at the first difference.
            /// </summary>
            public bool is_same(ref P_GCS_Error_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (segment != rh_.segment)
                {
                    return false;
                }
                if (offset != rh_.offset)
                {
                    return false;
                }
                if (param1 != rh_.param1)
                {
                    return false;
                }
                if (param2 != rh_.param2)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Close request whose payload is one byte field. ReadContent still needs that byte to be
        /// read successfully before the end check runs.
        /// </summary>
        public class P_Close_REQ : pk_encoder
        {
            public byte nothing; // byte

            public P_Close_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(Close_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref nothing, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Sends the byte field as-is; nothing else goes into the payload.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, nothing))
                {
                    return false;
                }

                return true;
            }

            public bool is_same(ref P_Close_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (nothing != rh_.nothing)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Close response with the single err_cd int layout.
        /// </summary>
        public class P_Close_RES : pk_encoder
        {
            public gs._e_err_t err_cd; // _e_err_t

            public P_Close_RES()
            {
                _pk_type = _e_packet_type.res;
                set(Close_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (Int32)err_cd))
                {
                    return false;
                }

                return true;
            }

            public bool is_same(ref P_Close_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Refresh request. Its single field is an int, so it goes through read_int and write_int,
        /// whereas P_Close_REQ and P_Turn_Ping_INFO use the byte helpers for their lone field.
        /// </summary>
        public class P_App_Refresh_REQ : pk_encoder
        {
            public int nothing; // int

            public P_App_Refresh_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(App_Refresh_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref nothing, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, nothing))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares the one int field; a null argument gives false.
            /// </summary>
            public bool is_same(ref P_App_Refresh_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (nothing != rh_.nothing)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Refresh response with the single err_cd layout shared by the other responses.
        /// </summary>
        public class P_App_Refresh_RES : pk_encoder
        {
            public gs._e_err_t err_cd; // _e_err_t

            public P_App_Refresh_RES()
            {
                _pk_type = _e_packet_type.res;
                set(App_Refresh_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (Int32)err_cd))
                {
                    return false;
                }

                return true;
            }

            public bool is_same(ref P_App_Refresh_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Handles its one byte field the same way P_Close_REQ does, but is bound to Turn_Ping_INFO
        /// and marked info.
        /// </summary>
        public class P_Turn_Ping_INFO : pk_encoder
        {
            public byte nothing; // byte

            public P_Turn_Ping_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(Turn_Ping_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref nothing, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, nothing))
                {
                    return false;
                }

                return true;
            }

            public bool is_same(ref P_Turn_Ping_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (nothing != rh_.nothing)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The only cmd-kind message here. Its fields are targ_gs_no, targ_gs_ip, targ_gs_port and
        /// targ_table_no, in that wire order.
        /// </summary>
        public class P_Transfer_Reconnect_CMD : pk_encoder
        {
            public int targ_gs_no; // int
            public string targ_gs_ip; // string
            public int targ_gs_port; // int
            public int targ_table_no; // int

            public P_Transfer_Reconnect_CMD()
            {
                _pk_type = _e_packet_type.cmd;
                set(Transfer_Reconnect_CMD);

                // targ_gs_ip starts empty, so an instance that was never assigned writes and
                // compares an empty string.
                targ_gs_ip = "";
            }

            /// <summary>
            /// The string sits between two ints. If read_string fails, the method returns before
            /// targ_gs_port and targ_table_no are read.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref targ_gs_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_string(ref targ_gs_ip, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref targ_gs_port, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref targ_table_no, buf_, ref idx_))
                {
                    return false;
                }

                // Same end check: a buffer longer than the four fields is accepted, and the extra
                // bytes stay unread.
                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Writes the four fields in the order ReadContent reads them; changing either method
            /// alone breaks the round trip.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, targ_gs_no))
                {
                    return false;
                }
                if (!write_string(buffer, targ_gs_ip))
                {
                    return false;
                }
                if (!write_int(buffer, targ_gs_port))
                {
                    return false;
                }
                if (!write_int(buffer, targ_table_no))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares targ_gs_ip by content with !=, and the three ints by value. All four must
            /// match for a true result.
            /// </summary>
            public bool is_same(ref P_Transfer_Reconnect_CMD rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (targ_gs_no != rh_.targ_gs_no)
                {
                    return false;
                }
                if (targ_gs_ip != rh_.targ_gs_ip)
                {
                    return false;
                }
                if (targ_gs_port != rh_.targ_gs_port)
                {
                    return false;
                }
                if (targ_table_no != rh_.targ_table_no)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
