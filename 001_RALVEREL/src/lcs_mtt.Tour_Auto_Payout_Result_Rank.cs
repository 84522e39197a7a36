/*
 * Defines the request, response and info packet classes for the Tour_Auto_Payout, Tour_Apply,
 * Tour_Stop, Result_Rank and MTT_Tables_Detail messages, all derived from hs_network.pk_encoder.
 * Each constructor marks its packet as req, res or info and registers its packet id through
 * base.set. WriteContent appends fields to an ArrayList in a fixed order, and ReadContent takes
 * them from a byte array in that same order while one index, passed by ref, moves forward through
 * every helper call, so the two methods of a class must stay in step. A read stops with false at
 * the first helper that fails, and a final check rejects any index that ends past the buffer. Most
 * classes also offer is_same, which compares scalar fields one by one and stops at the first
 * mismatch.
 */
namespace RALVEREL
{
    public partial class lcs_mtt
    {
        /// <summary>
        /// Request packet holding relay_gc_key and is_club_sng; on the wire it is a long followed
        /// by a bool, and both ReadContent and WriteContent use that order.
        /// </summary>
        public class P_Tour_Auto_Payout_Latest_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// Written and read through the long helpers and compared first in is_same; the
            /// constructor does not set it, so it stays 0 until the caller assigns it.
            /// </summary>
            public long relay_gc_key;
            public bool is_club_sng;

            /// <summary>
            /// Sets only the packet kind and id; is_club_sng starts false and relay_gc_key starts
            /// 0, so a caller that skips assigning them sends those default values.
            /// </summary>
            public P_Tour_Auto_Payout_Latest_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;

                base.set(lcs_mtt.Tour_Auto_Payout_Latest_REQ);
            }
            /// <summary>
            /// Decodes relay_gc_key and then is_club_sng from idx_, and each read helper moves idx_
            /// past the bytes it used; if either helper returns false the whole read returns false,
            /// and is_club_sng is never read when the long fails.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_long(ref relay_gc_key, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_bool(ref is_club_sng, buf_, ref idx_))
                {
                    return false;
                }

