/*
 * Serializes and compares the network messages for club operations: a menu permission check, agent
 * and member send-out and claim-back with their pretests, applicant listing and approval, the
 * auto-approve switch, and an info message. Each class derives from hs_network.pk_encoder. Its
 * constructor tags it with a packet kind (req, res or info) and a message id from lcs_club, and it
 * keeps its payload in public fields. ReadContent decodes those fields from a byte buffer in a
 * fixed order, moving a shared index forward, and WriteContent appends them to an ArrayList in the
 * same order, so each pair must stay mirrored. is_same compares two instances field by field and
 * returns false for a null argument.
 */
using System.Collections.Generic;

namespace RALVEREL
{
	public partial class lcs_club
	{
		public partial class P_Club_Member_MenuPermission_Check_REQ: hs_network.pk_encoder
		{
			/// <summary>
			/// Returns false for a null argument, then compares club_no and menu_name. The string
			/// != operator compares contents, not references, so two equal names built separately
			/// still match, and two null names also count as equal.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Member_MenuPermission_Check_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(club_no != rh_.club_no) { return false; }
				if(menu_name != rh_.menu_name) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Reply to the menu permission check. It carries a result code and the same club_no and
		/// menu_name pair that the request compares.
		/// </summary>
		public class P_Club_Member_MenuPermission_Check_RES: hs_network.pk_encoder
		{
			public P_Club_Member_MenuPermission_Check_RES()
			{
				 // Marks the instance as a response and registers its message id through base.set.
				 // menu_name starts as an empty string rather than null, so a response that was
				 // never filled in still has a string value to write.
				 _pk_type = hs_network._e_packet_type.res;
				base.set(RALVEREL.lcs_club.Club_Member_MenuPermission_Check_RES);
				menu_name="";
			}

			/// <summary>
			/// Result code. WriteContent casts it to int and ReadContent reads it back generically
			/// as the enum, so it travels as a plain integer.
			/// </summary>
			public RALVEREL.ls._e_err_t err_cd=0;
			public int club_no=0;
			public string menu_name;
			/// <summary>
			/// Reads err_cd, club_no and menu_name in that order from buf_, starting at idx_. Each
			/// helper moves idx_ forward, and the method returns false at the first read that
			/// fails.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_string(ref menu_name, buf_, ref idx_) == false) { return false; }
				// Rejects the result when idx_ has ended past the end of the buffer. For example,
				// a 10-byte buffer after which idx_ stands at 12 returns false, while idx_ equal
				// to 10 is accepted.
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Appends the same three fields in the order ReadContent expects. If a field is added
			/// or moved here without the matching change there, every later field would shift for
			/// the receiving side.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, (int)err_cd) == false) { return false; }
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_string(buffer, menu_name) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares every serialized field, including the result code.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Member_MenuPermission_Check_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(err_cd != rh_.err_cd) { return false; }
				if(club_no != rh_.club_no) { return false; }
				if(menu_name != rh_.menu_name) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Request whose whole payload is one _s_club_agent_sendout_claimback_data.
		/// P_Club_Agent_Claim_Back_REQ has the same wire bytes, so only the message id set in the
		/// constructor tells them apart.
		/// </summary>
		public class P_Club_Agent_Send_Out_REQ: hs_network.pk_encoder
		{
			public P_Club_Agent_Send_Out_REQ()
			{
				 _pk_type = hs_network._e_packet_type.req;
				base.set(RALVEREL.lcs_club.Club_Agent_Send_Out_REQ);
				// data is created here because ReadContent, WriteContent and is_same all call
				// members on it directly, and a null field would throw a NullReferenceException.
				data= new lcs._s_club_agent_sendout_claimback_data();
			}

