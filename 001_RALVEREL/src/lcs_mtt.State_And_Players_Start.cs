/*
 * Defines the request, reply and notification packets for ending a tournament detail view, for
 * starting, changing and ending a state exchange, and for starting and changing a paged player
 * list, each a pk_encoder subclass holding public fields. A constructor tags its packet as req or
 * info and registers a message id through set. ReadContent pulls fields out of a byte array in a
 * fixed order, advancing the shared idx_ cursor by ref and returning false at the first failed
 * read. WriteContent appends the same fields in the same order to an ArrayList, so the two
 * sequences must stay identical or every later field is misread. is_same compares two instances
 * field by field and stops at the first difference.
 */
using System.Collections;
using System.Collections.Generic;
using static RALVEREL.lcs;
using RALVEREL.ls;
using RALVEREL.tour;
using UnityEngine;
using pk_encoder = hs_network.pk_encoder;
using _e_packet_type = hs_network._e_packet_type;
#pragma warning disable 0162
#pragma warning disable 0109
#pragma warning disable 0414
/// <summary>
/// ralverel_mtt 패킷 정의
/// auto generated file
/// do not modify !!
/// </summary>
namespace RALVEREL
{
	public partial class lcs_mtt
	{
		public partial class P_MTT_Detail_Info_End_REQ : pk_encoder
		{
			/// <summary>
			/// Appends tour_no, then relay_gc_key, then view_uid; the receiver decodes by position,
			/// so this order is the wire format. A false from any write returns at once without
			/// attempting the later fields.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, tour_no))
					return false;
				if (!write_long(buffer, relay_gc_key))
					return false;
				if (!write_int(buffer, view_uid))
					return false;
				return true;
			}
		
			/// <summary>
			/// Returns false for a null rh_ or at the first of tour_no, relay_gc_key or view_uid
			/// that differs, and true only when all three match; rh_ is passed by ref but only
			/// read.
			/// </summary>
			public bool  is_same(ref P_MTT_Detail_Info_End_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;
				if(this.tour_no!= rh_.tour_no) return false;
				if(this.relay_gc_key!= rh_.relay_gc_key) return false;
				if(this.view_uid!= rh_.view_uid) return false;
				return true;
			}
		}
		
		/// <summary>
		/// Reply that closes a detail view, carrying the same three identifiers as the request
		/// preceded by an error code.
		/// </summary>
		public class P_MTT_Detail_Info_End_RES : pk_encoder
		{
			/// <summary>
			/// Result code, sent first and carried as an int, as the cast in WriteContent shows.
			/// </summary>
			public _e_err_t err_cd;
			public int tour_no;
			public long relay_gc_key;
			public int view_uid;
		
			/// <summary>
			/// Tagged info rather than req and registered as MTT_Detail_Info_End_RES; fields keep
			/// their default values until ReadContent fills them.
			/// </summary>
			public P_MTT_Detail_Info_End_RES ()
			{
				_pk_type = _e_packet_type.info;
				
				this.set( MTT_Detail_Info_End_RES ) ;
			}
		
			/// <summary>
			/// Decodes err_cd, tour_no, relay_gc_key and view_uid from buf_ starting at idx_, each
			/// read moving idx_ past what it consumed. If one read fails the method returns false
			/// at once, and the fields after it keep whatever values they had before the call.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if (!read_int(out err_cd ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out tour_no ,buf_ ,ref idx_))
					return false ;
				if (!read_long(out relay_gc_key ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out view_uid ,buf_ ,ref idx_))
					return false ;
		
				// Succeeds as long as the cursor has not passed the end; trailing bytes are not an
				// error. With a 30-byte buffer and decoding ending at idx_ 20, 30 >= 20 gives true
				// and the last 10 bytes are ignored.
				if (buf_.Length >= idx_)
					return true;
		
				return false;
			}
		
