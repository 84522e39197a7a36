/*
 * Defines the request, response and notice packets for deleting and saving club tournament
 * templates, creating tournaments from an option block or a template, reading template details,
 * and paging satellite candidate and upcoming lists. Each class derives from pk_encoder, and its
 * constructor sets the packet kind and message id. ReadContent pulls fields from buf_ in a fixed
 * order and advances the shared cursor idx_, stopping at the first failed read. WriteContent puts
 * the same fields into an ArrayList in the same order, and is_same compares two instances field by
 * field. Nested structures and lists use their own readers and writers, so their bytes sit inline
 * between the plain fields. Every response class here begins its content with err_cd.
 */
using System.Collections;
using System.Collections.Generic;
using hs_network;

namespace RALVEREL
{
	public partial class lcs_club
	{
		public partial class P_Club_Templ_Delete_RES : pk_encoder
		{
			public P_Club_Templ_Delete_RES()
			{
				_pk_type = _e_packet_type.res;
				// base.set registers the message id this class answers to. The field order in
				// ReadContent and WriteContent below is the wire layout for that id.
				base.set(Club_Templ_Delete_RES);
			}

			/// <summary>
			/// The read order must match WriteContent: err_cd (int), club_no (int), si_no (ushort),
			/// template_no (int). That is 4 + 4 + 2 + 4 = 14 bytes if the base helpers write each
			/// type at its natural size. Any reordering on one side only shifts every later field.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Each read moves idx_ past the field it consumed. Returning false at the first
				// failure keeps the fields already read overwritten, while the later fields keep
				// their previous values.
				if (!read_int(ref err_cd, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				// si_no travels as a ushort even though it is an enum. Enum values above 65535
				// would not survive the round trip.
				if (!read_ushort(ref si_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref template_no, buf_, ref idx_))
				{
					return false;
				}
				// The final check passes only while the cursor is at or before the end of the
				// buffer. Trailing bytes after template_no are left unread and still count as a
				// successful parse.
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			/// <summary>
			/// Writes the fields in the same order ReadContent reads them. A false from any helper
			/// ends the method at once, and this method does not take back the bytes already
			/// written for earlier fields.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				// err_cd is sent as its int value. A reader on the other side must read an int at
				// this position, not the enum's own storage size.
				if (!write_int(buffer, (int)err_cd))
				{
					return false;
				}
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_ushort(buffer, (ushort)si_no))
				{
					return false;
				}
				if (!write_int(buffer, template_no))
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Compares with rh_ field by field, and a null rh_ gives false. eable_list_ is not
			/// read, because nothing here is a list or nested block. rh_ is passed by ref, so the
			/// caller must pass a variable, not an expression.
			/// </summary>
			public bool is_same(ref P_Club_Templ_Delete_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (err_cd != rh_.err_cd)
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
				if (template_no != rh_.template_no)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// The whole content is one _s_club_mtt_option block, and this packet adds no fields of its
		/// own, so its wire layout is exactly that structure's layout.
		/// </summary>
		public class P_Club_Mtt_Create_Game_REQ : pk_encoder
		{
			public lcs._s_club_mtt_option data;

			public P_Club_Mtt_Create_Game_REQ()
			{
				_pk_type = _e_packet_type.req;
				base.set(Club_Mtt_Create_Game_REQ);
				// The option block is created up front, so ReadContent can fill it in place and
				// is_same never dereferences null on a fresh instance.
				data = new lcs._s_club_mtt_option();
			}

			/// <summary>
			/// idx_ is handed straight to data.ReadContent, so the cursor ends wherever that
			/// structure stops reading.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!data.ReadContent(buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!data.WriteContent(buffer))
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Equality is delegated to data.is_same with eable_list_ passed through, so the
			/// caller's flag controls any list comparison inside the option block.
			/// </summary>
			public bool is_same(ref P_Club_Mtt_Create_Game_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (!data.is_same(ref rh_.data, eable_list_))
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// The reply does not echo the option block. It sends only err_cd, club_no and
		/// create_tour_cnt, which is three ints or 12 bytes with 4-byte ints.
		/// </summary>
		public class P_Club_Mtt_Create_Game_RES : pk_encoder
		{
			public ls._e_err_t err_cd;

			public int club_no;

			public int create_tour_cnt;

			public P_Club_Mtt_Create_Game_RES()
			{
				_pk_type = _e_packet_type.res;
				base.set(Club_Mtt_Create_Game_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref err_cd, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref create_tour_cnt, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, (int)err_cd))
				{
					return false;
				}
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_int(buffer, create_tour_cnt))
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref P_Club_Mtt_Create_Game_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (err_cd != rh_.err_cd)
				{
					return false;
				}
				if (club_no != rh_.club_no)
				{
					return false;
				}
				if (create_tour_cnt != rh_.create_tour_cnt)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// The layout is club_no, si_no as a ushort, template_no, then start_dt and reg_start_dt.
		/// With 4-byte ints that is 4 + 2 + 4, so the first time value starts at offset 10.
		/// </summary>
		public class P_Club_Mtt_Templ_Create_Game_REQ : pk_encoder
		{
			public int club_no;

			public _e_si_no si_no;

			public int template_no;

			/// <summary>
			/// This value travels through write_time and read_time, not write_long and read_long,
			/// so its wire form is whatever the time helpers produce, and both sides must use them.
			/// </summary>
			public long start_dt;

			public long reg_start_dt;

			public P_Club_Mtt_Templ_Create_Game_REQ()
			{
				_pk_type = _e_packet_type.req;
				base.set(Club_Mtt_Templ_Create_Game_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_ushort(ref si_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref template_no, buf_, ref idx_))
				{
					return false;
				}
				// The two times come after template_no and in this order: start first, then
				// registration start. Swapping them on one side only silently exchanges the
				// values.
				if (!read_time(ref start_dt, buf_, ref idx_))
				{
					return false;
				}
				if (!read_time(ref reg_start_dt, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_ushort(buffer, (ushort)si_no))
				{
					return false;
				}
				if (!write_int(buffer, template_no))
				{
					return false;
				}
				if (!write_time(buffer, start_dt))
				{
					return false;
				}
				if (!write_time(buffer, reg_start_dt))
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref P_Club_Mtt_Templ_Create_Game_REQ rh_, bool eable_list_ = false)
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
				if (template_no != rh_.template_no)
				{
					return false;
				}
				if (start_dt != rh_.start_dt)
				{
					return false;
				}
				if (reg_start_dt != rh_.reg_start_dt)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// This class repeats the request's five fields after a leading err_cd and adds mtt_tour_no
		/// at the end. Because err_cd shifts everything by one int, the request's reader cannot
		/// decode this packet.
		/// </summary>
		public class P_Club_Mtt_Templ_Create_Game_RES : pk_encoder
		{
			public ls._e_err_t err_cd;

			public int club_no;

			public _e_si_no si_no;

			public int template_no;

			public long start_dt;

			public long reg_start_dt;

			public int mtt_tour_no;

			public P_Club_Mtt_Templ_Create_Game_RES()
			{
				_pk_type = _e_packet_type.res;
				base.set(Club_Mtt_Templ_Create_Game_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref err_cd, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_ushort(ref si_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref template_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_time(ref start_dt, buf_, ref idx_))
				{
					return false;
				}
				if (!read_time(ref reg_start_dt, buf_, ref idx_))
				{
					return false;
				}
				// mtt_tour_no is read only after both time fields succeed. A buffer that ends
				// inside the times leaves it at its previous value.
				if (!read_int(ref mtt_tour_no, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, (int)err_cd))
				{
					return false;
				}
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_ushort(buffer, (ushort)si_no))
				{
					return false;
				}
				if (!write_int(buffer, template_no))
				{
					return false;
				}
				if (!write_time(buffer, start_dt))
				{
					return false;
				}
				if (!write_time(buffer, reg_start_dt))
				{
					return false;
				}
				if (!write_int(buffer, mtt_tour_no))
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref P_Club_Mtt_Templ_Create_Game_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (err_cd != rh_.err_cd)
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
				if (template_no != rh_.template_no)
				{
					return false;
				}
				if (start_dt != rh_.start_dt)
				{
					return false;
				}
				if (reg_start_dt != rh_.reg_start_dt)
				{
					return false;
				}
				if (mtt_tour_no != rh_.mtt_tour_no)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// The content is two ints, club_no then template_no, which is 8 bytes with 4-byte ints.
		/// Unlike the other template messages, it sends no si_no.
		/// </summary>
		public class P_Club_Mtt_Templ_Detail_REQ : pk_encoder
		{
			public int club_no;

			public int template_no;

			public P_Club_Mtt_Templ_Detail_REQ()
			{
				_pk_type = _e_packet_type.req;
				base.set(Club_Mtt_Templ_Detail_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref template_no, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_int(buffer, template_no))
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref P_Club_Mtt_Templ_Detail_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (club_no != rh_.club_no)
				{
					return false;
				}
				if (template_no != rh_.template_no)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Here si_no comes after the nested template block, not before template_no as in the
		/// delete and create messages. Its position therefore depends on how many bytes temp takes.
		/// </summary>
		public class P_Club_Mtt_Templ_Detail_RES : pk_encoder
		{
			public ls._e_err_t err_cd;

			public int club_no;

			public int template_no;

			/// <summary>
			/// temp is allocated in the constructor. ReadContent fills this existing instance
			/// instead of creating one, so setting it to null before a read would throw a
			/// NullReferenceException.
			/// </summary>
			public lcs._s_club_mtt_templ temp;

			public _e_si_no si_no;

			public P_Club_Mtt_Templ_Detail_RES()
			{
				_pk_type = _e_packet_type.res;
				base.set(Club_Mtt_Templ_Detail_RES);
				temp = new lcs._s_club_mtt_templ();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref err_cd, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref template_no, buf_, ref idx_))
				{
					return false;
				}
				// The template block advances idx_ by however many bytes it holds. A failure
				// inside it aborts the whole read, leaving the remaining fields untouched.
				if (!temp.ReadContent(buf_, ref idx_))
				{
					return false;
				}
				// si_no is the last field and is reached only after temp has fully advanced idx_.
				if (!read_ushort(ref si_no, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			/// <summary>
			/// temp writes its own bytes between template_no and si_no. If it fails, the method
			/// returns before si_no is written.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, (int)err_cd))
				{
					return false;
				}
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_int(buffer, template_no))
				{
					return false;
				}
				if (!temp.WriteContent(buffer))
				{
					return false;
				}
				if (!write_ushort(buffer, (ushort)si_no))
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Unlike the flat packets, eable_list_ takes effect here, because it is forwarded to
			/// temp.is_same after the plain fields match.
			/// </summary>
			public bool is_same(ref P_Club_Mtt_Templ_Detail_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (err_cd != rh_.err_cd)
				{
					return false;
				}
				if (club_no != rh_.club_no)
				{
					return false;
				}
				if (template_no != rh_.template_no)
				{
					return false;
				}
				if (!temp.is_same(ref rh_.temp, eable_list_))
				{
					return false;
				}
				if (si_no != rh_.si_no)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Carries a whole template plus the is_create flag. The matching response echoes the
		/// header fields but not the template.
		/// </summary>
		public class P_Club_Mtt_Templ_Save_REQ : pk_encoder
		{
			public int club_no;

			public _e_si_no si_no;

			public bool is_create;

			public lcs._s_club_mtt_templ temp;

			public P_Club_Mtt_Templ_Save_REQ()
			{
				_pk_type = _e_packet_type.req;
				base.set(Club_Mtt_Templ_Save_REQ);
				temp = new lcs._s_club_mtt_templ();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_ushort(ref si_no, buf_, ref idx_))
				{
					return false;
				}
				// The bool sits between si_no and the template. Moving it changes where the
				// template block starts.
				if (!read_bool(ref is_create, buf_, ref idx_))
				{
					return false;
				}
				if (!temp.ReadContent(buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			/// <summary>
			/// The order is club_no, si_no (ushort), is_create, then temp. With 4-byte ints and a
			/// one-byte bool, temp starts at offset 7 (4 + 2 + 1).
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_ushort(buffer, (ushort)si_no))
				{
					return false;
				}
				if (!write_bool(buffer, is_create))
				{
					return false;
				}
				if (!temp.WriteContent(buffer))
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// The header fields are checked first, so a mismatch there returns false without
			/// calling temp.is_same, which receives eable_list_.
			/// </summary>
			public bool is_same(ref P_Club_Mtt_Templ_Save_REQ rh_, bool eable_list_ = false)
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
				if (is_create != rh_.is_create)
				{
					return false;
				}
				if (!temp.is_same(ref rh_.temp, eable_list_))
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Uses the same header as the save request with err_cd in front and no template. With
		/// 4-byte ints and a one-byte bool, that is 4 + 4 + 2 + 1 = 11 bytes.
		/// </summary>
		public class P_Club_Mtt_Templ_Save_RES : pk_encoder
		{
			public ls._e_err_t err_cd;

			public int club_no;

			public _e_si_no si_no;

			public bool is_create;

			public P_Club_Mtt_Templ_Save_RES()
			{
				_pk_type = _e_packet_type.res;
				base.set(Club_Mtt_Templ_Save_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref err_cd, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_ushort(ref si_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_bool(ref is_create, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, (int)err_cd))
				{
					return false;
				}
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_ushort(buffer, (ushort)si_no))
				{
					return false;
				}
				if (!write_bool(buffer, is_create))
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref P_Club_Mtt_Templ_Save_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (err_cd != rh_.err_cd)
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
				if (is_create != rh_.is_create)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Five ints in the order club_no, union_no, s_idx, page_size, view_uid, which is 20 bytes
		/// with 4-byte ints. The same five fields follow err_cd, in the same order, in the response
		/// and in the update notice.
		/// </summary>
		public class P_Club_Satellite_Candidate_Start_REQ : pk_encoder
		{
			public int club_no;

			public int union_no;

			public int s_idx;

			public int page_size;

			public int view_uid;

			public P_Club_Satellite_Candidate_Start_REQ()
			{
				_pk_type = _e_packet_type.req;
				base.set(Club_Satellite_Candidate_Start_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref union_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref s_idx, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref page_size, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref view_uid, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_int(buffer, union_no))
				{
					return false;
				}
				if (!write_int(buffer, s_idx))
				{
					return false;
				}
				if (!write_int(buffer, page_size))
				{
					return false;
				}
				if (!write_int(buffer, view_uid))
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref P_Club_Satellite_Candidate_Start_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (club_no != rh_.club_no)
				{
					return false;
				}
				if (union_no != rh_.union_no)
				{
					return false;
				}
				if (s_idx != rh_.s_idx)
				{
					return false;
				}
				if (page_size != rh_.page_size)
				{
					return false;
				}
				if (view_uid != rh_.view_uid)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Repeats every request field after err_cd, so its content is one int longer than the
		/// request's.
		/// </summary>
		public class P_Club_Satellite_Candidate_Start_RES : pk_encoder
		{
			public ls._e_err_t err_cd;

			public int club_no;

			public int union_no;

			public int s_idx;

			public int page_size;

			public int view_uid;

			public P_Club_Satellite_Candidate_Start_RES()
			{
				_pk_type = _e_packet_type.res;
				base.set(Club_Satellite_Candidate_Start_RES);
			}

			/// <summary>
			/// The request fields come back shifted by err_cd. With 4-byte ints, club_no starts at
			/// offset 4 and view_uid at offset 20.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref err_cd, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref union_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref s_idx, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref page_size, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref view_uid, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, (int)err_cd))
				{
					return false;
				}
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_int(buffer, union_no))
				{
					return false;
				}
				if (!write_int(buffer, s_idx))
				{
					return false;
				}
				if (!write_int(buffer, page_size))
				{
					return false;
				}
				if (!write_int(buffer, view_uid))
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref P_Club_Satellite_Candidate_Start_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (err_cd != rh_.err_cd)
				{
					return false;
				}
				if (club_no != rh_.club_no)
				{
					return false;
				}
				if (union_no != rh_.union_no)
				{
					return false;
				}
				if (s_idx != rh_.s_idx)
				{
					return false;
				}
				if (page_size != rh_.page_size)
				{
					return false;
				}
				if (view_uid != rh_.view_uid)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Starts with the same layout as the candidate start response, err_cd plus the five paging
		/// fields, and then adds total_cnt and a list of _s_club_game_data rows.
		/// </summary>
		public class P_Club_Satellite_Candidate_Update_INFO : pk_encoder
		{
			public ls._e_err_t err_cd;

			public int club_no;

			public int union_no;

			public int s_idx;

			public int page_size;

			public int view_uid;

			public int total_cnt;

			/// <summary>
			/// Created empty in the constructor and passed by ref to read_list, so the field itself
			/// may be filled or reassigned during a read.
			/// </summary>
			public List<lcs._s_club_game_data> datas;

			public P_Club_Satellite_Candidate_Update_INFO()
			{
				// PT_INFO marks this as a push rather than a reply, unlike the PT_S_TO_C start
				// responses.
				_pk_type = _e_packet_type.info;
				base.set(Club_Satellite_Candidate_Update_INFO);
				datas = new List<lcs._s_club_game_data>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref err_cd, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref union_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref s_idx, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref page_size, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref view_uid, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref total_cnt, buf_, ref idx_))
				{
					return false;
				}
				// The row list is read last, after total_cnt. total_cnt is a separate field and is
				// not checked against the number of rows read. Writers must put the list at the
				// very end to keep the same layout.
				if (!read_list(ref datas, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			/// <summary>
			/// datas goes to write_list as it is. If a caller sets it to null, write_list receives
			/// that null unchanged.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, (int)err_cd))
				{
					return false;
				}
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_int(buffer, union_no))
				{
					return false;
				}
				if (!write_int(buffer, s_idx))
				{
					return false;
				}
				if (!write_int(buffer, page_size))
				{
					return false;
				}
				if (!write_int(buffer, view_uid))
				{
					return false;
				}
				if (!write_int(buffer, total_cnt))
				{
					return false;
				}
				if (!write_list(buffer, datas))
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Equality covers err_cd through total_cnt only, and datas takes no part whatever
			/// eable_list_ says. Two notices with different rows but the same counts therefore
			/// compare equal.
			/// </summary>
			public bool is_same(ref P_Club_Satellite_Candidate_Update_INFO rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (err_cd != rh_.err_cd)
				{
					return false;
				}
				if (club_no != rh_.club_no)
				{
					return false;
				}
				if (union_no != rh_.union_no)
				{
					return false;
				}
				if (s_idx != rh_.s_idx)
				{
					return false;
				}
				if (page_size != rh_.page_size)
				{
					return false;
				}
				if (view_uid != rh_.view_uid)
				{
					return false;
				}
				if (total_cnt != rh_.total_cnt)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// The content is a single int, view_uid, which is 4 bytes with 4-byte ints. The same field
		/// also appears in the candidate start and update messages.
		/// </summary>
		public class P_Club_Satellite_Candidate_End_INFO : pk_encoder
		{
			public int view_uid;

			public P_Club_Satellite_Candidate_End_INFO()
			{
				_pk_type = _e_packet_type.info;
				base.set(Club_Satellite_Candidate_End_INFO);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref view_uid, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, view_uid))
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref P_Club_Satellite_Candidate_End_INFO rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (view_uid != rh_.view_uid)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Matches the candidate start request with tour_no inserted after union_no, so every later
		/// field moves by one int. With 4-byte ints, s_idx sits at offset 12, view_uid at offset
		/// 20, and the content is 24 bytes.
		/// </summary>
		public class P_Club_Satellite_Upcoming_Start_REQ : pk_encoder
		{
			public int club_no;

			public int union_no;

			public int tour_no;

			public int s_idx;

			public int page_size;

			public int view_uid;

			public P_Club_Satellite_Upcoming_Start_REQ()
			{
				_pk_type = _e_packet_type.req;
				base.set(Club_Satellite_Upcoming_Start_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref union_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref tour_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref s_idx, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref page_size, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref view_uid, buf_, ref idx_))
				{
					return false;
				}
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (!write_int(buffer, club_no))
				{
					return false;
				}
				if (!write_int(buffer, union_no))
				{
					return false;
				}
				if (!write_int(buffer, tour_no))
				{
					return false;
				}
				if (!write_int(buffer, s_idx))
				{
					return false;
				}
				if (!write_int(buffer, page_size))
				{
					return false;
				}
				if (!write_int(buffer, view_uid))
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref P_Club_Satellite_Upcoming_Start_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (club_no != rh_.club_no)
				{
					return false;
				}
				if (union_no != rh_.union_no)
				{
					return false;
				}
				if (tour_no != rh_.tour_no)
				{
					return false;
				}
				if (s_idx != rh_.s_idx)
				{
					return false;
				}
				if (page_size != rh_.page_size)
				{
					return false;
				}
				if (view_uid != rh_.view_uid)
				{
					return false;
				}
				return true;
			}
		}

		public partial class P_Club_Satellite_Upcoming_Start_RES : pk_encoder
		{
			/// <summary>
			/// Read first as an int, ahead of the six fields copied from the request.
			/// </summary>
			public ls._e_err_t err_cd;

			public int club_no;

			public int union_no;

			public int tour_no;

			public int s_idx;

			public int page_size;

			public int view_uid;

			public P_Club_Satellite_Upcoming_Start_RES()
			{
				_pk_type = _e_packet_type.res;
				base.set(Club_Satellite_Upcoming_Start_RES);
			}

			/// <summary>
			/// With 4-byte ints the content is 28 bytes: err_cd and then the six request fields in
			/// request order, which puts view_uid at offset 24.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref err_cd, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref club_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref union_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref tour_no, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref s_idx, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref page_size, buf_, ref idx_))
				{
					return false;
				}
				if (!read_int(ref view_uid, buf_, ref idx_))
				{
					return false;
				}
				// Reading succeeds when the cursor ends within the buffer. Extra trailing bytes
				// are ignored.
				if (buf_.Length >= idx_)
				{
					return true;
				}
				return false;
			}
		}
	}
}
