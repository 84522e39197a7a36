/*
 * Defines the request, response and notification packets nested in lcs_mtt for ending a
 * tables-detail view, redeeming an amount, live tournament registration and cancellation, ticket
 * listing and opening the live tournament list. Each class derives from pk_encoder, and its
 * constructor sets _pk_type to req, res or info and passes the matching lcs_mtt message identifier
 * to set. WriteContent appends fields to an ArrayList in a fixed order, and ReadContent pulls them
 * from a byte array in that same order, moving the shared index idx_ forward by ref. Most
 * responses begin with an err_cd enum carried as an int. Each is_same compares the listed fields
 * one by one.
 */
#define _USE_UNITY_UI_
using System.Collections;
using System.Collections.Generic;

using hs_network;

namespace RALVEREL
{
    public partial class lcs_mtt
    {
        /// <summary>
        /// P_MTT_Tables_Detail_Change_INFO : NOTI
        /// </summary>
        public partial class P_MTT_Tables_Detail_Change_INFO : pk_encoder
        {
            /// <summary>
            /// Returns true only when rh_ is non-null and err_cd, tourNo, table_no and
            /// relay_gc_index all match. The first mismatch ends the comparison.
            /// </summary>
            public bool is_same(ref P_MTT_Tables_Detail_Change_INFO rh_, bool eable_list_ = false)
            {
                // The null check must come first, because every later line reads a field from rh_.
                if (rh_ == null) return false;
                if (this.err_cd != rh_.err_cd) return false;
                if (this.tourNo != rh_.tourNo) return false;
                if (this.table_no != rh_.table_no) return false;
                // relay_gc_index is the last field compared, so two notices that differ only here
                // are still reported as different.
                if (this.relay_gc_index != rh_.relay_gc_index) return false;
                return true;
            }
        } // public class P_MTT_Tables_Detail_Change_INFO : pk_encoder

        /// <summary>
        /// P_MTT_Tables_Detail_End_REQ : REQ
        /// </summary>
        public class P_MTT_Tables_Detail_End_REQ : pk_encoder
        {
            /// <summary>
            /// tour_no goes on the wire first and table_no second. ReadContent and WriteContent
            /// both depend on this order.
            /// </summary>
            public int tour_no;
            public int table_no;
            /// <summary>
            /// Tags the instance as a request and binds it to the MTT_Tables_Detail_End_REQ
            /// identifier through set. A new packet class that copies this pattern needs its own
            /// identifier here.
            /// </summary>
            public P_MTT_Tables_Detail_End_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.MTT_Tables_Detail_End_REQ);
            }
        
            /// <summary>
            /// Reads tour_no and then table_no, each read moving idx_ forward. Any failed read
            /// returns false at once, and fields read before the failure keep what was stored in
            /// them.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int<int>(ref tour_no, buf_, ref idx_)) return false;
                if (!pk_encoder.read_int<int>(ref table_no, buf_, ref idx_)) return false;

                // This final check rejects a read whose index ended past the end of the buffer.
                // For example, idx_ ending at 9 in an 8-byte buffer returns false, while idx_
                // ending exactly at 8 is accepted.
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Must write fields in exactly the order ReadContent reads them. Swapping two writes
            /// would still encode, but the receiver would decode each value into the other field.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_int(buffer, tour_no)) return false;
                if (!pk_encoder.write_int(buffer, table_no)) return false;

