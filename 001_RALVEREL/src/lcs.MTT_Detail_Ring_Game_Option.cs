/*
 * Packet structures for tournament lobby details, sit-and-go table details, in-game rank changes,
 * tournament entry state and ring-game table options, all built on hs_network.pk_encoder. Every
 * constructor shown tags its object as a struct packet. ReadContent pulls fields from a byte
 * buffer in a fixed order, advancing a shared index passed by ref. WriteContent appends the same
 * fields in the same order to an ArrayList, so the two methods must stay in lockstep for a round
 * trip to decode correctly. Most classes also offer is_same, a field-by-field equality check that
 * returns false for a null argument or at the first mismatch.
 */
using System.Collections.Generic;

namespace RALVEREL
{
    public partial class lcs
    {
        public partial class P_MTT_Lobby_Detail_Update_Data : hs_network.pk_encoder
        {
            /// <summary>
            /// Compares this update against rh_ one value at a time and returns false at the first
            /// difference. The order of the checks only decides which comparison ends the scan,
            /// never the final result. rh_ is taken by ref but is only read here.
            /// </summary>
            public bool is_same(ref lcs.P_MTT_Lobby_Detail_Update_Data rh_, bool eable_list_ = false)
            {
                // A null argument never counts as equal, so callers can pass an absent previous
                // snapshot and get false, which reads as "changed".
                if (rh_ == null)                    return false;
	
	            // Player counts and blind timing come first; for example, remain_user_cnt 40
	            // against 39 ends the comparison here with false.
	            if (remain_user_cnt != rh_.remain_user_cnt )			        return false;
	            if (join_user_cnt != rh_.join_user_cnt )				        return false;
	            if (curr_level != rh_.curr_level )						        return false;
	            if (blind_interval != rh_.blind_interval )				        return false;
	            if (blind_up_time != rh_.blind_up_time )				        return false;
	            if (break_time_in_yn != rh_.break_time_in_yn )			        return false;
	            if (next_break_time_start != rh_.next_break_time_start )		return false;
	            if (next_break_time_end != rh_.next_break_time_end )			return false;
	            if (buyins != rh_.buyins )								        return false;
	            if (re_entrys != rh_.re_entrys )						        return false;
	
	            // Tournament and late-registration state plus their end times; a change in any of
	            // them alone makes the two updates differ.
	            if (state != rh_.state )								        return false;
	            if (lr_state != rh_.lr_state )							        return false;
	            if (lr_end_time != rh_.lr_end_time )					        return false;
	            if (standby_end_time != rh_.standby_end_time)			        return false;
	
	            // Values for the viewing player's own rank and stack.
	            if (my_rank != rh_.my_rank )							        return false;
	            if (my_stack != rh_.my_stack )							        return false;
	
	            // Stack statistics across the field are compared as plain values, with no
	            // tolerance.
	            if (avgerage != rh_.avgerage )							        return false;
	            if (largest != rh_.largest )							        return false;
	            if (smallest != rh_.smallest )							        return false;
	
	            // Current blind level values, followed by the next level's values.
	            if (curr_blind_sb != rh_.curr_blind_sb )				        return false;
	            if (curr_blind_bb != rh_.curr_blind_bb )				        return false;
	            if (curr_blind_ante != rh_.curr_blind_ante )			        return false;
	            if (curr_blind_stop_time != rh_.curr_blind_stop_time )	        return false;
	
	            if (next_blind_sb != rh_.next_blind_sb )				        return false;
	            if (next_blind_bb != rh_.next_blind_bb )				        return false;
	            if (next_blind_ante != rh_.next_blind_ante )			        return false;
	
	            // Prize and bounty totals.
	            if (total_prize_amount != rh_.total_prize_amount )		        return false;
	            if (total_bounty_amount != rh_.total_bounty_amount )	        return false;
	
	            if (next_rank != rh_.next_rank )						        return false;
	            // The nested prize object is compared by its own is_same, forwarding eable_list_
	            // so the nested check sees the same list flag; this is the one place in this
	            // method where that flag is passed on.
	            if (next_rank_prize.is_same(ref rh_.next_rank_prize, eable_list_) == false )	return false;
	
	            // Schedule times.
	            if (start_time != rh_.start_time )						        return false;
	            if (time_start_reg != rh_.time_start_reg )				        return false;
	            if (end_time != rh_.end_time )							        return false;
	
	            if (authorized != rh_.authorized )						        return false;
	            if (clubSng_autoCreate_yn != rh_.clubSng_autoCreate_yn )        return false;
	
	            // Satellite stage and next tour number are checked together, so a change in the
	            // satellite chain shows up as a difference.
	            if (satellite_stage != rh_.satellite_stage)						return false;
	            if (satellite_next_tour_no != rh_.satellite_next_tour_no )		return false;
	
	            // Multiday day-one counts, both total and unique.
	            if (multiday_day1_players != rh_.multiday_day1_players)			return false;
	            if (multiday_day1_players_unique != rh_.multiday_day1_players_unique)	return false;
	
	            if (pin_of_top != rh_.pin_of_top )								return false;
	
	            // Reached only when every check above matched.
	            return true;
            }            
        }

