/*
 * Defines lobby packets that turn themselves into bytes and back using the read_ and write_
 * helpers of hs_network.pk_encoder, and gives each one a field-by-field equality check. On
 * receive, ReadContent reads each field from buf_ in a fixed order, moving idx_ forward, and
 * returns false at the first read that fails. On send, WriteContent appends the same fields, in
 * the same order, to an ArrayList. No field tags are written, so the reader and the writer must
 * keep the same field order and widths, or every later field is misread.
 */
using System.Collections;
using UnityEngine;

namespace RALVEREL
{
	public partial class lcs
	{
		#region [[ PACKET ]] /////////////////////////////////////////////////////////////////////////////////	
		public partial class P_Purchase_Subscription : hs_network.pk_encoder
		{
			/// <summary>
			/// A null rh_ gives false. Otherwise the fields are compared in turn, and the first
			/// mismatch returns false, so true means every listed field matched.
			/// </summary>
			public bool is_same(ref P_Purchase_Subscription rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;
				if(membership != rh_.membership)
					return false;
				if(membership_expire != rh_.membership_expire)
					return false;
				if(purchased_token != rh_.purchased_token)
					return false;
				if(is_enable_refer_friend_referee_reward != rh_.is_enable_refer_friend_referee_reward)
					return false;
				if(raf_reward_ticket_cnt != rh_.raf_reward_ticket_cnt)
					return false;
				if(kyc_proof_of_identity_popup != rh_.kyc_proof_of_identity_popup)
					return false;
				if(final_ticket_cnt_by_membership_royalty_bonus != rh_.final_ticket_cnt_by_membership_royalty_bonus)
					return false;

				return true;
			}
		}
		
		public class P_Menu_Permission : hs_network.pk_encoder
		{
			// data
			public string menu_name;
			public bool disable;
			
			/// <summary>
			/// Each constructor here marks its packet as lobby type. menu_name starts as an empty
			/// string instead of null, so WriteContent has text to write even before any read fills
			/// it.
			/// </summary>
			public P_Menu_Permission()
			{
				// pk type
				this._pk_type = hs_network._e_packet_type.lobby;

				// init
				menu_name = "";
			}
			
			// between buffer <-> packet
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// The string comes before the bool, matching the order in WriteContent. Swapping
				// these reads would shift every later field.
				if (!read_string(ref menu_name, buf_, ref idx_))
					return false;
				if (!read_bool(ref disable, buf_, ref idx_))
					return false;

				
				// This check runs after all reads, when idx_ sits just past the last field. It
				// rejects a cursor that ran beyond the buffer's end, while a cursor exactly at
				// buf_.Length passes.
				if(buf_.Length < idx_) // 원하는 크기 이하의 경우 실패로 간주
                    return false;

                return true;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_string(buffer, menu_name))
					return false;
				if (!write_bool(buffer, disable))
					return false;
				
				return true;
			}

			public bool is_same(ref P_Menu_Permission rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;
				if(menu_name != rh_.menu_name)
					return false;
				if(disable != rh_.disable)
					return false;
				
				return true;
			}
		}
		public class P_Club_RestrictGame : hs_network.pk_encoder
		{
			// data
			public _e_si_no si;
			public long min;
			public long max;
			public bool is_restrict_freeroll;
			
			public P_Club_RestrictGame()
			{
				// pk type
				this._pk_type = hs_network._e_packet_type.lobby;
			}
			
			// between buffer <-> packet
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// si travels as a ushort and is cast back to _e_si_no. WriteContent casts it to
				// ushort as well, so both sides agree on a two-byte width.
				if (!read_ushort<_e_si_no>(ref si, buf_, ref idx_))
					return false;
				// min and max are read as two longs in a row. Nothing here checks that min is not
				// greater than max.
				if (!read_long(ref min, buf_, ref idx_))
					return false;
				if (!read_long(ref max, buf_, ref idx_))
					return false;
				if (!read_bool(ref is_restrict_freeroll, buf_, ref idx_))
					return false;

				
				if(buf_.Length < idx_) // 원하는 크기 이하의 경우 실패로 간주
                    return false;

                return true;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_ushort(buffer, (ushort)si))
					return false;
				if (!write_long(buffer, min))
					return false;
				if (!write_long(buffer, max))
					return false;
				if (!write_bool(buffer, is_restrict_freeroll))
					return false;
				
				return true;
			}

			public bool is_same(ref P_Club_RestrictGame rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;
				if(si != rh_.si)
					return false;
				if(min != rh_.min)
					return false;
				if(max != rh_.max)
					return false;
				if(is_restrict_freeroll != rh_.is_restrict_freeroll)
					return false;
				
				return true;
			}
		}
		public class P_SNS_Account : hs_network.pk_encoder
		{
			// data
			public _e_account acc_ty;
			public string email;
			
			public P_SNS_Account()
			{
				// pk type
				this._pk_type = hs_network._e_packet_type.lobby;

				// init
				email = "";
			}
			
			// between buffer <-> packet
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// acc_ty takes a single byte, unlike si above. The (byte) cast in WriteContent
				// keeps only the low byte of the enum value.
				if (!read_byte<_e_account>(ref acc_ty, buf_, ref idx_))
					return false;
				if (!read_string(ref email, buf_, ref idx_))
					return false;

				
				if(buf_.Length < idx_) // 원하는 크기 이하의 경우 실패로 간주
                    return false;

                return true;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_byte(buffer, (byte)acc_ty))
					return false;
				if (!write_string(buffer, email))
					return false;
				
				return true;
			}

			public bool is_same(ref P_SNS_Account rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;
				if(acc_ty != rh_.acc_ty)
					return false;
				if(email != rh_.email)
					return false;
				
				return true;
			}
		}
		public class P_Target_Tour_Info : hs_network.pk_encoder
		{
			// data
			public string name;
			public long total_buyin;
			
			public P_Target_Tour_Info()
			{
				// pk type
				this._pk_type = hs_network._e_packet_type.lobby;

				// init
				name = "";
			}
			
			// between buffer <-> packet
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// name uses the wide-string helpers, while the other packets here use read_string.
				// These are separate helper pairs, so the peer must use the matching wide form for
				// this field.
				if (!read_wstring(ref name, buf_, ref idx_))
					return false;
				if (!read_long(ref total_buyin, buf_, ref idx_))
					return false;

				
				if(buf_.Length < idx_) // 원하는 크기 이하의 경우 실패로 간주
                    return false;

                return true;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_wstring(buffer, name))
					return false;
				if (!write_long(buffer, total_buyin))
					return false;
				
				return true;
			}

			public bool is_same(ref P_Target_Tour_Info rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;
				if(name != rh_.name)
					return false;
				if(total_buyin != rh_.total_buyin)
					return false;
				
				return true;
			}
		}
		#endregion
	}
}
