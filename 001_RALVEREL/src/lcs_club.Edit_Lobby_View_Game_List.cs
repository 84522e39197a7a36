/*
 * Message classes for editing a club's notice, name and logo, for opening and closing the club
 * lobby view, and for starting, updating and ending the club game list. Most classes derive from
 * pk_encoder. Their constructor sets the packet kind and passes the matching identifier to set.
 * WriteContent appends fields to an ArrayList in a fixed order, and ReadContent decodes them in
 * that same order from a byte array, advancing a shared index by ref. ReadContent stops at the
 * first failed read and then rejects the result if the index has run past the buffer's length;
 * is_same compares the scalar and string fields one by one.
 */
using System.Collections.Generic;
using hs_network;
using System.Collections;

using T_ = RALVEREL.lcs;

namespace RALVEREL
{
	public partial class lcs_club
	{
		/*[  4002. 클럽 소개 수정 요청] - 클라 --> Club서버 */
		public partial class P_Club_Notice_Edit_REQ : pk_encoder
		{
			/// <summary>
			/// Appends club_no and then club_notice, returning false at the first writer that
			/// fails; club_notice goes through the wide-string writer, so the decoder must use
			/// read_wstring at the same position.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_int(buffer, club_no)) return false;
				if (false == write_wstring(buffer, club_notice)) return false;

				return true;
			}

			/// <summary>
			/// A null argument is never equal. Otherwise the two fields are compared; string !=
			/// compares text, so two separately built packets with the same notice count as equal.
			/// </summary>
			public bool is_same(ref P_Club_Notice_Edit_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (club_no != rh_.club_no)
					return false;
				if (club_notice != rh_.club_notice)
					return false;
				return true;
			}
		}

		/*[  4003. 클럽 소개 수정 응답] - Club서버 --> 클라 */
		public class P_Club_Notice_Edit_RES : pk_encoder
		{
			/// <summary>
			/// Written with an int cast and read back through read_int, so the enum value travels
			/// as a plain integer.
			/// </summary>
			public ls._e_err_t err_cd;
			public int club_no;
			public string club_notice;

			/// <summary>
			/// Starting club_notice as an empty string gives a fresh packet a non-null notice to
			/// write and compare before any decode.
			/// </summary>
			public P_Club_Notice_Edit_RES()
			{
				_pk_type = _e_packet_type.res;
				set(Club_Notice_Edit_RES);
				club_notice = "";
			}

			/// <summary>
			/// Reads err_cd, club_no and club_notice in exactly the order WriteContent writes them,
			/// each call moving idx_ forward. Swapping any two would misread every later field.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref err_cd, buf_, ref idx_)) return false;
				if (false == read_int(ref club_no, buf_, ref idx_)) return false;
				if (false == read_wstring(ref club_notice, buf_, ref idx_)) return false;