        /// <summary>
        /// Detail snapshot of a sit-and-go table. The fields are declared in the same order that
        /// ReadContent and WriteContent use on the wire, which keeps the layout easy to check by
        /// eye.
        /// </summary>
        public class P_SNG_Detail_Info : hs_network.pk_encoder
        {
            /// <summary>
            /// Enum carried on the wire as one byte, so WriteContent casts it to byte.
            /// </summary>
            public tour._e_state		state;
            public int					remain_players;
            public int					reg_players;
            public string				name;
            public long					buyin;
            public long					fee;
            public long					start_chips;
            /// <summary>
            /// Carried as a ushort, unlike the byte-sized enums around it.
            /// </summary>
            public _e_si_no				si_no;
            public _e_bliend_up_speed	speed;
            public int					rebuy_cnt;
            public long					addon_chips;
            public int					break_times;
            public long					avg_chips;
            /// <summary>
            /// time_start and Blinds_up are ints, while the chip and money fields around them are
            /// longs.
            /// </summary>
            public int					time_start;
            public int					Blinds_up;
            public long					prize_pool;

            /// <summary>
            /// Besides the packet type, only name is initialized, to an empty string, so a freshly
            /// built object hands write_wstring a non-null string; numeric fields start at zero.
            /// </summary>
            public P_SNG_Detail_Info()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                name = "";
            }

            /// <summary>
            /// Reads the sixteen fields in declaration order, each helper moving idx_ forward. On
            /// the first failing helper it returns false; fields read before that point keep their
            /// new values and idx_ stays where the last successful read left it.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref state, buf_, ref idx_))					return false;
                if (!read_int(ref remain_players, buf_, ref idx_))			return false;
                if (!read_int(ref reg_players, buf_, ref idx_))				return false;
                // The name is read with read_wstring, and its encoded length decides how far idx_
                // advances before buyin is read.
                if (!read_wstring(ref name, buf_, ref idx_))				return false;
                if (!read_long(ref buyin, buf_, ref idx_))					return false;
                if (!read_long(ref fee, buf_, ref idx_))					return false;
                if (!read_long(ref start_chips, buf_, ref idx_))			return false;
                if (!read_ushort(ref si_no, buf_, ref idx_))				return false;
                if (!read_byte(ref speed, buf_, ref idx_))					return false;
                if (!read_int(ref rebuy_cnt, buf_, ref idx_))				return false;
                if (!read_long(ref addon_chips, buf_, ref idx_))			return false;
                if (!read_int(ref break_times, buf_, ref idx_))				return false;
                if (!read_long(ref avg_chips, buf_, ref idx_))				return false;
                if (!read_int(ref time_start, buf_, ref idx_))				return false;
                if (!read_int(ref Blinds_up, buf_, ref idx_))				return false;
                if (!read_long(ref prize_pool, buf_, ref idx_))				return false;
                // Rejects the packet if the index has moved past the end of the buffer. With a
                // 40-byte buffer, idx_ ending at 40 passes and idx_ at 41 returns false.
                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Writes the same sixteen fields in the same order as ReadContent. Enum fields are
            /// cast to the width that ReadContent expects: byte for state and speed, ushort for
            /// si_no. If either method's order changes without the other, the peer decodes shifted
            /// values.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_byte(buffer, (byte)state))						return false;
                if (!write_int(buffer, remain_players))						return false;
                if (!write_int(buffer, reg_players))						return false;
                if (!write_wstring(buffer, name))							return false;
                if (!write_long(buffer, buyin))								return false;
                if (!write_long(buffer, fee))								return false;
                if (!write_long(buffer, start_chips))						return false;
                if (!write_ushort(buffer, (ushort)si_no))					return false;
                if (!write_byte(buffer, (byte)speed))						return false;
                if (!write_int(buffer, rebuy_cnt))							return false;
                if (!write_long(buffer, addon_chips))						return false;
                if (!write_int(buffer, break_times))						return false;
                if (!write_long(buffer, avg_chips))							return false;                
                if (!write_int(buffer, time_start))							return false;
                if (!write_int(buffer, Blinds_up))							return false;
                if (!write_long(buffer, prize_pool))						return false;

