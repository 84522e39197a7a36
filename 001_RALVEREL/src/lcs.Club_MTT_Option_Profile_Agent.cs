/*
 * Maps club tournament settings, club chip transfers, member and agent profiles, agent downline
 * listings, credit grants and club applicants between in-memory fields and the game packet format.
 * Each type derives from pk_encoder and tags itself as a GAME packet in its constructor. Where
 * ReadContent is shown, it consumes fields from a byte array, advancing one shared index that
 * nested records such as lcs_base.P_CLUB_USER_DATA also move. WriteContent appends the same
 * fields, in the same order, to an ArrayList. Reader and writer must list the fields in identical
 * order and encoding, since nothing in the stream marks where one field ends; is_same compares two
 * instances field by field.
 */
using System.Collections;
using System.Collections.Generic;
using hs_network;
using UnityEngine;

namespace RALVEREL
{
	public partial class lcs
	{
		public partial class _s_club_mtt_option : pk_encoder
		{
			/// <summary>
			/// Serializes the tournament option in a fixed order and stops at the first writer that
			/// reports failure, returning false; whatever was appended before that step stays in
			/// the buffer, so a caller that gets false should discard it. Any reader for this
			/// packet must consume these fields in exactly this order with the same widths, or
			/// every later field is misread.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				// si_no goes on the wire as a ushort; if its declared type is wider, any value
				// above 65535 wraps during the cast.
				if (!write_ushort(buffer, (ushort)si_no))
				{
					return false;
				}
				if (!write_bool(buffer, is_union_game))
				{
					return false;
				}
				if (!write_wstring(buffer, name))
				{
					return false;
				}
				if (!write_byte(buffer, table_max_seat))
				{
					return false;
				}
				if (!write_int(buffer, min_players))
				{
					return false;
				}
				if (!write_int(buffer, max_players))
				{
					return false;
				}
				if (!write_int(buffer, action_time))
				{
					return false;
				}
				// The buy-in cost is a nested record that appends its own fields straight into
				// this buffer, so its layout sits inline between action_time and start_chip rather
				// than as a separate block.
				if (!buyin_cost.WriteContent(buffer))
				{
					return false;
				}
				if (!write_int(buffer, start_chip))
				{
					return false;
				}
				// blind_speed is narrowed to a single byte, while payout_ty below is widened to a
				// four-byte int; the receiving side must use the same widths for each.
				if (!write_byte(buffer, (byte)blind_speed))
				{
					return false;
				}
				if (!write_byte(buffer, blind_interval))
				{
					return false;
				}
				if (!write_int(buffer, (int)payout_ty))
				{
					return false;
				}
				if (!write_long(buffer, guaranteed))
				{
					return false;
				}
				if (!write_bool(buffer, autho_buyin_yn))
				{
					return false;
				}
				if (!write_int(buffer, lr_minute))
				{
					return false;
				}
				if (!write_bool(buffer, break_time_yn))
				{
					return false;
				}
				if (!write_byte(buffer, re_entry_cnt))
				{
					return false;
				}
				// Start and registration times are longs written through write_time rather than
				// write_long, so they go through the time encoding that the matching read_time
				// expects.
				if (!write_time(buffer, start_dt))
				{
					return false;
				}
				if (!write_time(buffer, reg_start_dt))
				{
					return false;
				}
				if (!write_bool(buffer, re_entry_diff_buyin_yn))
				{
					return false;
				}
				// write_list serializes a list of nested records, whereas write_times below is
				// used for the list of day-one start times, which holds time values rather than
				// records.
				if (!write_list(buffer, re_entry_cost_list))
				{
					return false;
				}
				if (!write_byte(buffer, time_bank_time))
				{
					return false;
				}
				if (!write_byte(buffer, time_bank_add_hand))
				{
					return false;
				}
				if (!write_byte(buffer, time_bank_add_time))
				{
					return false;
				}
				if (!write_wstring(buffer, private_pwd))
				{
					return false;
				}
				if (!write_wstring(buffer, memo))
				{
					return false;
				}
				// Both bounty settings travel as single bytes; values outside 0–255 would not
				// survive the cast.
				if (!write_byte(buffer, (byte)bount_ty))
				{
					return false;
				}
				if (!write_byte(buffer, (byte)bounty_amt_ty))
				{
					return false;
				}
				if (!write_int(buffer, multiday_day1_end_blind_level))
				{
					return false;
				}
				if (!write_times(buffer, multiday_day1_start_dt_list))
				{
					return false;
				}
				if (!write_list(buffer, multiday_day2_more_list))
				{
					return false;
				}
				if (!write_int(buffer, satellite_next_tour_no))
				{
					return false;
				}
				if (!write_bool(buffer, pin_of_top))
				{
					return false;
				}
				// Reaching here means every field, including the three lists and the nested buy-in
				// cost, was appended.
				return true;
			}