			/// <summary>
			/// Encodes in exactly the order ReadContent decodes; err_cd is cast to int to match the
			/// read_int that reads it back.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, (int)err_cd))
					return false;
				if (!write_int(buffer, tour_no))
					return false;
				if (!write_long(buffer, relay_gc_key))
					return false;
				if (!write_int(buffer, view_uid))
					return false;
				return true;
			}
		
			/// <summary>
			/// False for a null rh_; otherwise checks err_cd first and stops at the first mismatch.
			/// Two replies differing only in view_uid pass three checks and fail the fourth.
			/// </summary>
			public bool  is_same(ref P_MTT_Detail_Info_End_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;
				if(this.err_cd!= rh_.err_cd) return false;
				if(this.tour_no!= rh_.tour_no) return false;
				if(this.relay_gc_key!= rh_.relay_gc_key) return false;
				if(this.view_uid!= rh_.view_uid) return false;
				return true;
			}
		}
		
		/// <summary>
		/// Request sent for one tour_no and entry_no that also carries club context
		/// (is_club_manager, union_no, club_no) and whether the sender is in the lobby.
		/// </summary>
		public class P_MTT_State_Start_REQ : pk_encoder
		{
			public int tour_no;
			public byte entry_no;
			public _e_si_no si_no;
			public bool is_club_manager;
			public int union_no;
			public int club_no;
			public long relay_gc_key;
			public int view_uid;
			public bool is_in_lobby;
		
			/// <summary>
			/// Tagged req; the RES and INFO packets here are tagged info instead.
			/// </summary>
			public P_MTT_State_Start_REQ ()
			{
				_pk_type = _e_packet_type.req;
				
				this.set( MTT_State_Start_REQ ) ;
			}
		
			/// <summary>
			/// Reads nine fields in this order: tour_no, entry_no, si_no, is_club_manager,
			/// union_no, club_no, relay_gc_key, view_uid, is_in_lobby; WriteContent must list them
			/// identically.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if (!read_int(out tour_no ,buf_ ,ref idx_))
					return false ;
				if (!read_byte(out entry_no ,buf_ ,ref idx_))
					return false ;
				// si_no is an enum carried as a ushort, matching the cast in WriteContent; a
				// different width on either side would shift every field after it.
				if (!read_ushort(out si_no ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out is_club_manager ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out union_no ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out club_no ,buf_ ,ref idx_))
					return false ;
				if (!read_long(out relay_gc_key ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out view_uid ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out is_in_lobby ,buf_ ,ref idx_))
					return false ;
		
				// True unless idx_ has moved past buf_.Length; extra trailing bytes are accepted.
				if (buf_.Length >= idx_)
					return true;
		
				return false;
			}
		
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, tour_no))
					return false;
				if (!write_byte(buffer, entry_no))
					return false;
				// The cast narrows the enum to ushort, so an si_no value outside 0 to 65535 would
				// not come back unchanged.
				if (!write_ushort(buffer, (ushort)si_no))
					return false;
				if (!write_bool(buffer, is_club_manager))
					return false;
				if (!write_int(buffer, union_no))
					return false;
				if (!write_int(buffer, club_no))
					return false;
				if (!write_long(buffer, relay_gc_key))
					return false;
				if (!write_int(buffer, view_uid))
					return false;
				if (!write_bool(buffer, is_in_lobby))
					return false;
				return true;
			}
		
			/// <summary>
			/// All nine fields must be equal for true; a null rh_ or the first differing field,
			/// checked in wire order, gives false.
			/// </summary>
			public bool  is_same(ref P_MTT_State_Start_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;
				if(this.tour_no!= rh_.tour_no) return false;
				if(this.entry_no!= rh_.entry_no) return false;
				if(this.si_no!= rh_.si_no) return false;
				if(this.is_club_manager!= rh_.is_club_manager) return false;
				if(this.union_no!= rh_.union_no) return false;
				if(this.club_no!= rh_.club_no) return false;
				if(this.relay_gc_key!= rh_.relay_gc_key) return false;
				if(this.view_uid!= rh_.view_uid) return false;
				if(this.is_in_lobby!= rh_.is_in_lobby) return false;
				return true;
			}
		}
		
		/// <summary>
		/// Reply to P_MTT_State_Start_REQ with err_cd, tour_no, entry_no, club_no, host-setting and
		/// private flags, and the relay_gc_key, view_uid and is_in_lobby fields also found in the
		/// request.
		/// </summary>
		public class P_MTT_State_Start_RES : pk_encoder
		{
			public _e_err_t err_cd;
			public int tour_no;
			public byte entry_no;
			public int club_no;
			public bool is_view_host_setting;
			public long relay_gc_key;
			public int view_uid;
			public bool private_yn;
			public bool is_in_lobby;
		
			/// <summary>
			/// Tagged info like the other replies, with MTT_State_Start_RES as its id.
			/// </summary>
			public P_MTT_State_Start_RES ()
			{
				_pk_type = _e_packet_type.info;
				
				this.set( MTT_State_Start_RES ) ;
			}
		
			/// <summary>
			/// Decodes nine fields; the reply has club_no but no si_no, union_no or
			/// is_club_manager, so its layout differs from the request's and each needs its own
			/// reader.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if (!read_int(out err_cd ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out tour_no ,buf_ ,ref idx_))
					return false ;
				if (!read_byte(out entry_no ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out club_no ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out is_view_host_setting ,buf_ ,ref idx_))
					return false ;
				if (!read_long(out relay_gc_key ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out view_uid ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out private_yn ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out is_in_lobby ,buf_ ,ref idx_))
					return false ;
		
				// Same end check: only a cursor beyond the buffer length fails.
				if (buf_.Length >= idx_)
					return true;
		
				return false;
			}
		
			/// <summary>
			/// Writes err_cd as an int and entry_no as a single byte, in the order ReadContent
			/// expects.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, (int)err_cd))
					return false;
				if (!write_int(buffer, tour_no))
					return false;
				if (!write_byte(buffer, entry_no))
					return false;
				if (!write_int(buffer, club_no))
					return false;
				if (!write_bool(buffer, is_view_host_setting))
					return false;
				if (!write_long(buffer, relay_gc_key))
					return false;
				if (!write_int(buffer, view_uid))
					return false;
				if (!write_bool(buffer, private_yn))
					return false;
				if (!write_bool(buffer, is_in_lobby))
					return false;
				return true;
			}
		
			/// <summary>
			/// Compares all nine fields in wire order; false on a null rh_ or the first mismatch.
			/// </summary>
			public bool  is_same(ref P_MTT_State_Start_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;
				if(this.err_cd!= rh_.err_cd) return false;
				if(this.tour_no!= rh_.tour_no) return false;
				if(this.entry_no!= rh_.entry_no) return false;
				if(this.club_no!= rh_.club_no) return false;
				if(this.is_view_host_setting!= rh_.is_view_host_setting) return false;
				if(this.relay_gc_key!= rh_.relay_gc_key) return false;
				if(this.view_uid!= rh_.view_uid) return false;
				if(this.private_yn!= rh_.private_yn) return false;
				if(this.is_in_lobby!= rh_.is_in_lobby) return false;
				return true;
			}
		}
		
		/// <summary>
		/// Notification for one entry carrying its state and lr_state, re-entry count, decided
		/// rank, current blind level, and satellite and multiday fields.
		/// </summary>
		public class P_MTT_State_Change_INFO : pk_encoder
		{
			public _e_err_t err_cd;
			public int tour_no;
			public byte entry_no;
			public _e_state state;
			public _e_lr_state lr_state;
			public int re_entrys;
			public int decided_my_rank;
			public long relay_gc_key;
			public int curr_blind_level;
			public int satellite_next_tour_no;
			public _e_satellite_stage satellite_stage;
			public int multiday_no;
			public _e_multiday_step multiday_step;
		
			public P_MTT_State_Change_INFO ()
			{
				_pk_type = _e_packet_type.info;
				
				this.set( MTT_State_Change_INFO ) ;
			}
		
			/// <summary>
			/// Reads thirteen fields; entry_no and the four enums (state, lr_state,
			/// satellite_stage, multiday_step) take one byte each, relay_gc_key is a long and the
			/// rest are ints.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if (!read_int(out err_cd ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out tour_no ,buf_ ,ref idx_))
					return false ;
				if (!read_byte(out entry_no ,buf_ ,ref idx_))
					return false ;
				// read_byte fills the enum directly, so its one-byte form must match the (byte)
				// cast WriteContent uses.
				if (!read_byte(out state ,buf_ ,ref idx_))
					return false ;
				if (!read_byte(out lr_state ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out re_entrys ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out decided_my_rank ,buf_ ,ref idx_))
					return false ;
				if (!read_long(out relay_gc_key ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out curr_blind_level ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out satellite_next_tour_no ,buf_ ,ref idx_))
					return false ;
				if (!read_byte(out satellite_stage ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out multiday_no ,buf_ ,ref idx_))
					return false ;
				if (!read_byte(out multiday_step ,buf_ ,ref idx_))
					return false ;
		
				// True when decoding stayed within the buffer, even if bytes remain after idx_.
				if (buf_.Length >= idx_)
					return true;
		
				return false;
			}
		
			/// <summary>
			/// Each enum is cast to byte before writing, so a value above 255 would not come back
			/// unchanged; the order mirrors ReadContent.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, (int)err_cd))
					return false;
				if (!write_int(buffer, tour_no))
					return false;
				if (!write_byte(buffer, entry_no))
					return false;
				if (!write_byte(buffer, (byte)state))
					return false;
				if (!write_byte(buffer, (byte)lr_state))
					return false;
				if (!write_int(buffer, re_entrys))
					return false;
				if (!write_int(buffer, decided_my_rank))
					return false;
				if (!write_long(buffer, relay_gc_key))
					return false;
				if (!write_int(buffer, curr_blind_level))
					return false;
				if (!write_int(buffer, satellite_next_tour_no))
					return false;
				if (!write_byte(buffer, (byte)satellite_stage))
					return false;
				if (!write_int(buffer, multiday_no))
					return false;
				if (!write_byte(buffer, (byte)multiday_step))
					return false;
				return true;
			}
		
			/// <summary>
			/// Thirteen-field comparison in wire order; two infos differing only in multiday_step
			/// pass twelve checks and fail the last.
			/// </summary>
			public bool  is_same(ref P_MTT_State_Change_INFO rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;
				if(this.err_cd!= rh_.err_cd) return false;
				if(this.tour_no!= rh_.tour_no) return false;
				if(this.entry_no!= rh_.entry_no) return false;
				if(this.state!= rh_.state) return false;
				if(this.lr_state!= rh_.lr_state) return false;
				if(this.re_entrys!= rh_.re_entrys) return false;
				if(this.decided_my_rank!= rh_.decided_my_rank) return false;
				if(this.relay_gc_key!= rh_.relay_gc_key) return false;
				if(this.curr_blind_level!= rh_.curr_blind_level) return false;
				if(this.satellite_next_tour_no!= rh_.satellite_next_tour_no) return false;
				if(this.satellite_stage!= rh_.satellite_stage) return false;
				if(this.multiday_no!= rh_.multiday_no) return false;
				if(this.multiday_step!= rh_.multiday_step) return false;
				return true;
			}
		}
		
		/// <summary>
		/// Request holding only relay_gc_key and view_uid, without the tour_no or entry_no of the
		/// start request.
		/// </summary>
		public class P_MTT_State_End_REQ : pk_encoder
		{
			public long relay_gc_key;
			public int view_uid;
		
			public P_MTT_State_End_REQ ()
			{
				_pk_type = _e_packet_type.req;
				
				this.set( MTT_State_End_REQ ) ;
			}
		
			/// <summary>
			/// Decodes relay_gc_key as a long, then view_uid as an int.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if (!read_long(out relay_gc_key ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out view_uid ,buf_ ,ref idx_))
					return false ;
		
				// Fails only when the cursor has run past the buffer.
				if (buf_.Length >= idx_)
					return true;
		
				return false;
			}
		
			/// <summary>
			/// Writes the long before the int, matching ReadContent.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_long(buffer, relay_gc_key))
					return false;
				if (!write_int(buffer, view_uid))
					return false;
				return true;
			}
		
			/// <summary>
			/// True only when both relay_gc_key and view_uid match; false on null.
			/// </summary>
			public bool  is_same(ref P_MTT_State_End_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;
				if(this.relay_gc_key!= rh_.relay_gc_key) return false;
				if(this.view_uid!= rh_.view_uid) return false;
				return true;
			}
		}
		
		/// <summary>
		/// Reply to the end request: err_cd followed by a relay_gc_key and view_uid pair.
		/// </summary>
		public class P_MTT_State_End_RES : pk_encoder
		{
			public _e_err_t err_cd;
			public long relay_gc_key;
			public int view_uid;
		
			public P_MTT_State_End_RES ()
			{
				_pk_type = _e_packet_type.info;
				
				this.set( MTT_State_End_RES ) ;
			}
		
			/// <summary>
			/// Reads err_cd as an int, relay_gc_key as a long, then view_uid as an int, returning
			/// false at the first failure.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if (!read_int(out err_cd ,buf_ ,ref idx_))
					return false ;
				if (!read_long(out relay_gc_key ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out view_uid ,buf_ ,ref idx_))
					return false ;
		
				if (buf_.Length >= idx_)
					return true;
		
				return false;
			}
		
			/// <summary>
			/// Writes the three fields in the order ReadContent reads them, with err_cd cast to
			/// int.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, (int)err_cd))
					return false;
				if (!write_long(buffer, relay_gc_key))
					return false;
				if (!write_int(buffer, view_uid))
					return false;
				return true;
			}
		
			/// <summary>
			/// Compares err_cd, relay_gc_key and view_uid in that order; false on null or any
			/// difference.
			/// </summary>
			public bool  is_same(ref P_MTT_State_End_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;
				if(this.err_cd!= rh_.err_cd) return false;
				if(this.relay_gc_key!= rh_.relay_gc_key) return false;
				if(this.view_uid!= rh_.view_uid) return false;
				return true;
			}
		}
		
		/// <summary>
		/// Player-list request whose s_idx and page_size describe the requested page, with flags
		/// for ended-tour, registration-list and club views.
		/// </summary>
		public class P_MTT_Players_Start_REQ : pk_encoder
		{
			public int tour_no;
			public int s_idx;
			public int page_size;
			public long relay_gc_key;
			public bool ended_tour_view;
			public bool is_reg_view_list;
			public bool is_exist_data_in_res;
			public int view_uid;
			public bool is_club;
		
			public P_MTT_Players_Start_REQ ()
			{
				_pk_type = _e_packet_type.req;
				
				this.set( MTT_Players_Start_REQ ) ;
			}
		
			/// <summary>
			/// Reads nine fields: three ints, a long, three bools, an int and a bool, in that
			/// order.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if (!read_int(out tour_no ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out s_idx ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out page_size ,buf_ ,ref idx_))
					return false ;
				if (!read_long(out relay_gc_key ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out ended_tour_view ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out is_reg_view_list ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out is_exist_data_in_res ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out view_uid ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out is_club ,buf_ ,ref idx_))
					return false ;
		
				// Trailing bytes after the last bool are tolerated; overrunning the buffer is not.
				if (buf_.Length >= idx_)
					return true;
		
				return false;
			}
		
			/// <summary>
			/// Writes the nine fields in ReadContent's order; changing one side alone breaks
			/// decoding for every later field.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, tour_no))
					return false;
				if (!write_int(buffer, s_idx))
					return false;
				if (!write_int(buffer, page_size))
					return false;
				if (!write_long(buffer, relay_gc_key))
					return false;
				if (!write_bool(buffer, ended_tour_view))
					return false;
				if (!write_bool(buffer, is_reg_view_list))
					return false;
				if (!write_bool(buffer, is_exist_data_in_res))
					return false;
				if (!write_int(buffer, view_uid))
					return false;
				if (!write_bool(buffer, is_club))
					return false;
				return true;
			}
		
			/// <summary>
			/// True only when all nine fields match; the first mismatch or a null rh_ returns
			/// false.
			/// </summary>
			public bool  is_same(ref P_MTT_Players_Start_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;
				if(this.tour_no!= rh_.tour_no) return false;
				if(this.s_idx!= rh_.s_idx) return false;
				if(this.page_size!= rh_.page_size) return false;
				if(this.relay_gc_key!= rh_.relay_gc_key) return false;
				if(this.ended_tour_view!= rh_.ended_tour_view) return false;
				if(this.is_reg_view_list!= rh_.is_reg_view_list) return false;
				if(this.is_exist_data_in_res!= rh_.is_exist_data_in_res) return false;
				if(this.view_uid!= rh_.view_uid) return false;
				if(this.is_club!= rh_.is_club) return false;
				return true;
			}
		}
		
		/// <summary>
		/// Reply to the player-list request that repeats its paging fields and flags and adds
		/// total_cnt, state, lr_type, re_entry_cnt and bounty_ty; it holds no player rows.
		/// </summary>
		public class P_MTT_Players_Start_RES : pk_encoder
		{
			public _e_err_t err_cd;
			public int tour_no;
			public int s_idx;
			public int page_size;
			public long relay_gc_key;
			public bool ended_tour_view;
			public bool is_reg_view_list;
			public bool is_exist_data_in_res;
			public int total_cnt;
			public _e_state state;
			public _e_lr_state lr_type;
			public int view_uid;
			public bool is_club;
			public byte re_entry_cnt;
			public _e_bounty bounty_ty;
		
			public P_MTT_Players_Start_RES ()
			{
				_pk_type = _e_packet_type.info;
				
				this.set( MTT_Players_Start_RES ) ;
			}
		
			/// <summary>
			/// Fifteen fields in fixed order: err_cd first, then the request's fields in its order,
			/// except that view_uid and is_club come after total_cnt, state and lr_type.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if (!read_int(out err_cd ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out tour_no ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out s_idx ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out page_size ,buf_ ,ref idx_))
					return false ;
				if (!read_long(out relay_gc_key ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out ended_tour_view ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out is_reg_view_list ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out is_exist_data_in_res ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out total_cnt ,buf_ ,ref idx_))
					return false ;
				// state and lr_type take one byte each; lr_type holds an _e_lr_state value, the
				// enum the state-change info calls lr_state.
				if (!read_byte(out state ,buf_ ,ref idx_))
					return false ;
				if (!read_byte(out lr_type ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out view_uid ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out is_club ,buf_ ,ref idx_))
					return false ;
				// re_entry_cnt is a single byte here, while P_MTT_State_Change_INFO carries
				// re_entrys as an int.
				if (!read_byte(out re_entry_cnt ,buf_ ,ref idx_))
					return false ;
				if (!read_byte(out bounty_ty ,buf_ ,ref idx_))
					return false ;
		
				// Only a cursor beyond buf_.Length makes the read fail at this point.
				if (buf_.Length >= idx_)
					return true;
		
				return false;
			}
		
			/// <summary>
			/// Writes the fifteen fields in ReadContent's order; enums go out as int or byte to
			/// match their reads.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, (int)err_cd))
					return false;
				if (!write_int(buffer, tour_no))
					return false;
				if (!write_int(buffer, s_idx))
					return false;
				if (!write_int(buffer, page_size))
					return false;
				if (!write_long(buffer, relay_gc_key))
					return false;
				if (!write_bool(buffer, ended_tour_view))
					return false;
				if (!write_bool(buffer, is_reg_view_list))
					return false;
				if (!write_bool(buffer, is_exist_data_in_res))
					return false;
				if (!write_int(buffer, total_cnt))
					return false;
				if (!write_byte(buffer, (byte)state))
					return false;
				if (!write_byte(buffer, (byte)lr_type))
					return false;
				if (!write_int(buffer, view_uid))
					return false;
				if (!write_bool(buffer, is_club))
					return false;
				if (!write_byte(buffer, re_entry_cnt))
					return false;
				if (!write_byte(buffer, (byte)bounty_ty))
					return false;
				return true;
			}
		
			/// <summary>
			/// Fifteen-field comparison in wire order; false on a null rh_ or the first difference.
			/// </summary>
			public bool  is_same(ref P_MTT_Players_Start_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;
				if(this.err_cd!= rh_.err_cd) return false;
				if(this.tour_no!= rh_.tour_no) return false;
				if(this.s_idx!= rh_.s_idx) return false;
				if(this.page_size!= rh_.page_size) return false;
				if(this.relay_gc_key!= rh_.relay_gc_key) return false;
				if(this.ended_tour_view!= rh_.ended_tour_view) return false;
				if(this.is_reg_view_list!= rh_.is_reg_view_list) return false;
				if(this.is_exist_data_in_res!= rh_.is_exist_data_in_res) return false;
				if(this.total_cnt!= rh_.total_cnt) return false;
				if(this.state!= rh_.state) return false;
				if(this.lr_type!= rh_.lr_type) return false;
				if(this.view_uid!= rh_.view_uid) return false;
				if(this.is_club!= rh_.is_club) return false;
				if(this.re_entry_cnt!= rh_.re_entry_cnt) return false;
				if(this.bounty_ty!= rh_.bounty_ty) return false;
				return true;
			}
		}
		
		public partial class P_MTT_Players_Change_INFO : pk_encoder
		{
			public _e_err_t err_cd;
			public int tour_no;
			public int s_idx;
			public int page_size;
			public int view_uid;
			public long relay_gc_key;
			public bool is_reg_view_list;
			public int total_cnt;
			public _e_state state;
			public _e_lr_state lr_type;
			public int curr_blind_bb;
			/// <summary>
			/// Rank rows for the page; the out parameter of read_list assigns a new value to this
			/// field on decode.
			/// </summary>
			public List<P_MTT_InGame_Rank_Change> datas;
		
			public P_MTT_Players_Change_INFO ()
			{
				_pk_type = _e_packet_type.info;
				
				this.set( MTT_Players_Change_INFO ) ;
				// An empty list keeps datas non-null on a freshly built packet before any
				// ReadContent call.
				datas = new List<P_MTT_InGame_Rank_Change>();
			}
		
			/// <summary>
			/// Decodes eleven scalar fields, then the list; here view_uid comes before
			/// relay_gc_key, the reverse of their order in the Players_Start packets, so the two
			/// layouts must not be mixed up.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if (!read_int(out err_cd ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out tour_no ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out s_idx ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out page_size ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out view_uid ,buf_ ,ref idx_))
					return false ;
				if (!read_long(out relay_gc_key ,buf_ ,ref idx_))
					return false ;
				if (!read_bool(out is_reg_view_list ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out total_cnt ,buf_ ,ref idx_))
					return false ;
				if (!read_byte(out state ,buf_ ,ref idx_))
					return false ;
				if (!read_byte(out lr_type ,buf_ ,ref idx_))
					return false ;
				if (!read_int(out curr_blind_bb ,buf_ ,ref idx_))
					return false ;
				// The list is read last, after every scalar field; if this read fails the method
				// returns false with the scalar fields already decoded.
				if (!read_list<P_MTT_InGame_Rank_Change>(out datas ,buf_ ,ref idx_))
					return false ;
		
				// Same end check as the other packets, applied after the list has been consumed.
				if (buf_.Length >= idx_)
					return true;
		
				return false;
			}
		}
	}
}