                return true;
            }

            /// <summary>
            /// Field-by-field equality over the same sixteen fields that are serialized. For
            /// example, fee 100 against fee 200 returns false at the fee check, without looking at
            /// later fields.
            /// </summary>
            public bool is_same(ref lcs.P_SNG_Detail_Info rh_, bool eable_list_ = false)
            {
                if (rh_ == null)                                            return false;

                if (state != rh_.state)                                     return false;
                if (remain_players != rh_.remain_players)                   return false;
                if (reg_players != rh_.reg_players)                         return false;
                // String != compares contents ordinally, so "Abc" and "abc" differ, and a null
                // name differs from an empty one.
                if (name != rh_.name)                                       return false;
                if (buyin != rh_.buyin)                                     return false;
                if (fee != rh_.fee)                                         return false;
                if (start_chips != rh_.start_chips)                         return false;
                if (si_no != rh_.si_no)                                     return false;
                if (speed != rh_.speed)                                     return false;
                if (rebuy_cnt != rh_.rebuy_cnt)                             return false;
                if (addon_chips != rh_.addon_chips)                         return false;
                if (break_times != rh_.break_times)                         return false;
                if (avg_chips != rh_.avg_chips)                             return false;
                if (time_start != rh_.time_start)                           return false;
                if (Blinds_up != rh_.Blinds_up)                             return false;
                if (prize_pool != rh_.prize_pool)                           return false;

                return true;
            }
        }

        /// <summary>
        /// Lobby description of a multi-table tournament: identity and schedule, costs, seating and
        /// blind settings, break rules, re-entry, prize setup, satellite and multiday links, and
        /// bounty and payout settings. Declaration order matches the wire order used by ReadContent
        /// and WriteContent.
        /// </summary>
        public class P_MTT_Lobby_Detail_Data : hs_network.pk_encoder
        {
            public int								tour_no;
            public string							tournament_name;
            /// <summary>
            /// These three times are longs but go through read_time and write_time rather than
            /// read_long, so their wire form is whatever those helpers define.
            /// </summary>
            public long								start_time;
            public long								end_time;
            public long								time_start_reg;
            public long								start_chip;
            public _e_si_no							si_no;
            public long								buyin;
            public long								fee;
            /// <summary>
            /// max_seat and re_entry_cnt are bytes, so they range from 0 to 255.
            /// </summary>
            public byte								max_seat;
            public _e_bliend_up_speed				blind_speed;
            public int								min_player;
            public int								max_player;
            public ushort							lr_minute;
            public bool								break_time_yn;
            public int								break_time_start_minute;
            public int								break_time_interval_minute;
            public byte								re_entry_cnt;
            public long								guaranteed;
            public bool								authorized;
            public long								re_entry_cost;
            public tour._e_award_type				award_ty;
            public string							total_prize_name;
            public _e_currency_symbol				total_prize_curr_symbol;
            public bool								total_prize_is_same_all;
            /// <summary>
            /// Filled by read_list and written by write_list. is_same does not compare it, so two
            /// objects that differ only in this list compare equal.
            /// </summary>
            public List<lcs_base.P_MTT_Multi_Pirze>	multi_prize_list;
            public _e_currency						first_prize_ty;
            public string							buyin_txt;
            public int								satellite_no;
            public tour._e_satellite_group			satellite_group;
            public tour._e_satellite_stage			satellite_stage;
            public int								multiday_no;
            public tour._e_multiday_step			multiday_step;
            public int								multiday_blind_end_level;
            public string							memo;
            public bool								restrict_gps;
            public bool								venue_event_yn;
            public bool								invitation_yn;
            public string							brand;
            public tour._e_bounty					bounty_ty;
            public long								bounty_chip;
            /// <summary>
            /// The only enum in this class carried as an int rather than a byte or ushort.
            /// </summary>
            public tour._e_auto_payout_type			auto_payout_ty;

        	/// <summary>
        	/// Every string starts empty and the prize list starts as an empty list, so
        	/// WriteContent on a new object never meets a null string or a null list; the remaining
        	/// fields start at their defaults.
        	/// </summary>
        	public P_MTT_Lobby_Detail_Data()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                tournament_name		= "";		// 토너먼트이름
                total_prize_name	= "";		// 총상금 이름
                multi_prize_list	= new List<lcs_base.P_MTT_Multi_Pirze>();
                buyin_txt			= "";		// 바이인 텍스트
                memo				= "";		// 메모
                brand				= "";
            }

            /// <summary>
            /// Reads all fields in declaration order, stopping with false at the first failing
            /// helper. Fields already read keep their new values even when a later read fails, so a
            /// caller should discard the object after a false result.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if (!read_int(		ref tour_no, buf_, ref idx_ ))					return false;
        		if (!read_wstring(	ref tournament_name, buf_, ref idx_ ))			return false;
        		if (!read_time(		ref start_time, buf_, ref idx_ ))				return false;
        		if (!read_time(		ref end_time, buf_, ref idx_ ))					return false;
        		if (!read_time(		ref time_start_reg, buf_, ref idx_ ))			return false;
        		if (!read_long(		ref start_chip, buf_, ref idx_ ))				return false;
        		// si_no is read as a ushort and blind_speed as a byte, matching the casts in
        		// WriteContent.
        		if (!read_ushort(	ref si_no, buf_, ref idx_ ))					return false;
        		if (!read_long(		ref buyin, buf_, ref idx_ ))					return false;
        		if (!read_long(		ref fee, buf_, ref idx_ ))						return false;
        		if (!read_byte(		ref max_seat, buf_, ref idx_ ))					return false;
        		if (!read_byte(		ref blind_speed, buf_, ref idx_ ))				return false;
        		if (!read_int(		ref min_player, buf_, ref idx_ ))				return false;
        		if (!read_int(		ref max_player, buf_, ref idx_ ))				return false;
        		if (!read_ushort(ref lr_minute, buf_, ref idx_ ))					return false;
        		if (!read_bool(ref break_time_yn, buf_, ref idx_ ))					return false;
        		if (!read_int(ref break_time_start_minute, buf_, ref idx_ ))		return false;
        		if (!read_int(ref break_time_interval_minute, buf_, ref idx_ ))		return false;
        		if (!read_byte(ref re_entry_cnt, buf_, ref idx_ ))					return false;
        		if (!read_long(ref guaranteed, buf_, ref idx_ ))					return false;
        		if (!read_bool(ref authorized, buf_, ref idx_ ))					return false;
        		if (!read_long(ref re_entry_cost, buf_, ref idx_ ))					return false;

        		// Prize block: award type, prize name, currency symbol, a same-for-all flag, the
        		// per-rank prize list and the first-prize currency, in that order.
        		if (!read_byte(ref award_ty, buf_, ref idx_ ))						return false;
        		if (!read_wstring(ref total_prize_name, buf_, ref idx_ ))			return false;
        		if (!read_byte(ref total_prize_curr_symbol, buf_, ref idx_ ))		return false;			
        		if (!read_bool(ref total_prize_is_same_all, buf_, ref idx_ ))		return false;			
        		// The list is read in place, and its encoded length decides where first_prize_ty
        		// starts.
        		if (!read_list(ref multi_prize_list, buf_, ref idx_ ))				return false;			
        		if (!read_byte(ref first_prize_ty, buf_, ref idx_ ))				return false;
        		
        		if (!read_wstring(ref buyin_txt, buf_, ref idx_ ))					return false;
            	
        		// Satellite settings, then multiday settings, each group in a fixed order.
        		if (!read_int(ref satellite_no, buf_, ref idx_ ))					return false;
        		if (!read_byte(ref satellite_group, buf_, ref idx_ ))				return false;
        		if (!read_byte(ref satellite_stage, buf_, ref idx_ ))				return false;
        		
        		if (!read_int(ref multiday_no, buf_, ref idx_ ))					return false;
        		if (!read_byte(ref multiday_step, buf_, ref idx_ ))					return false;
        		if (!read_int(ref multiday_blind_end_level, buf_, ref idx_ ))		return false;
        		
        		// Free-text memo, then the GPS, venue and invitation flags, then the brand string.
        		if (!read_wstring(ref memo, buf_, ref idx_ ))						return false;
        		if (!read_bool(ref restrict_gps, buf_, ref idx_ ))					return false;
        		if (!read_bool(ref venue_event_yn, buf_, ref idx_ ))				return false;
                if(!read_bool(ref invitation_yn, buf_, ref idx_))                   return false;
                if (!read_wstring(ref brand, buf_, ref idx_))                       return false;

                // Bounty type as a byte followed by the bounty chip amount.
                if (!read_byte(ref bounty_ty, buf_, ref idx_ ))						return false;
        		if (!read_long(ref bounty_chip, buf_, ref idx_ ))					return false;

        		// Read with read_int to match the (int) cast in WriteContent; reading it as a byte
        		// would misalign any data that follows.
        		if ( !read_int(ref auto_payout_ty, buf_, ref idx_ ) )				return false;
        

                // Same end-of-buffer guard as the other classes, written positively: true only
                // while idx_ has not run past buf_.Length.
                return ( buf_.Length >= idx_ );                
            }

            /// <summary>
            /// Mirrors ReadContent field for field. Each enum is cast to the width its reader
            /// expects, and the time fields use write_time to match read_time.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, tour_no))									return false;
                if (!write_wstring(buffer, tournament_name))						return false;
                if (!write_time(buffer, start_time))								return false;
                if (!write_time(buffer, end_time))									return false;
                if (!write_time(buffer, time_start_reg))							return false;
                if (!write_long(buffer, start_chip))								return false;
                if (!write_ushort(buffer, (ushort)si_no))							return false;
                if (!write_long(buffer, buyin))										return false;
                if (!write_long(buffer, fee))										return false;
                if (!write_byte(buffer, max_seat))									return false;
                // Cast to byte to match read_byte in ReadContent.
                if (!write_byte(buffer, (byte)blind_speed))						return false;
                if (!write_int(buffer, min_player))									return false;
                if (!write_int(buffer, max_player))									return false;
                if (!write_ushort(buffer, lr_minute))								return false;
                if (!write_bool(buffer, break_time_yn))								return false;
                if (!write_int(buffer, break_time_start_minute))					return false;
                if (!write_int(buffer, break_time_interval_minute))					return false;
                if (!write_byte(buffer, re_entry_cnt))								return false;
                if (!write_long(buffer, guaranteed))								return false;
                if (!write_bool(buffer, authorized))								return false;
                if (!write_long(buffer, re_entry_cost))								return false;
                
                if (!write_byte(buffer, (byte)award_ty))							return false;
                if (!write_wstring(buffer, total_prize_name))						return false;
                if (!write_byte(buffer, (byte)total_prize_curr_symbol))				return false;
                if (!write_bool(buffer, total_prize_is_same_all))					return false;
                // Writes the prize list with write_list, the counterpart of read_list.
                if (!write_list(buffer, multi_prize_list))							return false;
                if (!write_byte(buffer, (byte)first_prize_ty))						return false;

                if (!write_wstring(buffer, buyin_txt))								return false;
                
                if (!write_int(buffer, satellite_no))								return false;
                if (!write_byte(buffer, (byte)satellite_group))						return false;
                if (!write_byte(buffer, (byte)satellite_stage))						return false;
                
                if (!write_int(buffer, multiday_no))								return false;
                if (!write_byte(buffer, (byte)multiday_step))						return false;
                if (!write_int(buffer, multiday_blind_end_level))					return false;
                
                if (!write_wstring(buffer, memo))									return false;
                if (!write_bool(buffer, restrict_gps))								return false;
                if (!write_bool(buffer, venue_event_yn))							return false;
                if (!write_bool(buffer, invitation_yn))                             return false;
                if (!write_wstring(buffer, brand))                                  return false;

                if (!write_byte(buffer, (byte)bounty_ty))							return false;
                if (!write_long(buffer, bounty_chip))								return false;
                // Written as a four-byte int value, the widest enum encoding in this class.
                if (!write_int(buffer, (int)auto_payout_ty))						return false;

                return true;
            }

            /// <summary>
            /// Compares the scalar and string fields in declaration order and returns false at the
            /// first difference. For example, two objects equal except for bounty_chip 500 against
            /// 1000 return false only at the bounty_chip check.
            /// </summary>
            public bool is_same(ref lcs.P_MTT_Lobby_Detail_Data rh_, bool eable_list_ = false)
            {
                if (rh_ == null)                    return false;

	            if (tour_no != rh_.tour_no )		    return false;
	            // Tournament name, prize name, buy-in text, memo and brand are compared with
	            // string !=, which is ordinal and case-sensitive.
	            if (tournament_name != rh_.tournament_name )	return false;
	            if (start_time != rh_.start_time )		return false;
	            if (end_time != rh_.end_time )		    return false;
	            if (time_start_reg != rh_.time_start_reg )	return false;
	            if (start_chip != rh_.start_chip )		return false;
	            if (si_no != rh_.si_no )			        return false;
	            if (buyin != rh_.buyin )			        return false;
	            if (fee != rh_.fee )				            return false;
	            if (max_seat != rh_.max_seat )		    return false;
	            if (blind_speed != rh_.blind_speed )	return false;
	            if (min_player != rh_.min_player )		return false;
	            if (max_player != rh_.max_player )		return false;
	            if (lr_minute != rh_.lr_minute )		    return false;
	            if (break_time_yn != rh_.break_time_yn )	return false;
	            if (break_time_start_minute != rh_.break_time_start_minute )	return false;
	            if (break_time_interval_minute != rh_.break_time_interval_minute ) return false;
	            if (re_entry_cnt != rh_.re_entry_cnt )	return false;
	            if (guaranteed != rh_.guaranteed )		return false;
	            if (authorized != rh_.authorized )		return false;
	            if (re_entry_cost != rh_.re_entry_cost )	return false;
	            if (award_ty != rh_.award_ty )			return false;
	            if (total_prize_name != rh_.total_prize_name ) return false;
	            if (total_prize_curr_symbol != rh_.total_prize_curr_symbol ) return false;
	            if (total_prize_is_same_all != rh_.total_prize_is_same_all ) return false;
                // first_prize_ty is checked here because the list declared just before it is left
                // out of the comparison.
                if (first_prize_ty != rh_.first_prize_ty )	return false;
	            if (buyin_txt != rh_.buyin_txt )		return false;
	            if (satellite_no != rh_.satellite_no )	return false;
	            if (satellite_group != rh_.satellite_group ) return false;
	            if (satellite_stage != rh_.satellite_stage ) return false;
	            if (multiday_no != rh_.multiday_no )	return false;
	            if (multiday_step != rh_.multiday_step ) return false;
	            if (multiday_blind_end_level != rh_.multiday_blind_end_level ) return false;
	            if (memo != rh_.memo )				return false;
	            if (restrict_gps != rh_.restrict_gps )		return false;
	            if (venue_event_yn != rh_.venue_event_yn )	return false;
                if(invitation_yn != rh_.invitation_yn)      return false;
                if (brand != rh_.brand)                   return false;
                if (bounty_ty != rh_.bounty_ty )			return false;
	            if (bounty_chip != rh_.bounty_chip )	return false;
	            if (auto_payout_ty != rh_.auto_payout_ty ) return false;
	            
	            // Reached only when all compared fields matched.
	            return true;
	        }
        }

        /// <summary>
        /// Rank-change notice for one tournament: the tournament number plus a list of
        /// lcs.P_MTT_InGame_Rank_Change entries.
        /// </summary>
        public class P_MTT_InGame_Ranking_Change : hs_network.pk_encoder
        {
            public int tourNo;
            public List<lcs.P_MTT_InGame_Rank_Change> rankChangeList;

            public P_MTT_InGame_Ranking_Change()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
                // The list starts empty so WriteContent on a new object writes an empty list
                // rather than a null one.
                rankChangeList = new List<lcs.P_MTT_InGame_Rank_Change>();
            }

            /// <summary>
            /// Reads the tournament number, then the list, and finally checks that the index stayed
            /// within the buffer.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref tourNo, buf_, ref idx_))
                {
                    return false;
                }

                // If the list read fails, tourNo has already been overwritten, so the object is
                // left partly filled.
                if (!read_list(ref rankChangeList, buf_, ref idx_))
                {
                    return false;
                }

                // A 30-byte buffer accepts a final idx_ of 30 and rejects 31.
                return buf_.Length >= idx_;
            }

            /// <summary>
            /// Writes tourNo, then the list, in the same order ReadContent reads them.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer,tourNo))
                {
                    return false;
                }

                if (!write_list(buffer, rankChangeList))
                {
                    return false;
                }

                return true;
            }
            /// <summary>
            /// Compares only tourNo. Two notices for the same tournament whose rank lists differ
            /// still return true.
            /// </summary>
            public bool is_same(ref lcs.P_MTT_InGame_Ranking_Change rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (tourNo != rh_.tourNo)
                {
                    return false;
                }

                return true;
            }            
        }

        /// <summary>
        /// Registration record holding a club number, a tournament number, a one-byte entry number
        /// and a registration state, serialized in that order.
        /// </summary>
        public class _s_tour_and_table_no : hs_network.pk_encoder
        {
            public int club_no;
            public int tour_no;
            /// <summary>
            /// A byte, so entry numbers range from 0 to 255.
            /// </summary>
            public byte entry_no;
            /// <summary>
            /// Enum carried as a single byte, matching the cast in WriteContent.
            /// </summary>
            public tour._e_reg_state state;

            public _s_tour_and_table_no()
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
            }

            /// <summary>
            /// Reads club_no, tour_no, entry_no and state in order, returning false at the first
            /// failing helper.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref entry_no, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref state, buf_, ref idx_))
                {
                    return false;
                }

                // Rejects the record if reading moved idx_ past the end of buf_.
                return (buf_.Length >= idx_);
            }

            /// <summary>
            /// Same four fields and order as ReadContent; state is cast to byte so its width
            /// matches read_byte.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, club_no))
                {
                    return false;
                }

                if (!write_int(buffer, tour_no))
                {
                    return false;
                }

                if (!write_byte(buffer, entry_no))
                {
                    return false;
                }

                if (!write_byte(buffer, (byte)state))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// All four fields must match. For example, the same club and tournament with entry_no
            /// 1 against 2 returns false.
            /// </summary>
            public bool is_same(ref lcs._s_tour_and_table_no rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (club_no != rh_.club_no)
                {
                    return false;
                }

                if (tour_no != rh_.tour_no)
                {
                    return false;
                }

                if (entry_no != rh_.entry_no)
                {
                    return false;
                }

                if (state != rh_.state)
                {
                    return false;
                }

                return true;
            }
        }

        public partial class P_Ring_Game_Option : hs_network.pk_encoder
        {
            /// <summary>
            /// Number identifying this option set; it is the first field on the wire.
            /// </summary>
            public int gameOptionNo;
            /// <summary>
            /// Serialized as a ushort; the two enums after it travel as single bytes.
            /// </summary>
            public _e_si_no si_no;
            public _e_game_limit gameLimitTy;
            public _e_game_option gameOptionTy;
            /// <summary>
            /// Blinds, ante and buy-in limits are unsigned 64-bit values read with read_ulong, so
            /// they cannot be negative, unlike the signed chip amounts in the tournament packets.
            /// </summary>
            public ulong sb;
            public ulong bb;
            public ulong ante;
            public ulong minBuyinChip;
            public ulong maxBuyinChip;
            /// <summary>
            /// Player counts are bytes, limited to 0 to 255.
            /// </summary>
            public byte minPlayerCnt;
            public byte maxPlayerCnt;

            /// <summary>
            /// Only the packet type is set; all numeric and enum fields start at zero.
            /// </summary>
            public P_Ring_Game_Option() 
            {
                _pk_type = hs_network._e_packet_type.pk_struct;
            }

            /// <summary>
            /// Reads the eleven fields in declaration order, stopping with false at the first
            /// failing helper; earlier fields stay overwritten when that happens.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref gameOptionNo, buf_, ref idx_))
                {
                    return false;
                }

                // si_no is read as a ushort, and the two enums after it are read as single bytes.
                if (!read_ushort(ref si_no, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref gameLimitTy, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref gameOptionTy, buf_, ref idx_))
                {
                    return false;
                }

                // Five consecutive ulong reads follow: small blind, big blind, ante, then minimum
                // and maximum buy-in.
                if (!read_ulong(ref sb, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_ulong(ref bb, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_ulong(ref ante, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_ulong(ref minBuyinChip, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_ulong(ref maxBuyinChip, buf_, ref idx_))
                {
                    return false;
                }

                // Minimum and maximum player counts are the last two bytes of the record.
                if (!read_byte(ref minPlayerCnt, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref maxPlayerCnt, buf_, ref idx_))
                {
                    return false;
                }

                // Final guard: true only when idx_ did not move beyond buf_.Length.
                return (buf_.Length >= idx_);
            }

            /// <summary>
            /// Writes the eleven fields in the same order as ReadContent, casting each enum to the
            /// width its reader expects. This class has no is_same, so comparisons must be written
            /// by the caller.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, gameOptionNo))
                {
                    return false;
                }

                if (!write_ushort(buffer, (ushort)si_no))
                {
                    return false;
                }

                if (!write_byte(buffer, (byte)gameLimitTy))
                {
                    return false;
                }

                if (!write_byte(buffer, (byte)gameOptionTy))
                {
                    return false;
                }

                if (!write_ulong(buffer, sb))
                {
                    return false;
                }

                if (!write_ulong(buffer, bb))
                {
                    return false;
                }

                if (!write_ulong(buffer, ante))
                {
                    return false;
                }

                if (!write_ulong(buffer, minBuyinChip))
                {
                    return false;
                }

                if (!write_ulong(buffer, maxBuyinChip))
                {
                    return false;
                }

                if (!write_byte(buffer, minPlayerCnt))
                {
                    return false;
                }

                if (!write_byte(buffer, maxPlayerCnt))
                {
                    return false;
                }

                // Returns true only when every write above succeeded.
                return true;
            }
        }
    }
}