			public RALVEREL.lcs._s_club_agent_sendout_claimback_data data;
			/// <summary>
			/// Hands decoding to data, which moves idx_ itself, then applies the same end-of-buffer
			/// check as the flat messages.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(data.ReadContent(buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				// The payload writes itself, so the wire layout of this message is whatever
				// _s_club_agent_sendout_claimback_data.WriteContent produces.
				if(data.WriteContent(buffer) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Equality rests entirely on data.is_same, which receives eable_list_ unchanged, so
			/// any effect of that flag is decided by the payload type.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Agent_Send_Out_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(data.is_same(ref rh_.data, eable_list_) == false) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Agent send-out reply: a result code, the club, the agent's user number and a balance
		/// change, in that wire order.
		/// </summary>
		public class P_Club_Agent_Send_Out_RES: hs_network.pk_encoder
		{
			public P_Club_Agent_Send_Out_RES()
			{
				 _pk_type = hs_network._e_packet_type.res;
				base.set(RALVEREL.lcs_club.Club_Agent_Send_Out_RES);
			}

			public RALVEREL.ls._e_err_t err_cd=0;
			public int club_no=0;
			/// <summary>
			/// agent_user_no and change_balance are 64-bit and go through read_long and write_long,
			/// unlike the int-sized club_no.
			/// </summary>
			public long agent_user_no=0;
			public long change_balance=0;
			/// <summary>
			/// Order on the wire is err_cd, club_no, agent_user_no, then change_balance. This must
			/// match WriteContent below and the peer's encoder.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_long(ref agent_user_no, buf_, ref idx_) == false) { return false; }
				if(read_long(ref change_balance, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Writes the four fields in the order ReadContent reads them, casting err_cd to int.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, (int)err_cd) == false) { return false; }
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_long(buffer, agent_user_no) == false) { return false; }
				if(write_long(buffer, change_balance) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares all four fields, so two replies that differ only in change_balance are not
			/// the same.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Agent_Send_Out_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(err_cd != rh_.err_cd) { return false; }
				if(club_no != rh_.club_no) { return false; }
				if(agent_user_no != rh_.agent_user_no) { return false; }
				if(change_balance != rh_.change_balance) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Has the same payload type and byte layout as P_Club_Agent_Send_Out_REQ. A receiver must
		/// choose this class from the message id, since the bytes alone cannot distinguish the two.
		/// </summary>
		public class P_Club_Agent_Claim_Back_REQ: hs_network.pk_encoder
		{
			public P_Club_Agent_Claim_Back_REQ()
			{
				 _pk_type = hs_network._e_packet_type.req;
				base.set(RALVEREL.lcs_club.Club_Agent_Claim_Back_REQ);
				// Created up front for the same reason as in the send-out request: the read, write
				// and compare methods use data without checking it for null.
				data= new lcs._s_club_agent_sendout_claimback_data();
			}

			public RALVEREL.lcs._s_club_agent_sendout_claimback_data data;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Moves idx_ through the payload, then rejects the result if the index has passed
				// the buffer end.
				if(data.ReadContent(buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				// Serialization is entirely up to the payload.
				if(data.WriteContent(buffer) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Forwards eable_list_ to the payload comparison.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Agent_Claim_Back_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(data.is_same(ref rh_.data, eable_list_) == false) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Uses the same four-field layout as P_Club_Agent_Send_Out_RES (int, int, long, long) and
		/// differs only in its message id.
		/// </summary>
		public class P_Club_Agent_Claim_Back_RES: hs_network.pk_encoder
		{
			public P_Club_Agent_Claim_Back_RES()
			{
				 _pk_type = hs_network._e_packet_type.res;
				base.set(RALVEREL.lcs_club.Club_Agent_Claim_Back_RES);
			}

			public RALVEREL.ls._e_err_t err_cd=0;
			public int club_no=0;
			public long agent_user_no=0;
			public long change_balance=0;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Reads the fields in the order err_cd, club_no, agent_user_no, change_balance.
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_long(ref agent_user_no, buf_, ref idx_) == false) { return false; }
				if(read_long(ref change_balance, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Mirrors ReadContent field for field.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, (int)err_cd) == false) { return false; }
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_long(buffer, agent_user_no) == false) { return false; }
				if(write_long(buffer, change_balance) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares all four fields.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Agent_Claim_Back_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(err_cd != rh_.err_cd) { return false; }
				if(club_no != rh_.club_no) { return false; }
				if(agent_user_no != rh_.agent_user_no) { return false; }
				if(change_balance != rh_.change_balance) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Request made of three ints: club_no, s_idx and page_size. The field order here is the
		/// wire order.
		/// </summary>
		public class P_Club_Applicants_REQ: hs_network.pk_encoder
		{
			public P_Club_Applicants_REQ()
			{
				 _pk_type = hs_network._e_packet_type.req;
				base.set(RALVEREL.lcs_club.Club_Applicants_REQ);
			}

			public int club_no=0;
			public int s_idx=0;
			public int page_size=0;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Stops at the first read that fails, so a buffer holding only club_no fails at
				// s_idx.
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref s_idx, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref page_size, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Writes the three ints in the same order ReadContent reads them.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_int(buffer, s_idx) == false) { return false; }
				if(write_int(buffer, page_size) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares all three fields.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Applicants_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(club_no != rh_.club_no) { return false; }
				if(s_idx != rh_.s_idx) { return false; }
				if(page_size != rh_.page_size) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Reply that carries six scalar fields and then a list of _s_club_applicants entries.
		/// </summary>
		public class P_Club_Applicants_RES: hs_network.pk_encoder
		{
			public P_Club_Applicants_RES()
			{
				 _pk_type = hs_network._e_packet_type.res;
				base.set(RALVEREL.lcs_club.Club_Applicants_RES);
				// data_list starts as an empty list, so WriteContent on a fresh instance has a
				// list to write and read_list is given a list through its ref parameter.
				data_list = new List<RALVEREL.lcs._s_club_applicants>();
			}

			public RALVEREL.ls._e_err_t err_cd=0;
			public int club_no=0;
			public int s_idx=0;
			public int page_size=0;
			public int total_cnt=0;
			public bool is_auto_approve=false;
			public List<RALVEREL.lcs._s_club_applicants> data_list;
			/// <summary>
			/// The list is read last, after err_cd, club_no, s_idx, page_size, total_cnt and
			/// is_auto_approve. Its element encoding is handled by read_list and the element type.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref s_idx, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref page_size, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref total_cnt, buf_, ref idx_) == false) { return false; }
				if(read_bool(ref is_auto_approve, buf_, ref idx_) == false) { return false; }
				// total_cnt is a separate field read before the list, and the code does not tie it
				// to the list's length.
				if(read_list<RALVEREL.lcs._s_club_applicants>(ref data_list, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Same order as ReadContent, with the list written last through write_list.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, (int)err_cd) == false) { return false; }
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_int(buffer, s_idx) == false) { return false; }
				if(write_int(buffer, page_size) == false) { return false; }
				if(write_int(buffer, total_cnt) == false) { return false; }
				if(write_bool(buffer, is_auto_approve) == false) { return false; }
				if(write_list<RALVEREL.lcs._s_club_applicants>(buffer, data_list) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares only the six scalar fields. Two replies with equal headers but different
			/// data_list contents therefore return true.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Applicants_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(err_cd != rh_.err_cd) { return false; }
				if(club_no != rh_.club_no) { return false; }
				if(s_idx != rh_.s_idx) { return false; }
				if(page_size != rh_.page_size) { return false; }
				if(total_cnt != rh_.total_cnt) { return false; }
				if(is_auto_approve != rh_.is_auto_approve) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Request that names a club, a target user and an approval kind.
		/// </summary>
		public class P_Club_Applicants_Approve_REQ: hs_network.pk_encoder
		{
			public P_Club_Applicants_Approve_REQ()
			{
				 _pk_type = hs_network._e_packet_type.req;
				base.set(RALVEREL.lcs_club.Club_Applicants_Approve_REQ);
			}

			public int club_no=0;
			public long target_user_no=0;
			/// <summary>
			/// approve_ty goes on the wire as a single byte: WriteContent casts it to byte and
			/// ReadContent uses read_byte. Its values must fit in a byte to make the round trip.
			/// </summary>
			public RALVEREL.club._e_approve approve_ty=0;
			/// <summary>
			/// Byte layout is int, long, then one byte.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_long(ref target_user_no, buf_, ref idx_) == false) { return false; }
				if(read_byte<RALVEREL.club._e_approve>(ref approve_ty, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Mirrors ReadContent, narrowing approve_ty with a (byte) cast.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_long(buffer, target_user_no) == false) { return false; }
				if(write_byte(buffer, (byte)approve_ty) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares all three fields.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Applicants_Approve_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(club_no != rh_.club_no) { return false; }
				if(target_user_no != rh_.target_user_no) { return false; }
				if(approve_ty != rh_.approve_ty) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Echoes the request's club_no, target_user_no and approve_ty after a result code, and
		/// adds processed_applicant_cnt at the end.
		/// </summary>
		public class P_Club_Applicants_Approve_RES: hs_network.pk_encoder
		{
			public P_Club_Applicants_Approve_RES()
			{
				 _pk_type = hs_network._e_packet_type.res;
				base.set(RALVEREL.lcs_club.Club_Applicants_Approve_RES);
			}

			public RALVEREL.ls._e_err_t err_cd=0;
			public int club_no=0;
			public long target_user_no=0;
			public RALVEREL.club._e_approve approve_ty=0;
			public int processed_applicant_cnt=0;
			/// <summary>
			/// Layout is int, int, long, byte, int. The single-byte approve_ty sits between the
			/// long and the final int, so its size affects where processed_applicant_cnt starts.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_long(ref target_user_no, buf_, ref idx_) == false) { return false; }
				if(read_byte<RALVEREL.club._e_approve>(ref approve_ty, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref processed_applicant_cnt, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Writes the five fields in ReadContent's order.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, (int)err_cd) == false) { return false; }
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_long(buffer, target_user_no) == false) { return false; }
				if(write_byte(buffer, (byte)approve_ty) == false) { return false; }
				if(write_int(buffer, processed_applicant_cnt) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares all five fields.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Applicants_Approve_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(err_cd != rh_.err_cd) { return false; }
				if(club_no != rh_.club_no) { return false; }
				if(target_user_no != rh_.target_user_no) { return false; }
				if(approve_ty != rh_.approve_ty) { return false; }
				if(processed_applicant_cnt != rh_.processed_applicant_cnt) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Request carrying a club_no and a bool, in that order.
		/// </summary>
		public class P_Club_Set_Auto_Approve_REQ: hs_network.pk_encoder
		{
			public P_Club_Set_Auto_Approve_REQ()
			{
				 _pk_type = hs_network._e_packet_type.req;
				base.set(RALVEREL.lcs_club.Club_Set_Auto_Approve_REQ);
			}

			public int club_no=0;
			public bool is_auto_approve=false;
			/// <summary>
			/// Reads the int, then the bool through read_bool, then applies the end-of-buffer
			/// check.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_bool(ref is_auto_approve, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Writes the int, then the bool.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_bool(buffer, is_auto_approve) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares both fields.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Set_Auto_Approve_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(club_no != rh_.club_no) { return false; }
				if(is_auto_approve != rh_.is_auto_approve) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Reply that echoes club_no and the bool after a result code.
		/// </summary>
		public class P_Club_Set_Auto_Approve_RES: hs_network.pk_encoder
		{
			public P_Club_Set_Auto_Approve_RES()
			{
				 _pk_type = hs_network._e_packet_type.res;
				base.set(RALVEREL.lcs_club.Club_Set_Auto_Approve_RES);
			}

			public RALVEREL.ls._e_err_t err_cd=0;
			public int club_no=0;
			public bool is_auto_approve=false;
			/// <summary>
			/// Order is err_cd, club_no, is_auto_approve.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_bool(ref is_auto_approve, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Mirrors ReadContent.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, (int)err_cd) == false) { return false; }
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_bool(buffer, is_auto_approve) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares all three fields.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Set_Auto_Approve_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(err_cd != rh_.err_cd) { return false; }
				if(club_no != rh_.club_no) { return false; }
				if(is_auto_approve != rh_.is_auto_approve) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Request made of a club_no and a list of 64-bit user numbers.
		/// </summary>
		public class P_Club_Send_Out_Pretest_REQ: hs_network.pk_encoder
		{
			public P_Club_Send_Out_Pretest_REQ()
			{
				 _pk_type = hs_network._e_packet_type.req;
				base.set(RALVEREL.lcs_club.Club_Send_Out_Pretest_REQ);
				// The list starts empty, so a fresh instance writes an empty sequence, and
				// read_longs is given a list through its ref parameter.
				user_no_list = new List<long>();
			}

			public int club_no=0;
			public List<long> user_no_list;
			/// <summary>
			/// Reads club_no, then the whole user number list with read_longs.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_longs(ref user_no_list, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Writes club_no, then the list with write_longs.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_longs(buffer, user_no_list) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares only club_no. Two requests for club 5 with user lists {1,2} and {3} return
			/// true.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Send_Out_Pretest_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(club_no != rh_.club_no) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Reply carrying a result code, a club_no and a list of _s_club_member_sel entries.
		/// </summary>
		public class P_Club_Send_Out_Pretest_RES: hs_network.pk_encoder
		{
			public P_Club_Send_Out_Pretest_RES()
			{
				 _pk_type = hs_network._e_packet_type.res;
				base.set(RALVEREL.lcs_club.Club_Send_Out_Pretest_RES);
				// Empty list by default, as in the other list-bearing messages.
				list = new List<RALVEREL.lcs._s_club_member_sel>();
			}

			public RALVEREL.ls._e_err_t err_cd=0;
			public int club_no=0;
			public List<RALVEREL.lcs._s_club_member_sel> list;
			/// <summary>
			/// The list follows the two int header fields on the wire.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_list<RALVEREL.lcs._s_club_member_sel>(ref list, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Same order as ReadContent.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, (int)err_cd) == false) { return false; }
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_list<RALVEREL.lcs._s_club_member_sel>(buffer, list) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares err_cd and club_no only. The member list is not examined.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Send_Out_Pretest_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(err_cd != rh_.err_cd) { return false; }
				if(club_no != rh_.club_no) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Request whose payload is _s_club_sendout_claimback_data, a different type from the agent
		/// requests' payload. P_Club_Claim_Back_REQ shares it.
		/// </summary>
		public class P_Club_Send_Out_REQ: hs_network.pk_encoder
		{
			public P_Club_Send_Out_REQ()
			{
				 _pk_type = hs_network._e_packet_type.req;
				base.set(RALVEREL.lcs_club.Club_Send_Out_REQ);
				// Built here because the methods below use data without a null check.
				data= new lcs._s_club_sendout_claimback_data();
			}

			public RALVEREL.lcs._s_club_sendout_claimback_data data;
			/// <summary>
			/// Decodes through the payload, then rejects the result if idx_ has passed the buffer
			/// end.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(data.ReadContent(buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Writes only the payload.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(data.WriteContent(buffer) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Passes eable_list_ through to the payload comparison.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Send_Out_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(data.is_same(ref rh_.data, eable_list_) == false) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Reply carrying only a result code and club_no.
		/// </summary>
		public class P_Club_Send_Out_RES: hs_network.pk_encoder
		{
			public P_Club_Send_Out_RES()
			{
				 _pk_type = hs_network._e_packet_type.res;
				base.set(RALVEREL.lcs_club.Club_Send_Out_RES);
			}

			public RALVEREL.ls._e_err_t err_cd=0;
			public int club_no=0;
			/// <summary>
			/// Reads two ints, err_cd first.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Writes err_cd as int, then club_no.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, (int)err_cd) == false) { return false; }
				if(write_int(buffer, club_no) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares both fields.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Send_Out_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(err_cd != rh_.err_cd) { return false; }
				if(club_no != rh_.club_no) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Same layout as P_Club_Send_Out_Pretest_REQ (club_no followed by a user number list).
		/// Only the message id differs.
		/// </summary>
		public class P_Club_Claim_Back_Pretest_REQ: hs_network.pk_encoder
		{
			public P_Club_Claim_Back_Pretest_REQ()
			{
				 _pk_type = hs_network._e_packet_type.req;
				base.set(RALVEREL.lcs_club.Club_Claim_Back_Pretest_REQ);
				user_no_list = new List<long>();
			}

			public int club_no=0;
			public List<long> user_no_list;
			/// <summary>
			/// Reads club_no and then the user number list.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_longs(ref user_no_list, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Mirrors ReadContent.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_longs(buffer, user_no_list) == false) { return false; }
				return true;
			}

			/// <summary>
			/// As in the send-out pretest, only club_no is compared and user_no_list is ignored.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Claim_Back_Pretest_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(club_no != rh_.club_no) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Same layout as P_Club_Send_Out_Pretest_RES: result code, club_no, then a member list.
		/// </summary>
		public class P_Club_Claim_Back_Pretest_RES: hs_network.pk_encoder
		{
			public P_Club_Claim_Back_Pretest_RES()
			{
				 _pk_type = hs_network._e_packet_type.res;
				base.set(RALVEREL.lcs_club.Club_Claim_Back_Pretest_RES);
				list = new List<RALVEREL.lcs._s_club_member_sel>();
			}

			public RALVEREL.ls._e_err_t err_cd=0;
			public int club_no=0;
			public List<RALVEREL.lcs._s_club_member_sel> list;
			/// <summary>
			/// The list is read last.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(read_list<RALVEREL.lcs._s_club_member_sel>(ref list, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Same order as ReadContent.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, (int)err_cd) == false) { return false; }
				if(write_int(buffer, club_no) == false) { return false; }
				if(write_list<RALVEREL.lcs._s_club_member_sel>(buffer, list) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares the two scalar fields only.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Claim_Back_Pretest_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(err_cd != rh_.err_cd) { return false; }
				if(club_no != rh_.club_no) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Shares its payload type and byte layout with P_Club_Send_Out_REQ, so the message id
		/// alone separates the two.
		/// </summary>
		public class P_Club_Claim_Back_REQ: hs_network.pk_encoder
		{
			public P_Club_Claim_Back_REQ()
			{
				 _pk_type = hs_network._e_packet_type.req;
				base.set(RALVEREL.lcs_club.Club_Claim_Back_REQ);
				data= new lcs._s_club_sendout_claimback_data();
			}

			public RALVEREL.lcs._s_club_sendout_claimback_data data;
			/// <summary>
			/// Moves idx_ through the payload and checks the buffer end.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(data.ReadContent(buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Serialization is entirely up to the payload.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(data.WriteContent(buffer) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares through the payload, forwarding eable_list_.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Claim_Back_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(data.is_same(ref rh_.data, eable_list_) == false) { return false; }
				return true;
			}
		};

		/// <summary>
		/// Reply carrying a result code and club_no.
		/// </summary>
		public class P_Club_Claim_Back_RES: hs_network.pk_encoder
		{
			public P_Club_Claim_Back_RES()
			{
				 _pk_type = hs_network._e_packet_type.res;
				base.set(RALVEREL.lcs_club.Club_Claim_Back_RES);
			}

			public RALVEREL.ls._e_err_t err_cd=0;
			public int club_no=0;
			/// <summary>
			/// Reads err_cd, then club_no.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_) == false) { return false; }
				if(read_int<int>(ref club_no, buf_, ref idx_) == false) { return false; }
				if(buf_.Length < idx_){ return false; }
				return true;
			}

			/// <summary>
			/// Writes the two fields in the same order.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if(write_int(buffer, (int)err_cd) == false) { return false; }
				if(write_int(buffer, club_no) == false) { return false; }
				return true;
			}

			/// <summary>
			/// Compares both fields.
			/// </summary>
			public bool is_same(ref RALVEREL.lcs_club.P_Club_Claim_Back_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(err_cd != rh_.err_cd) { return false; }
				if(club_no != rh_.club_no) { return false; }
				return true;
			}
		};

		public partial class P_Club_SendOut_ClaimBack_INFO: hs_network.pk_encoder
		{
			/// <summary>
			/// The only message in this set tagged with the info packet kind rather than req or
			/// res.
			/// </summary>
			public P_Club_SendOut_ClaimBack_INFO()
			{
				 _pk_type = hs_network._e_packet_type.info;
				base.set(RALVEREL.lcs_club.Club_SendOut_ClaimBack_INFO);
			}

			/// <summary>
			/// Enum of type club.club_send_out_claimback. It starts at 0 until it is assigned.
			/// </summary>
			public RALVEREL.club.club_send_out_claimback type=0;
			public int club_no=0;
			/// <summary>
			/// 64-bit balance change, the same width as the change_balance fields in the agent
			/// replies.
			/// </summary>
			public long change_balance=0;
		};
	}
}
