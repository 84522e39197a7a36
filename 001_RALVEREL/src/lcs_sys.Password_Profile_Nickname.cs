/*
 * Defines the request and response packet bodies for password change and set, email binding, the
 * profile pre-change check, KYC lookup and rejection details, and avatar, subdivision and nickname
 * edits. Each body is a nested class of lcs_sys deriving from pk_encoder. A constructor marks its
 * packet as request or response, hands the matching lcs_sys identifier to set, and starts string
 * and list fields empty. ReadContent pulls fields out of a byte array through one index shared by
 * reference, and WriteContent appends the same fields to an ArrayList. Because the position left
 * by one read is where the next begins, reading and writing must list the same fields in the same
 * order with the same encoding.
 */
using hs_network;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public partial class lcs_sys
    {
        /// <summary>
        /// Response whose whole body is the result code, so its wire form is a single int and
        /// nothing else.
        /// </summary>
        public class P_Password_Change_RES : pk_encoder
        {
            /// <summary>
            /// Sent as an int: WriteContent casts the enum to int and ReadContent reads it back
            /// with read_int, so the peer sees the enum's numeric value and both sides must agree
            /// on that numbering.
            /// </summary>
            public ls._e_err_t err_cd;


            /// <summary>
            /// No string or list fields here, so the constructor only sets the response type and
            /// registers the packet identifier.
            /// </summary>
            public P_Password_Change_RES() 
			{
				_pk_type	= _e_packet_type.res;
				set(lcs_sys.Password_Change_RES);
				
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // idx_ is passed by reference, so this read starts at whatever position the caller
                // supplies, and the value it leaves in idx_ is what the caller sees afterwards.
                if (!read_int(ref err_cd, buf_, ref idx_))              return false;

                // Passes as long as the index has not run past the end of the buffer, and trailing
                // bytes are allowed; with a 10-byte buffer, finishing at idx_ 8 or 10 returns true
                // and finishing at 12 returns false.
                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // The single field is written through the same int form that ReadContent expects,
                // keeping the two methods symmetric.
                if (!write_int(buffer, (int)err_cd))                    return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Password_Change_RES rh_, bool eable_list_ = false)
            {
                // A null other instance never matches; after that the comparison is field by field
                // with !=, which for enums compares numeric values.
                if (rh_ == null)                                        return false;
                if (err_cd != rh_.err_cd)                               return false;

                return true;
            }

        }
        /// <summary>
        /// Request body of five fields: four strings plus a platform value carried in one byte.
        /// </summary>
        public class P_Password_Set_REQ : pk_encoder
        {
            public string email_relay;
            public string link_login_pw;
            public string device_id;
            /// <summary>
            /// Travels as one byte, so only values from 0 to 255 survive a round trip; under C#'s
            /// default unchecked arithmetic, a value of 256 would be written as 0 and read back as
            /// 0.
            /// </summary>
            public _e_platform platform;
            public string client_version;


            /// <summary>
            /// Marks a request, registers its identifier, and starts every string at empty so that
            /// a freshly built instance has no null string to hand to write_string.
            /// </summary>
            public P_Password_Set_REQ() 
			{
				_pk_type	= _e_packet_type.req;
				set(lcs_sys.Password_Set_REQ);
				
				email_relay = "";
				link_login_pw = "";
				device_id = "";
				client_version = "";
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Wire order is email_relay, link_login_pw, device_id, platform, client_version;
                // inserting or reordering a field here without the same change in WriteContent
                // shifts every later field.
                if (!read_string(ref email_relay, buf_, ref idx_))      return false;
                if (!read_string(ref link_login_pw, buf_, ref idx_))    return false;
                if (!read_string(ref device_id, buf_, ref idx_))    return false;
                // platform is the only non-string field and is taken from a single byte, between
                // device_id and client_version.
                if (!read_byte(ref platform, buf_, ref idx_))           return false;
                if (!read_string(ref client_version, buf_, ref idx_))   return false;

                // Same end check as the other readers: finishing exactly at buf_.Length counts as
                // success.
                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Mirrors ReadContent field for field; the first failed write returns false at
                // once, later fields are not attempted, and anything earlier writes already
                // appended stays in buffer.
                if (!write_string(buffer, email_relay))                 return false;
                if (!write_string(buffer, link_login_pw))               return false;
                if (!write_string(buffer, device_id))               return false;
                // The enum is narrowed to byte here to match read_byte on the reading side.
                if (!write_byte(buffer, (byte)platform))                return false;
                if (!write_string(buffer, client_version))              return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Password_Set_REQ rh_, bool eable_list_ = false)
            {
                // Compares all five fields; for strings, != compares content, so two separately
                // built instances with equal text match.
                if (rh_ == null)                                        return false;
                if (email_relay != rh_.email_relay)                     return false;
                if (link_login_pw != rh_.link_login_pw)                 return false;
                if (device_id != rh_.device_id)                         return false;
                if (platform != rh_.platform)                           return false;
                if (client_version != rh_.client_version)               return false;

                return true;
            }

        }
        /// <summary>
        /// Response carrying an email_relay string and a result code, with the string first; every
        /// other response here with a result code puts err_cd first.
        /// </summary>
        public class P_Password_Set_RES : pk_encoder
        {
            /// <summary>
            /// Comes first on the wire in this packet, ahead of err_cd.
            /// </summary>
            public string email_relay;
            public ls._e_err_t err_cd;


            public P_Password_Set_RES() 
			{
				_pk_type	= _e_packet_type.res;
				set(lcs_sys.Password_Set_RES);
				
				// Only the string needs an explicit start value; err_cd keeps the enum default.
				email_relay = "";
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // email_relay is read before err_cd; a reader expecting the code first would take
                // the string's leading bytes as the code and misread both fields.
                if (!read_string(ref email_relay, buf_, ref idx_))      return false;
                if (!read_int(ref err_cd, buf_, ref idx_))              return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes in the same string-then-code order that ReadContent reads.
                if (!write_string(buffer, email_relay))                 return false;
                if (!write_int(buffer, (int)err_cd))                    return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Password_Set_RES rh_, bool eable_list_ = false)
            {
                // Compares the relay string and the result code only; there are no other fields.
                if (rh_ == null)                                        return false;
                if (email_relay != rh_.email_relay)                     return false;
                if (err_cd != rh_.err_cd)                               return false;

                return true;
            }

        }
        /// <summary>
        /// Request body of three strings, sent in the order email, login_pw, client_key.
        /// </summary>
        public class P_Bind_Email_REQ : pk_encoder
        {
            public string email;
            public string login_pw;
            public string client_key;


            /// <summary>
            /// All three strings start empty so an instance sent before any assignment still writes
            /// defined values.
            /// </summary>
            public P_Bind_Email_REQ() 
			{
				_pk_type	= _e_packet_type.req;
				set(lcs_sys.Bind_Email_REQ);
				
				email = "";
				login_pw = "";
				client_key = "";
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reads the three strings in declaration order; each read continues from the
                // position the previous one left in idx_.
                if (!read_string(ref email, buf_, ref idx_))            return false;
                if (!read_string(ref login_pw, buf_, ref idx_))         return false;
                if (!read_string(ref client_key, buf_, ref idx_))       return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the strings in the same order that ReadContent consumes them.
                if (!write_string(buffer, email))                       return false;
                if (!write_string(buffer, login_pw))                    return false;
                if (!write_string(buffer, client_key))                  return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Bind_Email_REQ rh_, bool eable_list_ = false)
            {
                // Equal only when all three strings match by content.
                if (rh_ == null)                                        return false;
                if (email != rh_.email)                                 return false;
                if (login_pw != rh_.login_pw)                           return false;
                if (client_key != rh_.client_key)                       return false;

                return true;
            }

        }
        /// <summary>
        /// Response that leads with the result code and then carries the same three strings, in the
        /// same order, as the bind request.
        /// </summary>
        public class P_Bind_Email_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            public string email;
            public string login_pw;
            public string client_key;


            /// <summary>
            /// Strings start empty; err_cd keeps the enum default until a read or assignment sets
            /// it.
            /// </summary>
            public P_Bind_Email_RES() 
			{
				_pk_type	= _e_packet_type.res;
				set(lcs_sys.Bind_Email_RES);
				
				email = "";
				login_pw = "";
				client_key = "";
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // err_cd is read first, then email, login_pw and client_key, matching the field
                // order the request uses for its three strings.
                if (!read_int(ref err_cd, buf_, ref idx_))              return false;
                if (!read_string(ref email, buf_, ref idx_))            return false;
                if (!read_string(ref login_pw, buf_, ref idx_))         return false;
                if (!read_string(ref client_key, buf_, ref idx_))       return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the code before the strings, the order ReadContent expects.
                if (!write_int(buffer, (int)err_cd))                    return false;
                if (!write_string(buffer, email))                       return false;
                if (!write_string(buffer, login_pw))                    return false;
                if (!write_string(buffer, client_key))                  return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Bind_Email_RES rh_, bool eable_list_ = false)
            {
                // Checks the code first, then each string by content, and stops at the first
                // difference.
                if (rh_ == null)                                        return false;
                if (err_cd != rh_.err_cd)                               return false;
                if (email != rh_.email)                                 return false;
                if (login_pw != rh_.login_pw)                           return false;
                if (client_key != rh_.client_key)                       return false;

                return true;
            }

        }
        /// <summary>
        /// Request body made of one byte, so it still has a content section to write and read.
        /// </summary>
        public class P_Profile_Change_Before_REQ : pk_encoder
        {
            /// <summary>
            /// The only field, written, read and compared like any other.
            /// </summary>
            public byte nothing;


            /// <summary>
            /// No strings to initialize; nothing keeps the byte default of 0 unless it is assigned.
            /// </summary>
            public P_Profile_Change_Before_REQ() 
			{
				_pk_type	= _e_packet_type.req;
				set(lcs_sys.Profile_Change_Before_REQ);
				
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Consumes exactly the one field; the end check below still allows extra trailing
                // bytes.
                if (!read_byte(ref nothing, buf_, ref idx_))            return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the single byte as is, with no cast needed.
                if (!write_byte(buffer, nothing))                       return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_Change_Before_REQ rh_, bool eable_list_ = false)
            {
                // Two instances match when their single byte values are equal.
                if (rh_ == null)                                        return false;
                if (nothing != rh_.nothing)                             return false;

                return true;
            }

        }
        /// <summary>
        /// Response to the pre-change request: result code, KYC state, the next-change time, a
        /// free-change flag, a wallet address string, an email string and a list of social account
        /// entries.
        /// </summary>
        public class P_Profile_Change_Before_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            /// <summary>
            /// Carried as a single byte on the wire, so its values must fit 0 to 255.
            /// </summary>
            public _e_kyc_state kyc_state;
            public long update_dt;                                                // 다음 변경 시간.
            public bool free_of_nickname_chage;                                   // 닉네임 무료 교체 가능 여부
            public string nft_wallet_address;
            public string email;
            /// <summary>
            /// Elements are lcs.P_SNS_Account entries handled through the list read and write pair.
            /// </summary>
            public List<lcs.P_SNS_Account> sns_account_list;


            /// <summary>
            /// Creates an empty list as well as empty strings, so WriteContent always has a list
            /// object to pass even when no accounts were added.
            /// </summary>
            public P_Profile_Change_Before_RES() 
			{
				_pk_type	= _e_packet_type.res;
				set(lcs_sys.Profile_Change_Before_RES);
				
				nft_wallet_address = "";
				email = "";
				sns_account_list = new List<lcs.P_SNS_Account>();
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Seven reads in fixed order; a failure at any step returns false, leaving fields
                // read so far updated and later ones unchanged.
                if (!read_int(ref err_cd, buf_, ref idx_))              return false;
                if (!read_byte(ref kyc_state, buf_, ref idx_))          return false;
                // update_dt goes through the time-specific read and write pair rather than the
                // long pair, and both sides must use that same pair for this field.
                if (!read_time(ref update_dt, buf_, ref idx_))          return false;
                // A bool read sits between the time value and the strings, so its encoding also
                // has to match write_bool exactly.
                if (!read_bool(ref free_of_nickname_chage, buf_, ref idx_))return false;
                if (!read_string(ref nft_wallet_address, buf_, ref idx_))return false;
                if (!read_string(ref email, buf_, ref idx_))            return false;
                // The list comes last; read_list takes the list by reference, so it can fill the
                // existing instance or assign a new one.
                if (!read_list(ref sns_account_list, buf_, ref idx_))   return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes in the same seven-step order ReadContent reads, with kyc_state narrowed
                // to byte to match read_byte.
                if (!write_int(buffer, (int)err_cd))                    return false;
                if (!write_byte(buffer, (byte)kyc_state))               return false;
                if (!write_time(buffer, update_dt))                     return false;
                if (!write_bool(buffer, free_of_nickname_chage))        return false;
                if (!write_string(buffer, nft_wallet_address))          return false;
                if (!write_string(buffer, email))                       return false;
                // The account list is written after the email string, matching its last position
                // in ReadContent.
                if (!write_list(buffer, sns_account_list))              return false;

                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_Change_Before_RES rh_, bool eable_list_ = false)
            {
                // Compares the result code, state, time, flag and both strings.
                if (rh_ == null)                                        return false;
                if (err_cd != rh_.err_cd)                               return false;
                if (kyc_state != rh_.kyc_state)                         return false;
                if (update_dt != rh_.update_dt)                         return false;
                if (free_of_nickname_chage != rh_.free_of_nickname_chage)return false;
                if (nft_wallet_address != rh_.nft_wallet_address)       return false;
                if (email != rh_.email)                                 return false;

                return true;
            }

        }
        /// <summary>
        /// Request whose whole body is one byte.
        /// </summary>
        public class P_Profile_KYC_Get_REQ : pk_encoder
        {
            public byte nothing;


            public P_Profile_KYC_Get_REQ() 
			{
				// No fields besides the byte, so only the type and identifier are set.
				_pk_type	= _e_packet_type.req;
				set(lcs_sys.Profile_KYC_Get_REQ);
				
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reads the single byte and then applies the usual end check.
                if (!read_byte(ref nothing, buf_, ref idx_))            return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the lone byte, keeping the body the same shape ReadContent expects.
                if (!write_byte(buffer, nothing))                       return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_KYC_Get_REQ rh_, bool eable_list_ = false)
            {
                // Matches when the byte values are equal.
                if (rh_ == null)                                        return false;
                if (nothing != rh_.nothing)                             return false;

                return true;
            }

        }
        /// <summary>
        /// Response with the result code and five identity strings: name, country code, two address
        /// lines and birthday.
        /// </summary>
        public class P_Profile_KYC_Get_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            public string real_name;
            public string country_code;
            public string address_1;
            public string address_2;
            /// <summary>
            /// Read and written with the plain string pair, like country_code.
            /// </summary>
            public string birthday;


            /// <summary>
            /// All five strings start empty so an unfilled response still serializes every field.
            /// </summary>
            public P_Profile_KYC_Get_RES() 
			{
				_pk_type	= _e_packet_type.res;
				set(lcs_sys.Profile_KYC_Get_RES);
				
				real_name = "";
				country_code = "";
				address_1 = "";
				address_2 = "";
				birthday = "";
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The code is read first, before any identity fields.
                if (!read_int(ref err_cd, buf_, ref idx_))              return false;
                // real_name, address_1 and address_2 use the wstring pair while country_code and
                // birthday use the plain string pair; each field needs the same variant in
                // ReadContent and WriteContent or the reads that follow start from the wrong
                // position.
                if (!read_wstring(ref real_name, buf_, ref idx_))       return false;
                if (!read_string(ref country_code, buf_, ref idx_))     return false;
                if (!read_wstring(ref address_1, buf_, ref idx_))       return false;
                if (!read_wstring(ref address_2, buf_, ref idx_))       return false;
                if (!read_string(ref birthday, buf_, ref idx_))         return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))                    return false;
                // The per-field string variant here has to stay identical to the one in
                // ReadContent for the same field.
                if (!write_wstring(buffer, real_name))                  return false;
                if (!write_string(buffer, country_code))                return false;
                if (!write_wstring(buffer, address_1))                  return false;
                if (!write_wstring(buffer, address_2))                  return false;
                if (!write_string(buffer, birthday))                    return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_KYC_Get_RES rh_, bool eable_list_ = false)
            {
                // Compares the code and all five strings by content.
                if (rh_ == null)                                        return false;
                if (err_cd != rh_.err_cd)                               return false;
                if (real_name != rh_.real_name)                         return false;
                if (country_code != rh_.country_code)                   return false;
                if (address_1 != rh_.address_1)                         return false;
                if (address_2 != rh_.address_2)                         return false;
                if (birthday != rh_.birthday)                           return false;

                return true;
            }

        }
        /// <summary>
        /// Request with a one-byte body.
        /// </summary>
        public class P_Profile_KYC_Reject_Info_REQ : pk_encoder
        {
            public byte nothing;


            public P_Profile_KYC_Reject_Info_REQ() 
			{
				// Sets only the packet type and identifier.
				_pk_type	= _e_packet_type.req;
				set(lcs_sys.Profile_KYC_Reject_Info_REQ);
				
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reads the single byte, then checks that the index stayed within the buffer.
                if (!read_byte(ref nothing, buf_, ref idx_))            return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the same single byte ReadContent reads.
                if (!write_byte(buffer, nothing))                       return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_KYC_Reject_Info_REQ rh_, bool eable_list_ = false)
            {
                // Matches when the byte values are equal.
                if (rh_ == null)                                        return false;
                if (nothing != rh_.nothing)                             return false;

                return true;
            }

        }
        /// <summary>
        /// Response with the result code, a reason string and a list of item strings.
        /// </summary>
        public class P_Profile_KYC_Reject_Info_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            /// <summary>
            /// Carried through the wstring pair.
            /// </summary>
            public string reject_reason;
            /// <summary>
            /// Starts as an empty list in the constructor and is carried by the strings read and
            /// write pair.
            /// </summary>
            public List<string> reject_items;


            /// <summary>
            /// Creating the list up front lets WriteContent pass a list even when no items were
            /// added.
            /// </summary>
            public P_Profile_KYC_Reject_Info_RES() 
			{
				_pk_type	= _e_packet_type.res;
				set(lcs_sys.Profile_KYC_Reject_Info_RES);
				
				reject_reason = "";
				reject_items = new List<string>();
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The code comes first, then the reason as a wstring, then the item list.
                if (!read_int(ref err_cd, buf_, ref idx_))              return false;
                if (!read_wstring(ref reject_reason, buf_, ref idx_))   return false;
                // read_strings takes the list by reference, so it can fill the existing list or
                // replace it.
                if (!read_strings(ref reject_items, buf_, ref idx_))    return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the code, the reason in the wstring form, then the items, in
                // ReadContent's order.
                if (!write_int(buffer, (int)err_cd))                    return false;
                if (!write_wstring(buffer, reject_reason))              return false;
                if (!write_strings(buffer, reject_items))               return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_KYC_Reject_Info_RES rh_, bool eable_list_ = false)
            {
                // Compares the result code and the reason text.
                if (rh_ == null)                                        return false;
                if (err_cd != rh_.err_cd)                               return false;
                if (reject_reason != rh_.reject_reason)                 return false;

                return true;
            }

        }
        /// <summary>
        /// Request with three strings: the new image value, subdivision and a referrer uid.
        /// </summary>
        public class P_Profile_Avatar_Nick_Edit_REQ : pk_encoder
        {
            public string new_user_img;
            public string subdivision;
            public string refer_friend_referer_uid;


            /// <summary>
            /// Starts all three strings empty.
            /// </summary>
            public P_Profile_Avatar_Nick_Edit_REQ() 
			{
				_pk_type	= _e_packet_type.req;
				set(lcs_sys.Profile_Avatar_Nick_Edit_REQ);
				
				new_user_img = "";
				subdivision = "";
				refer_friend_referer_uid = "";
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reads the strings in declaration order with the plain string pair.
                if (!read_string(ref new_user_img, buf_, ref idx_))         return false;
                if (!read_string(ref subdivision, buf_, ref idx_))          return false;
                if (!read_string(ref refer_friend_referer_uid, buf_, ref idx_))return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the three strings in the order ReadContent consumes them.
                if (!write_string(buffer, new_user_img))                    return false;
                if (!write_string(buffer, subdivision))                     return false;
                if (!write_string(buffer, refer_friend_referer_uid))        return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_Avatar_Nick_Edit_REQ rh_, bool eable_list_ = false)
            {
                // Equal when every string matches by content.
                if (rh_ == null)                                            return false;
                if (new_user_img != rh_.new_user_img)                       return false;
                if (subdivision != rh_.subdivision)                         return false;
                if (refer_friend_referer_uid != rh_.refer_friend_referer_uid)return false;

                return true;
            }

        }
        /// <summary>
        /// Response that pairs each changed value with a flag: the image string with
        /// is_avatar_change, the previous image string, then subdivision with
        /// is_subdivision_change.
        /// </summary>
        public class P_Profile_Avatar_Nick_Edit_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            public string new_user_img;
            public bool is_avatar_change;
            /// <summary>
            /// Sent as the third field, after is_avatar_change and before subdivision.
            /// </summary>
            public string user_img_prev;
            public string subdivision;
            public bool is_subdivision_change;


            /// <summary>
            /// Strings start empty; both flags keep their default false until read or assigned.
            /// </summary>
            public P_Profile_Avatar_Nick_Edit_RES() 
			{
				_pk_type	= _e_packet_type.res;
				set(lcs_sys.Profile_Avatar_Nick_Edit_RES);
				
				new_user_img = "";
				user_img_prev = "";
				subdivision = "";
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Six reads that alternate strings and bools; swapping any two shifts the later
                // fields.
                if (!read_int(ref err_cd, buf_, ref idx_))                      return false;
                if (!read_string(ref new_user_img, buf_, ref idx_))             return false;
                if (!read_bool(ref is_avatar_change, buf_, ref idx_))           return false;
                if (!read_string(ref user_img_prev, buf_, ref idx_))            return false;
                if (!read_string(ref subdivision, buf_, ref idx_))              return false;
                // The last field in the body, so the end check follows right after it.
                if (!read_bool(ref is_subdivision_change, buf_, ref idx_))      return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the code, image, flag, previous image, subdivision and flag, matching
                // ReadContent one for one.
                if (!write_int(buffer, (int)err_cd))                            return false;
                if (!write_string(buffer, new_user_img))                        return false;
                if (!write_bool(buffer, is_avatar_change))                      return false;
                if (!write_string(buffer, user_img_prev))                       return false;
                if (!write_string(buffer, subdivision))                         return false;
                if (!write_bool(buffer, is_subdivision_change))                 return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_Avatar_Nick_Edit_RES rh_, bool eable_list_ = false)
            {
                // Compares all six fields, returning false at the first mismatch.
                if (rh_ == null)                                                return false;
                if (err_cd != rh_.err_cd)                                       return false;
                if (new_user_img != rh_.new_user_img)                           return false;
                if (is_avatar_change != rh_.is_avatar_change)                   return false;
                if (user_img_prev != rh_.user_img_prev)                         return false;
                if (subdivision != rh_.subdivision)                             return false;
                if (is_subdivision_change != rh_.is_subdivision_change)         return false;

                return true;
            }

        }
        /// <summary>
        /// Request with a one-byte body.
        /// </summary>
        public class P_Profile_Nickname_Change_Before_REQ : pk_encoder
        {
            public byte nothing;


            public P_Profile_Nickname_Change_Before_REQ() 
			{
				// Sets only the type and identifier; there are no strings.
				_pk_type	= _e_packet_type.req;
				set(lcs_sys.Profile_Nickname_Change_Before_REQ);
				
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reads the single byte and applies the end-of-buffer check.
                if (!read_byte(ref nothing, buf_, ref idx_))                return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the one byte as is.
                if (!write_byte(buffer, nothing))                           return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_Nickname_Change_Before_REQ rh_, bool eable_list_ = false)
            {
                // Matches when the byte values are equal.
                if (rh_ == null)                                            return false;
                if (nothing != rh_.nothing)                                 return false;

                return true;
            }

        }
        /// <summary>
        /// Response with the result code, a jewel count and a jewel cost.
        /// </summary>
        public class P_Profile_Nickname_Change_Before_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            /// <summary>
            /// A long, sent with the long pair, unlike cost_jewel, which is an int.
            /// </summary>
            public long jewel_cnt;
            /// <summary>
            /// An int, sent with the int pair; the different widths of these two fields have to
            /// match on both sides.
            /// </summary>
            public int cost_jewel;


            /// <summary>
            /// No reference fields, so the constructor only sets the type and identifier.
            /// </summary>
            public P_Profile_Nickname_Change_Before_RES() 
			{
				_pk_type	= _e_packet_type.res;
				set(lcs_sys.Profile_Nickname_Change_Before_RES);
				
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reads code, count and cost; the count uses read_long and the cost read_int, so
                // using the wrong pair for either moves the cost to the wrong position.
                if (!read_int(ref err_cd, buf_, ref idx_))                  return false;
                if (!read_long(ref jewel_cnt, buf_, ref idx_))              return false;
                if (!read_int(ref cost_jewel, buf_, ref idx_))              return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the code, then the count with write_long and the cost with write_int.
                if (!write_int(buffer, (int)err_cd))                        return false;
                if (!write_long(buffer, jewel_cnt))                         return false;
                if (!write_int(buffer, cost_jewel))                         return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_Nickname_Change_Before_RES rh_, bool eable_list_ = false)
            {
                // Compares all three numbers.
                if (rh_ == null)                                            return false;
                if (err_cd != rh_.err_cd)                                   return false;
                if (jewel_cnt != rh_.jewel_cnt)                             return false;
                if (cost_jewel != rh_.cost_jewel)                           return false;

                return true;
            }

        }
        /// <summary>
        /// Request carrying only the requested nickname.
        /// </summary>
        public class P_Profile_Nickname_Change_REQ : pk_encoder
        {
            /// <summary>
            /// Carried through the wstring pair, both here and in the matching response.
            /// </summary>
            public string new_nickname;


            /// <summary>
            /// The nickname starts empty so an unassigned request still writes a defined value.
            /// </summary>
            public P_Profile_Nickname_Change_REQ() 
			{
				_pk_type	= _e_packet_type.req;
				set(lcs_sys.Profile_Nickname_Change_REQ);
				
				new_nickname = "";
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The only field, read with read_wstring.
                if (!read_wstring(ref new_nickname, buf_, ref idx_))        return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Uses write_wstring to match the reading side.
                if (!write_wstring(buffer, new_nickname))                   return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_Nickname_Change_REQ rh_, bool eable_list_ = false)
            {
                // Matches when the nickname text is equal.
                if (rh_ == null)                                            return false;
                if (new_nickname != rh_.new_nickname)                       return false;

                return true;
            }

        }
        /// <summary>
        /// Response with the result code followed by a nickname string.
        /// </summary>
        public class P_Profile_Nickname_Change_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            public string new_nickname;


            /// <summary>
            /// The nickname starts empty; err_cd keeps the enum default.
            /// </summary>
            public P_Profile_Nickname_Change_RES() 
			{
				_pk_type	= _e_packet_type.res;
				set(lcs_sys.Profile_Nickname_Change_RES);
				
				new_nickname = "";
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reads the code first, then the nickname in the wstring form used by the request.
                if (!read_int(ref err_cd, buf_, ref idx_))                  return false;
                if (!read_wstring(ref new_nickname, buf_, ref idx_))        return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes code then nickname, mirroring ReadContent.
                if (!write_int(buffer, (int)err_cd))                        return false;
                if (!write_wstring(buffer, new_nickname))                   return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_Nickname_Change_RES rh_, bool eable_list_ = false)
            {
                // Compares the code and the nickname text.
                if (rh_ == null)                                            return false;
                if (err_cd != rh_.err_cd)                                   return false;
                if (new_nickname != rh_.new_nickname)                       return false;

                return true;
            }

        }
        /// <summary>
        /// Request with three strings: the image value plus a contract address and token id.
        /// </summary>
        public class P_Profile_Avatar_Change_REQ : pk_encoder
        {
            public string new_user_img;
            public string nft_contract_address;
            public string nft_token_id;


            /// <summary>
            /// All three strings start empty.
            /// </summary>
            public P_Profile_Avatar_Change_REQ() 
			{
				_pk_type	= _e_packet_type.req;
				set(lcs_sys.Profile_Avatar_Change_REQ);
				
				new_user_img = "";
				nft_contract_address = "";
				nft_token_id = "";
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reads the three strings with the plain string pair, in declaration order.
                if (!read_string(ref new_user_img, buf_, ref idx_))             return false;
                if (!read_string(ref nft_contract_address, buf_, ref idx_))     return false;
                if (!read_string(ref nft_token_id, buf_, ref idx_))             return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the strings in the order ReadContent reads them.
                if (!write_string(buffer, new_user_img))                        return false;
                if (!write_string(buffer, nft_contract_address))                return false;
                if (!write_string(buffer, nft_token_id))                        return false;
                
                return true;
            }
            //-----------------------------------------------------------------------------------------------------------------
            public bool is_same(ref P_Profile_Avatar_Change_REQ rh_, bool eable_list_ = false)
            {
                // Equal when all three strings match by content.
                if (rh_ == null)                                                return false;
                if (new_user_img != rh_.new_user_img)                           return false;
                if (nft_contract_address != rh_.nft_contract_address)           return false;
                if (nft_token_id != rh_.nft_token_id)                           return false;

                return true;
            }

        }
        public partial class P_Profile_Avatar_Change_RES : pk_encoder
        {
            /// <summary>
            /// Sent first, ahead of the two image strings.
            /// </summary>
            public ls._e_err_t err_cd;
            public string new_user_img;
            public string user_img_prev;


            /// <summary>
            /// Marks a response, registers the identifier and starts both image strings empty.
            /// </summary>
            public P_Profile_Avatar_Change_RES() 
			{
				_pk_type	= _e_packet_type.res;
				set(lcs_sys.Profile_Avatar_Change_RES);
				
				new_user_img = "";
				user_img_prev = "";
			}
            //-----------------------------------------------------------------------------------------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reads the code, then new_user_img, then user_img_prev; a writer for this packet
                // must produce the same three fields in that order.
                if (!read_int(ref err_cd, buf_, ref idx_))                      return false;
                if (!read_string(ref new_user_img, buf_, ref idx_))             return false;
                if (!read_string(ref user_img_prev, buf_, ref idx_))            return false;

                // Uses the same end rule as the other readers, so trailing bytes after
                // user_img_prev are accepted.
                if (buf_.Length >= idx_) return true;
                return false;
            }
        }

	}
}