			/// <summary>
			/// Returns false at the first differing field and true only if every compared field
			/// matches; a null rh_ is never equal. The eable_list_ flag is not consulted here and
			/// only travels down to the nested buy-in cost comparison.
			/// </summary>
			public bool is_same(ref _s_club_mtt_option rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (club_no != rh_.club_no)
				{
					return false;
				}
				if (si_no != rh_.si_no)
				{
					return false;
				}
				if (is_union_game != rh_.is_union_game)
				{
					return false;
				}
				if (name != rh_.name)
				{
					return false;
				}
				if (table_max_seat != rh_.table_max_seat)
				{
					return false;
				}
				if (min_players != rh_.min_players)
				{
					return false;
				}
				if (max_players != rh_.max_players)
				{
					return false;
				}
				if (action_time != rh_.action_time)
				{
					return false;
				}
				// Delegates to the nested record's own is_same, passing the field by ref and
				// forwarding eable_list_.
				if (!buyin_cost.is_same(ref rh_.buyin_cost, eable_list_))
				{
					return false;
				}
				if (start_chip != rh_.start_chip)
				{
					return false;
				}
				if (blind_speed != rh_.blind_speed)
				{
					return false;
				}
				if (blind_interval != rh_.blind_interval)
				{
					return false;
				}
				if (payout_ty != rh_.payout_ty)
				{
					return false;
				}
				if (guaranteed != rh_.guaranteed)
				{
					return false;
				}
				if (autho_buyin_yn != rh_.autho_buyin_yn)
				{
					return false;
				}
				if (lr_minute != rh_.lr_minute)
				{
					return false;
				}
				if (break_time_yn != rh_.break_time_yn)
				{
					return false;
				}
				if (re_entry_cnt != rh_.re_entry_cnt)
				{
					return false;
				}
				// Times are compared as raw long values, so two instants that encode to different
				// longs count as different.
				if (start_dt != rh_.start_dt)
				{
					return false;
				}
				if (reg_start_dt != rh_.reg_start_dt)
				{
					return false;
				}
				if (re_entry_diff_buyin_yn != rh_.re_entry_diff_buyin_yn)
				{
					return false;
				}
				if (time_bank_time != rh_.time_bank_time)
				{
					return false;
				}
				if (time_bank_add_hand != rh_.time_bank_add_hand)
				{
					return false;
				}
				if (time_bank_add_time != rh_.time_bank_add_time)
				{
					return false;
				}
				if (private_pwd != rh_.private_pwd)
				{
					return false;
				}
				if (memo != rh_.memo)
				{
					return false;
				}
				if (bount_ty != rh_.bount_ty)
				{
					return false;
				}
				if (bounty_amt_ty != rh_.bounty_amt_ty)
				{
					return false;
				}
				if (multiday_day1_end_blind_level != rh_.multiday_day1_end_blind_level)
				{
					return false;
				}
				if (satellite_next_tour_no != rh_.satellite_next_tour_no)
				{
					return false;
				}
				if (pin_of_top != rh_.pin_of_top)
				{
					return false;
				}
				// re_entry_cost_list, multiday_day1_start_dt_list and multiday_day2_more_list are
				// written by WriteContent but not compared above, so two options that differ only
				// in those lists compare as equal.
				return true;
			}
		}

		/// <summary>
		/// Carries a club number, a list of user numbers and a chip amount for a club send-out or
		/// claim-back operation.
		/// </summary>
		public class _s_club_sendout_claimback_data : pk_encoder
		{
			public int club_no;

			/// <summary>
			/// Starts as an empty list rather than null, so read_longs has a list to fill and
			/// write_longs has something to serialize even when nothing was set.
			/// </summary>
			public List<long> user_no_list = new List<long>();

			public long chip;

			/// <summary>
			/// Marks the packet as GAME so the base encoder routes it with game traffic.
			/// </summary>
			public _s_club_sendout_claimback_data()
			{
				_pk_type = _e_packet_type.GAME;
			}

