/*
 * Defines lobby packet records for shop balances, purchase history, union clubs and members,
 * device details, currency logs and blind levels. Each record turns its public fields into bytes
 * and back through the read_ and write_ helpers it inherits from hs_network.pk_encoder.
 * WriteContent appends the fields to an ArrayList in a fixed order. ReadContent takes them from a
 * byte array in that same order, moving one shared index passed by ref, so the two lists must stay
 * in step field by field. Nested records are read and written inline through that same index.
 * is_same reports whether two records hold equal values, checking nested records through their own
 * is_same.
 */
namespace RALVEREL
{
    public partial class lcs
    {
        public partial class _s_dailybonus_info : hs_network.pk_encoder
        {
            /// <summary>
            /// Compares the four serialized fields in wire order and returns false at the first
            /// difference. A null rh_ is never equal, so two null references cannot be compared
            /// through this method.
            /// </summary>
            public bool is_same(ref _s_dailybonus_info rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (currency != rh_.currency)
                    return false;

                if (add_currency_cnt != rh_.add_currency_cnt)
                    return false;

                if (balance != rh_.balance)
                    return false;

                if (seq != rh_.seq)
                    return false;

                return true;
            }


            /// <summary>
            /// Reads currency, add_currency_cnt, balance and seq from buf_ starting at idx_, and
            /// each helper moves idx_ past what it read. The caller's index therefore ends just
            /// after this record, where a following record can continue. A failed read returns
            /// false at once, and any fields read before it keep their new values.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // currency is taken as a single byte here, and WriteContent casts it to byte so
                // the two sides agree on width.
                if (false == read_byte(ref currency, buf_, ref idx_))
                    return false;

                if (false == read_int(ref add_currency_cnt, buf_, ref idx_))
                    return false;

                if (false == read_long(ref balance, buf_, ref idx_))
                    return false;

                if (false == read_int(ref seq, buf_, ref idx_))
                    return false;


                // This checks that the index has not run past the buffer. With a 20-byte buffer,
                // an idx_ of 20 (every byte consumed) or anything lower passes, while 21 fails.
                // Trailing unread bytes do not cause a failure.
                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Appends the same four fields in the same order ReadContent expects. Reordering or
            /// retyping one side without the other would shift every later field by the wrong width
            /// on the reading end.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // The cast sends currency as one byte, so only values from 0 to 255 can come back
                // unchanged.
                if (false == write_byte(buffer, (byte)currency))
                    return false;

                if (false == write_int(buffer, add_currency_cnt))
                    return false;

                if (false == write_long(buffer, balance))
                    return false;

                if (false == write_int(buffer, seq))
                    return false;

                return true;
            }
        }
        /// <summary>
        /// Shop result holding gold and jewel amounts with their sequence numbers. On the wire it
        /// is long, long, int, long, int, in that order.
        /// </summary>
        public class _s_shop_gold_info : hs_network.pk_encoder
        {
            public _s_shop_gold_info()
            {
                // Marks the record as a lobby packet through the inherited _pk_type field; the
                // other constructors in this file set the same value.
                _pk_type = hs_network._e_packet_type.lobby;
            }
            /// <summary>
            /// Field-by-field equality over all five values; null rh_ gives false.
            /// </summary>
            public bool is_same(ref _s_shop_gold_info rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (gold_cnt != rh_.gold_cnt)
                    return false;

                if (after_gold_cnt != rh_.after_gold_cnt)
                    return false;

                if (gold_seq != rh_.gold_seq)
                    return false;

                if (jewel_cnt != rh_.jewel_cnt)
                    return false;

                if (jewel_seq != rh_.jewel_seq)
                    return false;

                return true;
            }


            /// <summary>
            /// Order matters because longs and ints are read by different helpers. Reading
            /// jewel_cnt before gold_seq would apply a long read where an int was written and
            /// misalign every field after it.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_long(ref gold_cnt, buf_, ref idx_))
                    return false;

                if (false == read_long(ref after_gold_cnt, buf_, ref idx_))
                    return false;

                if (false == read_int(ref gold_seq, buf_, ref idx_))
                    return false;