				// Final bound check on the shared index. For a 20-byte buffer, an index that ends
				// at 20 passes, and one that ends at 24 fails the whole decode.
				if (buf_.Length >= idx_) return true;
				return false;

			}
			public override bool WriteContent(ArrayList buffer)
			{
				// The order err_cd, club_no, club_notice is the wire layout that ReadContent above
				// depends on.
				if (false == write_int(buffer, (int)err_cd)) return false;
				if (false == write_int(buffer, club_no)) return false;
				if (false == write_wstring(buffer, club_notice)) return false;

				return true;
			}
			public bool is_same(ref P_Club_Notice_Edit_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (err_cd != rh_.err_cd)
					return false;

				if (club_no != rh_.club_no)
					return false;
				if (club_notice != rh_.club_notice)
					return false;
				return true;
			}
		}

		/*[  4004. 클럽 명 수정 요청] - 클라 --> Club서버 */
		public class P_Club_Name_Edit_REQ : pk_encoder
		{
			public int club_no;
			public string club_name;
			/// <summary>
			/// Unlike club_name, this is carried by the narrow string writer, so the reader must
			/// pair read_string with it and not read_wstring.
			/// </summary>
			public string club_img;

			public P_Club_Name_Edit_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Name_Edit_REQ);
				club_name = "";
				club_img = "";
			}

			/// <summary>
			/// The layout is int, wide string, narrow string. Any change here must be mirrored in
			/// WriteContent, or the index lands mid-field.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref club_no, buf_, ref idx_)) return false;
				if (false == read_wstring(ref club_name, buf_, ref idx_)) return false;
				if (false == read_string(ref club_img, buf_, ref idx_)) return false;

				if (buf_.Length >= idx_) return true;
				return false;

			}
			/// <summary>
			/// Emits the same three fields in the same order ReadContent consumes them.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_int(buffer, club_no)) return false;
				if (false == write_wstring(buffer, club_name)) return false;
				if (false == write_string(buffer, club_img)) return false;

				return true;
			}
			public bool is_same(ref P_Club_Name_Edit_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (club_no != rh_.club_no)
					return false;
				if (club_name != rh_.club_name)
					return false;
				if (club_img != rh_.club_img)
					return false;
				return true;
			}
		}

		/*[  4005. 클럽 명 수정 응답] - Club서버 --> 클라 */
		public class P_Club_Name_Edit_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;
			public string club_name;
			public string club_img;
			/// <summary>
			/// The last field on the wire, after club_img. It is also written as a narrow string.
			/// </summary>
			public string club_img_prev;

			public P_Club_Name_Edit_RES()
			{
				_pk_type = _e_packet_type.res;
				set(Club_Name_Edit_RES);
				club_name = "";
				club_img = "";
				club_img_prev = "";
			}

			/// <summary>
			/// Decodes err_cd and club_no as ints, club_name as a wide string, then club_img and
			/// club_img_prev as narrow strings, each advancing idx_.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref err_cd, buf_, ref idx_)) return false;
				if (false == read_int(ref club_no, buf_, ref idx_)) return false;
				if (false == read_wstring(ref club_name, buf_, ref idx_)) return false;
				if (false == read_string(ref club_img, buf_, ref idx_)) return false;
				if (false == read_string(ref club_img_prev, buf_, ref idx_)) return false;

				if (buf_.Length >= idx_) return true;
				return false;

			}
			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_int(buffer, (int)err_cd)) return false;
				if (false == write_int(buffer, club_no)) return false;
				if (false == write_wstring(buffer, club_name)) return false;
				if (false == write_string(buffer, club_img)) return false;
				if (false == write_string(buffer, club_img_prev)) return false;

				return true;
			}
			/// <summary>
			/// Five fields are compared, err_cd first. A difference in any one of them makes the
			/// packets unequal.
			/// </summary>
			public bool is_same(ref P_Club_Name_Edit_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (err_cd != rh_.err_cd)
					return false;

				if (club_no != rh_.club_no)
					return false;
				if (club_name != rh_.club_name)
					return false;
				if (club_img != rh_.club_img)
					return false;
				if (club_img_prev != rh_.club_img_prev)
					return false;
				return true;
			}
		}

		/*[  4009. 클럽 로고 수정 요청] - 클라 --> Club서버 */
		public class P_Club_Logo_Edit_REQ : pk_encoder
		{
			public int club_no;
			public string img;
			/// <summary>
			/// img and cover_img are both written and read as narrow strings, after club_no.
			/// </summary>
			public string cover_img;

			public P_Club_Logo_Edit_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Logo_Edit_REQ);
				img = "";
				cover_img = "";
			}

			/// <summary>
			/// Reads club_no, img and cover_img in order. A short buffer makes one of the readers
			/// fail, and that ends the decode with false.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref club_no, buf_, ref idx_)) return false;
				if (false == read_string(ref img, buf_, ref idx_)) return false;
				if (false == read_string(ref cover_img, buf_, ref idx_)) return false;

				if (buf_.Length >= idx_) return true;
				return false;

			}
			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_int(buffer, club_no)) return false;
				if (false == write_string(buffer, img)) return false;
				if (false == write_string(buffer, cover_img)) return false;

				return true;
			}
			public bool is_same(ref P_Club_Logo_Edit_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (club_no != rh_.club_no)
					return false;
				if (img != rh_.img)
					return false;
				if (cover_img != rh_.cover_img)
					return false;
				return true;
			}
		}

		/*[  4010. 클럽 로고 수정 응답] - Club서버 --> 클라 */
		public class P_Club_Logo_Edit_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;
			public string img;
			public string cover_img;
			/// <summary>
			/// The two _prev fields follow img and cover_img on the wire, making four narrow
			/// strings in a row after the two ints.
			/// </summary>
			public string img_prev;
			public string cover_img_prev;

			public P_Club_Logo_Edit_RES()
			{
				_pk_type = _e_packet_type.res;
				set(Club_Logo_Edit_RES);
				img = "";
				cover_img = "";
				img_prev = "";
				cover_img_prev = "";
			}

			/// <summary>
			/// The order err_cd, club_no, img, cover_img, img_prev, cover_img_prev must stay
			/// identical to WriteContent, because the strings are read back to back with nothing
			/// but position separating them.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref err_cd, buf_, ref idx_)) return false;
				if (false == read_int(ref club_no, buf_, ref idx_)) return false;
				if (false == read_string(ref img, buf_, ref idx_)) return false;
				if (false == read_string(ref cover_img, buf_, ref idx_)) return false;
				if (false == read_string(ref img_prev, buf_, ref idx_)) return false;
				if (false == read_string(ref cover_img_prev, buf_, ref idx_)) return false;

				if (buf_.Length >= idx_) return true;
				return false;

			}
			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_int(buffer, (int)err_cd)) return false;
				if (false == write_int(buffer, club_no)) return false;
				if (false == write_string(buffer, img)) return false;
				if (false == write_string(buffer, cover_img)) return false;
				if (false == write_string(buffer, img_prev)) return false;
				if (false == write_string(buffer, cover_img_prev)) return false;

				return true;
			}
			/// <summary>
			/// Compares all six fields. Because string comparison is by content, empty strings from
			/// the constructor match empty strings decoded from a buffer.
			/// </summary>
			public bool is_same(ref P_Club_Logo_Edit_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (err_cd != rh_.err_cd)
					return false;

				if (club_no != rh_.club_no)
					return false;
				if (img != rh_.img)
					return false;
				if (cover_img != rh_.cover_img)
					return false;
				if (img_prev != rh_.img_prev)
					return false;
				if (cover_img_prev != rh_.cover_img_prev)
					return false;
				return true;
			}
		}

		/*[  4015. 클럽 로비 시작 요청] - 클라 --> Club서버 */
		public class P_Club_Lobby_View_Start_REQ : pk_encoder
		{
			/// <summary>
			/// Sent as two ints, club_no and then union_no.
			/// </summary>
			public int club_no;
			public int union_no;

			public P_Club_Lobby_View_Start_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Lobby_View_Start_REQ);
			}

			/// <summary>
			/// Both ints are read in the same order they are written; the bound check then tests
			/// the final index.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref club_no, buf_, ref idx_)) return false;
				if (false == read_int(ref union_no, buf_, ref idx_)) return false;

				if (buf_.Length >= idx_) return true;
				return false;

			}
			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_int(buffer, club_no)) return false;
				if (false == write_int(buffer, union_no)) return false;

				return true;
			}
			public bool is_same(ref P_Club_Lobby_View_Start_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (club_no != rh_.club_no)
					return false;
				if (union_no != rh_.union_no)
					return false;
				return true;
			}
		}

		/*[  4016. 클럽 로비 시작 응답] - Club서버 --> 회원 */
		public class P_Club_Lobby_View_Start_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			/// <summary>
			/// A nested structure that reads and writes itself on the same buffer and index as this
			/// packet.
			/// </summary>
			public T_._s_club_info club_data;
			public T_._s_club_user_info user_data;
			public bool is_leaderboard_icon;
			/// <summary>
			/// Its elements are encoded by write_list and decoded by read_list after
			/// is_leaderboard_icon.
			/// </summary>
			public List<lcs.P_Club_TLB_End_Notify> leaderboard_end_notify_list;

			public P_Club_Lobby_View_Start_RES()
			{
				_pk_type = _e_packet_type.res;
				set(Club_Lobby_View_Start_RES);
				// ReadContent calls instance methods on club_data and user_data, so both must be
				// created here; decoding into null references would throw.
				club_data = new T_._s_club_info();
				user_data = new T_._s_club_user_info();
				leaderboard_end_notify_list = new List<lcs.P_Club_TLB_End_Notify>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref err_cd, buf_, ref idx_)) return false;

				// The nested structures continue from the current idx_. club_data must finish
				// before user_data starts, and a failure in either ends the decode.
				if (false == club_data.ReadContent(buf_, ref idx_)) return false;
				if (false == user_data.ReadContent(buf_, ref idx_)) return false;

				if (false == read_bool(ref is_leaderboard_icon, buf_, ref idx_)) return false;
				// The list is filled from the same index, after the bool flag, and the final bound
				// check covers everything read so far.
				if (false == read_list(ref leaderboard_end_notify_list, buf_, ref idx_)) return false;

				if (buf_.Length >= idx_) return true;
				return false;

			}
			public override bool WriteContent(ArrayList buffer)
			{
				// The write order err_cd, club_data, user_data, flag, list matches the read order
				// above.
				if (false == write_int(buffer, (int)err_cd)) return false;

				if (false == club_data.WriteContent(buffer)) return false;
				if (false == user_data.WriteContent(buffer)) return false;

				if (false == write_bool(buffer, is_leaderboard_icon)) return false;
				if (false == write_list(buffer, leaderboard_end_notify_list)) return false;


				return true;
			}
			public bool is_same(ref P_Club_Lobby_View_Start_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (err_cd != rh_.err_cd)
					return false;

				// Equality of the nested structures is delegated to their own is_same, and
				// eable_list_ is forwarded to them.
				if (!club_data.is_same(ref rh_.club_data, eable_list_)) return false;
				if (!user_data.is_same(ref rh_.user_data, eable_list_)) return false;
				if (is_leaderboard_icon != rh_.is_leaderboard_icon)
					return false;
				return true;
			}
		}

		/*[  4018. 클럽 로비 클럽 정보 갱신] - Club서버 --> 클라 */
		public class P_Club_Lobby_View_Update_INFO : pk_encoder
		{
			public int club_no;
			public int union_no;
			public int players;
			public int club_game_cnt;

			public P_Club_Lobby_View_Update_INFO()
			{
				// This packet is tagged with the info kind rather than req or res.
				_pk_type = _e_packet_type.info;
				set(Club_Lobby_View_Update_INFO);
			}

			/// <summary>
			/// Four ints are read in order: club_no, union_no, players, club_game_cnt.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref club_no, buf_, ref idx_)) return false;
				if (false == read_int(ref union_no, buf_, ref idx_)) return false;
				if (false == read_int(ref players, buf_, ref idx_)) return false;
				if (false == read_int(ref club_game_cnt, buf_, ref idx_)) return false;

				if (buf_.Length >= idx_) return true;
				return false;

			}
			/// <summary>
			/// Writes the same four ints in the same order ReadContent expects.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_int(buffer, club_no)) return false;
				if (false == write_int(buffer, union_no)) return false;
				if (false == write_int(buffer, players)) return false;
				if (false == write_int(buffer, club_game_cnt)) return false;

				return true;
			}
			public bool is_same(ref P_Club_Lobby_View_Update_INFO rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (club_no != rh_.club_no)
					return false;
				if (union_no != rh_.union_no)
					return false;
				if (players != rh_.players)
					return false;
				if (club_game_cnt != rh_.club_game_cnt)
					return false;
				return true;
			}
		}

		/*[  4021. 클럽 로비 end 요청] - 클라 --> Club서버 */
		public class P_Club_Lobby_View_End_REQ : pk_encoder
		{
			/// <summary>
			/// This packet has no fields, so only its kind and identifier are set.
			/// </summary>
			public P_Club_Lobby_View_End_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Lobby_View_End_REQ);
			}

			/// <summary>
			/// With no payload, decoding leaves idx_ untouched and succeeds.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				return true;

			}
			/// <summary>
			/// Encoding appends nothing and succeeds.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				return true;
			}
			/// <summary>
			/// With no fields to compare, this reports equality without looking at its argument.
			/// </summary>
			public bool is_same(ref P_Club_Lobby_View_End_REQ rh_, bool eable_list_ = false)
			{
				return true;
			}
		}

		/*[  4022. 클럽 로비 end 응답] - Club서버 --> 클라 */
		public class P_Club_Lobby_View_End_RES : pk_encoder
		{
			public ls._e_err_t err_cd;

			public P_Club_Lobby_View_End_RES()
			{
				_pk_type = _e_packet_type.res;
				set(Club_Lobby_View_End_RES);
			}

			/// <summary>
			/// The single err_cd field is read, and then the bound check runs.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref err_cd, buf_, ref idx_)) return false;

				if (buf_.Length >= idx_) return true;
				return false;

			}
			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_int(buffer, (int)err_cd)) return false;

				return true;
			}
			public bool is_same(ref P_Club_Lobby_View_End_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (err_cd != rh_.err_cd)
					return false;
				return true;
			}
		}

		/*[  4108. 클럽 게임 리스트 시작 요청] - 클라 --> Club서버 */
		public class P_Club_Game_List_Start_REQ : pk_encoder
		{
			public int club_no;
			public int union_no;
			public int s_idx;
			public int page_size;
			/// <summary>
			/// hide and tg_hide are sent as single bytes through (byte) casts, while the other
			/// filter enums go out as ints. Under the default unchecked conversion, an enum value
			/// of 300 would arrive as 44.
			/// </summary>
			public _e_filter_ring_hide hide;
            public _e_filter_club_gametype gametype;
            public _e_filter_club_createtype createtype;
            public _e_filter_club_tour_buyin tour_buyin;
            public _e_filter_club_tour_gametype tour_gametype;
            public _e_filter_tour_hide tg_hide;
            /// <summary>
            /// An int list encoded by the write_ints/read_ints pair, unlike the object lists
            /// elsewhere, which use write_list/read_list.
            /// </summary>
            public List<int> rg_stake_bb_list;
			public int view_uid;
			public bool is_reg_view_list;
			public bool is_req_rg_blind_list;

			public P_Club_Game_List_Start_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Game_List_Start_REQ);
				// The list is created up front so that a fresh request has an object for
				// write_ints and read_ints.
				rg_stake_bb_list = new List<int>();
			}

			/// <summary>
			/// Fourteen fields are read in the order WriteContent writes them: four ints, a byte,
			/// four ints, a byte, the int list, an int and two bools. The width of each read must
			/// match its writer.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref club_no, buf_, ref idx_)) return false;
				if (false == read_int(ref union_no, buf_, ref idx_)) return false;
				if (false == read_int(ref s_idx, buf_, ref idx_)) return false;
				if (false == read_int(ref page_size, buf_, ref idx_)) return false;
				// read_byte is paired with write_byte for hide; reading it with read_int would
				// take the wrong number of bytes and shift every later field.
				if (false == read_byte(ref hide, buf_, ref idx_)) return false;
                if (false == read_int(ref gametype, buf_, ref idx_)) return false;
                if (false == read_int(ref createtype, buf_, ref idx_)) return false;
                if (false == read_int(ref tour_buyin, buf_, ref idx_)) return false;
                if (false == read_int(ref tour_gametype, buf_, ref idx_)) return false;
                if (false == read_byte(ref tg_hide, buf_, ref idx_)) return false;
                if (false == read_ints(ref rg_stake_bb_list, buf_, ref idx_)) return false;
				if (false == read_int(ref view_uid, buf_, ref idx_)) return false;
				if (false == read_bool(ref is_reg_view_list, buf_, ref idx_)) return false;
				if (false == read_bool(ref is_req_rg_blind_list, buf_, ref idx_)) return false;

				if (buf_.Length >= idx_) return true;
				return false;

			}
			/// <summary>
			/// The casts to byte and int here set each enum's width on the wire and must agree with
			/// the readers in ReadContent.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_int(buffer, club_no)) return false;
				if (false == write_int(buffer, union_no)) return false;
				if (false == write_int(buffer, s_idx)) return false;
				if (false == write_int(buffer, page_size)) return false;
				if (false == write_byte(buffer, (byte)hide)) return false;
                if (false == write_int(buffer, (int)gametype)) return false;
                if (false == write_int(buffer, (int)createtype)) return false;
                if (false == write_int(buffer, (int)tour_buyin)) return false;
                if (false == write_int(buffer, (int)tour_gametype)) return false;
                if (false == write_byte(buffer, (byte)tg_hide)) return false;
                if (false == write_ints(buffer, rg_stake_bb_list)) return false;
				if (false == write_int(buffer, view_uid)) return false;
				if (false == write_bool(buffer, is_reg_view_list)) return false;
				if (false == write_bool(buffer, is_req_rg_blind_list)) return false;


				return true;
			}
			/// <summary>
			/// Compares the scalar and enum fields in declaration order and returns false at the
			/// first difference.
			/// </summary>
			public bool is_same(ref P_Club_Game_List_Start_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (club_no != rh_.club_no)
					return false;
				if (union_no != rh_.union_no)
					return false;
				if (s_idx != rh_.s_idx)
					return false;
				if (page_size != rh_.page_size)
					return false;
				if (hide != rh_.hide)
					return false;
                if (gametype != rh_.gametype)
                    return false;
                if (createtype != rh_.createtype)
                    return false;
                if (tour_buyin != rh_.tour_buyin)
                    return false;
                if (tour_gametype != rh_.tour_gametype)
                    return false;
                if (tg_hide != rh_.tg_hide)
                    return false;
				if (view_uid != rh_.view_uid)
					return false;
				if (is_reg_view_list != rh_.is_reg_view_list)
					return false;
				if (is_req_rg_blind_list != rh_.is_req_rg_blind_list)
					return false;
				return true;
			}
		}

		/*[  4109. 클럽 게임 리스트 시작 응답] - Club서버 --> 클라 */
		public class P_Club_Game_List_Start_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;
			public int union_no;
			public int s_idx;
			public int page_size;
			/// <summary>
			/// This response carries only one filter enum, written as an int.
			/// </summary>
			public _e_filter_club_gametype gametype;
			public int view_uid;
			public bool is_reg_view_list;
			public bool is_req_rg_blind_list;
			/// <summary>
			/// Ring blind entries, read and written as the last field of the response.
			/// </summary>
			public List<lcs.P_Ring_Blind> rg_blind_list;

			public P_Club_Game_List_Start_RES()
			{
				_pk_type = _e_packet_type.res;
				set(Club_Game_List_Start_RES);
				// The list is created here so that read_list and write_list have an object to work
				// with on a new instance.
				rg_blind_list = new List<lcs.P_Ring_Blind>();
			}

			/// <summary>
			/// Ten fields: five ints, the gametype enum as an int, an int, two bools, then the
			/// list. The order must match WriteContent exactly.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref err_cd, buf_, ref idx_)) return false;
				if (false == read_int(ref club_no, buf_, ref idx_)) return false;
				if (false == read_int(ref union_no, buf_, ref idx_)) return false;
				if (false == read_int(ref s_idx, buf_, ref idx_)) return false;
				if (false == read_int(ref page_size, buf_, ref idx_)) return false;
				if (false == read_int(ref gametype, buf_, ref idx_)) return false;
				if (false == read_int(ref view_uid, buf_, ref idx_)) return false;
				if (false == read_bool(ref is_reg_view_list, buf_, ref idx_)) return false;
				if (false == read_bool(ref is_req_rg_blind_list, buf_, ref idx_)) return false;
				if (false == read_list(ref rg_blind_list, buf_, ref idx_)) return false;

				if (buf_.Length >= idx_) return true;
				return false;

			}
			/// <summary>
			/// The write order mirrors ReadContent, ending with rg_blind_list.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_int(buffer, (int)err_cd)) return false;
				if (false == write_int(buffer, club_no)) return false;
				if (false == write_int(buffer, union_no)) return false;
				if (false == write_int(buffer, s_idx)) return false;
				if (false == write_int(buffer, page_size)) return false;
				if (false == write_int(buffer, (int)gametype)) return false;
				if (false == write_int(buffer, view_uid)) return false;
				if (false == write_bool(buffer, is_reg_view_list)) return false;
				if (false == write_bool(buffer, is_req_rg_blind_list)) return false;
				if (false == write_list(buffer, rg_blind_list)) return false;


				return true;
			}
			public bool is_same(ref P_Club_Game_List_Start_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (err_cd != rh_.err_cd)
					return false;
				if (club_no != rh_.club_no)
					return false;
				if (union_no != rh_.union_no)
					return false;
				if (s_idx != rh_.s_idx)
					return false;
				if (page_size != rh_.page_size)
					return false;
				if (gametype != rh_.gametype)
					return false;
				if (view_uid != rh_.view_uid)
					return false;
				if (is_reg_view_list != rh_.is_reg_view_list)
					return false;
				if (is_req_rg_blind_list != rh_.is_req_rg_blind_list)
					return false;
				return true;
			}
		}

		/*[  4110. 클럽 게임 리스트 데이터 갱신 알림 (Push)] - Club서버 --> 클라 */
		public class P_Club_Game_List_Update_INFO : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int view_uid;
			public int club_no;
			public int s_idx;
			public int total_cnt;
			public bool is_view_none;
			public bool is_reg_view_list;
			/// <summary>
			/// Game entries pushed to the client. They follow the two bools on the wire and are
			/// handled by read_list and write_list.
			/// </summary>
			public List<T_._s_club_game_data> datas;

			public P_Club_Game_List_Update_INFO()
			{
				_pk_type = _e_packet_type.info;
				set(Club_Game_List_Update_INFO);
				// Creating the list here gives read_list a target and lets WriteContent run on a
				// newly built packet.
				datas = new List<T_._s_club_game_data>();
			}

			/// <summary>
			/// Decodes err_cd, view_uid, club_no, s_idx and total_cnt as ints, then is_view_none
			/// and is_reg_view_list as bools, then datas.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref err_cd, buf_, ref idx_)) return false;
				if (false == read_int(ref view_uid, buf_, ref idx_)) return false;
				if (false == read_int(ref club_no, buf_, ref idx_)) return false;
				if (false == read_int(ref s_idx, buf_, ref idx_)) return false;
				if (false == read_int(ref total_cnt, buf_, ref idx_)) return false;
				if (false == read_bool(ref is_view_none, buf_, ref idx_)) return false;
				if (false == read_bool(ref is_reg_view_list, buf_, ref idx_)) return false;
				if (false == read_list(ref datas, buf_, ref idx_)) return false;

				if (buf_.Length >= idx_) return true;
				return false;

			}
			/// <summary>
			/// Writes the fields in the same eight-step order that ReadContent consumes them.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_int(buffer, (int)err_cd)) return false;
				if (false == write_int(buffer, view_uid)) return false;
				if (false == write_int(buffer, club_no)) return false;
				if (false == write_int(buffer, s_idx)) return false;
				if (false == write_int(buffer, total_cnt)) return false;
				if (false == write_bool(buffer, is_view_none)) return false;
				if (false == write_bool(buffer, is_reg_view_list)) return false;
				if (false == write_list(buffer, datas)) return false;

				return true;
			}
			/// <summary>
			/// Compares the five ints and the two bools one at a time; the first mismatch returns
			/// false.
			/// </summary>
			public bool is_same(ref P_Club_Game_List_Update_INFO rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (err_cd != rh_.err_cd)
					return false;
				if (view_uid != rh_.view_uid)
					return false;
				if (club_no != rh_.club_no)
					return false;
				if (s_idx != rh_.s_idx)
					return false;
				if (total_cnt != rh_.total_cnt)
					return false;
				if (is_view_none != rh_.is_view_none)
					return false;
				if (is_reg_view_list != rh_.is_reg_view_list)
					return false;

				return true;
			}
		}

		/*[  4122. 클럽 게임 리스트 종료 요청] - 클라 --> Club서버 */
		public partial class P_Club_Game_List_End_REQ : pk_encoder
		{
			public int club_no;
			public int view_uid;

			/// <summary>
			/// Tags the instance as a request and passes its identifier to set. club_no and
			/// view_uid start at zero.
			/// </summary>
			public P_Club_Game_List_End_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Game_List_End_REQ);
			}
		}
	}

}