			/// <summary>
			/// Reads club_no, then the list of user numbers, then chip, advancing idx_ past each;
			/// no rollback is done, so fields read before a failing step keep what was stored in
			/// them.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				// read_longs fills the whole list in a single call, leaving idx_ just past the
				// last element.
				if (!read_longs(ref user_no_list, buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref chip, buf_, ref idx_))
				{
					return false;
				}
				// Rejects the packet when the cursor ended up beyond the buffer; for example, a
				// 10-byte buffer with idx_ at 12 after the last read returns false even though
				// every individual read succeeded.
				if (buf_.Length < idx_)
				{
					return false;
				}
				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_longs(buffer, user_no_list))
				{
					return false;
				}
				if (!write_long(buffer, chip))
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Compares only club_no and chip; user_no_list is not checked, so instances that
			/// differ only in their user lists are reported as the same.
			/// </summary>
			public bool is_same(ref _s_club_sendout_claimback_data rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (club_no != rh_.club_no)
				{
					return false;
				}
				if (chip != rh_.chip)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// The agent variant of the send-out/claim-back record: one agent user number and a club
		/// chip amount instead of a list of users.
		/// </summary>
		public class _s_club_agent_sendout_claimback_data : pk_encoder
		{
			public int club_no;

			public long agent_user_no;

			public long club_chip;

			public _s_club_agent_sendout_claimback_data()
			{
				_pk_type = _e_packet_type.GAME;
			}

			/// <summary>
			/// Field order here, an int followed by two longs, must mirror WriteContent below.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref agent_user_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref club_chip, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length < idx_)
				{
					return false;
				}
				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_long(buffer, agent_user_no))
				{
					return false;
				}
				if (!write_long(buffer, club_chip))
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Compares all three fields; eable_list_ is accepted to match the common is_same shape
			/// but is not used, since there are no nested records.
			/// </summary>
			public bool is_same(ref _s_club_agent_sendout_claimback_data rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (club_no != rh_.club_no)
				{
					return false;
				}
				if (agent_user_no != rh_.agent_user_no)
				{
					return false;
				}
				if (club_chip != rh_.club_chip)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// A member's profile inside a club: role, embedded user and upline agent records,
		/// balances, counters, a statistics block, per-member settings and the club name.
		/// </summary>
		public class _s_club_profile : pk_encoder
		{
			/// <summary>
			/// Text fields start as empty strings, so comparisons and writes do not run into null
			/// for a freshly constructed profile.
			/// </summary>
			public string admin_role = "";

			public lcs_base.P_CLUB_USER_DATA member = new lcs_base.P_CLUB_USER_DATA();

			public long member_club_balance;

			public long member_club_chip;

			public lcs_base.P_User_Data_A member_upline_agent = new lcs_base.P_User_Data_A();

			public int agent_downline_members;

			public int playing_game_cnt;

			public long last_login;

			public lcs_base._s_club_statistics overall_data = new lcs_base._s_club_statistics();

			public string alias = "";

			public string note = "";

			public bool is_membership_subscription;

			public _e_agent agent_ty;

			public bool is_restrict_menu_permission;

			public bool is_restrict_game;

			public bool is_chat_block;

			public long chat_block_expire_time;

			public short time_zone_minute;

			public string club_name = "";

			public _s_club_profile()
			{
				_pk_type = _e_packet_type.GAME;
			}

			/// <summary>
			/// Reads scalar fields interleaved with three nested records (member,
			/// member_upline_agent, overall_data), each of which advances the same idx_ through its
			/// own ReadContent.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_string(ref admin_role, buf_, ref idx_))
				{
					return false;
				}
				// The nested member record's full size is consumed here; a change to its layout
				// shifts every field read after it.
				if (!member.ReadContent(buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref member_club_balance, buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref member_club_chip, buf_, ref idx_))
				{
					return false;
				}
				if (!member_upline_agent.ReadContent(buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref agent_downline_members, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref playing_game_cnt, buf_, ref idx_))
				{
					return false;
				}
				if (!read_time(ref last_login, buf_, ref idx_))
				{
					return false;
				}
				if (!overall_data.ReadContent(buf_, ref idx_))
				{
					return false;
				}
				if (!read_wstring(ref alias, buf_, ref idx_))
				{
					return false;
				}
				if (!read_wstring(ref note, buf_, ref idx_))
				{
					return false;
				}
				if (!read_bool(ref is_membership_subscription, buf_, ref idx_))
				{
					return false;
				}
				// agent_ty is read through read_byte into an enum, matching the (byte) cast on the
				// write side.
				if (!read_byte(ref agent_ty, buf_, ref idx_))
				{
					return false;
				}
				if (!read_bool(ref is_restrict_menu_permission, buf_, ref idx_))
				{
					return false;
				}
				if (!read_bool(ref is_restrict_game, buf_, ref idx_))
				{
					return false;
				}
				if (!read_bool(ref is_chat_block, buf_, ref idx_))
				{
					return false;
				}
				if (!read_time(ref chat_block_expire_time, buf_, ref idx_))
				{
					return false;
				}
				// The time-zone offset travels as a two-byte short, which holds any minute offset
				// between -32768 and 32767.
				if (!read_short(ref time_zone_minute, buf_, ref idx_))
				{
					return false;
				}
				if (!read_wstring(ref club_name, buf_, ref idx_))
				{
					return false;
				}
				// Final bounds check on the cursor, the same as in the other readers.
				if (buf_.Length < idx_)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Mirrors ReadContent field for field, including the choice of write_string versus
			/// write_wstring for each text field.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				// admin_role uses write_string while alias, note and club_name use write_wstring;
				// the two are separate encodings, so switching one side of a field without the
				// other corrupts the stream.
				if (!write_string(buffer, admin_role))
				{
					return false;
				}
				if (!member.WriteContent(buffer))
				{
					return false;
				}
				if (!write_long(buffer, member_club_balance))
				{
					return false;
				}
				if (!write_long(buffer, member_club_chip))
				{
					return false;
				}
				if (!member_upline_agent.WriteContent(buffer))
				{
					return false;
				}
				if (!write_int(buffer, agent_downline_members))
				{
					return false;
				}
				if (!write_int(buffer, playing_game_cnt))
				{
					return false;
				}
				if (!write_time(buffer, last_login))
				{
					return false;
				}
				if (!overall_data.WriteContent(buffer))
				{
					return false;
				}
				if (!write_wstring(buffer, alias))
				{
					return false;
				}
				if (!write_wstring(buffer, note))
				{
					return false;
				}
				if (!write_bool(buffer, is_membership_subscription))
				{
					return false;
				}
				// The enum is cast to a byte, so only its low eight bits are sent.
				if (!write_byte(buffer, (byte)agent_ty))
				{
					return false;
				}
				if (!write_bool(buffer, is_restrict_menu_permission))
				{
					return false;
				}
				if (!write_bool(buffer, is_restrict_game))
				{
					return false;
				}
				if (!write_bool(buffer, is_chat_block))
				{
					return false;
				}
				if (!write_time(buffer, chat_block_expire_time))
				{
					return false;
				}
				if (!write_short(buffer, time_zone_minute))
				{
					return false;
				}
				if (!write_wstring(buffer, club_name))
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Compares every field, delegating member, member_upline_agent and overall_data to
			/// their own is_same and forwarding eable_list_ to each.
			/// </summary>
			public bool is_same(ref _s_club_profile rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (admin_role != rh_.admin_role)
				{
					return false;
				}
				// Nested records are passed by ref from rh_'s fields, so the nested comparison
				// works directly on the other instance's objects.
				if (!member.is_same(ref rh_.member, eable_list_))
				{
					return false;
				}
				if (member_club_balance != rh_.member_club_balance)
				{
					return false;
				}
				if (member_club_chip != rh_.member_club_chip)
				{
					return false;
				}
				if (!member_upline_agent.is_same(ref rh_.member_upline_agent, eable_list_))
				{
					return false;
				}
				if (agent_downline_members != rh_.agent_downline_members)
				{
					return false;
				}
				if (playing_game_cnt != rh_.playing_game_cnt)
				{
					return false;
				}
				if (last_login != rh_.last_login)
				{
					return false;
				}
				if (!overall_data.is_same(ref rh_.overall_data, eable_list_))
				{
					return false;
				}
				if (alias != rh_.alias)
				{
					return false;
				}
				if (note != rh_.note)
				{
					return false;
				}
				if (is_membership_subscription != rh_.is_membership_subscription)
				{
					return false;
				}
				if (agent_ty != rh_.agent_ty)
				{
					return false;
				}
				if (is_restrict_menu_permission != rh_.is_restrict_menu_permission)
				{
					return false;
				}
				if (is_restrict_game != rh_.is_restrict_game)
				{
					return false;
				}
				if (is_chat_block != rh_.is_chat_block)
				{
					return false;
				}
				if (chat_block_expire_time != rh_.chat_block_expire_time)
				{
					return false;
				}
				if (time_zone_minute != rh_.time_zone_minute)
				{
					return false;
				}
				if (club_name != rh_.club_name)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// An agent's summary: role, the agent's user record, downline and sub-agent counts, credit
		/// and chip totals, and a statistics block at the end.
		/// </summary>
		public class _s_club_agent_detail : pk_encoder
		{
			public string agent_role = "";

			public lcs_base.P_User_Data_A agent = new lcs_base.P_User_Data_A();

			public int downline_user_cnt;

			public int sub_agent_cnt;

			public int sub_agent_downline_cnt;

			public long agent_credit;

			public long sub_agent_credit;

			public long agent_chips;

			public long downline_sum_chips;

			public long sub_agent_sum_chips;

			public long sub_agent_downline_sum_chips;

			public lcs_base._s_agent_statistics overall_data = new lcs_base._s_agent_statistics();

			public _s_club_agent_detail()
			{
				_pk_type = _e_packet_type.GAME;
			}

			/// <summary>
			/// Reads a string and a nested user record, three int counts, six long amounts and then
			/// the nested statistics, in the order that WriteContent writes them.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_string(ref agent_role, buf_, ref idx_))
				{
					return false;
				}
				if (!agent.ReadContent(buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref downline_user_cnt, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref sub_agent_cnt, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref sub_agent_downline_cnt, buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref agent_credit, buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref sub_agent_credit, buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref agent_chips, buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref downline_sum_chips, buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref sub_agent_sum_chips, buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref sub_agent_downline_sum_chips, buf_, ref idx_))
				{
					return false;
				}
				// overall_data is the last item in the stream, so any added field must go after it
				// on both sides, or before it on both sides.
				if (!overall_data.ReadContent(buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length < idx_)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// The write order is the same as the read order above, with counts as ints and credit
			/// and chip amounts as longs.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_string(buffer, agent_role))
				{
					return false;
				}
				if (!agent.WriteContent(buffer))
				{
					return false;
				}
				if (!write_int(buffer, downline_user_cnt))
				{
					return false;
				}
				if (!write_int(buffer, sub_agent_cnt))
				{
					return false;
				}
				if (!write_int(buffer, sub_agent_downline_cnt))
				{
					return false;
				}
				if (!write_long(buffer, agent_credit))
				{
					return false;
				}
				if (!write_long(buffer, sub_agent_credit))
				{
					return false;
				}
				if (!write_long(buffer, agent_chips))
				{
					return false;
				}
				if (!write_long(buffer, downline_sum_chips))
				{
					return false;
				}
				if (!write_long(buffer, sub_agent_sum_chips))
				{
					return false;
				}
				if (!write_long(buffer, sub_agent_downline_sum_chips))
				{
					return false;
				}
				if (!overall_data.WriteContent(buffer))
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Compares every field, delegating agent and overall_data to their own is_same.
			/// </summary>
			public bool is_same(ref _s_club_agent_detail rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (agent_role != rh_.agent_role)
				{
					return false;
				}
				if (!agent.is_same(ref rh_.agent, eable_list_))
				{
					return false;
				}
				if (downline_user_cnt != rh_.downline_user_cnt)
				{
					return false;
				}
				if (sub_agent_cnt != rh_.sub_agent_cnt)
				{
					return false;
				}
				if (sub_agent_downline_cnt != rh_.sub_agent_downline_cnt)
				{
					return false;
				}
				if (agent_credit != rh_.agent_credit)
				{
					return false;
				}
				if (sub_agent_credit != rh_.sub_agent_credit)
				{
					return false;
				}
				if (agent_chips != rh_.agent_chips)
				{
					return false;
				}
				if (downline_sum_chips != rh_.downline_sum_chips)
				{
					return false;
				}
				if (sub_agent_sum_chips != rh_.sub_agent_sum_chips)
				{
					return false;
				}
				if (sub_agent_downline_sum_chips != rh_.sub_agent_downline_sum_chips)
				{
					return false;
				}
				if (!overall_data.is_same(ref rh_.overall_data, eable_list_))
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// One row of an agent's member listing: the member record, a long value and an alias.
		/// </summary>
		public class _s_club_agent_members : pk_encoder
		{
			public lcs_base.P_CLUB_USER_DATA member = new lcs_base.P_CLUB_USER_DATA();

			/// <summary>
			/// A long carried between the member record and alias on the wire; nothing here
			/// interprets it, but it is compared in is_same.
			/// </summary>
			public long order_field_value;

			public string alias = "";

			public _s_club_agent_members()
			{
				_pk_type = _e_packet_type.GAME;
			}

			/// <summary>
			/// The member record is read first, so its full length is consumed before
			/// order_field_value.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!member.ReadContent(buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref order_field_value, buf_, ref idx_))
				{
					return false;
				}
				if (!read_wstring(ref alias, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length < idx_)
				{
					return false;
				}
				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!member.WriteContent(buffer))
				{
					return false;
				}
				if (!write_long(buffer, order_field_value))
				{
					return false;
				}
				if (!write_wstring(buffer, alias))
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref _s_club_agent_members rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (!member.is_same(ref rh_.member, eable_list_))
				{
					return false;
				}
				if (order_field_value != rh_.order_field_value)
				{
					return false;
				}
				if (alias != rh_.alias)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// One entry in an agent's downline list, built from flat fields rather than an embedded
		/// user record.
		/// </summary>
		public class _s_club_agent_downline_members : pk_encoder
		{
			public bool is_downline;

			public long user_no;

			public string name = "";

			public string country_code = "";

			public string user_id = "";

			public _e_user_membership user_membership;

			public string user_img = "";

			public string user_img_prev = "";

			public string alias = "";

			public string agent_nickname = "";

			public string role = "";

			public _e_agent upline_agent_ty;

			public _s_club_agent_downline_members()
			{
				_pk_type = _e_packet_type.GAME;
			}

			/// <summary>
			/// Mixes read_wstring for name, alias and agent_nickname with read_string for
			/// country_code, user_id, the image fields and role; each field must keep the same
			/// encoding as its counterpart in WriteContent.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_bool(ref is_downline, buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref user_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_wstring(ref name, buf_, ref idx_))
				{
					return false;
				}
				if (!read_string(ref country_code, buf_, ref idx_))
				{
					return false;
				}
				if (!read_string(ref user_id, buf_, ref idx_))
				{
					return false;
				}
				// Two enums are read as single bytes here and at upline_agent_ty, mirroring the
				// (byte) casts on the write side.
				if (!read_byte(ref user_membership, buf_, ref idx_))
				{
					return false;
				}
				if (!read_string(ref user_img, buf_, ref idx_))
				{
					return false;
				}
				if (!read_string(ref user_img_prev, buf_, ref idx_))
				{
					return false;
				}
				if (!read_wstring(ref alias, buf_, ref idx_))
				{
					return false;
				}
				if (!read_wstring(ref agent_nickname, buf_, ref idx_))
				{
					return false;
				}
				if (!read_string(ref role, buf_, ref idx_))
				{
					return false;
				}
				if (!read_byte(ref upline_agent_ty, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length < idx_)
				{
					return false;
				}
				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_bool(buffer, is_downline))
				{
					return false;
				}
				if (!write_long(buffer, user_no))
				{
					return false;
				}
				if (!write_wstring(buffer, name))
				{
					return false;
				}
				if (!write_string(buffer, country_code))
				{
					return false;
				}
				if (!write_string(buffer, user_id))
				{
					return false;
				}
				if (!write_byte(buffer, (byte)user_membership))
				{
					return false;
				}
				if (!write_string(buffer, user_img))
				{
					return false;
				}
				if (!write_string(buffer, user_img_prev))
				{
					return false;
				}
				if (!write_wstring(buffer, alias))
				{
					return false;
				}
				if (!write_wstring(buffer, agent_nickname))
				{
					return false;
				}
				if (!write_string(buffer, role))
				{
					return false;
				}
				if (!write_byte(buffer, (byte)upline_agent_ty))
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Compares every field, strings included, with the string equality operator, so two
			/// null strings count as equal while null and "" do not.
			/// </summary>
			public bool is_same(ref _s_club_agent_downline_members rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (is_downline != rh_.is_downline)
				{
					return false;
				}
				if (user_no != rh_.user_no)
				{
					return false;
				}
				if (name != rh_.name)
				{
					return false;
				}
				if (country_code != rh_.country_code)
				{
					return false;
				}
				if (user_id != rh_.user_id)
				{
					return false;
				}
				if (user_membership != rh_.user_membership)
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
				if (alias != rh_.alias)
				{
					return false;
				}
				if (agent_nickname != rh_.agent_nickname)
				{
					return false;
				}
				if (role != rh_.role)
				{
					return false;
				}
				if (upline_agent_ty != rh_.upline_agent_ty)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// A minimal pair of a user number and the is_downline flag.
		/// </summary>
		public class _s_club_agent_downline_select_user : pk_encoder
		{
			public long user_no;

			public bool is_downline;

			public _s_club_agent_downline_select_user()
			{
				_pk_type = _e_packet_type.GAME;
			}

			/// <summary>
			/// Reads the long before the bool, the reverse of the order in
			/// _s_club_agent_downline_members, so the two layouts cannot be swapped.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_long(ref user_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_bool(ref is_downline, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length < idx_)
				{
					return false;
				}
				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_long(buffer, user_no))
				{
					return false;
				}
				if (!write_bool(buffer, is_downline))
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref _s_club_agent_downline_select_user rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (user_no != rh_.user_no)
				{
					return false;
				}
				if (is_downline != rh_.is_downline)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// One credit-grant entry: the manager's view record, a flag, a balance change and a time
		/// stamp.
		/// </summary>
		public class _s_club_agent_grantcredit : pk_encoder
		{
			/// <summary>
			/// Initialized at construction so that ReadContent can call into it directly.
			/// </summary>
			public lcs_base.P_CLUB_VIEW_USER_DATA manager = new lcs_base.P_CLUB_VIEW_USER_DATA();

			public bool is_manager_sendout;

			public long change_club_balance;

			public long date;

			public _s_club_agent_grantcredit()
			{
				_pk_type = _e_packet_type.GAME;
			}

			/// <summary>
			/// Reads the nested manager record first, then the flag, the amount and the time.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!manager.ReadContent(buf_, ref idx_))
				{
					return false;
				}
				if (!read_bool(ref is_manager_sendout, buf_, ref idx_))
				{
					return false;
				}
				if (!read_long(ref change_club_balance, buf_, ref idx_))
				{
					return false;
				}
				// date is a long read through read_time, matching write_time below.
				if (!read_time(ref date, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length < idx_)
				{
					return false;
				}
				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!manager.WriteContent(buffer))
				{
					return false;
				}
				if (!write_bool(buffer, is_manager_sendout))
				{
					return false;
				}
				if (!write_long(buffer, change_club_balance))
				{
					return false;
				}
				if (!write_time(buffer, date))
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Compares every field, with manager checked through its own is_same.
			/// </summary>
			public bool is_same(ref _s_club_agent_grantcredit rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (!manager.is_same(ref rh_.manager, eable_list_))
				{
					return false;
				}
				if (is_manager_sendout != rh_.is_manager_sendout)
				{
					return false;
				}
				if (change_club_balance != rh_.change_club_balance)
				{
					return false;
				}
				if (date != rh_.date)
				{
					return false;
				}
				return true;
			}
		}

		public partial class _s_club_applicants : pk_encoder
		{
			/// <summary>
			/// Fields are assigned in the constructor rather than by field initializers; requester
			/// must be non-null before ReadContent, which calls into it.
			/// </summary>
			public lcs_base.P_Other_User_Data requester;

			public string message;

			public string referrer_user_id;

			public string referrer_nickname;

			/// <summary>
			/// Sets the packet type and gives every field a non-null starting value.
			/// </summary>
			public _s_club_applicants()
			{
				_pk_type = _e_packet_type.GAME;
				requester = new lcs_base.P_Other_User_Data();
				message = "";
				referrer_user_id = "";
				referrer_nickname = "";
			}

			/// <summary>
			/// Reads the requester record, then the message and referrer nickname as wide strings,
			/// with the referrer user id between them as a plain string.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!requester.ReadContent(buf_, ref idx_))
				{
					return false;
				}
				if (!read_wstring(ref message, buf_, ref idx_))
				{
					return false;
				}
				if (!read_string(ref referrer_user_id, buf_, ref idx_))
				{
					return false;
				}
				if (!read_wstring(ref referrer_nickname, buf_, ref idx_))
				{
					return false;
				}
				// Rejects the packet if reading ran the cursor past the end of the buffer.
				if (buf_.Length < idx_)
				{
					return false;
				}
				return true;
			}
		}
	}
}