                return true;
            }
            /// <summary>
            /// Two requests are equal when both tour_no and table_no match. A null rh_ is never
            /// equal.
            /// </summary>
            public bool is_same(ref P_MTT_Tables_Detail_End_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.tour_no != rh_.tour_no) return false;
                if (this.table_no != rh_.table_no) return false;
                return true;
            }
        } // public class P_MTT_Tables_Detail_End_REQ : pk_encoder

        /// <summary>
        /// P_MTT_Tables_Detail_End_RES : RES
        /// </summary>
        public class P_MTT_Tables_Detail_End_RES : pk_encoder
        {
            /// <summary>
            /// err_cd is an ls._e_err_t enum, and it travels on the wire as an int.
            /// </summary>
            public ls._e_err_t err_cd;
            public int tour_no;
            public int table_no;
            /// <summary>
            /// Tags the instance as a response and binds it to the MTT_Tables_Detail_End_RES
            /// identifier through set.
            /// </summary>
            public P_MTT_Tables_Detail_End_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.MTT_Tables_Detail_End_RES);
            }
        
            /// <summary>
            /// Layout is err_cd, tour_no, table_no. This is the request's two ints with the error
            /// code placed in front.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The generic read_int with the enum type argument decodes the status directly
                // into err_cd, which matches the int cast used by WriteContent.
                if (!pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!pk_encoder.read_int<int>(ref tour_no, buf_, ref idx_)) return false;
                if (!pk_encoder.read_int<int>(ref table_no, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                // The enum is cast to int before writing so that it uses the same integer encoding
                // ReadContent expects.
                if (!pk_encoder.write_int(buffer, (int)err_cd)) return false;
                if (!pk_encoder.write_int(buffer, tour_no)) return false;
                if (!pk_encoder.write_int(buffer, table_no)) return false;

                return true;
            }
            /// <summary>
            /// Compares the status and both identifiers. A different err_cd alone is enough to make
            /// two responses unequal.
            /// </summary>
            public bool is_same(ref P_MTT_Tables_Detail_End_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.err_cd != rh_.err_cd) return false;
                if (this.tour_no != rh_.tour_no) return false;
                if (this.table_no != rh_.table_no) return false;
                return true;
            }
        } // public class P_MTT_Tables_Detail_End_RES : pk_encoder

        /// <summary>
        /// P_Live_Tour_Redeem_Amazon_REQ : REQ
        /// </summary>
        public class P_Live_Tour_Redeem_Amazon_REQ : pk_encoder
        {
            /// <summary>
            /// email is encoded with the narrow string routines, write_string and read_string, not
            /// the wide ones.
            /// </summary>
            public string email;
            /// <summary>
            /// tdollar_amount is a long and follows email on the wire.
            /// </summary>
            public long tdollar_amount;
            public P_Live_Tour_Redeem_Amazon_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.Live_Tour_Redeem_Amazon_REQ);
                // Starts email as an empty string rather than null, so two freshly built requests
                // compare equal in is_same.
                this.email = "";                
            }
        
            /// <summary>
            /// Reads email first, then tdollar_amount. A failed string read stops decoding before
            /// the long is touched.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_string(ref email, buf_, ref idx_)) return false;
                if (!pk_encoder.read_long(ref tdollar_amount, buf_, ref idx_)) return false;
                               
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Mirrors ReadContent: narrow string, then long.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_string(buffer, email)) return false;
                if (!pk_encoder.write_long(buffer, tdollar_amount)) return false;               

                return true;
            }
            /// <summary>
            /// Equality needs both the email text and tdollar_amount to match. The comparison uses
            /// the string operator, so it compares content, not references.
            /// </summary>
            public bool is_same(ref P_Live_Tour_Redeem_Amazon_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.email != rh_.email) return false;
                if (this.tdollar_amount != rh_.tdollar_amount) return false;                
                return true;
            }
        } // public class P_Live_Tour_Redeem_Amazon_REQ : pk_encoder

        /// <summary>
        /// P_Live_Tour_Redeem_Amazon_RES : RES
        /// </summary>
        public class P_Live_Tour_Redeem_Amazon_RES : pk_encoder
        {
            /// <summary>
            /// Response layout is err_cd, email, tdollar_amount, tdollar. The next redemption
            /// response places email last instead.
            /// </summary>
            public ls._e_err_t err_cd;
            public string email;
            public long tdollar_amount;
            /// <summary>
            /// tdollar is a separate long from tdollar_amount and is written after it. The two must
            /// not be swapped between reader and writer.
            /// </summary>
            public long tdollar;
            public P_Live_Tour_Redeem_Amazon_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.Live_Tour_Redeem_Amazon_RES);
                // Empty-string default keeps email non-null on a fresh response.
                this.email = "";              
            }
        
            /// <summary>
            /// Decodes four fields in the order err_cd (as an int), email, tdollar_amount and
            /// tdollar. Stops at the first failed read.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!pk_encoder.read_string(ref email, buf_, ref idx_)) return false;
                if (!pk_encoder.read_long(ref tdollar_amount, buf_, ref idx_)) return false;
                if (!pk_encoder.read_long(ref tdollar, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes the same four fields in the same order, casting err_cd to int.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_int(buffer, (int)err_cd)) return false;
                if (!pk_encoder.write_string(buffer, email)) return false;
                if (!pk_encoder.write_long(buffer, tdollar_amount)) return false;
                if (!pk_encoder.write_long(buffer, tdollar)) return false;

                return true;
            }
            /// <summary>
            /// All four fields must match for two responses to count as equal.
            /// </summary>
            public bool is_same(ref P_Live_Tour_Redeem_Amazon_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.err_cd != rh_.err_cd) return false;
                if (this.email != rh_.email) return false;
                if (this.tdollar_amount != rh_.tdollar_amount) return false;
                if (this.tdollar != rh_.tdollar) return false;
                return true;
            }
        } // public class P_Live_Tour_Redeem_Amazon_RES : pk_encoder



        /// <summary>
        /// P_Live_Tour_Redeem_Luxonpay_REQ : REQ
        /// </summary>
        public class P_Live_Tour_Redeem_Luxonpay_REQ : pk_encoder
        {            
            /// <summary>
            /// This request carries only one long, tdollar_amount, with no string field.
            /// </summary>
            public long tdollar_amount;
            /// <summary>
            /// Only the packet type and identifier are set. There are no strings to initialise.
            /// </summary>
            public P_Live_Tour_Redeem_Luxonpay_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.Live_Tour_Redeem_Luxonpay_REQ);                
            }
           
            /// <summary>
            /// Reads the single long, then applies the buffer-end check.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_long(ref tdollar_amount, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes the single long. The body has no other content.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_long(buffer, tdollar_amount)) return false;

                return true;
            }
            /// <summary>
            /// Equal when tdollar_amount matches and rh_ is non-null.
            /// </summary>
            public bool is_same(ref P_Live_Tour_Redeem_Luxonpay_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.tdollar_amount != rh_.tdollar_amount) return false;
                return true;
            }
        } // public class P_Live_Tour_Redeem_Luxonpay_REQ : pk_encoder

        /// <summary>
        /// P_Live_Tour_Redeem_Luxonpay_RES : RES
        /// </summary>
        public class P_Live_Tour_Redeem_Luxonpay_RES : pk_encoder
        {
            /// <summary>
            /// The order here differs from the other redemption response: err_cd, tdollar_amount,
            /// tdollar, and email last. The two classes cannot share decoding code without
            /// reordering.
            /// </summary>
            public ls._e_err_t err_cd;
            public long tdollar_amount;
            public long tdollar;
            public string email;
            public P_Live_Tour_Redeem_Luxonpay_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.Live_Tour_Redeem_Luxonpay_RES);
                // Starts email empty so a new response never holds a null string.
                this.email = "";
            }
          
            /// <summary>
            /// Reads err_cd, the two longs, then the narrow email string. Any failure returns false
            /// immediately.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!pk_encoder.read_long(ref tdollar_amount, buf_, ref idx_)) return false;
                if (!pk_encoder.read_long(ref tdollar, buf_, ref idx_)) return false;
                if (!pk_encoder.read_string(ref email, buf_, ref idx_)) return false;


                // The buffer-end check runs only after all four reads succeed.
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes in the same order as ReadContent, with email last.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_int(buffer, (int)err_cd)) return false;
                if (!pk_encoder.write_long(buffer, tdollar_amount)) return false;
                if (!pk_encoder.write_long(buffer, tdollar)) return false;
                if (!pk_encoder.write_string(buffer, email)) return false;

                return true;
            }
            /// <summary>
            /// Compares status, both longs and email.
            /// </summary>
            public bool is_same(ref P_Live_Tour_Redeem_Luxonpay_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.err_cd != rh_.err_cd) return false;
                if (this.tdollar_amount != rh_.tdollar_amount) return false;
                if (this.tdollar != rh_.tdollar) return false;
                if (this.email != rh_.email) return false;
                return true;
            }
        } // public class P_Live_Tour_Redeem_Luxonpay_RES : pk_encoder

        /// <summary>
        /// P_Live_Tour_Luxonpay_Autho_INFO : INFO
        /// </summary>
        public class P_Live_Tour_Luxonpay_Autho_INFO : pk_encoder
        {
            /// <summary>
            /// The body of this info packet is a single byte, nothing. It is still read and
            /// written, so the message always has one byte of content.
            /// </summary>
            public byte nothing;
            /// <summary>
            /// Uses _e_packet_type.info rather than req or res, marking this as a one-way notice.
            /// </summary>
            public P_Live_Tour_Luxonpay_Autho_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(lcs_mtt.Live_Tour_Luxonpay_Autho_INFO);              
            }
        
            /// <summary>
            /// Reads the one byte, then checks the index did not pass the buffer end.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {                
                if (!pk_encoder.read_byte(ref nothing, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes the single byte. A receiver expecting an empty body would read one byte too
            /// few.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_byte(buffer, nothing)) return false;

                return true;
            }
            /// <summary>
            /// Two notices are equal only when their single byte values match.
            /// </summary>
            public bool is_same(ref P_Live_Tour_Luxonpay_Autho_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.nothing != rh_.nothing) return false;
                return true;
            }
        } // public class P_Live_Tour_Luxonpay_Autho_INFO : pk_encoder

        /// <summary>
        /// P_Live_Tour_Register_REQ : REQ
        /// </summary>
        public class P_Live_Tour_Register_REQ : pk_encoder
        {
            /// <summary>
            /// live_tour_no is an int. buyin_ticket is a bool encoded after it.
            /// </summary>
            public int live_tour_no;
            public bool buyin_ticket;
            public P_Live_Tour_Register_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.Live_Tour_Register_REQ);
            }
        
            /// <summary>
            /// Reads the int and then the bool. The bool uses read_bool, not the int reader.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int<int>(ref live_tour_no, buf_, ref idx_)) return false;
                if (!pk_encoder.read_bool(ref buyin_ticket, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes int then bool, matching ReadContent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_int(buffer, live_tour_no)) return false;
                if (!pk_encoder.write_bool(buffer, buyin_ticket)) return false;

                return true;
            }
            /// <summary>
            /// Equality needs the same tour number and the same buyin_ticket flag.
            /// </summary>
            public bool is_same(ref P_Live_Tour_Register_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.live_tour_no != rh_.live_tour_no) return false;
                if (this.buyin_ticket != rh_.buyin_ticket) return false;
                return true;
            }
        } // public class P_Live_Tour_Register_REQ : pk_encoder

        /// <summary>
        /// P_Live_Tour_Register_RES : RES
        /// </summary>
        public class P_Live_Tour_Register_RES : pk_encoder
        {
            /// <summary>
            /// This response has nine fields on the wire: err_cd, live_tour_no, buyin_ticket,
            /// currency_value, name, brand, reg_dt, email and enable_cancel.
            /// </summary>
            public ls._e_err_t err_cd;
            public int live_tour_no;
            public bool buyin_ticket;
            public long currency_value;
            public string name;
            public string brand;
            /// <summary>
            /// reg_dt is a long but goes through read_time and write_time, not the plain long
            /// routines.
            /// </summary>
            public long reg_dt;
            public string email;
            public bool enable_cancel;
            /// <summary>
            /// name, brand and email start empty. name and brand use the wide-string encoding, and
            /// email uses the narrow one.
            /// </summary>
            public P_Live_Tour_Register_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.Live_Tour_Register_RES);
                this.name = "";
                this.brand = "";
                this.email = "";
            }
        
            /// <summary>
            /// Decodes the nine fields in order. name and brand use read_wstring, reg_dt uses
            /// read_time, and email uses read_string. Mixing up the string kinds would misread
            /// every later field.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!pk_encoder.read_int<int>(ref live_tour_no, buf_, ref idx_)) return false;
                if (!pk_encoder.read_bool(ref buyin_ticket, buf_, ref idx_)) return false;
                if (!pk_encoder.read_long(ref currency_value, buf_, ref idx_)) return false;
                // Wide-string read for name; brand follows with the same encoding.
                if (!pk_encoder.read_wstring(ref name, buf_, ref idx_)) return false;
                if (!pk_encoder.read_wstring(ref brand, buf_, ref idx_)) return false;
                // Time read for reg_dt sits between the two wide strings and the narrow email.
                if (!pk_encoder.read_time(ref reg_dt, buf_, ref idx_)) return false;
                if (!pk_encoder.read_string(ref email, buf_, ref idx_)) return false;
                // enable_cancel is the last field. A buffer that ends before it fails here, not at
                // the bounds check.
                if (!pk_encoder.read_bool(ref enable_cancel, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes the nine fields in the exact order ReadContent expects, using the matching
            /// wide, narrow and time writers.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_int(buffer, (int)err_cd)) return false;
                if (!pk_encoder.write_int(buffer, live_tour_no)) return false;
                if (!pk_encoder.write_bool(buffer, buyin_ticket)) return false;
                if (!pk_encoder.write_long(buffer, currency_value)) return false;
                if (!pk_encoder.write_wstring(buffer, name)) return false;
                if (!pk_encoder.write_wstring(buffer, brand)) return false;
                if (!pk_encoder.write_time(buffer, reg_dt)) return false;
                if (!pk_encoder.write_string(buffer, email)) return false;
                if (!pk_encoder.write_bool(buffer, enable_cancel)) return false;

                return true;
            }
            /// <summary>
            /// Compares all nine fields in wire order and returns false at the first mismatch.
            /// </summary>
            public bool is_same(ref P_Live_Tour_Register_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.err_cd != rh_.err_cd) return false;
                if (this.live_tour_no != rh_.live_tour_no) return false;
                if (this.buyin_ticket != rh_.buyin_ticket) return false;
                if (this.currency_value != rh_.currency_value) return false;
                if (this.name != rh_.name) return false;
                if (this.brand != rh_.brand) return false;
                if (this.reg_dt != rh_.reg_dt) return false;
                if (this.email != rh_.email) return false;
                if (this.enable_cancel != rh_.enable_cancel) return false;
                return true;
            }
        } // public class P_Live_Tour_Register_RES : pk_encoder

        /// <summary>
        /// P_Live_Tour_Cancel_REQ : REQ
        /// </summary>
        public class P_Live_Tour_Cancel_REQ : pk_encoder
        {
            /// <summary>
            /// The only field is the tour number to cancel.
            /// </summary>
            public int live_tour_no;
            public P_Live_Tour_Cancel_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.Live_Tour_Cancel_REQ);
            }
        
            /// <summary>
            /// Reads the single int, then the buffer-end check.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int<int>(ref live_tour_no, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes the single int.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_int(buffer, live_tour_no)) return false;

                return true;
            }
            /// <summary>
            /// Equal when live_tour_no matches and rh_ is non-null.
            /// </summary>
            public bool is_same(ref P_Live_Tour_Cancel_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.live_tour_no != rh_.live_tour_no) return false;
                return true;
            }
        } // public class P_Live_Tour_Cancel_REQ : pk_encoder

        /// <summary>
        /// P_Live_Tour_Cancel_RES : RES
        /// </summary>
        public class P_Live_Tour_Cancel_RES : pk_encoder
        {
            /// <summary>
            /// Layout is err_cd, live_tour_no, name (wide), brand (wide), tdollar (long).
            /// </summary>
            public ls._e_err_t err_cd;
            public int live_tour_no;
            public string name;
            public string brand;
            public long tdollar;
            /// <summary>
            /// name and brand start empty so a fresh response has non-null strings.
            /// </summary>
            public P_Live_Tour_Cancel_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.Live_Tour_Cancel_RES);
                this.name = "";
                this.brand = "";
            }
        
            /// <summary>
            /// name and brand use read_wstring, like the registration response, and tdollar follows
            /// them as a long.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!pk_encoder.read_int<int>(ref live_tour_no, buf_, ref idx_)) return false;
                if (!pk_encoder.read_wstring(ref name, buf_, ref idx_)) return false;
                if (!pk_encoder.read_wstring(ref brand, buf_, ref idx_)) return false;
                if (!pk_encoder.read_long(ref tdollar, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Mirrors the reader: int, int, two wide strings, long.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_int(buffer, (int)err_cd)) return false;
                if (!pk_encoder.write_int(buffer, live_tour_no)) return false;
                if (!pk_encoder.write_wstring(buffer, name)) return false;
                if (!pk_encoder.write_wstring(buffer, brand)) return false;
                if (!pk_encoder.write_long(buffer, tdollar)) return false;

                return true;
            }
            /// <summary>
            /// Compares all five fields.
            /// </summary>
            public bool is_same(ref P_Live_Tour_Cancel_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.err_cd != rh_.err_cd) return false;
                if (this.live_tour_no != rh_.live_tour_no) return false;
                if (this.name != rh_.name) return false;
                if (this.brand != rh_.brand) return false;
                if (this.tdollar != rh_.tdollar) return false;
                return true;
            }
        } // public class P_Live_Tour_Cancel_RES : pk_encoder

        /// <summary>
        /// P_Live_Tour_Register_RALVEREL_REQ : REQ
        /// </summary>
        public class P_Live_Tour_Register_RALVEREL_REQ : pk_encoder
        {
            /// <summary>
            /// ralverel_nickname is a wide string, unlike the narrow email fields elsewhere in this
            /// file.
            /// </summary>
            public string ralverel_nickname;
            public long tdollar_amount;
            public P_Live_Tour_Register_RALVEREL_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.Live_Tour_Register_RALVEREL_REQ);
                // Starts the nickname as an empty string so fresh requests compare equal.
                this.ralverel_nickname = "";                
            }
        
            /// <summary>
            /// ralverel_nickname goes through the wide-string reader, unlike the email fields in
            /// this file. tdollar_amount follows it as a long.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_wstring(ref ralverel_nickname, buf_, ref idx_)) return false;
                if (!pk_encoder.read_long(ref tdollar_amount, buf_, ref idx_)) return false;
               
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes the nickname with write_wstring, then tdollar_amount, matching ReadContent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_wstring(buffer, ralverel_nickname)) return false;
                if (!pk_encoder.write_long(buffer, tdollar_amount)) return false;
               
                return true;
            }
            /// <summary>
            /// Equality needs both the nickname text and the amount to match.
            /// </summary>
            public bool is_same(ref P_Live_Tour_Register_RALVEREL_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.ralverel_nickname != rh_.ralverel_nickname) return false;
                if (this.tdollar_amount != rh_.tdollar_amount) return false;                
                return true;
            }
        } // public class P_Live_Tour_Register_RALVEREL_REQ : pk_encoder

        /// <summary>
        /// P_Live_Tour_Register_RALVEREL_RES : RES
        /// </summary>
        public class P_Live_Tour_Register_RALVEREL_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            public string ralverel_nickname;
            public long tdollar_amount;
            public long tdollar;
            /// <summary>
            /// email here is a narrow string, while ralverel_nickname is wide.
            /// </summary>
            public string email;

            /// <summary>
            /// Both string fields start empty rather than null.
            /// </summary>
            public P_Live_Tour_Register_RALVEREL_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.Live_Tour_Register_RALVEREL_RES);                
                this.ralverel_nickname = "";
                this.email = "";
            }
        
            /// <summary>
            /// Order is err_cd, ralverel_nickname (wide), tdollar_amount, tdollar, email (narrow).
            /// The two string kinds are not interchangeable on the wire.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!pk_encoder.read_wstring(ref ralverel_nickname, buf_, ref idx_)) return false;
                if (!pk_encoder.read_long(ref tdollar_amount, buf_, ref idx_)) return false;
                if (!pk_encoder.read_long(ref tdollar, buf_, ref idx_)) return false;
                if (!pk_encoder.read_string(ref email, buf_, ref idx_)) return false;
                

                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes in the order the summary above ReadContent gives, with err_cd cast to int.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_int(buffer, (int)err_cd)) return false;
                if (!pk_encoder.write_wstring(buffer, ralverel_nickname)) return false;
                if (!pk_encoder.write_long(buffer, tdollar_amount)) return false;
                if (!pk_encoder.write_long(buffer, tdollar)) return false;
                if (!pk_encoder.write_string(buffer, email)) return false;
                
                return true;
            }
            /// <summary>
            /// Compares all five fields in wire order.
            /// </summary>
            public bool is_same(ref P_Live_Tour_Register_RALVEREL_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.err_cd != rh_.err_cd) return false;
                if (this.ralverel_nickname != rh_.ralverel_nickname) return false;
                if (this.tdollar_amount != rh_.tdollar_amount) return false;
                if (this.tdollar != rh_.tdollar) return false;
                if (this.email != rh_.email) return false;                
                return true;
            }
        } // public class P_Live_Tour_Register_RALVEREL_RES : pk_encoder


        /// <summary>
        /// P_My_Ticket_List_REQ : REQ
        /// </summary>
        public class P_My_Ticket_List_REQ : pk_encoder
        {
            /// <summary>
            /// s_idx and page_size are the two ints of the page request, written in that order.
            /// </summary>
            public int s_idx;
            public int page_size;
            public P_My_Ticket_List_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.My_Ticket_List_REQ);
            }
        
            /// <summary>
            /// Reads s_idx then page_size.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int<int>(ref s_idx, buf_, ref idx_)) return false;
                if (!pk_encoder.read_int<int>(ref page_size, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes s_idx then page_size.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_int(buffer, s_idx)) return false;
                if (!pk_encoder.write_int(buffer, page_size)) return false;

                return true;
            }
            /// <summary>
            /// Equal when both paging values match.
            /// </summary>
            public bool is_same(ref P_My_Ticket_List_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.s_idx != rh_.s_idx) return false;
                if (this.page_size != rh_.page_size) return false;
                return true;
            }
        } // public class P_My_Ticket_List_REQ : pk_encoder


        /// <summary>
        /// P_My_Ticket_List_RES : RES
        /// </summary>
        public class P_My_Ticket_List_RES : pk_encoder
        {
            /// <summary>
            /// The response echoes s_idx and page_size, and adds total_cnt before the ticket list.
            /// </summary>
            public ls._e_err_t err_cd;
            public int s_idx;
            public int page_size;
            public int total_cnt;
            /// <summary>
            /// tickets holds lcs.P_My_Ticket entries. They are decoded and encoded through the
            /// generic list routines.
            /// </summary>
            public List<lcs.P_My_Ticket> tickets;
            /// <summary>
            /// Creates an empty tickets list, so a fresh response carries an empty collection
            /// rather than null.
            /// </summary>
            public P_My_Ticket_List_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.My_Ticket_List_RES);

                tickets = new List<lcs.P_My_Ticket>();
            }
        
            /// <summary>
            /// Reads four ints (err_cd, s_idx, page_size, total_cnt) and then the list. The list
            /// must stay last, because read_list consumes whatever follows the ints.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!pk_encoder.read_int<int>(ref s_idx, buf_, ref idx_)) return false;
                if (!pk_encoder.read_int<int>(ref page_size, buf_, ref idx_)) return false;
                if (!pk_encoder.read_int<int>(ref total_cnt, buf_, ref idx_)) return false;

                // read_list receives tickets by ref and decodes entries of type lcs.P_My_Ticket
                // from the current idx_.
                if (!pk_encoder.read_list<lcs.P_My_Ticket>(ref tickets, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes the four ints and then the list, the same order ReadContent uses.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_int(buffer, (int)err_cd)) return false;
                if (!pk_encoder.write_int(buffer, s_idx)) return false;
                if (!pk_encoder.write_int(buffer, page_size)) return false;
                if (!pk_encoder.write_int(buffer, total_cnt)) return false;

                if (!pk_encoder.write_list(buffer, tickets)) return false;

                return true;
            }
            /// <summary>
            /// Compares err_cd, s_idx, page_size and total_cnt.
            /// </summary>
            public bool is_same(ref P_My_Ticket_List_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.err_cd != rh_.err_cd) return false;
                if (this.s_idx != rh_.s_idx) return false;
                if (this.page_size != rh_.page_size) return false;
                if (this.total_cnt != rh_.total_cnt) return false;
                
                return true;
            }
        } // public class P_My_Ticket_List_RES : pk_encoder


        /*****************************************************************************************************
         * Live Tournament Support
         *****************************************************************************************************/

        /// <summary>
        /// P_Live_Tour_List_Start_REQ : REQ
        /// </summary>
        public class P_Live_Tour_List_Start_REQ : pk_encoder
        {          
            /// <summary>
            /// The request carries eight fields: view_uid, s_idx and page_size as ints, brand_2 as
            /// a narrow string, and four bool flags.
            /// </summary>
            public int view_uid;
            public int s_idx;
            public int page_size;
            public string brand_2;
            public bool is_reg_view_list;
            public bool is_req_filter_brand_list;
            public bool is_req_register_tour_list;
            public bool only_register_tour;

            /// <summary>
            /// brand_2 starts empty so a fresh request has a non-null string.
            /// </summary>
            public P_Live_Tour_List_Start_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.Live_Tour_List_Start_REQ);
                this.brand_2 = "";               
            }

            /// <summary>
            /// Decodes the three ints, the string and the four bools in that order. Adding a flag
            /// means adding it at the same position in WriteContent and in the sender.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int<int>(ref view_uid, buf_, ref idx_)) return false;               
                if (!pk_encoder.read_int<int>(ref s_idx, buf_, ref idx_)) return false;
                if (!pk_encoder.read_int<int>(ref page_size, buf_, ref idx_)) return false;
                // brand_2 uses the narrow read_string. The four bools follow it directly.
                if (!pk_encoder.read_string(ref brand_2, buf_, ref idx_)) return false;
                if (!pk_encoder.read_bool(ref is_reg_view_list, buf_, ref idx_)) return false;

                if (!pk_encoder.read_bool(ref is_req_filter_brand_list, buf_, ref idx_)) return false;
                if (!pk_encoder.read_bool(ref is_req_register_tour_list, buf_, ref idx_)) return false;
                if (!pk_encoder.read_bool(ref only_register_tour, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes the eight fields in the same order ReadContent reads them.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!pk_encoder.write_int(buffer, view_uid)) return false;             
                if (!pk_encoder.write_int(buffer, s_idx)) return false;
                if (!pk_encoder.write_int(buffer, page_size)) return false;
                if (!pk_encoder.write_string(buffer, brand_2)) return false;

                if (!pk_encoder.write_bool(buffer, is_reg_view_list)) return false;
                if (!pk_encoder.write_bool(buffer, is_req_filter_brand_list)) return false;
                if (!pk_encoder.write_bool(buffer, is_req_register_tour_list)) return false;
                if (!pk_encoder.write_bool(buffer, only_register_tour)) return false;
                
                return true;
            }
            /// <summary>
            /// Compares all eight fields, including each of the four flags.
            /// </summary>
            public bool is_same(ref P_Live_Tour_List_Start_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (this.view_uid != rh_.view_uid) return false;
                if (this.s_idx != rh_.s_idx) return false;
                if (this.page_size != rh_.page_size) return false;
                if (this.brand_2 != rh_.brand_2) return false;
                if (this.is_reg_view_list != rh_.is_reg_view_list) return false;

                if (this.is_req_filter_brand_list != rh_.is_req_filter_brand_list) return false;
                if (this.is_req_register_tour_list != rh_.is_req_register_tour_list) return false;
                if (this.only_register_tour != rh_.only_register_tour) return false;
                
                return true;
            }
        } // public class P_Live_Tour_List_Start_REQ : pk_encoder

        /// <summary>
        /// P_Live_Tour_List_Start_RES : RES
        /// </summary>
        public partial class P_Live_Tour_List_Start_RES : pk_encoder
        {
            /// <summary>
            /// The fields echo the request's paging values, brand_2 and flags, and add err_cd plus
            /// two lists.
            /// </summary>
            public ls._e_err_t err_cd;

            public int view_uid; 

            public int s_idx;
            public int page_size; 

            public string brand_2;

            public bool is_reg_view_list;

            public bool is_req_filter_brand_list;
            public bool is_req_register_tour_list;
            public bool only_register_tour;

            /// <summary>
            /// ft_brand_list holds lcs.P_Live_Brand entries. register_tour_list holds plain ints.
            /// </summary>
            public List<lcs.P_Live_Brand> ft_brand_list;
            public List<int> register_tour_list;          

            /// <summary>
            /// Tags the instance as a response and binds it to the Live_Tour_List_Start_RES
            /// identifier through set.
            /// </summary>
            public P_Live_Tour_List_Start_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.Live_Tour_List_Start_RES);
                // brand_2 starts empty rather than null.
                this.brand_2 = "";

                // Both lists are created empty, so a fresh response has non-null collections
                // before anything fills them.
                this.ft_brand_list = new List<lcs.P_Live_Brand>();
                this.register_tour_list = new List<int>();
            }
           
        } // public class P_Live_Tour_List_Start_RES : pk_encoder
    }
}