                if (false == read_long(ref jewel_cnt, buf_, ref idx_))
                    return false;

                if (false == read_int(ref jewel_seq, buf_, ref idx_))
                    return false;

                // Same end-of-buffer rule as the other records: success only while idx_ is at most
                // buf_.Length.
                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Mirrors ReadContent exactly: gold_cnt, after_gold_cnt, gold_seq, jewel_cnt,
            /// jewel_seq.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_long(buffer, gold_cnt))
                    return false;

                if (false == write_long(buffer, after_gold_cnt))
                    return false;

                if (false == write_int(buffer, gold_seq))
                    return false;

                if (false == write_long(buffer, jewel_cnt))
                    return false;

                if (false == write_int(buffer, jewel_seq))
                    return false;

                return true;
            }

            /// <summary>
            /// All values start at zero, so a record that is built but never read serializes as
            /// zeros.
            /// </summary>
            public long gold_cnt = 0;
            public long after_gold_cnt = 0;
            public int gold_seq = 0;
            public long jewel_cnt = 0;
            public int jewel_seq = 0;
        }
        /// <summary>
        /// Shop result for rp with a currency exchange. Its wire layout is long, int, byte, long,
        /// int, long, int, so the single byte for currency sits between two wider values.
        /// </summary>
        public class _s_shop_rp_info : hs_network.pk_encoder
        {
            public _s_shop_rp_info()
            {
                _pk_type = hs_network._e_packet_type.lobby;
            }
            /// <summary>
            /// Compares all seven fields, including rp_ver, so two records that differ only in
            /// rp_ver are reported as different.
            /// </summary>
            public bool is_same(ref _s_shop_rp_info rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (rp_cnt != rh_.rp_cnt)
                    return false;

                if (rp_seq != rh_.rp_seq)
                    return false;

                if (currency != rh_.currency)
                    return false;

                if (currency_cnt != rh_.currency_cnt)
                    return false;

                if (currency_seq != rh_.currency_seq)
                    return false;

                if (gold_tot_after != rh_.gold_tot_after)
                    return false;

                if (rp_ver != rh_.rp_ver)
                    return false;

                return true;
            }


            /// <summary>
            /// Reads rp_cnt and rp_seq first, then the currency block (currency, currency_cnt,
            /// currency_seq), then gold_tot_after and rp_ver, moving idx_ after each one.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_long(ref rp_cnt, buf_, ref idx_))
                    return false;

                if (false == read_int(ref rp_seq, buf_, ref idx_))
                    return false;

                // currency uses the one-byte helper even though the field is an _e_currency,
                // matching the byte cast on the write side.
                if (false == read_byte(ref currency, buf_, ref idx_))
                    return false;

                if (false == read_long(ref currency_cnt, buf_, ref idx_))
                    return false;

                if (false == read_int(ref currency_seq, buf_, ref idx_))
                    return false;

                if (false == read_long(ref gold_tot_after, buf_, ref idx_))
                    return false;

                if (false == read_int(ref rp_ver, buf_, ref idx_))
                    return false;


                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Writes the same seven values in the same order. Any new field must be added at the
            /// same position here and in ReadContent.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_long(buffer, rp_cnt))
                    return false;

                if (false == write_int(buffer, rp_seq))
                    return false;

                // The enum goes out as a single byte, which limits the values that survive the
                // round trip to 0–255.
                if (false == write_byte(buffer, (byte)currency))
                    return false;

                if (false == write_long(buffer, currency_cnt))
                    return false;

                if (false == write_int(buffer, currency_seq))
                    return false;

                if (false == write_long(buffer, gold_tot_after))
                    return false;

                if (false == write_int(buffer, rp_ver))
                    return false;


                return true;
            }

            /// <summary>
            /// Counts and totals are longs, sequence numbers and rp_ver are ints. These widths must
            /// match the read_long and read_int calls above.
            /// </summary>
            public long rp_cnt = 0;
            public int rp_seq = 0;
            public _e_currency currency = 0;
            public long currency_cnt = 0;
            public int currency_seq = 0;
            public long gold_tot_after = 0;
            public int rp_ver = 0;   // rp 정책 버전
        }
        public class _s_shop_jewel_info : hs_network.pk_encoder
        {
            public _s_shop_jewel_info()
            {
                _pk_type = hs_network._e_packet_type.lobby;
            }
            public bool is_same(ref _s_shop_jewel_info rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (jewel_cnt != rh_.jewel_cnt)
                    return false;

                if (after_jewel_cnt != rh_.after_jewel_cnt)
                    return false;

                if (jewel_seq != rh_.jewel_seq)
                    return false;

                return true;
            }


            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_long(ref jewel_cnt, buf_, ref idx_))
                    return false;

                if (false == read_long(ref after_jewel_cnt, buf_, ref idx_))
                    return false;

                if (false == read_int(ref jewel_seq, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_long(buffer, jewel_cnt))
                    return false;

                if (false == write_long(buffer, after_jewel_cnt))
                    return false;

                if (false == write_int(buffer, jewel_seq))
                    return false;

                return true;
            }

            public long jewel_cnt = 0;
            public long after_jewel_cnt = 0;
            public int jewel_seq = 0;
        }
        /// <summary>
        /// One purchase history entry. product_name goes through the wide-string helpers, while
        /// price, time and email use the plain string helpers. Each field must be read with the
        /// same helper family it was written with, or the bytes will not line up.
        /// </summary>
        public class _s_shop_rp_history : hs_network.pk_encoder
        {
            public _s_shop_rp_history()
            {
                _pk_type = hs_network._e_packet_type.lobby;
            }
            /// <summary>
            /// String fields compare with !=, which in C# compares contents. Two separately read
            /// strings with the same text therefore count as equal.
            /// </summary>
            public bool is_same(ref _s_shop_rp_history rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (product_name != rh_.product_name)
                    return false;

                if (price != rh_.price)
                    return false;

                if (time != rh_.time)
                    return false;

                if (email != rh_.email)
                    return false;

                if (state != rh_.state)
                    return false;

                if (image_idx != rh_.image_idx)
                    return false;

                return true;
            }


            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // product_name is the only wide string in this record and comes first, so the text
                // fields start at whatever idx_ the caller passed in.
                if (false == read_wstring(ref product_name, buf_, ref idx_))
                    return false;

                // price and time are carried as strings, not numbers, so no numeric parsing or
                // range check happens here.
                if (false == read_string(ref price, buf_, ref idx_))
                    return false;

                if (false == read_string(ref time, buf_, ref idx_))
                    return false;

                if (false == read_string(ref email, buf_, ref idx_))
                    return false;

                // state and image_idx are plain ints read after all four strings.
                if (false == read_int(ref state, buf_, ref idx_))
                    return false;

                if (false == read_int(ref image_idx, buf_, ref idx_))
                    return false;


                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Writes the four strings and then the two ints, mirroring ReadContent one field at a
            /// time.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_wstring(buffer, product_name))
                    return false;

                if (false == write_string(buffer, price))
                    return false;

                if (false == write_string(buffer, time))
                    return false;

                if (false == write_string(buffer, email))
                    return false;

                if (false == write_int(buffer, state))
                    return false;

                if (false == write_int(buffer, image_idx))
                    return false;


                return true;
            }

            /// <summary>
            /// Strings start empty, not null, so a fresh record can be written without a null
            /// string reaching the write helpers.
            /// </summary>
            public string product_name = "";
            public string price = "";
            public string time = "";
            public string email = "";

            public int state = 0;
            public int image_idx = 0;
        }
        /// <summary>
        /// One union member row. It wraps a nested lcs_base.P_CLUB_VIEW_USER_DATA (ud) between the
        /// club fields and the agent fields.
        /// </summary>
        public class P_Union_Member : hs_network.pk_encoder
        {
            public P_Union_Member()
            {
                _pk_type = hs_network._e_packet_type.lobby;
                // The constructor builds a fresh ud and resets the three strings to empty, so the
                // nested record exists before any ReadContent or is_same call touches it.
                ud = new lcs_base.P_CLUB_VIEW_USER_DATA();

                club_name = "";
                agent_nickname = "";
                agent_user_id = "";
            }
            /// <summary>
            /// Checks the scalar and string fields in wire order and hands the ud comparison to the
            /// nested record.
            /// </summary>
            public bool is_same(ref P_Union_Member rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (user_no != rh_.user_no)
                    return false;

                if (club_no != rh_.club_no)
                    return false;

                if (club_name != rh_.club_name)
                    return false;

                // eable_list_ is passed through to the nested comparison, and rh_.ud is passed by
                // ref to match that method's signature.
                if (!ud.is_same(ref rh_.ud, eable_list_))
                    return false;

                if (agent_nickname != rh_.agent_nickname)
                    return false;

                if (agent_user_id != rh_.agent_user_id)
                    return false;

                if (order_field_value != rh_.order_field_value)
                    return false;

                if (upline_agent_ty != rh_.upline_agent_ty)
                    return false;

                if (is_restrict_menu_permission != rh_.is_restrict_menu_permission)
                    return false;

                if (is_restrict_game != rh_.is_restrict_game)
                    return false;

                return true;
            }


            /// <summary>
            /// Reads user_no and club_no, the wide club_name, the whole nested ud, then the agent
            /// fields, order_field_value and two restriction flags, all through one moving idx_.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_long(ref user_no, buf_, ref idx_))
                    return false;

                if (false == read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (false == read_wstring(ref club_name, buf_, ref idx_))
                    return false;

                // ud reads from the same buffer and index, so its bytes sit between club_name and
                // agent_nickname. A change to ud's own layout shifts every member field after it.
                // If ud fails, the member read fails too.
                if (false == ud.ReadContent(buf_, ref idx_))
                    return false;

                if (false == read_wstring(ref agent_nickname, buf_, ref idx_))
                    return false;

                if (false == read_string(ref agent_user_id, buf_, ref idx_))
                    return false;

                if (false == read_long(ref order_field_value, buf_, ref idx_))
                    return false;

                // upline_agent_ty is read as one byte into an _e_agent, matching the byte cast in
                // WriteContent.
                if (false == read_byte(ref upline_agent_ty, buf_, ref idx_))
                    return false;

                // The two restriction flags come last and use the bool helpers on both sides.
                if (false == read_bool(ref is_restrict_menu_permission, buf_, ref idx_))
                    return false;

                if (false == read_bool(ref is_restrict_game, buf_, ref idx_))
                    return false;


                // Because ud shares idx_, this final check covers the nested bytes as well as the
                // member's own fields.
                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Writes in exactly the order ReadContent reads. ud appends its own bytes into the
            /// same ArrayList, in place.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_long(buffer, user_no))
                    return false;

                if (false == write_int(buffer, club_no))
                    return false;

                if (false == write_wstring(buffer, club_name))
                    return false;

                // A false result from the nested write stops the member write, leaving whatever
                // was already appended in the buffer.
                if (false == ud.WriteContent(buffer))
                    return false;

                if (false == write_wstring(buffer, agent_nickname))
                    return false;

                if (false == write_string(buffer, agent_user_id))
                    return false;

                if (false == write_long(buffer, order_field_value))
                    return false;

                // The cast keeps the agent type at one byte on the wire.
                if (false == write_byte(buffer, (byte)upline_agent_ty))
                    return false;

                if (false == write_bool(buffer, is_restrict_menu_permission))
                    return false;

                if (false == write_bool(buffer, is_restrict_game))
                    return false;


                return true;
            }

            /// <summary>
            /// user_no is a long, but club_no is an int, and both readers and writers use those
            /// widths.
            /// </summary>
            public long user_no = 0;
            public int club_no = 0;
            public string club_name = "";
            public lcs_base.P_CLUB_VIEW_USER_DATA ud = new lcs_base.P_CLUB_VIEW_USER_DATA();
            public string agent_nickname = "";
            public string agent_user_id = "";
            public long order_field_value = 0;
            public _e_agent upline_agent_ty = 0;
            public bool is_restrict_menu_permission = false;
            public bool is_restrict_game = false;
        }
        /// <summary>
        /// A club applying to a union. Its field set overlaps _s_union_club_data, but the wire
        /// order differs: member_cnt comes after master_nickname here and before master_user_id
        /// there, and there is no suspend_yn. The two layouts cannot be read as each other.
        /// </summary>
        public class P_Union_Applicant_Club : hs_network.pk_encoder
        {
            public P_Union_Applicant_Club()
            {
                // Sets every string field to empty in the constructor, so WriteContent on a new
                // record has text for each string.
                _pk_type = hs_network._e_packet_type.lobby;
                club_id = "";
                club_name = "";
                club_img = "";
                club_img_prev = "";
                master_user_id = "";
                master_nickname = "";
            }
            /// <summary>
            /// Nine fields are compared in wire order; membership_level is compared as a raw byte.
            /// </summary>
            public bool is_same(ref P_Union_Applicant_Club rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (club_no != rh_.club_no)
                    return false;

                if (club_id != rh_.club_id)
                    return false;

                if (club_name != rh_.club_name)
                    return false;

                if (club_img != rh_.club_img)
                    return false;

                if (club_img_prev != rh_.club_img_prev)
                    return false;

                if (master_user_id != rh_.master_user_id)
                    return false;

                if (master_nickname != rh_.master_nickname)
                    return false;

                if (member_cnt != rh_.member_cnt)
                    return false;

                if (membership_level != rh_.membership_level)
                    return false;

                return true;
            }


            /// <summary>
            /// Reads club_no, the plain club_id, the wide club_name, both image strings, the plain
            /// master_user_id, the wide master_nickname, then member_cnt and membership_level.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (false == read_string(ref club_id, buf_, ref idx_))
                    return false;

                if (false == read_wstring(ref club_name, buf_, ref idx_))
                    return false;

                if (false == read_string(ref club_img, buf_, ref idx_))
                    return false;

                if (false == read_string(ref club_img_prev, buf_, ref idx_))
                    return false;

                if (false == read_string(ref master_user_id, buf_, ref idx_))
                    return false;

                if (false == read_wstring(ref master_nickname, buf_, ref idx_))
                    return false;

                if (false == read_int(ref member_cnt, buf_, ref idx_))
                    return false;

                // membership_level is already a byte field, so no cast is needed on either side,
                // unlike the enum-typed fields elsewhere in this file.
                if (false == read_byte(ref membership_level, buf_, ref idx_))
                    return false;


                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Mirrors the read order. club_name and master_nickname stay on the wide-string
            /// helpers, and the ids and images stay on the plain ones.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, club_no))
                    return false;

                if (false == write_string(buffer, club_id))
                    return false;

                if (false == write_wstring(buffer, club_name))
                    return false;

                if (false == write_string(buffer, club_img))
                    return false;

                if (false == write_string(buffer, club_img_prev))
                    return false;

                if (false == write_string(buffer, master_user_id))
                    return false;

                if (false == write_wstring(buffer, master_nickname))
                    return false;

                if (false == write_int(buffer, member_cnt))
                    return false;

                if (false == write_byte(buffer, membership_level))
                    return false;


                return true;
            }

            public int club_no = 0;
            public string club_id = "";
            public string club_name = "";
            public string club_img = "";
            public string club_img_prev = "";
            public string master_user_id = "";
            public string master_nickname = "";
            public int member_cnt = 0;
            public byte membership_level = 0; //회원 등급을 내림차순 정렬시 사용 
        }
        /// <summary>
        /// The smallest record here: an int club_no followed by a wide-string club_name.
        /// </summary>
        public class P_Select_Box_Club : hs_network.pk_encoder
        {
            public P_Select_Box_Club()
            {
                _pk_type = hs_network._e_packet_type.lobby;
                club_name = "";
            }
            /// <summary>
            /// Two records match only when both number and name match.
            /// </summary>
            public bool is_same(ref P_Select_Box_Club rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (club_no != rh_.club_no)
                    return false;

                if (club_name != rh_.club_name)
                    return false;

                return true;
            }


            /// <summary>
            /// Reads the two fields and applies the usual end-of-buffer check.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (false == read_wstring(ref club_name, buf_, ref idx_))
                    return false;


                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Writes club_no then club_name, the same order ReadContent uses.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, club_no))
                    return false;

                if (false == write_wstring(buffer, club_name))
                    return false;


                return true;
            }

            public int club_no = 0;
            public string club_name = "";
        }
        /// <summary>
        /// Union club summary. It is read on its own and also embedded as the first part of
        /// _s_union_club_detail_data, so changes to its layout also change the detail record.
        /// </summary>
        public class _s_union_club_data : hs_network.pk_encoder
        {
            public _s_union_club_data()
            {
                _pk_type = hs_network._e_packet_type.lobby;

                club_id = "";
                club_name = "";
                club_img = "";
                club_img_prev = "";

                master_user_id = "";
                master_nickname = "";
            }
            /// <summary>
            /// Eleven fields are compared, from club_no through is_restrict_game, stopping at the
            /// first mismatch.
            /// </summary>
            public bool is_same(ref _s_union_club_data rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (club_no != rh_.club_no)
                    return false;

                if (club_id != rh_.club_id)
                    return false;

                if (club_name != rh_.club_name)
                    return false;

                if (club_img != rh_.club_img)
                    return false;

                if (club_img_prev != rh_.club_img_prev)
                    return false;

                if (member_cnt != rh_.member_cnt)
                    return false;

                if (master_user_id != rh_.master_user_id)
                    return false;

                if (master_nickname != rh_.master_nickname)
                    return false;

                if (suspend_yn != rh_.suspend_yn)
                    return false;

                if (membership_level != rh_.membership_level)
                    return false;

                if (is_restrict_game != rh_.is_restrict_game)
                    return false;

                return true;
            }


            /// <summary>
            /// The wire order here is club_no, club_id, club_name, club_img, club_img_prev,
            /// member_cnt, master_user_id, master_nickname, suspend_yn, membership_level,
            /// is_restrict_game.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (false == read_string(ref club_id, buf_, ref idx_))
                    return false;

                if (false == read_wstring(ref club_name, buf_, ref idx_))
                    return false;

                if (false == read_string(ref club_img, buf_, ref idx_))
                    return false;

                if (false == read_string(ref club_img_prev, buf_, ref idx_))
                    return false;

                if (false == read_int(ref member_cnt, buf_, ref idx_))
                    return false;

                if (false == read_string(ref master_user_id, buf_, ref idx_))
                    return false;

                if (false == read_wstring(ref master_nickname, buf_, ref idx_))
                    return false;

                // suspend_yn is a bool on the wire even though its name uses a yes/no suffix.
                if (false == read_bool(ref suspend_yn, buf_, ref idx_))
                    return false;

                if (false == read_byte(ref membership_level, buf_, ref idx_))
                    return false;


                // is_restrict_game is the last field. When this record is embedded in a detail
                // record, the detail fields start right after it.
                if (false == read_bool(ref is_restrict_game, buf_, ref idx_))
                    return false;


                // Passing here only means idx_ has not passed the buffer end. An embedding record
                // then goes on reading from the same idx_.
                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Writes the eleven fields in read order. Adding a field changes the bytes of every
            /// _s_union_club_detail_data as well.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, club_no))
                    return false;

                if (false == write_string(buffer, club_id))
                    return false;

                if (false == write_wstring(buffer, club_name))
                    return false;

                if (false == write_string(buffer, club_img))
                    return false;

                if (false == write_string(buffer, club_img_prev))
                    return false;

                if (false == write_int(buffer, member_cnt))
                    return false;

                if (false == write_string(buffer, master_user_id))
                    return false;

                if (false == write_wstring(buffer, master_nickname))
                    return false;

                if (false == write_bool(buffer, suspend_yn))
                    return false;

                if (false == write_byte(buffer, membership_level))
                    return false;


                if (false == write_bool(buffer, is_restrict_game))
                    return false;

                return true;
            }

            /// <summary>
            /// member_cnt is an int and sits between the image strings and the master fields on the
            /// wire.
            /// </summary>
            public int club_no = 0;
            public string club_id = "";
            public string club_name = "";
            public string club_img = "";
            public string club_img_prev = "";

            public int member_cnt = 0;

            public string master_user_id = "";
            public string master_nickname = "";
            public bool suspend_yn = false;
            public byte membership_level = 0; //회원 등급을 내림차순 정렬시 사용 
            public bool is_restrict_game = false;
        }
        /// <summary>
        /// A union club summary followed by its statistics (hands_cnt, fee, insurance, winloss), a
        /// creation permission flag and a join time.
        /// </summary>
        public class _s_union_club_detail_data : hs_network.pk_encoder
        {
            public _s_union_club_detail_data()
            {
                _pk_type = hs_network._e_packet_type.lobby;
                // Builds the embedded summary up front, so ReadContent and is_same can use it
                // straight away.
                data = new _s_union_club_data();
            }
            public bool is_same(ref _s_union_club_detail_data rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                // A difference inside data ends the comparison before any statistic is checked.
                // eable_list_ goes on to the nested call.
                if (!data.is_same(ref rh_.data, eable_list_))
                    return false;

                if (hands_cnt != rh_.hands_cnt)
                    return false;

                if (fee != rh_.fee)
                    return false;

                if (insurance != rh_.insurance)
                    return false;

                if (winloss != rh_.winloss)
                    return false;

                if (can_create_union_game != rh_.can_create_union_game)
                    return false;

                if (join_date != rh_.join_date)
                    return false;

                return true;
            }


            /// <summary>
            /// The embedded summary is read first and moves the shared idx_. The four long
            /// statistics, the permission flag and join_date then follow from where it stopped.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // If the summary fails to read, nothing after it is attempted.
                if (false == data.ReadContent(buf_, ref idx_))
                    return false;

                if (false == read_long(ref hands_cnt, buf_, ref idx_))
                    return false;

                if (false == read_long(ref fee, buf_, ref idx_))
                    return false;

                if (false == read_long(ref insurance, buf_, ref idx_))
                    return false;

                if (false == read_long(ref winloss, buf_, ref idx_))
                    return false;

                if (false == read_bool(ref can_create_union_game, buf_, ref idx_))
                    return false;

                // join_date is stored as a long but read with the time helper. WriteContent uses
                // the matching write_time, so both sides stay in the same format.
                if (false == read_time(ref join_date, buf_, ref idx_))
                    return false;


                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Writes data's fields first, then the statistics, the flag and the time, so a reader
            /// sees the summary layout as a prefix.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == data.WriteContent(buffer))
                    return false;

                if (false == write_long(buffer, hands_cnt))
                    return false;

                if (false == write_long(buffer, fee))
                    return false;

                if (false == write_long(buffer, insurance))
                    return false;

                if (false == write_long(buffer, winloss))
                    return false;

                if (false == write_bool(buffer, can_create_union_game))
                    return false;

                if (false == write_time(buffer, join_date))
                    return false;


                return true;
            }

            /// <summary>
            /// This field initializer and the constructor both create a summary. The one assigned
            /// in the constructor is the instance the other methods use.
            /// </summary>
            public _s_union_club_data data = new _s_union_club_data();

            public long hands_cnt = 0;
            public long fee = 0;
            public long insurance = 0;
            public long winloss = 0;
            public bool can_create_union_game = false;
            public long join_date = 0;
        }
        /// <summary>
        /// Client device details: an account type string, a one-byte OS type and three plain
        /// strings for model, OS version and ad id.
        /// </summary>
        public class _s_analysis_data : hs_network.pk_encoder
        {
            public _s_analysis_data()
            {
                _pk_type = hs_network._e_packet_type.lobby;
                account_ty = "";
                device_model = "";
                device_os_ver = "";
                platform_ad_id = "";
            }
            /// <summary>
            /// Compares all five fields; os_ty is compared as its enum value.
            /// </summary>
            public bool is_same(ref _s_analysis_data rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (account_ty != rh_.account_ty)
                    return false;

                if (os_ty != rh_.os_ty)
                    return false;

                if (device_model != rh_.device_model)
                    return false;

                if (device_os_ver != rh_.device_os_ver)
                    return false;

                if (platform_ad_id != rh_.platform_ad_id)
                    return false;

                return true;
            }


            /// <summary>
            /// os_ty is read in second position, between the account type and the device strings,
            /// so the strings after it depend on it taking exactly its byte.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_string(ref account_ty, buf_, ref idx_))
                    return false;

                if (false == read_byte(ref os_ty, buf_, ref idx_))
                    return false;

                if (false == read_string(ref device_model, buf_, ref idx_))
                    return false;

                if (false == read_string(ref device_os_ver, buf_, ref idx_))
                    return false;

                if (false == read_string(ref platform_ad_id, buf_, ref idx_))
                    return false;


                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Writes account_ty, os_ty, device_model, device_os_ver and platform_ad_id in the
            /// order ReadContent reads them.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_string(buffer, account_ty))
                    return false;

                // The OS type enum travels as a single byte, so only values 0–255 come back
                // unchanged.
                if (false == write_byte(buffer, (byte)os_ty))
                    return false;

                if (false == write_string(buffer, device_model))
                    return false;

                if (false == write_string(buffer, device_os_ver))
                    return false;

                if (false == write_string(buffer, platform_ad_id))
                    return false;


                return true;
            }

            /// <summary>
            /// All strings start empty, so an unfilled record still writes valid string fields.
            /// </summary>
            public string account_ty = "";
            public _e_os_t os_ty = 0;
            public string device_model = "";
            public string device_os_ver = "";
            public string platform_ad_id = "";
        }
        /// <summary>
        /// One currency log entry: an int code, a long amount and a long server time.
        /// </summary>
        public class _s_currency_log : hs_network.pk_encoder
        {
            public _s_currency_log()
            {
                _pk_type = hs_network._e_packet_type.lobby;
            }
            /// <summary>
            /// Equal only when code, money and sv_time all match.
            /// </summary>
            public bool is_same(ref _s_currency_log rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (code != rh_.code)
                    return false;

                if (money != rh_.money)
                    return false;

                if (sv_time != rh_.sv_time)
                    return false;

                return true;
            }


            /// <summary>
            /// Reads the int code and then the two longs. Swapping the code with either long would
            /// misread every later byte.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref code, buf_, ref idx_))
                    return false;

                if (false == read_long(ref money, buf_, ref idx_))
                    return false;

                // sv_time is read as a plain long, not through the time helper that the club
                // detail record uses for join_date.
                if (false == read_long(ref sv_time, buf_, ref idx_))
                    return false;


                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Writes code, money, sv_time in the same order and widths as ReadContent.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, code))
                    return false;

                if (false == write_long(buffer, money))
                    return false;

                if (false == write_long(buffer, sv_time))
                    return false;


                return true;
            }

            public int code = 0;
            public long money = 0;
            public long sv_time = 0;
        }
        public partial class _s_level : hs_network.pk_encoder
        {
            /// <summary>
            /// Blind level record for the lobby. It defines only reading and writing, with no
            /// comparison method here.
            /// </summary>
            public _s_level()
            {
                _pk_type = hs_network._e_packet_type.lobby;
            }

            /// <summary>
            /// Reads five ints in order: level, sb, bb, ante, interval. Each moves idx_ the same
            /// way, so their order alone decides which value lands in which field.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref level, buf_, ref idx_))
                    return false;

                if (false == read_int(ref sb, buf_, ref idx_))
                    return false;

                if (false == read_int(ref bb, buf_, ref idx_))
                    return false;

                if (false == read_int(ref ante, buf_, ref idx_))
                    return false;

                if (false == read_int(ref interval, buf_, ref idx_))
                    return false;

                // With buf_.Length 40 and idx_ ending at 40 the read succeeds, and at 41 it fails.
                // This is the same rule every record here uses.
                if (buf_.Length >= idx_)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Writes the five ints in the order ReadContent reads them.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, level))
                    return false;
                if (false == write_int(buffer, sb))
                    return false;
                if (false == write_int(buffer, bb))
                    return false;
                if (false == write_int(buffer, ante))
                    return false;
                if (false == write_int(buffer, interval))
                    return false;

                return true;
            }

            public int level = 0;
            public int sb = 0;
            public int bb = 0;
            public int ante = 0;
            /// <summary>
            /// interval has no initializer, but as a class field it still starts at 0, like the
            /// fields above it.
            /// </summary>
            public int interval;
        }


    }
}