                // Rejects a parse whose index ends past the buffer: for a 20-byte buffer a final
                // idx_ of 20 passes because the last byte was used exactly, while 21 fails; a read
                // that stops short of the end still returns true, so trailing bytes are not
                // rejected here.
                if (buf_.Length < idx_) { return false; }
                return true;
            }
            /// <summary>
            /// Appends relay_gc_key and then is_club_sng; swapping these lines without changing
            /// ReadContent would make the receiver decode the long's bytes into the wrong fields.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!hs_network.pk_encoder.write_long(buffer, relay_gc_key))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_bool(buffer, is_club_sng))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Returns false for a null rh_ or at the first field that differs, and true only when
            /// both fields match; rh_ is a ref parameter, so callers must pass a variable rather
            /// than an expression.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_Tour_Auto_Payout_Latest_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (relay_gc_key != rh_.relay_gc_key)
                {
                    return false;
                }
                if (is_club_sng != rh_.is_club_sng)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Response holding err_cd, is_club_sng, a list of lcs.P_Auto_Payout_Pair entries and
        /// relay_gc_key, in that wire order; relay_gc_key comes last here, while the request sends
        /// it first.
        /// </summary>
        public class P_Tour_Auto_Payout_Latest_RES : hs_network.pk_encoder
        {
            /// <summary>
            /// Travels as an int: ReadContent reads it with read_int and the enum as type argument,
            /// and WriteContent casts it to int, so the enum's values must fit in an int.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd;
            public bool is_club_sng;
            /// <summary>
            /// Created empty by the constructor and filled by read_list during ReadContent; is_same
            /// does not look at it.
            /// </summary>
            public System.Collections.Generic.List<lcs.P_Auto_Payout_Pair> list;
            public long relay_gc_key;

            public P_Tour_Auto_Payout_Latest_RES()
            {
                _pk_type = hs_network._e_packet_type.res;

                base.set(lcs_mtt.Tour_Auto_Payout_Latest_RES);

                // Starts the list empty so that a newly built response has a list to add entries
                // to before WriteContent hands it to write_list.
                list = new System.Collections.Generic.List<lcs.P_Auto_Payout_Pair>();
            }
            /// <summary>
            /// Reads err_cd, is_club_sng, the pair list and relay_gc_key in that order; the list
            /// sits between scalars, so its encoded length decides where relay_gc_key begins, and a
            /// list that fails to decode stops the read before relay_gc_key.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_bool(ref is_club_sng, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_list<lcs.P_Auto_Payout_Pair>(ref list, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_long(ref relay_gc_key, buf_, ref idx_))
                {
                    return false;
                }

                // Same end-of-buffer rule as the request: an index past buf_.Length fails the
                // parse even when every helper returned true.
                if (buf_.Length < idx_) { return false; }
                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // The cast writes the enum's underlying number, and ReadContent turns it back into
                // ls._e_err_t through read_int, so both sides must keep an int width.
                if (!hs_network.pk_encoder.write_int(buffer, (int)err_cd))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_bool(buffer, is_club_sng))
                {
                    return false;
                }

                // Writes every pair through write_list; a false from it ends WriteContent before
                // relay_gc_key is appended.
                if (!hs_network.pk_encoder.write_list<lcs.P_Auto_Payout_Pair>(buffer,
                list))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_long(buffer, relay_gc_key))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares err_cd, is_club_sng and relay_gc_key only; list contents are not compared,
            /// so two responses that differ only in their pair lists count as equal.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_Tour_Auto_Payout_Latest_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (is_club_sng != rh_.is_club_sng)
                {
                    return false;
                }
                if (relay_gc_key != rh_.relay_gc_key)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Request with a single int, award_set_no; the Detail and Detail_Step2 packets below carry
        /// a field of the same name and type.
        /// </summary>
        public class P_Tour_Auto_Payout_Detail_REQ : hs_network.pk_encoder
        {
            public int award_set_no;

            /// <summary>
            /// Sets the packet kind and id only; award_set_no stays 0 until the caller assigns it.
            /// </summary>
            public P_Tour_Auto_Payout_Detail_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;

                base.set(lcs_mtt.Tour_Auto_Payout_Detail_REQ);
            }
            /// <summary>
            /// Reads the one int, then applies the end-of-buffer check; those are the only two ways
            /// for this read to fail.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<int>(ref award_set_no, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length < idx_) { return false; }
                return true;
            }
            /// <summary>
            /// Appends award_set_no as an int, which is all this request carries.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!hs_network.pk_encoder.write_int(buffer, award_set_no))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Equal when rh_ is not null and award_set_no matches.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_Tour_Auto_Payout_Detail_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (award_set_no != rh_.award_set_no)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Response holding err_cd, award_set_no and a list of lcs.P_Auto_Payout_Step1 entries,
        /// encoded as int, int, list.
        /// </summary>
        public class P_Tour_Auto_Payout_Detail_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int award_set_no;
            public System.Collections.Generic.List<lcs.P_Auto_Payout_Step1> list;

            /// <summary>
            /// Marks the packet as a response, registers its id and creates the Step1 list.
            /// </summary>
            public P_Tour_Auto_Payout_Detail_RES()
            {
                _pk_type = hs_network._e_packet_type.res;

                base.set(lcs_mtt.Tour_Auto_Payout_Detail_RES);

                // The empty list lets a caller add Step1 entries right away before WriteContent
                // sends them.
                list = new System.Collections.Generic.List<lcs.P_Auto_Payout_Step1>();
            }
            /// <summary>
            /// Reads the two ints before the list; if either int fails, read_list is never called
            /// and the list stays as it was before the call.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref award_set_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_list<lcs.P_Auto_Payout_Step1>(ref list, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length < idx_) { return false; }
                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // err_cd is cast to int so that it matches the read_int call ReadContent uses for
                // it.
                if (!hs_network.pk_encoder.write_int(buffer, (int)err_cd))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, award_set_no))
                {
                    return false;
                }

                // Step1 entries go last, after both ints, matching the position read_list uses in
                // ReadContent.
                if (!hs_network.pk_encoder.write_list<lcs.P_Auto_Payout_Step1>(buffer,
                list))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Checks err_cd and award_set_no only; the Step1 list plays no part in the result.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_Tour_Auto_Payout_Detail_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (award_set_no != rh_.award_set_no)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Request that adds enroll_start to award_set_no, giving a wire layout of an int followed
        /// by an unsigned 16-bit value.
        /// </summary>
        public class P_Tour_Auto_Payout_Detail_Step2_REQ : hs_network.pk_encoder
        {
            public int award_set_no;
            /// <summary>
            /// Holds 0 to 65535; a caller converting from an int must cast explicitly, and in an
            /// unchecked context a larger value keeps only its low 16 bits.
            /// </summary>
            public ushort enroll_start;

            public P_Tour_Auto_Payout_Detail_Step2_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;

                base.set(lcs_mtt.Tour_Auto_Payout_Detail_Step2_REQ);
            }
            /// <summary>
            /// Reads award_set_no first and then enroll_start, the same order WriteContent uses.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<int>(ref award_set_no, buf_, ref idx_))
                {
                    return false;
                }
                // read_ushort takes ushort as its type argument here, the same helper the
                // Result_Rank_INFO response uses for its ushort-backed enum.
                if (!hs_network.pk_encoder.read_ushort<ushort>(ref enroll_start, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length < idx_) { return false; }
                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!hs_network.pk_encoder.write_int(buffer, award_set_no))
                {
                    return false;
                }

                // The ushort goes right after award_set_no, so ReadContent must read the int first
                // for the bytes to line up.
                if (!hs_network.pk_encoder.write_ushort(buffer, enroll_start))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Matches on award_set_no and enroll_start; a null rh_ gives false before any field is
            /// looked at.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_Tour_Auto_Payout_Detail_Step2_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (award_set_no != rh_.award_set_no)
                {
                    return false;
                }
                if (enroll_start != rh_.enroll_start)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Response holding award_set_no and enroll_start alongside err_cd and a list of
        /// lcs.P_Auto_Payout_Step2_Range entries; the wire order is int, int, ushort, list.
        /// </summary>
        public class P_Tour_Auto_Payout_Detail_Step2_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int award_set_no;
            public ushort enroll_start;
            public System.Collections.Generic.List<lcs.P_Auto_Payout_Step2_Range> list;

            /// <summary>
            /// Marks the packet as a response, registers its id and creates the empty range list.
            /// </summary>
            public P_Tour_Auto_Payout_Detail_Step2_RES()
            {
                _pk_type = hs_network._e_packet_type.res;

                base.set(lcs_mtt.Tour_Auto_Payout_Detail_Step2_RES);

                list = new System.Collections.Generic.List<lcs.P_Auto_Payout_Step2_Range>();
            }
            /// <summary>
            /// The list comes after the ushort, so reading enroll_start at any other width would
            /// shift where the range entries begin; the order here must match WriteContent exactly.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref award_set_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_ushort<ushort>(ref enroll_start, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_list<lcs.P_Auto_Payout_Step2_Range>(ref list, buf_, ref idx_))
                {
                    return false;
                }

                // Runs after the list is decoded, so it also covers any index read_list moved past
                // the buffer end.
                if (buf_.Length < idx_) { return false; }
                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // Writes err_cd, award_set_no and enroll_start before the list, the same sequence
                // ReadContent expects.
                if (!hs_network.pk_encoder.write_int(buffer, (int)err_cd))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, award_set_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_ushort(buffer, enroll_start))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_list<lcs.P_Auto_Payout_Step2_Range>(buffer,
                list))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares the three scalar fields in wire order; the range entries are left out of
            /// the comparison.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_Tour_Auto_Payout_Detail_Step2_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (award_set_no != rh_.award_set_no)
                {
                    return false;
                }
                if (enroll_start != rh_.enroll_start)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Packet marked info rather than req or res, holding a tour._e_apply value, tour_no and
        /// should_balance_refresh.
        /// </summary>
        public class P_Tour_Apply_INFO : hs_network.pk_encoder
        {
            /// <summary>
            /// Sent as one byte: WriteContent casts it to byte and ReadContent uses read_byte with
            /// the enum type, so only values from 0 to 255 come back as they were sent.
            /// </summary>
            public RALVEREL.tour._e_apply type;
            public int tour_no;
            public bool should_balance_refresh;

            /// <summary>
            /// Sets the info packet kind and registers the Tour_Apply_INFO id; type keeps its
            /// default value until assigned.
            /// </summary>
            public P_Tour_Apply_INFO()
            {
                _pk_type = hs_network._e_packet_type.info;

                base.set(lcs_mtt.Tour_Apply_INFO);
            }
            /// <summary>
            /// Reads the byte-sized type first, then the int and the bool; the byte width matters,
            /// because reading type at any larger width would use the first bytes of tour_no.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_byte<global::RALVEREL.tour._e_apply>(ref type, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_bool(ref should_balance_refresh, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length < idx_) { return false; }
                return true;
            }
            /// <summary>
            /// Writes type, tour_no and should_balance_refresh in the order ReadContent reads them
            /// back.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!hs_network.pk_encoder.write_byte(buffer, (byte)type))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, tour_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_bool(buffer, should_balance_refresh))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares type, tour_no and should_balance_refresh in that order, stopping at the
            /// first difference.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_Tour_Apply_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (type != rh_.type)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (should_balance_refresh != rh_.should_balance_refresh)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Info packet with two ints, tour_no and then relay_gc_index.
        /// </summary>
        public class P_Tour_Stop_INFO : hs_network.pk_encoder
        {
            public int tour_no;
            public int relay_gc_index;

            public P_Tour_Stop_INFO()
            {
                _pk_type = hs_network._e_packet_type.info;

                base.set(lcs_mtt.Tour_Stop_INFO);
            }
            /// <summary>
            /// Reads the two ints in declaration order and returns false if either helper fails or
            /// the index ends past the buffer.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<int>(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref relay_gc_index, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length < idx_) { return false; }
                return true;
            }
            /// <summary>
            /// Appends tour_no and then relay_gc_index as ints.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!hs_network.pk_encoder.write_int(buffer, tour_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, relay_gc_index))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Equal only when rh_ is not null and both ints match.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_Tour_Stop_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (relay_gc_index != rh_.relay_gc_index)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Request with two ints, tour_no and table_no; the info response below repeats both at the
        /// same positions behind err_cd.
        /// </summary>
        public class P_Result_Rank_INFO_REQ : hs_network.pk_encoder
        {
            public int tour_no;
            public int table_no;

            public P_Result_Rank_INFO_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;

                base.set(lcs_mtt.Result_Rank_INFO_REQ);
            }
            /// <summary>
            /// Reads tour_no and then table_no, then applies the end-of-buffer check.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<int>(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref table_no, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length < idx_) { return false; }
                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!hs_network.pk_encoder.write_int(buffer, tour_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, table_no))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares tour_no and then table_no after rejecting a null rh_.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_Result_Rank_INFO_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (table_no != rh_.table_no)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Response with sixteen scalar fields followed by a nested lcs.P_Tour_User_Result called
        /// mine, whose own ReadContent and WriteContent handle its bytes at the end of the packet.
        /// </summary>
        public class P_Result_Rank_INFO_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int tour_no;
            public int table_no;
            /// <summary>
            /// Read and written with the wstring helpers; the constructor sets it to an empty
            /// string instead of leaving it null.
            /// </summary>
            public string tournament_name;
            public long start_time;
            public long end_time;
            public long start_chips;
            public int blinds_up;
            public int reg_players;
            public long prize_pool;
            public int buyins;
            public int rebuys;
            public int addons;
            public long buyin;
            public long fee;
            /// <summary>
            /// Travels as a ushort: WriteContent casts it to ushort and ReadContent uses
            /// read_ushort with the enum type, so both must keep that width.
            /// </summary>
            public _e_si_no si_no;
            /// <summary>
            /// A single nested record written inline rather than as a list; it has no length prefix
            /// of its own in this class.
            /// </summary>
            public lcs.P_Tour_User_Result mine;

            /// <summary>
            /// Marks the packet as a response, registers its id, and creates both the name string
            /// and the nested mine record.
            /// </summary>
            public P_Result_Rank_INFO_RES()
            {
                _pk_type = hs_network._e_packet_type.res;

                base.set(lcs_mtt.Result_Rank_INFO_RES);

                tournament_name = "";
                // mine must exist before ReadContent runs, because ReadContent calls
                // mine.ReadContent directly and a null mine would throw a NullReferenceException
                // there.
                mine = new lcs.P_Tour_User_Result();
            }
            /// <summary>
            /// Reads the sixteen scalar fields in a fixed order, then hands the same buf_ and idx_
            /// to mine.ReadContent, so the nested record starts right where si_no ended.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref table_no, buf_, ref idx_))
                {
                    return false;
                }
                // The name is the only variable-length field before mine, so its encoded length
                // decides where start_time and every later field begin.
                if (!hs_network.pk_encoder.read_wstring(ref tournament_name, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_long(ref start_time, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_long(ref end_time, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_long(ref start_chips, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref blinds_up, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref reg_players, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_long(ref prize_pool, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref buyins, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref rebuys, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref addons, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_long(ref buyin, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_long(ref fee, buf_, ref idx_))
                {
                    return false;
                }
                // si_no is the last scalar read, so any error in its width moves the starting
                // point of mine.
                if (!hs_network.pk_encoder.read_ushort<global::RALVEREL._e_si_no>(ref si_no, buf_, ref idx_))
                {
                    return false;
                }
                // idx_ is shared by ref, so after this call it points past mine's bytes, and a
                // false from mine fails the whole packet.
                if (!mine.ReadContent(buf_, ref idx_))
                {
                    return false;
                }

                // Runs after the nested read, so this check covers mine's bytes as well as the
                // scalars.
                if (buf_.Length < idx_) { return false; }
                return true;
            }
            /// <summary>
            /// Writes the sixteen fields in the same order ReadContent reads them, then appends
            /// mine through its own WriteContent.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!hs_network.pk_encoder.write_int(buffer, (int)err_cd))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, tour_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, table_no))
                {
                    return false;
                }

                // The name goes through write_wstring, matching the read_wstring call in
                // ReadContent.
                if (!hs_network.pk_encoder.write_wstring(buffer, tournament_name))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_long(buffer, start_time))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_long(buffer, end_time))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_long(buffer, start_chips))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, blinds_up))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, reg_players))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_long(buffer, prize_pool))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, buyins))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, rebuys))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, addons))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_long(buffer, buyin))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_long(buffer, fee))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_ushort(buffer, (ushort)si_no))
                {
                    return false;
                }

                // mine writes into the same ArrayList, so its bytes follow si_no directly with no
                // separator added here.
                if (!mine.WriteContent(buffer))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares every scalar field, then passes eable_list_ on to mine.is_same; rh_.mine
            /// can be passed by ref because it is a field.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_Result_Rank_INFO_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (table_no != rh_.table_no)
                {
                    return false;
                }
                // String inequality in C# compares contents, not references, so two names decoded
                // separately with the same text count as equal.
                if (tournament_name != rh_.tournament_name)
                {
                    return false;
                }
                if (start_time != rh_.start_time)
                {
                    return false;
                }
                if (end_time != rh_.end_time)
                {
                    return false;
                }
                if (start_chips != rh_.start_chips)
                {
                    return false;
                }
                if (blinds_up != rh_.blinds_up)
                {
                    return false;
                }
                if (reg_players != rh_.reg_players)
                {
                    return false;
                }
                if (prize_pool != rh_.prize_pool)
                {
                    return false;
                }
                if (buyins != rh_.buyins)
                {
                    return false;
                }
                if (rebuys != rh_.rebuys)
                {
                    return false;
                }
                if (addons != rh_.addons)
                {
                    return false;
                }
                if (buyin != rh_.buyin)
                {
                    return false;
                }
                if (fee != rh_.fee)
                {
                    return false;
                }
                if (si_no != rh_.si_no)
                {
                    return false;
                }
                // Runs only after all sixteen scalars matched; a null rh_.mine at this point is
                // handled by mine.is_same, not here.
                if (!mine.is_same(ref rh_.mine, eable_list_))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Request with four ints, tour_no, table_no, s_idx and page_size, in that wire order.
        /// </summary>
        public class P_Result_Rank_REQ : hs_network.pk_encoder
        {
            public int tour_no;
            public int table_no;
            public int s_idx;
            public int page_size;

            public P_Result_Rank_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;

                base.set(lcs_mtt.Result_Rank_REQ);
            }
            /// <summary>
            /// Reads the four ints in declaration order; no range is checked here, so zero or
            /// negative values pass through as they are.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<int>(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref table_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref s_idx, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref page_size, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length < idx_) { return false; }
                return true;
            }
            /// <summary>
            /// Appends the four ints in the order ReadContent reads them.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!hs_network.pk_encoder.write_int(buffer, tour_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, table_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, s_idx))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, page_size))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares all four ints, stopping at the first that differs.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_Result_Rank_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (table_no != rh_.table_no)
                {
                    return false;
                }
                if (s_idx != rh_.s_idx)
                {
                    return false;
                }
                if (page_size != rh_.page_size)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Response carrying the request's four ints plus total_cnt, followed by a list of
        /// lcs.P_Tour_User_Result, the same record type the info response holds as mine.
        /// </summary>
        public class P_Result_Rank_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int tour_no;
            public int table_no;
            public int s_idx;
            public int page_size;
            /// <summary>
            /// Comes from the wire and is read before the list; nothing here ties it to list.Count,
            /// so the two values can differ.
            /// </summary>
            public int total_cnt;
            public System.Collections.Generic.List<lcs.P_Tour_User_Result> list;

            /// <summary>
            /// Marks the packet as a response, registers its id and creates the empty result list.
            /// </summary>
            public P_Result_Rank_RES()
            {
                _pk_type = hs_network._e_packet_type.res;

                base.set(lcs_mtt.Result_Rank_RES);

                list = new System.Collections.Generic.List<lcs.P_Tour_User_Result>();
            }
            /// <summary>
            /// Six ints are read before the list, so a failure in any of them leaves read_list
            /// uncalled and the list as it was before the call.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref table_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref s_idx, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref page_size, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref total_cnt, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_list<lcs.P_Tour_User_Result>(ref list, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length < idx_) { return false; }
                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // Writes err_cd and the five ints before the list, the layout ReadContent expects.
                if (!hs_network.pk_encoder.write_int(buffer, (int)err_cd))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, tour_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, table_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, s_idx))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, page_size))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, total_cnt))
                {
                    return false;
                }

                // Writes each P_Tour_User_Result through write_list after total_cnt.
                if (!hs_network.pk_encoder.write_list<lcs.P_Tour_User_Result>(buffer,
                list))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares err_cd and the five ints; the result list is not compared, so two pages
            /// with different entries but the same counts count as equal.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_Result_Rank_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (table_no != rh_.table_no)
                {
                    return false;
                }
                if (s_idx != rh_.s_idx)
                {
                    return false;
                }
                if (page_size != rh_.page_size)
                {
                    return false;
                }
                if (total_cnt != rh_.total_cnt)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Request with three ints: tour_no, table_no and relay_gc_index.
        /// </summary>
        public class P_MTT_Tables_Detail_REQ : hs_network.pk_encoder
        {
            public int tour_no;
            public int table_no;
            public int relay_gc_index;

            public P_MTT_Tables_Detail_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;

                base.set(lcs_mtt.MTT_Tables_Detail_REQ);
            }
            /// <summary>
            /// Reads the three ints in declaration order, failing on the first helper that returns
            /// false or on an index past the buffer.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<int>(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref table_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref relay_gc_index, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length < idx_) { return false; }
                return true;
            }
            /// <summary>
            /// Writes tour_no, table_no and relay_gc_index in the order ReadContent reads them.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!hs_network.pk_encoder.write_int(buffer, tour_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, table_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, relay_gc_index))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares the three ints after rejecting a null rh_.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_MTT_Tables_Detail_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (table_no != rh_.table_no)
                {
                    return false;
                }
                if (relay_gc_index != rh_.relay_gc_index)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Response holding err_cd followed by the same three ints as the request; it carries no
        /// list.
        /// </summary>
        public class P_MTT_Tables_Detail_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int tour_no;
            public int table_no;
            public int relay_gc_index;

            public P_MTT_Tables_Detail_RES()
            {
                _pk_type = hs_network._e_packet_type.res;

                base.set(lcs_mtt.MTT_Tables_Detail_RES);
            }
            /// <summary>
            /// Reads err_cd as an int-sized enum and then the three ints.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref table_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref relay_gc_index, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length < idx_) { return false; }
                return true;
            }
            /// <summary>
            /// Writes err_cd cast to int and then the three ints.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!hs_network.pk_encoder.write_int(buffer, (int)err_cd))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, tour_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, table_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, relay_gc_index))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares err_cd and the three ints, stopping at the first mismatch.
            /// </summary>
            public bool is_same(ref lcs_mtt.P_MTT_Tables_Detail_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (table_no != rh_.table_no)
                {
                    return false;
                }
                if (relay_gc_index != rh_.relay_gc_index)
                {
                    return false;
                }

                return true;
            }
        }

        public partial class P_MTT_Tables_Detail_Change_INFO : hs_network.pk_encoder
        {
            /// <summary>
            /// Sent first as an int, the same as the response packets, although this class is
            /// marked info.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd;
            /// <summary>
            /// Named tourNo here rather than tour_no; the name does not affect the wire format,
            /// which is just an int in this position.
            /// </summary>
            public int tourNo;
            public int table_no;
            public int relay_gc_index;
            /// <summary>
            /// List of lcs.P_MTT_Table_User_Change entries, read and written after the four ints.
            /// </summary>
            public System.Collections.Generic.List<lcs.P_MTT_Table_User_Change> datas;

            /// <summary>
            /// Marks the packet as info, registers its id and starts datas as an empty list.
            /// </summary>
            public P_MTT_Tables_Detail_Change_INFO()
            {
                _pk_type = hs_network._e_packet_type.info;

                base.set(lcs_mtt.MTT_Tables_Detail_Change_INFO);

                datas = new System.Collections.Generic.List<lcs.P_MTT_Table_User_Change>();
            }
            /// <summary>
            /// Reads err_cd, tourNo, table_no, relay_gc_index and then datas; the four leading ints
            /// match P_MTT_Tables_Detail_RES, with the change list after them.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!hs_network.pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref tourNo, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref table_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_int<int>(ref relay_gc_index, buf_, ref idx_))
                {
                    return false;
                }
                if (!hs_network.pk_encoder.read_list<lcs.P_MTT_Table_User_Change>(ref datas, buf_, ref idx_))
                {
                    return false;
                }

                // Runs after read_list, so it also rejects an index that the list decode moved
                // past the buffer end.
                if (buf_.Length < idx_) { return false; }
                return true;
            }
            /// <summary>
            /// Appends the four ints and then every entry of datas through write_list; a false from
            /// any step stops the write at that point.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!hs_network.pk_encoder.write_int(buffer, (int)err_cd))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, tourNo))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, table_no))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_int(buffer, relay_gc_index))
                {
                    return false;
                }

                if (!hs_network.pk_encoder.write_list<lcs.P_MTT_Table_User_Change>(buffer,
                datas))
                {
                    return false;
                }

                return true;
            }
        }
    }
}
