/*
 * Defines the binary message structures for club tournament leaderboards, leaderboard end results,
 * coupon rewards, live tickets and subscription purchases, all built on the pk_encoder helpers.
 * WriteContent appends each field in turn to an ArrayList. ReadContent pulls the fields back from
 * a byte array, moving a single index that is passed by ref from one helper to the next. Fields
 * carry no tags, so the read order must match the write order exactly. Each method stops at the
 * first helper that returns false. is_same compares fields one at a time and never compares list
 * fields.
 */
using hs_network;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
	public partial class lcs
	{
		// 클럽 토너먼트, 금일리더보드 클라이언트에서 리더보드 리스트 정보 요청
		public partial class P_Club_TLB_List_Data_Manage : pk_encoder
		{
			/// <summary>
			/// Serializes the leaderboard summary with is_union written after the two times.
			/// P_Club_TLB_List_Data writes is_union before the times, so the two byte layouts
			/// cannot be decoded with each other's reader.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				// lb_state is cast to byte, so only enum values from 0 to 255 survive the round
				// trip.
				if (!write_int(buffer, lb_no)) { return false; }
				if (!write_byte(buffer, (byte)lb_state)) { return false; }
				if (!write_wstring(buffer, title)) { return false; }
				if (!write_time(buffer, start_dt)) { return false; }
				if (!write_time(buffer, end_dt)) { return false; }
				if (!write_bool(buffer, is_union)) { return false; }

				if (!write_long(buffer, total_prize_chip_amount)) { return false; }
				if (!write_int(buffer, total_prize_membership_cnt)) { return false; }
				if (!write_int(buffer, total_prize_merchandise_cnt)) { return false; }
				if (!write_int(buffer, joined_player_cnt)) { return false; }

				return true;
			}

			/// <summary>
			/// Returns true only when all ten written fields are equal. A null argument returns
			/// false rather than throwing.
			/// </summary>
			public bool is_same(ref P_Club_TLB_List_Data_Manage rh_, bool eable_list_ = false)
			{
				if (rh_ == null) { return false; }

				if (lb_no != rh_.lb_no) { return false; }
				if (lb_state != rh_.lb_state) { return false; }
				if (title != rh_.title) { return false; }
				if (start_dt != rh_.start_dt) { return false; }
				if (end_dt != rh_.end_dt) { return false; }
				if (is_union != rh_.is_union) { return false; }

				if (total_prize_chip_amount != rh_.total_prize_chip_amount) { return false; }
				if (total_prize_membership_cnt != rh_.total_prize_membership_cnt) { return false; }
				if (total_prize_merchandise_cnt != rh_.total_prize_merchandise_cnt) { return false; }
				if (joined_player_cnt != rh_.joined_player_cnt) { return false; }

				return true;
			}
		}

		// 클럽 토너먼트, 금일리더보드 클라이언트에서 리더보드 리스트 정보 요청
		public class P_Club_TLB_List_Data : pk_encoder
		{
			/// <summary>
			/// Leaderboard number. It is the first value on the wire, ahead of the state byte.
			/// </summary>
			public int lb_no;
			public _e_leaderboard_state lb_state;
			public string title;
			public bool is_union;                           // 연합클럽 리더보드인지, 연합이 아니라면 일반클럽 리더보드
			public long start_dt;                           // times
			public long end_dt;                             // times

			public long total_prize_chip_amount;            // 총 상금 MGP 금액
			public int total_prize_membership_cnt;          // 총 상금 시즌패스 일수
			public int total_prize_merchandise_cnt;         // 총 상금 상품권 개수
			public int joined_player_cnt;

			// 클럽토너먼트 인 경우, 클럽 참여 플레이어 중 조회하는 유저의 현재 순위 정보 -- 여러 클럽에 가입되어 있는 유저일 수 있으므로, 리스트로 조회하게 될 수 있다.
			public List<lcs_base.P_Club_TLB_My_Rank> my_rank;

			/// <summary>
			/// Starts title and my_rank as empty, non-null values, so a freshly built instance can
			/// be written without a null check.
			/// </summary>
			public P_Club_TLB_List_Data()
			{
				_pk_type = _e_packet_type.pk_struct;
				title = "";

				my_rank = new List<lcs_base.P_Club_TLB_My_Rank>();
			}

			/// <summary>
			/// Decodes the fields in the same order WriteContent encodes them, advancing idx_ past
			/// each one. If a read fails, the method returns false at once. Fields already read
			/// keep their new values and nothing is rolled back.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref lb_no, buf_, ref idx_)) { return false; }
				if (!read_byte(ref lb_state, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref title, buf_, ref idx_)) { return false; }
				// is_union comes before start_dt and end_dt here, matching this class's
				// WriteContent but not P_Club_TLB_List_Data_Manage.
				if (!read_bool(ref is_union, buf_, ref idx_)) { return false; }
				if (!read_time(ref start_dt, buf_, ref idx_)) { return false; }
				if (!read_time(ref end_dt, buf_, ref idx_)) { return false; }

				if (!read_long(ref total_prize_chip_amount, buf_, ref idx_)) { return false; }
				if (!read_int(ref total_prize_membership_cnt, buf_, ref idx_)) { return false; }
				if (!read_int(ref total_prize_merchandise_cnt, buf_, ref idx_)) { return false; }
				if (!read_int(ref joined_player_cnt, buf_, ref idx_)) { return false; }

				// my_rank is a nested list of structures read through the generic list helper. It
				// comes last, so every scalar before it must decode correctly first.
				if (!read_list(ref my_rank, buf_, ref idx_)) { return false; }

				// Rejects the result when the cursor ended past the buffer. An index exactly equal
				// to buf_.Length means every byte was consumed, and the check passes.
				if (buf_.Length < idx_) { return false; }

				return true;
			}

			/// <summary>
			/// Mirrors ReadContent field for field. Adding a field requires the same position in
			/// both methods, or every later field shifts.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, lb_no)) { return false; }
				if (!write_byte(buffer, (byte)lb_state)) { return false; }
				if (!write_wstring(buffer, title)) { return false; }
				if (!write_bool(buffer, is_union)) { return false; }
				if (!write_time(buffer, start_dt)) { return false; }
				if (!write_time(buffer, end_dt)) { return false; }

				if (!write_long(buffer, total_prize_chip_amount)) { return false; }
				if (!write_int(buffer, total_prize_membership_cnt)) { return false; }
				if (!write_int(buffer, total_prize_merchandise_cnt)) { return false; }
				if (!write_int(buffer, joined_player_cnt)) { return false; }

				// Writes the rank entries after all scalars, matching the read side.
				if (!write_list(buffer, my_rank)) { return false; }

				return true;
			}

			/// <summary>
			/// Compares only the scalar fields. my_rank is not examined, so two instances that
			/// differ only in their rank entries are reported equal.
			/// </summary>
			public bool is_same(ref P_Club_TLB_List_Data rh_, bool eable_list_ = false)
			{
				if (rh_ == null) { return false; }

				if (lb_no != rh_.lb_no) { return false; }
				if (lb_state != rh_.lb_state) { return false; }
				if (title != rh_.title) { return false; }
				if (is_union != rh_.is_union) { return false; }
				if (start_dt != rh_.start_dt) { return false; }
				if (end_dt != rh_.end_dt) { return false; }

				if (total_prize_chip_amount != rh_.total_prize_chip_amount) { return false; }
				if (total_prize_membership_cnt != rh_.total_prize_membership_cnt) { return false; }
				if (total_prize_merchandise_cnt != rh_.total_prize_merchandise_cnt) { return false; }
				if (joined_player_cnt != rh_.joined_player_cnt) { return false; }

				return true;
			}
		}

		// 클럽 토너먼트, 일반리더보드 설정 & 연합 토너먼트, 연합 리더보드 설정 클라이언트에서 리더보드 리스트 정보 요청
		public class P_Club_TLB_Data : pk_encoder
		{
			/// <summary>
			/// Leaderboard configuration; unlike the list types, it carries no lb_no.
			/// </summary>
			public _e_leaderboard_state lb_state;
			public string title;
			public bool is_union;
			public bool all_club_at_union;
			/// <summary>
			/// Club numbers carried as an int list through read_ints and write_ints.
			/// </summary>
			public List<int> club_list; //참여 클럽리스트
			/// <summary>
			/// Game kinds carried through the ushort list helpers, so each _e_si_no value must be
			/// representable as a ushort.
			/// </summary>
			public List<_e_si_no> game_list; // 게임 종류
			/// <summary>
			/// Together with buyin_end, this bounds the buy-in range. The pair 0 and -1 marks the
			/// "all" buy-in type, so -1 must not be treated as a real upper bound.
			/// </summary>
			public long buyin_start;        // 바인 범위, 바인타입이 all 일 경우 0
			public long buyin_end;          // 바인 범위, 바인타입이 all 일 경우 -1
			public long start_dt;
			public long end_dt;
			public List<lcs_base.P_Club_TLB_Reward> reward_list; // 보상 타입, 보상 갯수
			public _e_tlb_tour tour_ty;

			/// <summary>
			/// Sets up all three lists as empty so the list writers always receive an instance.
			/// </summary>
			public P_Club_TLB_Data()
			{
				_pk_type = _e_packet_type.pk_struct;
				title = "";
				club_list = new List<int>();
				game_list = new List<_e_si_no>();
				reward_list = new List<lcs_base.P_Club_TLB_Reward>();
			}

			/// <summary>
			/// The read order is lb_state, title, the two flags, club_list, game_list, the buy-in
			/// pair, the times, reward_list, then tour_ty. Both tour_ty and lb_state travel as
			/// single bytes.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_byte(ref lb_state, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref title, buf_, ref idx_)) { return false; }
				if (!read_bool(ref is_union, buf_, ref idx_)) { return false; }
				if (!read_bool(ref all_club_at_union, buf_, ref idx_)) { return false; }
				if (!read_ints(ref club_list, buf_, ref idx_)) { return false; }
				if (!read_ushorts(ref game_list, buf_, ref idx_)) { return false; }
				if (!read_long(ref buyin_start, buf_, ref idx_)) { return false; }
				if (!read_long(ref buyin_end, buf_, ref idx_)) { return false; }
				if (!read_time(ref start_dt, buf_, ref idx_)) { return false; }
				if (!read_time(ref end_dt, buf_, ref idx_)) { return false; }
				if (!read_list(ref reward_list, buf_, ref idx_)) { return false; }
				if (!read_byte(ref tour_ty, buf_, ref idx_)) { return false; }

				// Same bound check as the other readers: landing exactly on the buffer length is
				// accepted.
				if (buf_.Length < idx_) { return false; }

				return true;
			}

			/// <summary>
			/// Must stay in step with ReadContent. tour_ty is the final byte, after the reward
			/// list.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_byte(buffer, (byte)lb_state)) { return false; }
				if (!write_wstring(buffer, title)) { return false; }
				if (!write_bool(buffer, is_union)) { return false; }
				if (!write_bool(buffer, all_club_at_union)) { return false; }
				if (!write_ints(buffer, club_list)) { return false; }
				if (!write_ushorts(buffer, game_list)) { return false; }
				if (!write_long(buffer, buyin_start)) { return false; }
				if (!write_long(buffer, buyin_end)) { return false; }
				if (!write_time(buffer, start_dt)) { return false; }
				if (!write_time(buffer, end_dt)) { return false; }
				if (!write_list(buffer, reward_list)) { return false; }
				if (!write_byte(buffer, (byte)tour_ty)) { return false; }

				return true;
			}

			/// <summary>
			/// Compares the nine scalar fields. club_list, game_list and reward_list are not
			/// compared.
			/// </summary>
			public bool is_same(ref P_Club_TLB_Data rh_, bool eable_list_ = false)
			{
				if (rh_ == null) { return false; }

				if (lb_state != rh_.lb_state) { return false; }
				if (title != rh_.title) { return false; }
				if (is_union != rh_.is_union) { return false; }
				if (all_club_at_union != rh_.all_club_at_union) { return false; }
				if (buyin_start != rh_.buyin_start) { return false; }
				if (buyin_end != rh_.buyin_end) { return false; }
				if (start_dt != rh_.start_dt) { return false; }
				if (end_dt != rh_.end_dt) { return false; }
				if (tour_ty != rh_.tour_ty) { return false; }
				
				return true;
			}
		}

		//클럽상세 보기 클라이언트에서 리더보드 리스트 정보 요청
		public class P_Club_TLB_Data2 : pk_encoder
		{
			/// <summary>
			/// Detail-view variant of the configuration. It replaces the club list with
			/// sel_1_club_name and sel_club_cnt, and adds joined_player_cnt.
			/// </summary>
			public _e_leaderboard_state lb_state;
			public string title;
			public bool is_union;
			public bool all_club_at_union;
			/// <summary>
			/// Travels as a wide string, like title.
			/// </summary>
			public string sel_1_club_name;
			public int sel_club_cnt;
			public List<_e_si_no> game_list; // 게임 종류
			public long buyin_start;        // 바인 범위, 바인타입이 all 일 경우 0
			public long buyin_end;          // 바인 범위, 바인타입이 all 일 경우 -1
			public long start_dt;
			public long end_dt;
			public int joined_player_cnt;
			public _e_tlb_tour tour_ty;

			/// <summary>
			/// Starts both strings and game_list as empty, non-null values.
			/// </summary>
			public P_Club_TLB_Data2()
			{
				_pk_type = _e_packet_type.pk_struct;
				title = "";
				sel_1_club_name = "";
				game_list = new List<_e_si_no>();
			}

			/// <summary>
			/// Reads sel_1_club_name and sel_club_cnt right after the two flags and
			/// joined_player_cnt just before tour_ty. WriteContent uses the same positions.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_byte(ref lb_state, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref title, buf_, ref idx_)) { return false; }
				if (!read_bool(ref is_union, buf_, ref idx_)) { return false; }
				if (!read_bool(ref all_club_at_union, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref sel_1_club_name, buf_, ref idx_)) { return false; }
				if (!read_int(ref sel_club_cnt, buf_, ref idx_)) { return false; }
				if (!read_ushorts(ref game_list, buf_, ref idx_)) { return false; }
				if (!read_long(ref buyin_start, buf_, ref idx_)) { return false; }
				if (!read_long(ref buyin_end, buf_, ref idx_)) { return false; }
				if (!read_time(ref start_dt, buf_, ref idx_)) { return false; }
				if (!read_time(ref end_dt, buf_, ref idx_)) { return false; }
				if (!read_int(ref joined_player_cnt, buf_, ref idx_)) { return false; }
				if (!read_byte(ref tour_ty, buf_, ref idx_)) { return false; }

				if (buf_.Length < idx_) { return false; }

				return true;
			}

			/// <summary>
			/// Writes the thirteen fields in the same sequence ReadContent expects.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_byte(buffer, (byte)lb_state)) { return false; }
				if (!write_wstring(buffer, title)) { return false; }
				if (!write_bool(buffer, is_union)) { return false; }
				if (!write_bool(buffer, all_club_at_union)) { return false; }
				if (!write_wstring(buffer, sel_1_club_name)) { return false; }
				if (!write_int(buffer, sel_club_cnt)) { return false; }
				if (!write_ushorts(buffer, game_list)) { return false; }
				if (!write_long(buffer, buyin_start)) { return false; }
				if (!write_long(buffer, buyin_end)) { return false; }
				if (!write_time(buffer, start_dt)) { return false; }
				if (!write_time(buffer, end_dt)) { return false; }
				if (!write_int(buffer, joined_player_cnt)) { return false; }
				if (!write_byte(buffer, (byte)tour_ty)) { return false; }

				return true;
			}

			/// <summary>
			/// Compares every scalar field. game_list is left out of the comparison.
			/// </summary>
			public bool is_same(ref P_Club_TLB_Data2 rh_, bool eable_list_ = false)
			{
				if (rh_ == null) { return false; }

				if (lb_state != rh_.lb_state) { return false; }
				if (title != rh_.title) { return false; }
				if (is_union != rh_.is_union) { return false; }
				if (all_club_at_union != rh_.all_club_at_union) { return false; }
				if (sel_1_club_name != rh_.sel_1_club_name) { return false; }
				if (sel_club_cnt != rh_.sel_club_cnt) { return false; }
				if (buyin_start != rh_.buyin_start) { return false; }
				if (buyin_end != rh_.buyin_end) { return false; }
				if (start_dt != rh_.start_dt) { return false; }
				if (end_dt != rh_.end_dt) { return false; }
				if (joined_player_cnt != rh_.joined_player_cnt) { return false; }
				if (tour_ty != rh_.tour_ty) { return false; }

				return true;
			}
		}

		/// <summary>
		/// Club entry carrying identifiers, image references and the master's identity.
		/// </summary>
		public class P_Club_TLB_SelectClub : pk_encoder
		{
			public int club_no;
			public string club_name;
			public string club_id;
			public string club_img;
			public string club_image_prve;
			public string master_user_id;
			public string master_nickname;
			public int member_cnt;

			/// <summary>
			/// Starts all six strings as empty so write_string and write_wstring never receive null
			/// from a new instance.
			/// </summary>
			public P_Club_TLB_SelectClub()
			{
				_pk_type = _e_packet_type.pk_struct;
				club_name = "";
				club_id = "";
				club_img = "";
				club_image_prve = "";
				master_user_id = "";
				master_nickname = "";
			}

			/// <summary>
			/// club_name and master_nickname use the wide-string helper, while club_id, the two
			/// image fields and master_user_id use the plain-string helper. Each field must use the
			/// same kind on both sides, or the cursor drifts.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref club_no, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref club_name, buf_, ref idx_)) { return false; }
				if (!read_string(ref club_id, buf_, ref idx_)) { return false; }
				if (!read_string(ref club_img, buf_, ref idx_)) { return false; }
				if (!read_string(ref club_image_prve, buf_, ref idx_)) { return false; }
				if (!read_string(ref master_user_id, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref master_nickname, buf_, ref idx_)) { return false; }
				if (!read_int(ref member_cnt, buf_, ref idx_)) { return false; }

				// Fails if decoding moved past the end of buf_.
				if (buf_.Length < idx_) { return false; }

				return true;
			}

			/// <summary>
			/// Same field order and string kinds as ReadContent.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, club_no)) { return false; }
				if (!write_wstring(buffer, club_name)) { return false; }
				if (!write_string(buffer, club_id)) { return false; }
				if (!write_string(buffer, club_img)) { return false; }
				if (!write_string(buffer, club_image_prve)) { return false; }
				if (!write_string(buffer, master_user_id)) { return false; }
				if (!write_wstring(buffer, master_nickname)) { return false; }
				if (!write_int(buffer, member_cnt)) { return false; }

				return true;
			}

			/// <summary>
			/// Equality covers all eight fields, with strings compared by value.
			/// </summary>
			public bool is_same(ref P_Club_TLB_SelectClub rh_, bool eable_list_ = false)
			{
				if (rh_ == null) { return false; }

				if (club_no != rh_.club_no) { return false; }
				if (club_name != rh_.club_name) { return false; }
				if (club_id != rh_.club_id) { return false; }
				if (club_img != rh_.club_img) { return false; }
				if (club_image_prve != rh_.club_image_prve) { return false; }
				if (master_user_id != rh_.master_user_id) { return false; }
				if (master_nickname != rh_.master_nickname) { return false; }
				if (member_cnt != rh_.member_cnt) { return false; }
				
				return true;
			}
		}

		// 클럽토너먼트 리더보드 종료 알림
		public class P_Club_TLB_End_Notify : pk_encoder
		{
			/// <summary>
			/// Result sent when a club tournament leaderboard finishes, giving the viewer's rank,
			/// points and reward.
			/// </summary>
			public int lb_no;
			public string title;
			public int rank;				// 순위
			public long lb_point;			// 리더보드 포인트
			public _e_currency reward_ty;   // 보상 타입
			/// <summary>
			/// A long here, whereas P_Coupon_Reward keeps the same quantity as an int.
			/// </summary>
			public long reward_amount;		// 보상 금액 || 아이템일 경우는 수량
			public string reward_txt;		// 상품이름 || 시즌패스 || 리미티드 등급 등
			public _e_user_membership reward_grade;
			public int total_players;

			/// <summary>
			/// title and reward_txt start empty. The numeric and enum fields keep their default
			/// zero values.
			/// </summary>
			public P_Club_TLB_End_Notify()
			{
				_pk_type = _e_packet_type.pk_struct;
				title = "";
				reward_txt = "";
			}

			/// <summary>
			/// The two enums, reward_ty and reward_grade, each travel as a single byte.
			/// reward_amount precedes reward_txt here.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref lb_no, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref title, buf_, ref idx_)) { return false; }
				if (!read_int(ref rank, buf_, ref idx_)) { return false; }
				if (!read_long(ref lb_point, buf_, ref idx_)) { return false; }
				if (!read_byte(ref reward_ty, buf_, ref idx_)) { return false; }
				if (!read_long(ref reward_amount, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref reward_txt, buf_, ref idx_)) { return false; }
				if (!read_byte(ref reward_grade, buf_, ref idx_)) { return false; }
				if (!read_int(ref total_players, buf_, ref idx_)) { return false; }

				if (buf_.Length < idx_) { return false; }

				return true;
			}

			/// <summary>
			/// Encodes rank, lb_point and the reward fields in exactly the order ReadContent reads
			/// them.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, lb_no)) { return false; }
				if (!write_wstring(buffer, title)) { return false; }
				if (!write_int(buffer, rank)) { return false; }
				if (!write_long(buffer, lb_point)) { return false; }
				if (!write_byte(buffer, (byte)reward_ty)) { return false; }
				if (!write_long(buffer, reward_amount)) { return false; }
				if (!write_wstring(buffer, reward_txt)) { return false; }
				if (!write_byte(buffer, (byte)reward_grade)) { return false; }
				if (!write_int(buffer, total_players)) { return false; }

				return true;
			}

			/// <summary>
			/// Returns true only when all nine fields match.
			/// </summary>
			public bool is_same(ref P_Club_TLB_End_Notify rh_, bool eable_list_ = false)
			{
				if (rh_ == null) { return false; }

				if (lb_no != rh_.lb_no) { return false; }
				if (title != rh_.title) { return false; }
				if (rank != rh_.rank) { return false; }
				if (lb_point != rh_.lb_point) { return false; }
				if (reward_ty != rh_.reward_ty) { return false; }
				if (reward_amount != rh_.reward_amount) { return false; }
				if (reward_txt != rh_.reward_txt) { return false; }
				if (reward_grade != rh_.reward_grade) { return false; }
				if (total_players != rh_.total_players) { return false; }
				
				return true;
			}
		}

		/// <summary>
		/// Reward description, similar to the reward part of P_Club_TLB_End_Notify but with its own
		/// layout.
		/// </summary>
		public class P_Coupon_Reward : pk_encoder
		{
			public _e_currency reward_ty;   // 보상 타입
			public string reward_txt;		// 상품이름 || 시즌패스 || 리미티드 등급 등
			/// <summary>
			/// A 32-bit int, and it is placed after reward_txt, unlike the end-notify reward. The
			/// two layouts cannot share one reader.
			/// </summary>
			public int reward_amount;       // 보상 금액 || 아이템일 경우는 수량

			public _e_user_membership reward_grade;

			public P_Coupon_Reward()
			{
				_pk_type = _e_packet_type.pk_struct;
				reward_txt = "";
			}

			/// <summary>
			/// Reads the order type, text, amount, grade, then applies the usual end-of-buffer
			/// check.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_byte(ref reward_ty, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref reward_txt, buf_, ref idx_)) { return false; }
				if (!read_int(ref reward_amount, buf_, ref idx_)) { return false; }
				if (!read_byte(ref reward_grade, buf_, ref idx_)) { return false; }

				if (buf_.Length < idx_) { return false; }

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_byte(buffer, (byte)reward_ty)) { return false; }
				if (!write_wstring(buffer, reward_txt)) { return false; }
				if (!write_int(buffer, reward_amount)) { return false; }
				if (!write_byte(buffer, (byte)reward_grade)) { return false; }

				return true;
			}

			/// <summary>
			/// Compares all four reward fields.
			/// </summary>
			public bool is_same(ref P_Coupon_Reward rh_, bool eable_list_ = false)
			{
				if (rh_ == null) { return false; }

				if (reward_ty != rh_.reward_ty) { return false; }
				if (reward_txt != rh_.reward_txt) { return false; }
				if (reward_amount != rh_.reward_amount) { return false; }
				if (reward_grade != rh_.reward_grade) { return false; }
				
				return true;
			}
		}

		/// <summary>
		/// Live ticket entry with a number, a count, the brand_2 text and a value.
		/// </summary>
		public class P_Live_Ticket : pk_encoder
		{
			public int live_ticket_no;
			public int ticket_cnt;
			public string brand_2;
			public int ticket_value;

			/// <summary>
			/// Only brand_2 needs an initial value, since the other fields are value types.
			/// </summary>
			public P_Live_Ticket()
			{
				_pk_type = _e_packet_type.pk_struct;
				brand_2 = ""; 
			}

			/// <summary>
			/// brand_2 is a plain string, read between the two leading ints and ticket_value.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref live_ticket_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref ticket_cnt, buf_, ref idx_)) { return false; }
				if (!read_string(ref brand_2, buf_, ref idx_)) { return false; }
				if (!read_int(ref ticket_value, buf_, ref idx_)) { return false; }

				if (buf_.Length < idx_) { return false; }

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, live_ticket_no)) { return false; }
				if (!write_int(buffer, ticket_cnt)) { return false; }
				if (!write_string(buffer, brand_2)) { return false; }
				if (!write_int(buffer, ticket_value)) { return false; }

				return true;
			}

			/// <summary>
			/// Equality covers all four fields.
			/// </summary>
			public bool is_same(ref P_Live_Ticket rh_, bool eable_list_ = false)
			{
				if (rh_ == null) { return false; }

				if (live_ticket_no != rh_.live_ticket_no) { return false; }
				if (ticket_cnt != rh_.ticket_cnt) { return false; }
				if (brand_2 != rh_.brand_2) { return false; }
				if (ticket_value != rh_.ticket_value) { return false; }
				
				return true;
			}
		}

		/// <summary>
		/// One entry of live ticket history.
		/// </summary>
		public class P_Live_Ticket_History : pk_encoder
		{
			/// <summary>
			/// Read and written through the time helpers rather than the long helpers.
			/// </summary>
			public long log_time;
			public string title_multi_lang_code;
			public string content;
			public long ticket_amount;

			/// <summary>
			/// Both strings start empty so that writing a new instance does not pass null.
			/// </summary>
			public P_Live_Ticket_History()
			{
				_pk_type = _e_packet_type.pk_struct;
				title_multi_lang_code = "";
				content = "";
			}

			/// <summary>
			/// title_multi_lang_code is a plain string while content is a wide string. The writer
			/// must keep the same kinds and order.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_time(ref log_time, buf_, ref idx_)) { return false; }
				if (!read_string(ref title_multi_lang_code, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref content, buf_, ref idx_)) { return false; }
				if (!read_long(ref ticket_amount, buf_, ref idx_)) { return false; }

				if (buf_.Length < idx_) { return false; }

				return true;
			}

			/// <summary>
			/// Writes log_time, the two strings, then ticket_amount, matching ReadContent.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_time(buffer, log_time)) { return false; }
				if (!write_string(buffer, title_multi_lang_code)) { return false; }
				if (!write_wstring(buffer, content)) { return false; }
				if (!write_long(buffer, ticket_amount)) { return false; }

				return true;
			}

			/// <summary>
			/// All four fields must match for a true result.
			/// </summary>
			public bool is_same(ref P_Live_Ticket_History rh_, bool eable_list_ = false)
			{
				if (rh_ == null) { return false; }

				if (log_time != rh_.log_time) { return false; }
				if (title_multi_lang_code != rh_.title_multi_lang_code) { return false; }
				if (content != rh_.content) { return false; }
				if (ticket_amount != rh_.ticket_amount) { return false; }
				
				return true;
			}
		}

		public partial class P_Purchase_Subscription : pk_encoder
		{
			/// <summary>
			/// Sent over the wire as one byte, so its values must fit in 0 to 255.
			/// </summary>
			public _e_user_membership membership;
			public long membership_expire;
			public string purchased_token;

			public bool is_enable_refer_friend_referee_reward;

			// 멤버십 로얄 추가
			public int raf_reward_ticket_cnt;           // 초대받은 유저가 이번 패스 구매로 획득할 멤버십 로얄 리워드. 0 이면 기본 보상임.
			public bool kyc_proof_of_identity_popup;    // 이 값에 따라 실명인증 팝업을 받을 지 말지 결정
			/// <summary>
			/// Last field on the wire, after the KYC flag.
			/// </summary>
			public int final_ticket_cnt_by_membership_royalty_bonus;

			/// <summary>
			/// Only purchased_token is given an initial empty value.
			/// </summary>
			public P_Purchase_Subscription()
			{
				_pk_type = _e_packet_type.pk_struct;
				purchased_token = "";
			}

			/// <summary>
			/// Seven fields in a fixed order: membership byte, expiry time, token, referee flag,
			/// raf count, KYC flag, then the final ticket count. A failure at any step returns
			/// false.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_byte(ref membership, buf_, ref idx_)) { return false; }
				if (!read_time(ref membership_expire, buf_, ref idx_)) { return false; }
				if (!read_string(ref purchased_token, buf_, ref idx_)) { return false; }
				if (!read_bool(ref is_enable_refer_friend_referee_reward, buf_, ref idx_)) { return false; }
				if (!read_int(ref raf_reward_ticket_cnt, buf_, ref idx_)) { return false; }
				if (!read_bool(ref kyc_proof_of_identity_popup, buf_, ref idx_)) { return false; }
				if (!read_int(ref final_ticket_cnt_by_membership_royalty_bonus, buf_, ref idx_)) { return false; }

				// Accepts a cursor that ends exactly at the buffer length and rejects one that
				// went past it.
				if (buf_.Length < idx_) { return false; }

				return true;
			}

			/// <summary>
			/// Writes the same seven fields in the order ReadContent consumes them.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_byte(buffer, (byte)membership)) { return false; }
				if (!write_time(buffer, membership_expire)) { return false; }
				if (!write_string(buffer, purchased_token)) { return false; }
				if (!write_bool(buffer, is_enable_refer_friend_referee_reward)) { return false; }
				if (!write_int(buffer, raf_reward_ticket_cnt)) { return false; }
				if (!write_bool(buffer, kyc_proof_of_identity_popup)) { return false; }
				if (!write_int(buffer, final_ticket_cnt_by_membership_royalty_bonus)) { return false; }

				return true;
			}
		}
	}
}
