/*
 * Defines the fixed-layout records carried inside network packets: user profiles in several
 * shapes, club and agent statistics, leaderboard rows, tournament summaries, prizes, buy-in costs,
 * user settings and location. Each record derives from hs_network.pk_encoder and marks itself as
 * pk_struct in its constructor. WriteContent appends the fields to an ArrayList, and ReadContent
 * takes them from a byte array in the same order through a shared index. Both stop at the first
 * helper that returns false and pass that false up. Each record also offers is_same, which in most
 * records compares every field with another instance.
 */
namespace RALVEREL
{
    /// <summary>
    /// Holds no state of its own; it only groups the record classes, which other code reaches by
    /// full name such as lcs_base.P_User_Data, the form used in every is_same signature.
    /// </summary>
    public class lcs_base
    {
        public lcs_base() { }
        /// <summary>
        /// Basic user profile: a numeric user_no, then user_id, a nickname, a country code and two
        /// image strings. It has no membership field, unlike P_Other_User_Data.
        /// </summary>
        public class P_User_Data : hs_network.pk_encoder
        {
            public long user_no;
            public string user_id;
            public string nickname;
            public string country_code;
            public string user_img;
            public string user_img_prev;
            /// <summary>
            /// Marks the object as a struct-type packet part and starts every string field as ""
            /// rather than null. A fresh object can then be written or compared without a null
            /// string field. user_no is left at its default of 0.
            /// </summary>
            public P_User_Data()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                user_id = "";
                nickname = "";
                country_code = "";
                user_img = "";
                user_img_prev = "";
            }
            /// <summary>
            /// Reads the fields in the exact order WriteContent writes them, and each read_* helper
            /// advances idx_ past what it consumed. The first helper that returns false ends the
            /// method with false, and the fields after that point keep the values they had.
            /// nickname goes through read_wstring while the other strings use read_string, so the
            /// sender must use the matching write call for each field or the reader falls out of
            /// step.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_long(ref user_no, buf_, ref idx_)) return false;
                if (false == read_string(ref user_id, buf_, ref idx_)) return false;
                if (false == read_wstring(ref nickname, buf_, ref idx_)) return false;
                if (false == read_string(ref country_code, buf_, ref idx_)) return false;
                if (false == read_string(ref user_img, buf_, ref idx_)) return false;
                if (false == read_string(ref user_img_prev, buf_, ref idx_)) return false;
                // Final bounds check on the shared index. With a 40-byte buffer, idx_ ending at 40
                // (all bytes used) or at 30 (bytes left over for a later record) returns true;
                // only an idx_ past 40 returns false.
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Appends the fields in the same order and with the same helper kinds (long, string,
            /// wide string) that ReadContent expects. Changing the order or the kind of any field
            /// here without changing ReadContent to match breaks decoding on the other side.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_long(buffer, user_no)) return false;
                if (false == write_string(buffer, user_id)) return false;
                if (false == write_wstring(buffer, nickname)) return false;
                if (false == write_string(buffer, country_code)) return false;
                if (false == write_string(buffer, user_img)) return false;
                if (false == write_string(buffer, user_img_prev)) return false;
                return true;
            }
            /// <summary>
            /// Returns false for a null argument and otherwise compares the six fields in
            /// declaration order, returning false at the first difference. The string comparisons
            /// use C# value equality, so two different string objects with the same characters
            /// count as equal, while "" and null do not.
            /// </summary>
            public bool is_same(ref lcs_base.P_User_Data rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (user_no != rh_.user_no) return false;
                if (user_id != rh_.user_id) return false;
                if (nickname != rh_.nickname) return false;
                if (country_code != rh_.country_code) return false;
                if (user_img != rh_.user_img) return false;
                if (user_img_prev != rh_.user_img_prev) return false;
                return true;
            }
        }
        /// <summary>
        /// Same profile as P_User_Data plus a membership value that sits on the wire between
        /// country_code and user_img. A reader built for P_User_Data cannot decode this layout,
        /// because the extra byte shifts every field after it.
        /// </summary>
        public class P_Other_User_Data : hs_network.pk_encoder
        {
            public long user_no;
            public string user_id;
            public string nickname;
            public string country_code;
            public _e_user_membership user_membership;
            public string user_img;
            public string user_img_prev;
            /// <summary>
            /// Same setup as P_User_Data: pk_struct type and empty strings. user_membership starts
            /// at the enum's zero value.
            /// </summary>
            public P_Other_User_Data()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                user_id = "";
                nickname = "";
                country_code = "";
                user_img = "";
                user_img_prev = "";
            }
            /// <summary>
            /// Same step-by-step read as P_User_Data, stopping at the first false. The membership
            /// enum is read by read_byte right after country_code, so the sender must put exactly
            /// one byte there.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_long(ref user_no, buf_, ref idx_)) return false;
                if (false == read_string(ref user_id, buf_, ref idx_)) return false;
                if (false == read_wstring(ref nickname, buf_, ref idx_)) return false;
                if (false == read_string(ref country_code, buf_, ref idx_)) return false;
                if (false == read_byte(ref user_membership, buf_, ref idx_)) return false;
                if (false == read_string(ref user_img, buf_, ref idx_)) return false;
                if (false == read_string(ref user_img_prev, buf_, ref idx_)) return false;
                // Succeeds only if the index has not moved past the end of the buffer. It may stop
                // short of the end when more data follows this record.
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Mirrors ReadContent field for field. The membership enum is cast to a byte, so only
            /// one byte of it reaches the wire.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_long(buffer, user_no)) return false;
                if (false == write_string(buffer, user_id)) return false;
                if (false == write_wstring(buffer, nickname)) return false;
                if (false == write_string(buffer, country_code)) return false;
                // The explicit (byte) cast keeps only the low eight bits of the enum value in an
                // unchecked context; a value of 300 would be sent as 44. Every membership value
                // that must survive the round trip has to fit in 0 to 255.
                if (false == write_byte(buffer, (byte)user_membership)) return false;
                if (false == write_string(buffer, user_img)) return false;
                if (false == write_string(buffer, user_img_prev)) return false;
                return true;
            }
            /// <summary>
            /// Null check, then every field including user_membership, returning false at the first
            /// mismatch.
            /// </summary>
            public bool is_same(ref lcs_base.P_Other_User_Data rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (user_no != rh_.user_no) return false;
                if (user_id != rh_.user_id) return false;
                if (nickname != rh_.nickname) return false;
                if (country_code != rh_.country_code) return false;
                if (user_membership != rh_.user_membership) return false;
                if (user_img != rh_.user_img) return false;
                if (user_img_prev != rh_.user_img_prev) return false;
                return true;
            }
        }
        /// <summary>
        /// User record without user_no: the layout starts straight at user_id and otherwise matches
        /// P_Other_User_Data. The two classes are not interchangeable on the wire, because the
        /// leading long is missing here.
        /// </summary>
        public class P_User_Data_A : hs_network.pk_encoder
        {
            public string user_id;
            public string nickname;
            public string country_code;
            public _e_user_membership user_membership;
            public string user_img;
            public string user_img_prev;
            public P_User_Data_A()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                user_id = "";
                nickname = "";
                country_code = "";
                user_img = "";
                user_img_prev = "";
            }
            /// <summary>
            /// The first read is the user_id string. Unlike the other user records there is no
            /// leading long to consume, so idx_ must already point at that string.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_string(ref user_id, buf_, ref idx_)) return false;
                if (false == read_wstring(ref nickname, buf_, ref idx_)) return false;
                if (false == read_string(ref country_code, buf_, ref idx_)) return false;
                if (false == read_byte(ref user_membership, buf_, ref idx_)) return false;
                if (false == read_string(ref user_img, buf_, ref idx_)) return false;
                if (false == read_string(ref user_img_prev, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Writes the same six fields ReadContent reads, starting with user_id and with the
            /// membership byte in fourth place.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_string(buffer, user_id)) return false;
                if (false == write_wstring(buffer, nickname)) return false;
                if (false == write_string(buffer, country_code)) return false;
                if (false == write_byte(buffer, (byte)user_membership)) return false;
                if (false == write_string(buffer, user_img)) return false;
                if (false == write_string(buffer, user_img_prev)) return false;
                return true;
            }
            /// <summary>
            /// Compares the six fields in order. With no user_no field, two records for different
            /// numeric users with identical text fields compare as equal.
            /// </summary>
            public bool is_same(ref lcs_base.P_User_Data_A rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (user_id != rh_.user_id) return false;
                if (nickname != rh_.nickname) return false;
                if (country_code != rh_.country_code) return false;
                if (user_membership != rh_.user_membership) return false;
                if (user_img != rh_.user_img) return false;
                if (user_img_prev != rh_.user_img_prev) return false;
                return true;
            }
        }
        /// <summary>
        /// Club member record: user_no, user_id, user_name as a wide string, a role string, country
        /// code, membership byte and two image strings, eight fields in all.
        /// </summary>
        public class P_CLUB_USER_DATA : hs_network.pk_encoder
        {
            public long user_no;
            public string user_id;
            public string user_name;
            public string role;
            public string country_code;
            public _e_user_membership user_membership;
            public string user_img;
            public string user_img_prev;
            /// <summary>
            /// Sets the struct packet type and empties all six string fields, role included.
            /// </summary>
            public P_CLUB_USER_DATA()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                user_id = "";
                user_name = "";
                role = "";
                country_code = "";
                user_img = "";
                user_img_prev = "";
            }
            /// <summary>
            /// Reads in the order long, string, wide string, string, string, byte, string, string.
            /// Any change to this sequence must be made in WriteContent as well.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_long(ref user_no, buf_, ref idx_)) return false;
                if (false == read_string(ref user_id, buf_, ref idx_)) return false;
                if (false == read_wstring(ref user_name, buf_, ref idx_)) return false;
                if (false == read_string(ref role, buf_, ref idx_)) return false;
                if (false == read_string(ref country_code, buf_, ref idx_)) return false;
                if (false == read_byte(ref user_membership, buf_, ref idx_)) return false;
                if (false == read_string(ref user_img, buf_, ref idx_)) return false;
                if (false == read_string(ref user_img_prev, buf_, ref idx_)) return false;
                // Same closing check as the other records: the index may stop at or before the
                // buffer's end, but not past it.
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// The write order matches ReadContent exactly. role and country_code are two narrow
            /// strings written next to each other, so swapping them would still decode without
            /// error but would put each value in the wrong field.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_long(buffer, user_no)) return false;
                if (false == write_string(buffer, user_id)) return false;
                if (false == write_wstring(buffer, user_name)) return false;
                if (false == write_string(buffer, role)) return false;
                if (false == write_string(buffer, country_code)) return false;
                if (false == write_byte(buffer, (byte)user_membership)) return false;
                if (false == write_string(buffer, user_img)) return false;
                if (false == write_string(buffer, user_img_prev)) return false;
                return true;
            }
            /// <summary>
            /// Null check, then all eight fields, returning false on the first difference.
            /// </summary>
            public bool is_same(ref lcs_base.P_CLUB_USER_DATA rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (user_no != rh_.user_no) return false;
                if (user_id != rh_.user_id) return false;
                if (user_name != rh_.user_name) return false;
                if (role != rh_.role) return false;
                if (country_code != rh_.country_code) return false;
                if (user_membership != rh_.user_membership) return false;
                if (user_img != rh_.user_img) return false;
                if (user_img_prev != rh_.user_img_prev) return false;
                return true;
            }
        }
        /// <summary>
        /// Club statistics: a 32-bit hand count followed by four 64-bit amounts. There are no
        /// strings, so the constructor only sets the packet type and every number starts at 0.
        /// </summary>
        public class _s_club_statistics : hs_network.pk_encoder
        {
            public int hands;
            public long rake_fee;
            public long winnings;
            public long send_out;
            public long claim_back;
            public _s_club_statistics()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
            }
            /// <summary>
            /// Reads one int then four longs in fixed order. The amounts are independent fields;
            /// nothing here derives one from another or checks them against each other.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref hands, buf_, ref idx_)) return false;
                if (false == read_long(ref rake_fee, buf_, ref idx_)) return false;
                if (false == read_long(ref winnings, buf_, ref idx_)) return false;
                if (false == read_long(ref send_out, buf_, ref idx_)) return false;
                if (false == read_long(ref claim_back, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Writes hands as an int and the four amounts as longs. A hand count above
            /// int.MaxValue cannot be represented in this field.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, hands)) return false;
                if (false == write_long(buffer, rake_fee)) return false;
                if (false == write_long(buffer, winnings)) return false;
                if (false == write_long(buffer, send_out)) return false;
                if (false == write_long(buffer, claim_back)) return false;
                return true;
            }
            /// <summary>
            /// Returns true only when the argument is non-null and all five numbers match.
            /// </summary>
            public bool is_same(ref lcs_base._s_club_statistics rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (hands != rh_.hands) return false;
                if (rake_fee != rh_.rake_fee) return false;
                if (winnings != rh_.winnings) return false;
                if (send_out != rh_.send_out) return false;
                if (claim_back != rh_.claim_back) return false;
                return true;
            }
        }
        /// <summary>
        /// Club member view without user_no: it starts at user_id and otherwise has the same field
        /// order and kinds as P_CLUB_USER_DATA.
        /// </summary>
        public class P_CLUB_VIEW_USER_DATA : hs_network.pk_encoder
        {
            public string user_id;
            public string user_name;
            public string role;
            public string country_code;
            public _e_user_membership user_membership;
            public string user_img;
            public string user_img_prev;
            public P_CLUB_VIEW_USER_DATA()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                user_id = "";
                user_name = "";
                role = "";
                country_code = "";
                user_img = "";
                user_img_prev = "";
            }
            /// <summary>
            /// Reads seven fields starting at a narrow string, then user_name as a wide string.
            /// idx_ must point at user_id when this is called.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_string(ref user_id, buf_, ref idx_)) return false;
                if (false == read_wstring(ref user_name, buf_, ref idx_)) return false;
                if (false == read_string(ref role, buf_, ref idx_)) return false;
                if (false == read_string(ref country_code, buf_, ref idx_)) return false;
                if (false == read_byte(ref user_membership, buf_, ref idx_)) return false;
                if (false == read_string(ref user_img, buf_, ref idx_)) return false;
                if (false == read_string(ref user_img_prev, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Writes the seven fields in the order ReadContent expects.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_string(buffer, user_id)) return false;
                if (false == write_wstring(buffer, user_name)) return false;
                if (false == write_string(buffer, role)) return false;
                if (false == write_string(buffer, country_code)) return false;
                if (false == write_byte(buffer, (byte)user_membership)) return false;
                if (false == write_string(buffer, user_img)) return false;
                if (false == write_string(buffer, user_img_prev)) return false;
                return true;
            }
            /// <summary>
            /// Compares the seven fields one by one, with the same null and string rules as the
            /// other records.
            /// </summary>
            public bool is_same(ref lcs_base.P_CLUB_VIEW_USER_DATA rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (user_id != rh_.user_id) return false;
                if (user_name != rh_.user_name) return false;
                if (role != rh_.role) return false;
                if (country_code != rh_.country_code) return false;
                if (user_membership != rh_.user_membership) return false;
                if (user_img != rh_.user_img) return false;
                if (user_img_prev != rh_.user_img_prev) return false;
                return true;
            }
        }
        /// <summary>
        /// Tournament buy-in cost held as two separate longs. No total is computed here; a caller
        /// that needs the sum must add buyin and fee itself.
        /// </summary>
        public class P_MTT_Buyin_Cost : hs_network.pk_encoder
        {
            public long buyin;
            public long fee;
            public P_MTT_Buyin_Cost()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
            }
            /// <summary>
            /// Reads exactly two longs in the order buyin then fee, failing if either read fails or
            /// the index runs past the buffer.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_long(ref buyin, buf_, ref idx_)) return false;
                if (false == read_long(ref fee, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Writes buyin before fee; ReadContent depends on that order.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_long(buffer, buyin)) return false;
                if (false == write_long(buffer, fee)) return false;
                return true;
            }
            /// <summary>
            /// Equal only when both amounts match.
            /// </summary>
            public bool is_same(ref lcs_base.P_MTT_Buyin_Cost rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (buyin != rh_.buyin) return false;
                if (fee != rh_.fee) return false;
                return true;
            }
        }
        /// <summary>
        /// One prize entry: a currency kind, an amount and a currency symbol. Both enums travel as
        /// single bytes on either side of the long amount.
        /// </summary>
        public class P_MTT_Multi_Pirze : hs_network.pk_encoder
        {
            public _e_currency ty;
            public long amount;
            public _e_currency_symbol curr_symbol;
            public P_MTT_Multi_Pirze()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
            }
            /// <summary>
            /// Reads byte, long, byte. The two enums are read into their own fields with no check
            /// that the symbol fits the currency kind.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_byte(ref ty, buf_, ref idx_)) return false;
                if (false == read_long(ref amount, buf_, ref idx_)) return false;
                if (false == read_byte(ref curr_symbol, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Both enum casts to byte keep only their low eight bits, so enum values above 255
            /// would not round-trip.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_byte(buffer, (byte)ty)) return false;
                if (false == write_long(buffer, amount)) return false;
                if (false == write_byte(buffer, (byte)curr_symbol)) return false;
                return true;
            }
            /// <summary>
            /// Compares currency kind, amount and symbol.
            /// </summary>
            public bool is_same(ref lcs_base.P_MTT_Multi_Pirze rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (ty != rh_.ty) return false;
                if (amount != rh_.amount) return false;
                if (curr_symbol != rh_.curr_symbol) return false;
                return true;
            }
        }
        /// <summary>
        /// A single user setting as a key/value pair: a setting type sent as an unsigned 16-bit
        /// value and a value kept as a string whatever the setting is.
        /// </summary>
        public class P_User_Config : hs_network.pk_encoder
        {
            public _e_user_config conf_ty;
            public string value;
            /// <summary>
            /// Starts value as "" so a new setting has a non-null value.
            /// </summary>
            public P_User_Config()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                value = "";
            }
            /// <summary>
            /// The setting type is read with read_ushort, so its wire range is 0 to 65535. The
            /// value follows as a narrow string.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_ushort(ref conf_ty, buf_, ref idx_)) return false;
                if (false == read_string(ref value, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Casting conf_ty to ushort keeps only the low 16 bits of the enum value, so only
            /// values in 0 to 65535 survive the trip.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_ushort(buffer, (ushort)conf_ty)) return false;
                if (false == write_string(buffer, value)) return false;
                return true;
            }
            /// <summary>
            /// Equal when both the setting type and the value string match.
            /// </summary>
            public bool is_same(ref lcs_base.P_User_Config rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (conf_ty != rh_.conf_ty) return false;
                if (value != rh_.value) return false;
                return true;
            }
        }
        /// <summary>
        /// Location record: a one-byte location kind followed by latitude and longitude as doubles.
        /// There are no strings, so the constructor only sets the packet type and both coordinates
        /// start at 0.0.
        /// </summary>
        public class P_Gps_info : hs_network.pk_encoder
        {
            public _e_gps gpsTy;
            public double latitude;
            public double longitude;
            public P_Gps_info()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
            }
            /// <summary>
            /// Reads the kind byte and then the two doubles in latitude, longitude order. No range
            /// check is applied to the coordinates here.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_byte(ref gpsTy, buf_, ref idx_)) return false;
                if (false == read_double(ref latitude, buf_, ref idx_)) return false;
                if (false == read_double(ref longitude, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Writes latitude before longitude; swapping these two lines would still decode
            /// without error but would put each coordinate in the other's field.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_byte(buffer, (byte)gpsTy)) return false;
                if (false == write_double(buffer, latitude)) return false;
                if (false == write_double(buffer, longitude)) return false;
                return true;
            }
            /// <summary>
            /// The coordinates are compared with !=, so by the IEEE rules a NaN latitude or
            /// longitude never equals anything, even another NaN, and two such records compare as
            /// different.
            /// </summary>
            public bool is_same(ref lcs_base.P_Gps_info rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (gpsTy != rh_.gpsTy) return false;
                if (latitude != rh_.latitude) return false;
                if (longitude != rh_.longitude) return false;
                return true;
            }
        }
        /// <summary>
        /// Summary row for an open tournament: a ushort-sized si_no, a tour number, a wide-string
        /// name, a colour string, a start time, buy-in text, three tournament enums and a private
        /// flag.
        /// </summary>
        public class _s_open_tour_base : hs_network.pk_encoder
        {
            public _e_si_no si_no;
            public int tour_no;
            public string name;
            public string name_color;
            public long time_start;
            public string buyin_txt;
            public RALVEREL.tour._e_satellite_group satellite_group;
            public RALVEREL.tour._e_satellite_stage satellite_stage;
            public RALVEREL.tour._e_multiday_step multiday_step;
            public bool private_yn;
            /// <summary>
            /// Empties the three string fields; the enums, numbers and private_yn start at their
            /// defaults.
            /// </summary>
            public _s_open_tour_base()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                name = "";
                name_color = "";
                buyin_txt = "";
            }
            /// <summary>
            /// Ten reads in a fixed order. read_time fills the long time_start and read_bool fills
            /// private_yn, so the sender must use write_time and write_bool at the same positions.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_ushort(ref si_no, buf_, ref idx_)) return false;
                if (false == read_int(ref tour_no, buf_, ref idx_)) return false;
                if (false == read_wstring(ref name, buf_, ref idx_)) return false;
                if (false == read_string(ref name_color, buf_, ref idx_)) return false;
                if (false == read_time(ref time_start, buf_, ref idx_)) return false;
                if (false == read_string(ref buyin_txt, buf_, ref idx_)) return false;
                if (false == read_byte(ref satellite_group, buf_, ref idx_)) return false;
                if (false == read_byte(ref satellite_stage, buf_, ref idx_)) return false;
                if (false == read_byte(ref multiday_step, buf_, ref idx_)) return false;
                if (false == read_bool(ref private_yn, buf_, ref idx_)) return false;
                // The index check allows bytes to remain after private_yn, so this record can be
                // followed by more data in the same buffer.
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Mirrors ReadContent. The three tournament enums are narrowed to bytes and si_no to a
            /// ushort, which limits their wire ranges to 0 to 255 and 0 to 65535.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_ushort(buffer, (ushort)si_no)) return false;
                if (false == write_int(buffer, tour_no)) return false;
                if (false == write_wstring(buffer, name)) return false;
                if (false == write_string(buffer, name_color)) return false;
                if (false == write_time(buffer, time_start)) return false;
                if (false == write_string(buffer, buyin_txt)) return false;
                if (false == write_byte(buffer, (byte)satellite_group)) return false;
                if (false == write_byte(buffer, (byte)satellite_stage)) return false;
                if (false == write_byte(buffer, (byte)multiday_step)) return false;
                if (false == write_bool(buffer, private_yn)) return false;
                return true;
            }
            /// <summary>
            /// Compares all ten fields in declaration order, returning false at the first
            /// difference.
            /// </summary>
            public bool is_same(ref lcs_base._s_open_tour_base rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (si_no != rh_.si_no) return false;
                if (tour_no != rh_.tour_no) return false;
                if (name != rh_.name) return false;
                if (name_color != rh_.name_color) return false;
                if (time_start != rh_.time_start) return false;
                if (buyin_txt != rh_.buyin_txt) return false;
                if (satellite_group != rh_.satellite_group) return false;
                if (satellite_stage != rh_.satellite_stage) return false;
                if (multiday_step != rh_.multiday_step) return false;
                if (private_yn != rh_.private_yn) return false;
                return true;
            }
        }
        /// <summary>
        /// One reward row of a club leaderboard: rank, currency kind, amount and a wide-string
        /// description.
        /// </summary>
        public class P_Club_TLB_Reward : hs_network.pk_encoder
        {
            public int rank;
            public _e_currency reward_ty;
            public long reward_amount;
            public string reward_txt;
            public P_Club_TLB_Reward()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                reward_txt = "";
            }
            /// <summary>
            /// Reads int, byte, long, wide string. reward_txt is last, so a read failure there
            /// still leaves rank, reward type and amount already consumed.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref rank, buf_, ref idx_)) return false;
                if (false == read_byte(ref reward_ty, buf_, ref idx_)) return false;
                if (false == read_long(ref reward_amount, buf_, ref idx_)) return false;
                if (false == read_wstring(ref reward_txt, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Writes the four fields in the order ReadContent expects.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, rank)) return false;
                if (false == write_byte(buffer, (byte)reward_ty)) return false;
                if (false == write_long(buffer, reward_amount)) return false;
                if (false == write_wstring(buffer, reward_txt)) return false;
                return true;
            }
            /// <summary>
            /// Equal when rank, type, amount and text all match.
            /// </summary>
            public bool is_same(ref lcs_base.P_Club_TLB_Reward rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (rank != rh_.rank) return false;
                if (reward_ty != rh_.reward_ty) return false;
                if (reward_amount != rh_.reward_amount) return false;
                if (reward_txt != rh_.reward_txt) return false;
                return true;
            }
        }
        /// <summary>
        /// The caller's own leaderboard entry: a rank, a long point total, the reward fields of
        /// P_Club_TLB_Reward and a final membership-enum reward grade.
        /// </summary>
        public class P_Club_TLB_My_Rank : hs_network.pk_encoder
        {
            public int rank;
            public long lb_point;
            public _e_currency reward_ty;
            public long reward_amount;
            public string reward_txt;
            public _e_user_membership reward_grade;
            public P_Club_TLB_My_Rank()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                reward_txt = "";
            }
            /// <summary>
            /// The order is int, long, byte, long, wide string, byte. The grade is the last field
            /// and is read as a single byte.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref rank, buf_, ref idx_)) return false;
                if (false == read_long(ref lb_point, buf_, ref idx_)) return false;
                if (false == read_byte(ref reward_ty, buf_, ref idx_)) return false;
                if (false == read_long(ref reward_amount, buf_, ref idx_)) return false;
                if (false == read_wstring(ref reward_txt, buf_, ref idx_)) return false;
                if (false == read_byte(ref reward_grade, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Writes the same six fields, casting both enums to a byte each.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, rank)) return false;
                if (false == write_long(buffer, lb_point)) return false;
                if (false == write_byte(buffer, (byte)reward_ty)) return false;
                if (false == write_long(buffer, reward_amount)) return false;
                if (false == write_wstring(buffer, reward_txt)) return false;
                if (false == write_byte(buffer, (byte)reward_grade)) return false;
                return true;
            }
            /// <summary>
            /// Compares all six fields, the point total and grade included.
            /// </summary>
            public bool is_same(ref lcs_base.P_Club_TLB_My_Rank rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (rank != rh_.rank) return false;
                if (lb_point != rh_.lb_point) return false;
                if (reward_ty != rh_.reward_ty) return false;
                if (reward_amount != rh_.reward_amount) return false;
                if (reward_txt != rh_.reward_txt) return false;
                if (reward_grade != rh_.reward_grade) return false;
                return true;
            }
        }
        /// <summary>
        /// One leaderboard row for any entry: adds two wide strings, club name and nickname,
        /// between rank and point total, then the same reward fields as P_Club_TLB_My_Rank.
        /// </summary>
        public class P_Club_TLB_Rank : hs_network.pk_encoder
        {
            public int rank;
            public string club_name;
            public string nickname;
            public long lb_point;
            public _e_currency reward_ty;
            public long reward_amount;
            public string reward_txt;
            public _e_user_membership reward_grade;
            /// <summary>
            /// Empties all three string fields so a new row has no null text.
            /// </summary>
            public P_Club_TLB_Rank()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                club_name = "";
                nickname = "";
                reward_txt = "";
            }
            /// <summary>
            /// Eight reads. The two names come straight after rank, so the point total and reward
            /// fields are only reached once both wide strings decode.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref rank, buf_, ref idx_)) return false;
                if (false == read_wstring(ref club_name, buf_, ref idx_)) return false;
                if (false == read_wstring(ref nickname, buf_, ref idx_)) return false;
                if (false == read_long(ref lb_point, buf_, ref idx_)) return false;
                if (false == read_byte(ref reward_ty, buf_, ref idx_)) return false;
                if (false == read_long(ref reward_amount, buf_, ref idx_)) return false;
                if (false == read_wstring(ref reward_txt, buf_, ref idx_)) return false;
                if (false == read_byte(ref reward_grade, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Keeps the same eight-step order. Adding a field in the middle needs a matching
            /// change to ReadContent and to whatever reads these rows on the other side.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, rank)) return false;
                if (false == write_wstring(buffer, club_name)) return false;
                if (false == write_wstring(buffer, nickname)) return false;
                if (false == write_long(buffer, lb_point)) return false;
                if (false == write_byte(buffer, (byte)reward_ty)) return false;
                if (false == write_long(buffer, reward_amount)) return false;
                if (false == write_wstring(buffer, reward_txt)) return false;
                if (false == write_byte(buffer, (byte)reward_grade)) return false;
                return true;
            }
            /// <summary>
            /// Compares all eight fields, returning false at the first difference.
            /// </summary>
            public bool is_same(ref lcs_base.P_Club_TLB_Rank rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (rank != rh_.rank) return false;
                if (club_name != rh_.club_name) return false;
                if (nickname != rh_.nickname) return false;
                if (lb_point != rh_.lb_point) return false;
                if (reward_ty != rh_.reward_ty) return false;
                if (reward_amount != rh_.reward_amount) return false;
                if (reward_txt != rh_.reward_txt) return false;
                if (reward_grade != rh_.reward_grade) return false;
                return true;
            }
        }
        /// <summary>
        /// A prize for a rank: currency kind as a byte, an amount and a wide-string name.
        /// </summary>
        public class P_Rank_Prize : hs_network.pk_encoder
        {
            public _e_currency ty;
            public long amount;
            public string name;
            public P_Rank_Prize()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                name = "";
            }
            /// <summary>
            /// Reads byte, long, wide string in that order and fails at the first helper that
            /// returns false.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_byte(ref ty, buf_, ref idx_)) return false;
                if (false == read_long(ref amount, buf_, ref idx_)) return false;
                if (false == read_wstring(ref name, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Writes the three fields in the order ReadContent expects.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_byte(buffer, (byte)ty)) return false;
                if (false == write_long(buffer, amount)) return false;
                if (false == write_wstring(buffer, name)) return false;
                return true;
            }
            /// <summary>
            /// Equal when kind, amount and name all match.
            /// </summary>
            public bool is_same(ref lcs_base.P_Rank_Prize rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (ty != rh_.ty) return false;
                if (amount != rh_.amount) return false;
                if (name != rh_.name) return false;
                return true;
            }
        }
        /// <summary>
        /// Agent statistics held as three parallel lists of longs for hands, rake fees and
        /// winnings. Nothing in this class ties the three list lengths together.
        /// </summary>
        public class _s_agent_statistics : hs_network.pk_encoder
        {
            public System.Collections.Generic.List<long> hands_list;
            public System.Collections.Generic.List<long> rake_fee_list;
            public System.Collections.Generic.List<long> winnings_list;
            /// <summary>
            /// Creates all three lists up front, so a fresh object has empty lists rather than null
            /// ones and can be written at once.
            /// </summary>
            public _s_agent_statistics()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                this.hands_list = new System.Collections.Generic.List<long>();
                this.rake_fee_list = new System.Collections.Generic.List<long>();
                this.winnings_list = new System.Collections.Generic.List<long>();
            }
            /// <summary>
            /// Reads the three lists one after another through read_longs, passing each field by
            /// ref, in the order hands, rake fee, winnings.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_longs(ref hands_list, buf_, ref idx_)) return false;
                if (false == read_longs(ref rake_fee_list, buf_, ref idx_)) return false;
                if (false == read_longs(ref winnings_list, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Writes the three lists in the same order ReadContent reads them.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_longs(buffer, hands_list)) return false;
                if (false == write_longs(buffer, rake_fee_list)) return false;
                if (false == write_longs(buffer, winnings_list)) return false;
                return true;
            }
            public bool is_same(ref lcs_base._s_agent_statistics rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                return true;
            }
        }

        /// <summary>
        /// Extra data for a later day of a multi-day tournament: a start time read and written
        /// through the time helpers, and the blind level the day ends at.
        /// </summary>
        public class P_Multiday_Day2_More : hs_network.pk_encoder
        {
            public long start_dt;
            public int end_blind_level;
            public P_Multiday_Day2_More()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
            }
            /// <summary>
            /// Reads the time first and then the int level; a sender must use write_time and
            /// write_int in that order.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_time(ref start_dt, buf_, ref idx_)) return false;
                if (false == read_int(ref end_blind_level, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Writes start_dt through write_time and then end_blind_level as an int.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_time(buffer, start_dt)) return false;
                if (false == write_int(buffer, end_blind_level)) return false;
                return true;
            }
            /// <summary>
            /// Equal when both the start time and the end blind level match.
            /// </summary>
            public bool is_same(ref lcs_base.P_Multiday_Day2_More rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (start_dt != rh_.start_dt) return false;
                if (end_blind_level != rh_.end_blind_level) return false;
                return true;
            }
        }


    }
}
