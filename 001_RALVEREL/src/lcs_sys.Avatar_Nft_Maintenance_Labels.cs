/*
 * Defines the binary messages for avatar image changes, NFT wallet connect, disconnect and search,
 * maintenance and server-switch notices, bundle updates, country codes and profile label load,
 * save and edit. Each class derives from pk_encoder. Each constructor shown sets the message kind
 * (req, res or pk_struct) and passes an lcs_sys identifier to set(). ReadContent pulls fields from
 * a byte array through a shared ref cursor, and WriteContent appends the same fields to an
 * ArrayList in the same order, so the two must stay aligned field for field. is_same compares two
 * instances and stops at the first mismatch.
 */
using System.Collections.Generic;
using UnityEngine;
using hs_network;

namespace RALVEREL
{
    public partial class lcs_sys
    {
        public partial class P_Profile_Avatar_Change_RES : pk_encoder
        {
            /// <summary>
            /// Appends err_cd, then the new image string, then the previous one, and the receiving
            /// side must read them back in that order. The first helper that returns false ends the
            /// method. Nothing here removes what earlier calls already put into buffer, so a false
            /// result can leave a partly written body behind.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
            

                // The cast sends err_cd through the same write_int used for plain integers, so the
                // error code takes an int-sized slot on the wire.
                if (!pk_encoder.write_int(buffer, (int)(err_cd)))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, new_user_img))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, user_img_prev))
                {
                    return false;
                }




                return true;
            }

            /// <summary>
            /// Returns true only when err_cd and both image strings match those of rh_. In C#, !=
            /// on strings compares their text, so two distinct string objects holding the same
            /// characters count as equal. eable_list_ is not read in this method.
            /// </summary>
            public bool is_same(ref P_Profile_Avatar_Change_RES rh_, bool eable_list_ = false)
            {
                // rh_ is dereferenced below, so a null argument is reported as different before
                // any field is touched.
                if (rh_ is null)
                {
                    return false;
                }

                

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }

                

                if (new_user_img != rh_.new_user_img)
                {
                    return false;
                }

                

                if (user_img_prev != rh_.user_img_prev)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Structure-kind record with a new and a previous user image string. Its wire layout
        /// equals the avatar change response above with the leading err_cd removed.
        /// </summary>
        public class P_Profile_Avatar_Change_INFO : pk_encoder
        {
            public string new_user_img;
            public string user_img_prev;

            /// <summary>
            /// Marks the instance as pk_struct and hands its lcs_sys identifier to set(). Both
            /// strings start empty, so a fresh instance carries text rather than null.
            /// </summary>
            public P_Profile_Avatar_Change_INFO() {

                this._pk_type = _e_packet_type.pk_struct;
                this.set( lcs_sys.Profile_Avatar_Change_INFO );

                new_user_img = "";
                user_img_prev = "";
                
            }

            /// <summary>
            /// Reads the two strings in the order WriteContent writes them. idx_ is the caller's
            /// own variable, so after a successful call it points just past this body, ready for
            /// whatever follows in the same buffer.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                // On failure the method returns at once, and user_img_prev is not read.
                if (!pk_encoder.read_string(ref new_user_img, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_string(ref user_img_prev, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    // Reached only when the cursor ended beyond the last byte. For example, a
                    // 10-byte buffer with idx_ left at 12 fails here, while idx_ equal to 10 means
                    // the body used the buffer exactly and passes.
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes new_user_img and then user_img_prev, the same order ReadContent expects.
            /// Swapping these two lines would not fail, but it would silently exchange the values
            /// on the receiving side.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
            

                if (!pk_encoder.write_string(buffer, new_user_img))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, user_img_prev))
                {
                    return false;
                }




                return true;
            }

            /// <summary>
            /// Compares both image strings by text. A null rh_ gives false, and eable_list_ has no
            /// effect here.
            /// </summary>
            public bool is_same(ref P_Profile_Avatar_Change_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (new_user_img != rh_.new_user_img)
                {
                    return false;
                }

                

                if (user_img_prev != rh_.user_img_prev)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Request whose whole body is one wallet address string.
        /// </summary>
        public class P_Profile_Avatar_Nft_Connect_REQ : pk_encoder
        {
            public string wallet_address;

            /// <summary>
            /// Sets the req kind and the lcs_sys identifier. wallet_address begins as an empty
            /// string.
            /// </summary>
            public P_Profile_Avatar_Nft_Connect_REQ() {

                this._pk_type = _e_packet_type.req;
                this.set( lcs_sys.Profile_Avatar_Nft_Connect_REQ );

                wallet_address = "";
                
            }

            /// <summary>
            /// Reads the single string and then checks that the cursor has not run past the end of
            /// buf_. An empty buffer fails if read_string reports failure, or if idx_ moves beyond
            /// the buffer length.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_string(ref wallet_address, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// The body is exactly one string, so the writer and the reader stay aligned as long as
            /// both handle only wallet_address.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!pk_encoder.write_string(buffer, wallet_address))
                {
                    return false;
                }



                return true;
            }

            /// <summary>
            /// Equal when rh_ is non-null and holds the same wallet address text.
            /// </summary>
            public bool is_same(ref P_Profile_Avatar_Nft_Connect_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (wallet_address != rh_.wallet_address)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Response that puts an error code in front of the wallet address. The field order on the
        /// wire is err_cd, then wallet_address.
        /// </summary>
        public class P_Profile_Avatar_Nft_Connect_RES : pk_encoder
        {
            /// <summary>
            /// Built with the type's parameterless constructor, so err_cd holds that type's default
            /// value until ReadContent or a caller assigns it.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd = new RALVEREL.ls._e_err_t();
            public string wallet_address;

            public P_Profile_Avatar_Nft_Connect_RES() {

                // Marked res, unlike the request's req kind, with its own lcs_sys identifier.
                this._pk_type = _e_packet_type.res;
                this.set( lcs_sys.Profile_Avatar_Nft_Connect_RES );

                wallet_address = "";
                
            }

            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                // The generic argument lets read_int store the decoded value straight into err_cd.
                // WriteContent writes it back through an (int) cast, so both ends treat the slot
                // as an int.
                if (!pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }

                

                // Read only after err_cd succeeded. A buffer too short for the code therefore
                // never reaches the string.
                if (!pk_encoder.read_string(ref wallet_address, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    // The cursor passed the buffer end after both reads, so the body is rejected
                    // even though each helper returned true.
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Mirrors ReadContent: the int error code comes first, then the wallet address string.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
            

                if (!pk_encoder.write_int(buffer, (int)(err_cd)))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, wallet_address))
                {
                    return false;
                }



                return true;
            }

            /// <summary>
            /// Checks err_cd before the address. Any difference in either field gives false, and so
            /// does a null rh_.
            /// </summary>
            public bool is_same(ref P_Profile_Avatar_Nft_Connect_RES rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }

                

                if (wallet_address != rh_.wallet_address)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Structure-kind record with the same single-string layout as the connect request. It
        /// differs only in its kind and its lcs_sys identifier.
        /// </summary>
        public class P_Profile_Avatar_Nft_Connect_INFO : pk_encoder
        {
            public string wallet_address;

            /// <summary>
            /// Sets pk_struct instead of req and starts with an empty wallet address.
            /// </summary>
            public P_Profile_Avatar_Nft_Connect_INFO() {

                this._pk_type = _e_packet_type.pk_struct;
                this.set( lcs_sys.Profile_Avatar_Nft_Connect_INFO );

                wallet_address = "";
                
            }

            /// <summary>
            /// Same sequence as the connect request: read one string, then reject a cursor beyond
            /// buf_.Length.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_string(ref wallet_address, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes only wallet_address, so the body matches what ReadContent consumes.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!pk_encoder.write_string(buffer, wallet_address))
                {
                    return false;
                }



                return true;
            }

            /// <summary>
            /// True when rh_ is present and its address text is identical.
            /// </summary>
            public bool is_same(ref P_Profile_Avatar_Nft_Connect_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (wallet_address != rh_.wallet_address)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Request whose body is one byte. The field holds 0 unless a caller sets it, because C#
        /// zero-initialises byte fields and the constructor does not assign one.
        /// </summary>
        public class P_Profile_Avatar_Nft_Disconnect_REQ : pk_encoder
        {
            public byte nothing;

            /// <summary>
            /// Only the kind and the lcs_sys identifier are set. nothing keeps its zero default.
            /// </summary>
            public P_Profile_Avatar_Nft_Disconnect_REQ() {

                this._pk_type = _e_packet_type.req;
                this.set( lcs_sys.Profile_Avatar_Nft_Disconnect_REQ );

                
            }

            /// <summary>
            /// Consumes exactly one byte. A buffer with no byte left at idx_ makes read_byte's
            /// result decide the outcome, and if idx_ moves beyond the buffer length the check that
            /// follows rejects it.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_byte<byte>(ref nothing, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes the single byte, so the request's body always has the same length.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!pk_encoder.write_byte(buffer, nothing))
                {
                    return false;
                }



                return true;
            }

            /// <summary>
            /// Two instances match when their byte values are equal and rh_ is not null.
            /// </summary>
            public bool is_same(ref P_Profile_Avatar_Nft_Disconnect_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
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
        /// Disconnect response: an error code followed by two image strings, user_img and then
        /// user_img_prev.
        /// </summary>
        public class P_Profile_Avatar_Nft_Disconnect_RES : pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd = new RALVEREL.ls._e_err_t();
            public string user_img;
            public string user_img_prev;

            /// <summary>
            /// Sets the res kind. Both strings start empty, and err_cd keeps the value from its
            /// field initialiser.
            /// </summary>
            public P_Profile_Avatar_Nft_Disconnect_RES() {

                this._pk_type = _e_packet_type.res;
                this.set( lcs_sys.Profile_Avatar_Nft_Disconnect_RES );

                user_img = "";
                user_img_prev = "";
                
            }

            /// <summary>
            /// Reads err_cd, then user_img, then user_img_prev. Each read depends on the cursor
            /// left by the one before, so reordering these calls would misread everything after the
            /// change.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                // A failure here ends the method before either string is looked at.
                if (!pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_string(ref user_img, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_string(ref user_img_prev, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    // Rejects the body when, after all three reads, the cursor sits beyond the
                    // array's last byte.
                    return false;
                }

                return true;
            }

            /// <summary>
            /// The write order int, string, string has to match the read order above exactly.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
            

                if (!pk_encoder.write_int(buffer, (int)(err_cd)))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, user_img))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, user_img_prev))
                {
                    return false;
                }




                return true;
            }

            /// <summary>
            /// Compares err_cd, then user_img, then user_img_prev, and returns at the first
            /// difference. Only a full match yields true.
            /// </summary>
            public bool is_same(ref P_Profile_Avatar_Nft_Disconnect_RES rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }

                

                if (user_img != rh_.user_img)
                {
                    return false;
                }

                

                if (user_img_prev != rh_.user_img_prev)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Search request with three strings sent in this order: wallet_address, contract_address,
        /// token_id.
        /// </summary>
        public class P_Profile_Avatar_Nft_Search_REQ : pk_encoder
        {
            public string wallet_address;
            public string contract_address;
            public string token_id;

            /// <summary>
            /// All three strings start empty, so a request built without assignments still has a
            /// string in every field.
            /// </summary>
            public P_Profile_Avatar_Nft_Search_REQ() {

                this._pk_type = _e_packet_type.req;
                this.set( lcs_sys.Profile_Avatar_Nft_Search_REQ );

                wallet_address = "";
                contract_address = "";
                token_id = "";
                
            }

            /// <summary>
            /// Consumes the three strings in declaration order. If the contract read fails, for
            /// example, token_id is never read and keeps its earlier value.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_string(ref wallet_address, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_string(ref contract_address, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_string(ref token_id, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    // All three strings were read, but the cursor ended past buf_.Length, so the
                    // method reports failure.
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Appends the strings in the same order ReadContent takes them. Exchanging two of
            /// these calls would make a receiver store contract_address as wallet_address, or
            /// similar.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!pk_encoder.write_string(buffer, wallet_address))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, contract_address))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, token_id))
                {
                    return false;
                }




                return true;
            }

            /// <summary>
            /// All three strings must match. The first unequal one ends the comparison with false.
            /// </summary>
            public bool is_same(ref P_Profile_Avatar_Nft_Search_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (wallet_address != rh_.wallet_address)
                {
                    return false;
                }

                

                if (contract_address != rh_.contract_address)
                {
                    return false;
                }

                

                if (token_id != rh_.token_id)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Search response: err_cd, then the three request strings again, then img_url, giving five
        /// fields on the wire.
        /// </summary>
        public class P_Profile_Avatar_Nft_Search_RES : pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd = new RALVEREL.ls._e_err_t();
            public string wallet_address;
            public string contract_address;
            public string token_id;
            public string img_url;

            /// <summary>
            /// Starts every string empty. err_cd comes from its field initialiser.
            /// </summary>
            public P_Profile_Avatar_Nft_Search_RES() {

                this._pk_type = _e_packet_type.res;
                this.set( lcs_sys.Profile_Avatar_Nft_Search_RES );

                wallet_address = "";
                contract_address = "";
                token_id = "";
                img_url = "";
                
            }

            /// <summary>
            /// Five reads in a fixed chain: the int code, wallet, contract, token, then image URL.
            /// A failure at any link leaves the later fields as they were.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_string(ref wallet_address, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_string(ref contract_address, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_string(ref token_id, buf_, ref idx_))
                {
                    return false;
                }

                

                // img_url is the last field. The bounds check below runs only after it has been
                // read.
                if (!pk_encoder.read_string(ref img_url, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    // The cursor ended beyond the array after all five fields, so the body is
                    // rejected.
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes err_cd through an (int) cast and then the four strings, the same sequence
            /// ReadContent expects.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
            

                if (!pk_encoder.write_int(buffer, (int)(err_cd)))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, wallet_address))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, contract_address))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, token_id))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, img_url))
                {
                    return false;
                }




                return true;
            }

            /// <summary>
            /// Compares err_cd and all four strings in field order. A null rh_ or any single
            /// difference gives false.
            /// </summary>
            public bool is_same(ref P_Profile_Avatar_Nft_Search_RES rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }

                

                if (wallet_address != rh_.wallet_address)
                {
                    return false;
                }

                

                if (contract_address != rh_.contract_address)
                {
                    return false;
                }

                

                if (token_id != rh_.token_id)
                {
                    return false;
                }

                

                if (img_url != rh_.img_url)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Structure-kind notice that embeds an lcs.P_Maintenance_Data body, followed by two
        /// boolean flags.
        /// </summary>
        public class P_Maintenance_Reserve_INFO : pk_encoder
        {
            public lcs.P_Maintenance_Data maintenance_data;
            public bool create_game_fail;
            public bool mtt_register_fail;

            /// <summary>
            /// Creates the nested maintenance_data up front. ReadContent, WriteContent and is_same
            /// call its methods directly, so it has to be non-null before any of them runs.
            /// </summary>
            public P_Maintenance_Reserve_INFO() {

                this._pk_type = _e_packet_type.pk_struct;
                this.set( lcs_sys.Maintenance_Reserve_INFO );

                maintenance_data = new lcs.P_Maintenance_Data( );
                
            }

            /// <summary>
            /// The nested object reads its own fields first from the shared idx_. The two bools
            /// then start exactly where its body ended, with no separate header between them.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                // Failure inside the nested read stops the method, and neither flag is read.
                if (!maintenance_data.ReadContent(buf_, ref idx_))
                {
                    return false;
                }

                

                // The two flags are read in declaration order, create_game_fail first.
                if (!pk_encoder.read_bool(ref create_game_fail, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_bool(ref mtt_register_fail, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    // After the nested body and both flags, a cursor past buf_.Length rejects the
                    // whole notice.
                    return false;
                }

                return true;
            }

            /// <summary>
            /// The nested body is appended first, then the two flags, mirroring ReadContent.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!maintenance_data.WriteContent(buffer))
                {
                    return false;
                }



                if (!pk_encoder.write_bool(buffer, create_game_fail))
                {
                    return false;
                }



                if (!pk_encoder.write_bool(buffer, mtt_register_fail))
                {
                    return false;
                }




                return true;
            }

            /// <summary>
            /// Delegates the comparison of maintenance_data to its own is_same and forwards
            /// eable_list_, so that flag has an effect here only through the nested type. The two
            /// bools are compared after it.
            /// </summary>
            public bool is_same(ref P_Maintenance_Reserve_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (!maintenance_data.is_same(ref rh_.maintenance_data, eable_list_))
                {
                    return false;
                }

                

                if (create_game_fail != rh_.create_game_fail)
                {
                    return false;
                }

                

                if (mtt_register_fail != rh_.mtt_register_fail)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Structure-kind record carrying a single boolean, is_only_ls_info.
        /// </summary>
        public class P_Reload_API_Config_INFO : pk_encoder
        {
            public bool is_only_ls_info;

            /// <summary>
            /// is_only_ls_info is not assigned here, so it starts false.
            /// </summary>
            public P_Reload_API_Config_INFO() {

                this._pk_type = _e_packet_type.pk_struct;
                this.set( lcs_sys.Reload_API_Config_INFO );

                
            }

            /// <summary>
            /// Reads one bool, then applies the same end-of-buffer check as the other bodies.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_bool(ref is_only_ls_info, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// The body is just the one bool.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!pk_encoder.write_bool(buffer, is_only_ls_info))
                {
                    return false;
                }



                return true;
            }

            /// <summary>
            /// Equal when rh_ is non-null and both flags have the same value.
            /// </summary>
            public bool is_same(ref P_Reload_API_Config_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (is_only_ls_info != rh_.is_only_ls_info)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Structure-kind record with two flags, two server strings and a port, sent in exactly
        /// that order.
        /// </summary>
        public class P_Change_LS_INFO : pk_encoder
        {
            public bool apply_immediately;
            public bool is_dns;
            public string server;
            public string server_2nd;
            public int port;

            /// <summary>
            /// Only the strings get explicit starting values. apply_immediately and is_dns start
            /// false, and port starts at 0.
            /// </summary>
            public P_Change_LS_INFO() {

                this._pk_type = _e_packet_type.pk_struct;
                this.set( lcs_sys.Change_LS_INFO );

                server = "";
                server_2nd = "";
                
            }

            /// <summary>
            /// Reads bool, bool, string, string, int in turn. Each read starts where the previous
            /// one stopped, so a failure partway leaves the later fields unchanged.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_bool(ref apply_immediately, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_bool(ref is_dns, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_string(ref server, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_string(ref server_2nd, buf_, ref idx_))
                {
                    return false;
                }

                

                // port is read last, and the generic int argument stores the value directly.
                if (!pk_encoder.read_int<int>(ref port, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    // Rejects the body when the five reads leave idx_ beyond buf_.Length.
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes the same five fields in the same order. Inserting a new field anywhere means
            /// changing ReadContent at the matching position.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!pk_encoder.write_bool(buffer, apply_immediately))
                {
                    return false;
                }



                if (!pk_encoder.write_bool(buffer, is_dns))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, server))
                {
                    return false;
                }



                if (!pk_encoder.write_string(buffer, server_2nd))
                {
                    return false;
                }



                if (!pk_encoder.write_int(buffer, port))
                {
                    return false;
                }




                return true;
            }

            /// <summary>
            /// Compares all five fields in order and returns false at the first one that differs.
            /// </summary>
            public bool is_same(ref P_Change_LS_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (apply_immediately != rh_.apply_immediately)
                {
                    return false;
                }

                

                if (is_dns != rh_.is_dns)
                {
                    return false;
                }

                

                if (server != rh_.server)
                {
                    return false;
                }

                

                if (server_2nd != rh_.server_2nd)
                {
                    return false;
                }

                

                if (port != rh_.port)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Structure-kind notice whose only content is the byte field noting. It stays 0 unless
        /// assigned, because the constructor leaves it alone.
        /// </summary>
        public class P_Maintenance_Start_INFO : pk_encoder
        {
            public byte noting;

            public P_Maintenance_Start_INFO() {

                this._pk_type = _e_packet_type.pk_struct;
                this.set( lcs_sys.Maintenance_Start_INFO );

                
            }

            /// <summary>
            /// Reads one byte and checks the cursor against the buffer length.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_byte<byte>(ref noting, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes the single byte, so the notice body is always one byte long.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!pk_encoder.write_byte(buffer, noting))
                {
                    return false;
                }



                return true;
            }

            /// <summary>
            /// Matches when the two byte values are equal.
            /// </summary>
            public bool is_same(ref P_Maintenance_Start_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (noting != rh_.noting)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Structure-kind notice carrying one int, bundle_ver, which defaults to 0.
        /// </summary>
        public class P_Bundle_Update_INFO : pk_encoder
        {
            public int bundle_ver;

            public P_Bundle_Update_INFO() {

                this._pk_type = _e_packet_type.pk_struct;
                this.set( lcs_sys.Bundle_Update_INFO );

                
            }

            /// <summary>
            /// Reads the int and rejects the body if the cursor ends past the array.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_int<int>(ref bundle_ver, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// The whole body is one int.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!pk_encoder.write_int(buffer, bundle_ver))
                {
                    return false;
                }



                return true;
            }

            /// <summary>
            /// Equal when rh_ exists and bundle_ver values are the same.
            /// </summary>
            public bool is_same(ref P_Bundle_Update_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (bundle_ver != rh_.bundle_ver)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Request with no fields: only the kind and the lcs_sys identifier set in the constructor
        /// distinguish it.
        /// </summary>
        public class P_Profile_Load_Labels_REQ : pk_encoder
        {

            public P_Profile_Load_Labels_REQ() {

                this._pk_type = _e_packet_type.req;
                this.set( lcs_sys.Profile_Load_Labels_REQ );

                
            }

            /// <summary>
            /// There is nothing to read, so idx_ is left untouched and the call succeeds for any
            /// buffer.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                
                return true;
            }

            /// <summary>
            /// Appends nothing to buffer, so the body is empty.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                
                return true;
            }

            /// <summary>
            /// With no fields to compare, the result is always true.
            /// </summary>
            public bool is_same(ref P_Profile_Load_Labels_REQ rh_, bool eable_list_ = false)
            {
                
                return true;
            }
        }

        /// <summary>
        /// Response with an error code followed by a list of P_Profile_Label items read and written
        /// through the generic list helpers.
        /// </summary>
        public class P_Profile_Load_Labels_RES : pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd = new RALVEREL.ls._e_err_t();
            public List<RALVEREL.lcs.P_Profile_Label  > data_list;

            /// <summary>
            /// data_list starts as an empty list, so a default response writes an empty list rather
            /// than a null one.
            /// </summary>
            public P_Profile_Load_Labels_RES() {

                this._pk_type = _e_packet_type.res;
                this.set( lcs_sys.Profile_Load_Labels_RES );

                data_list = new List<RALVEREL.lcs.P_Profile_Label  >( );
                
            }

            /// <summary>
            /// Reads err_cd, then hands data_list by ref to read_list, which consumes the whole
            /// list from the shared cursor.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_list<RALVEREL.lcs.P_Profile_Label>(ref data_list, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes err_cd first, then the list through write_list, mirroring the read order.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
            

                if (!pk_encoder.write_int(buffer, (int)(err_cd)))
                {
                    return false;
                }



                if (!pk_encoder.write_list<RALVEREL.lcs.P_Profile_Label>(buffer, data_list))
                {
                    return false;
                }




                return true;
            }

            /// <summary>
            /// Compares err_cd only. data_list takes no part in this comparison, whatever
            /// eable_list_ is set to.
            /// </summary>
            public bool is_same(ref P_Profile_Load_Labels_RES rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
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
        /// Save request holding a long, gc_key_relay, followed by a list of P_Profile_Label items.
        /// </summary>
        public class P_Profile_Save_Labels_REQ : pk_encoder
        {
            public long gc_key_relay;
            public List<RALVEREL.lcs.P_Profile_Label  > data_list;

            /// <summary>
            /// data_list is created empty here. gc_key_relay starts at 0.
            /// </summary>
            public P_Profile_Save_Labels_REQ() {

                this._pk_type = _e_packet_type.req;
                this.set( lcs_sys.Profile_Save_Labels_REQ );

                data_list = new List<RALVEREL.lcs.P_Profile_Label  >( );
                
            }

            /// <summary>
            /// Reads the long first and then the list. Both come from the same cursor, so the list
            /// begins directly after the eight bytes read_long consumes, assuming read_long takes
            /// eight bytes.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_long(ref gc_key_relay, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_list<RALVEREL.lcs.P_Profile_Label>(ref data_list, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// The long is written before the list, the same order ReadContent uses.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!pk_encoder.write_long(buffer, gc_key_relay))
                {
                    return false;
                }



                if (!pk_encoder.write_list<RALVEREL.lcs.P_Profile_Label>(buffer, data_list))
                {
                    return false;
                }




                return true;
            }

            /// <summary>
            /// Only gc_key_relay is compared. Two requests with different label lists but the same
            /// relay key count as the same.
            /// </summary>
            public bool is_same(ref P_Profile_Save_Labels_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (gc_key_relay != rh_.gc_key_relay)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Save response: err_cd, then gc_key_relay, then the label list, which is named lists here
        /// rather than data_list.
        /// </summary>
        public class P_Profile_Save_Labels_RES : pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd = new RALVEREL.ls._e_err_t();
            public long gc_key_relay;
            public List<RALVEREL.lcs.P_Profile_Label  > lists;

            /// <summary>
            /// lists starts empty, and gc_key_relay starts at 0.
            /// </summary>
            public P_Profile_Save_Labels_RES() {

                this._pk_type = _e_packet_type.res;
                this.set( lcs_sys.Profile_Save_Labels_RES );

                lists = new List<RALVEREL.lcs.P_Profile_Label  >( );
                
            }

            /// <summary>
            /// Three reads in sequence: the int code, the long, then the list. Each one picks up
            /// where the previous left idx_.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_long(ref gc_key_relay, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_list<RALVEREL.lcs.P_Profile_Label>(ref lists, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes the int code, the long and the list in the order ReadContent consumes them.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
            

                if (!pk_encoder.write_int(buffer, (int)(err_cd)))
                {
                    return false;
                }



                if (!pk_encoder.write_long(buffer, gc_key_relay))
                {
                    return false;
                }



                if (!pk_encoder.write_list<RALVEREL.lcs.P_Profile_Label>(buffer, lists))
                {
                    return false;
                }




                return true;
            }

            /// <summary>
            /// Compares err_cd and gc_key_relay. The contents of lists are not examined.
            /// </summary>
            public bool is_same(ref P_Profile_Save_Labels_RES rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }

                

                if (gc_key_relay != rh_.gc_key_relay)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Request carrying gc_key and a list of long values in user_list, which uses the dedicated
        /// long-list helpers instead of the generic list helpers.
        /// </summary>
        public class P_Profile_Player_Label_REQ : pk_encoder
        {
            public long gc_key;
            public List<long> user_list;

            /// <summary>
            /// user_list is created empty. gc_key keeps its 0 default.
            /// </summary>
            public P_Profile_Player_Label_REQ() {

                this._pk_type = _e_packet_type.req;
                this.set( lcs_sys.Profile_Player_Label_REQ );

                user_list = new List<long>( );
                
            }

            /// <summary>
            /// Reads gc_key with read_long and then the whole user_list with read_longs from the
            /// same cursor.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_long(ref gc_key, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_longs(ref user_list, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes gc_key and then user_list through write_longs, which pairs with read_longs on
            /// the reading side.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!pk_encoder.write_long(buffer, gc_key))
                {
                    return false;
                }



                if (!pk_encoder.write_longs(buffer, user_list))
                {
                    return false;
                }



                return true;
            }

            /// <summary>
            /// Compares gc_key alone. user_list does not affect the result.
            /// </summary>
            public bool is_same(ref P_Profile_Player_Label_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (gc_key != rh_.gc_key)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Response with an error code, gc_key and a list of P_Profile_Player_Label entries, in
        /// that wire order.
        /// </summary>
        public class P_Profile_Player_Label_RES : pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd = new RALVEREL.ls._e_err_t();
            public long gc_key;
            public List<RALVEREL.lcs.P_Profile_Player_Label  > data_list;

            public P_Profile_Player_Label_RES() {

                this._pk_type = _e_packet_type.res;
                this.set( lcs_sys.Profile_Player_Label_RES );

                data_list = new List<RALVEREL.lcs.P_Profile_Player_Label  >( );
                
            }

            /// <summary>
            /// Reads the int code, the long key and the list in turn, then checks the cursor
            /// against buf_.Length.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_long(ref gc_key, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_list<RALVEREL.lcs.P_Profile_Player_Label>(ref data_list, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Mirrors ReadContent: int code, long key, then the list.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
            

                if (!pk_encoder.write_int(buffer, (int)(err_cd)))
                {
                    return false;
                }



                if (!pk_encoder.write_long(buffer, gc_key))
                {
                    return false;
                }



                if (!pk_encoder.write_list<RALVEREL.lcs.P_Profile_Player_Label>(buffer, data_list))
                {
                    return false;
                }




                return true;
            }

            /// <summary>
            /// Compares err_cd and gc_key. data_list is not compared.
            /// </summary>
            public bool is_same(ref P_Profile_Player_Label_RES rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }

                

                if (gc_key != rh_.gc_key)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Structure-kind record carrying one string, country_code, which starts empty.
        /// </summary>
        public class P_Profile_Update_CountryCode_INFO : pk_encoder
        {
            public string country_code;

            public P_Profile_Update_CountryCode_INFO() {

                this._pk_type = _e_packet_type.pk_struct;
                this.set( lcs_sys.Profile_Update_CountryCode_INFO );

                country_code = "";
                
            }

            /// <summary>
            /// Reads the one string and then rejects a cursor left beyond the array's end.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_string(ref country_code, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes country_code as the whole body.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!pk_encoder.write_string(buffer, country_code))
                {
                    return false;
                }



                return true;
            }

            /// <summary>
            /// True when rh_ is non-null and both country_code strings have the same text.
            /// </summary>
            public bool is_same(ref P_Profile_Update_CountryCode_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (country_code != rh_.country_code)
                {
                    return false;
                }

                


                return true;
            }
        }

        /// <summary>
        /// Edit request: two longs, gc_key and opponent_user_no, followed by one byte, label_num.
        /// All three start at 0 because the constructor assigns none of them.
        /// </summary>
        public class P_Profile_Game_Player_Label_Edit_REQ : pk_encoder
        {
            public long gc_key;
            public long opponent_user_no;
            public byte label_num;

            public P_Profile_Game_Player_Label_Edit_REQ() {

                this._pk_type = _e_packet_type.req;
                this.set( lcs_sys.Profile_Game_Player_Label_Edit_REQ );

                
            }

            /// <summary>
            /// Reads long, long, byte. label_num is only read once both longs have succeeded.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                

                if (!pk_encoder.read_long(ref gc_key, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_long(ref opponent_user_no, buf_, ref idx_))
                {
                    return false;
                }

                

                if (!pk_encoder.read_byte<byte>(ref label_num, buf_, ref idx_))
                {
                    return false;
                }

                

                //	사전에 정의 한 패킷크기보다 크다면 에러 처리.
                if(buf_.Length < idx_)
                {
                    // The three reads together moved idx_ past buf_.Length, so the request is
                    // rejected.
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes the same three fields in the same order. label_num goes out as a single byte.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                

                if (!pk_encoder.write_long(buffer, gc_key))
                {
                    return false;
                }



                if (!pk_encoder.write_long(buffer, opponent_user_no))
                {
                    return false;
                }



                if (!pk_encoder.write_byte(buffer, label_num))
                {
                    return false;
                }




                return true;
            }

            /// <summary>
            /// All three fields must match, checked in order gc_key, opponent_user_no, label_num.
            /// </summary>
            public bool is_same(ref P_Profile_Game_Player_Label_Edit_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ is null)
                {
                    return false;
                }

                

                if (gc_key != rh_.gc_key)
                {
                    return false;
                }

                

                if (opponent_user_no != rh_.opponent_user_no)
                {
                    return false;
                }

                

                if (label_num != rh_.label_num)
                {
                    return false;
                }

                


                return true;
            }
        }

        public partial class P_Profile_Game_Player_Label_Edit_RES : pk_encoder
        {
            /// <summary>
            /// The response carries the request's three fields after an error code: err_cd, gc_key,
            /// opponent_user_no, label_num.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd = new RALVEREL.ls._e_err_t();
            public long gc_key;
            public long opponent_user_no;
            public byte label_num;

            /// <summary>
            /// Sets the res kind and the lcs_sys identifier. The numeric fields start at 0, and
            /// err_cd comes from its initialiser.
            /// </summary>
            public P_Profile_Game_Player_Label_Edit_RES() {

                this._pk_type = _e_packet_type.res;
                this.set( lcs_sys.Profile_Game_Player_Label_Edit_RES );

                
            }
        }
    }
}
