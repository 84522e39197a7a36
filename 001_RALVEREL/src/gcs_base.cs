/*
 * Declares network record types nested in gcs_base, each deriving from pk_encoder and marking
 * itself as a pk_struct in its constructor. ReadContent fills fields from a byte array, moving a
 * shared index forward, and WriteContent appends the same fields in the same order to an
 * ArrayList. Both return false at the first helper call that fails, so a partly read object is
 * left as it is. The order of the read calls must match the order of the write calls, or a peer
 * will read fields at the wrong offsets. is_same compares the listed fields one by one.
 */
namespace RALVEREL
{
	using hs_network;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Holds no state of its own and serves only as the container for the nested record types
	/// below.
	/// </summary>
	public class gcs_base
	{
		public gcs_base()
		{
		}

#region custom 파일 구조체 처리하는 코드 입니다.
		/// <summary>
		/// Timer record made of two second counters and an end time. The unsigned short counters
		/// limit each count to 0 to 65535 seconds.
		/// </summary>
		public class _s_timer : pk_encoder
		{
			public ushort total_secs;
			public ushort remain_secs;
			public long sv_time_end;

			public _s_timer()
			{
				// Marks the instance as a struct payload for the pk_encoder machinery rather than
				// a standalone packet type.
				_pk_type = _e_packet_type.pk_struct;
			}

			/// <summary>
			/// Reads total_secs, remain_secs and sv_time_end in that order, advancing idx_ past
			/// each one, so other records can be read from the same buffer after it.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_ushort(ref total_secs, buf_, ref idx_))
					return false;

				if (false == read_ushort(ref remain_secs, buf_, ref idx_))
					return false;

				if (false == read_time(ref sv_time_end, buf_, ref idx_))
					return false;

				{
					// A final bounds check accepts an index that stops exactly at the end. For a
					// 12-byte buffer, idx_ ending at 12 passes and only an index past 12 fails.
					if (buf_.Length >= idx_)
						return true;
				}
				return false;
			}

			/// <summary>
			/// Writes the same three fields in the same order that ReadContent expects.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_ushort(buffer, total_secs))
					return false;

				if (false == write_ushort(buffer, remain_secs))
					return false;

				if (false == write_time(buffer, sv_time_end))
					return false;

				return true;
			}

			/// <summary>
			/// Returns false for a null argument or at the first field that differs. The
			/// eable_list_ flag does not affect the result here.
			/// </summary>
			public bool is_same(ref _s_timer rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (total_secs != rh_.total_secs)
					return false;

				if (remain_secs != rh_.remain_secs)
					return false;

				if (sv_time_end != rh_.sv_time_end)
					return false;

				return true;
			}
		};

		/// <summary>
		/// Prize record with a currency kind, an amount and a currency symbol.
		/// </summary>
		public class P_MTT_Multi_Pirze : pk_encoder
		{
			public _e_currency ty;
			public long amount;
			public _e_currency_symbol curr_symbol;

			public P_MTT_Multi_Pirze()
			{
				_pk_type = _e_packet_type.pk_struct;
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Both enums are read and written as single bytes, so their values must fit in 0
				// to 255 or they will be cut on the way out.
				if (false == read_byte(ref ty, buf_, ref idx_))
					return false;

				if (false == read_long(ref amount, buf_, ref idx_))
					return false;

				if (false == read_byte(ref curr_symbol, buf_, ref idx_))
					return false;

				{
					if (buf_.Length >= idx_)
						return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_byte(buffer, (byte)ty))
					return false;

				if (false == write_long(buffer, amount))
					return false;

				if (false == write_byte(buffer, (byte)curr_symbol))
					return false;

				return true;
			}

			public bool is_same(ref P_MTT_Multi_Pirze rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (ty != rh_.ty)
					return false;

				if (amount != rh_.amount)
					return false;

				if (curr_symbol != rh_.curr_symbol)
					return false;

				return true;
			}
		};

		/// <summary>
		/// Poker hand record with two flags, a hand result enum carried as an unsigned int, and a
		/// list of card position bytes.
		/// </summary>
		public class P_CardHand : pk_encoder
		{
			public bool is_high_card; //하이카드인지 체크합니다.
			public bool is_enable;
			public _e_pkhand handResult;
			public List<byte> CardPos;

			public P_CardHand()
			{
				_pk_type = _e_packet_type.pk_struct;

				// Creates the list up front so a new object holds an empty list rather than null
				// before it is read or written.
				CardPos = new List<byte>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_bool(ref is_high_card, buf_, ref idx_))
					return false;

				if (false == read_bool(ref is_enable, buf_, ref idx_))
					return false;

				if (false == read_uint(ref handResult, buf_, ref idx_))
					return false;

				// The position list comes last, after the fixed-size fields, so any change to the
				// field order must be made in WriteContent too.
				if (false == read_bytes(ref CardPos, buf_, ref idx_))
					return false;

				{
					if (buf_.Length >= idx_)
						return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_bool(buffer, is_high_card))
					return false;

				if (false == write_bool(buffer, is_enable))
					return false;

				if (false == write_uint(buffer, (uint)handResult))
					return false;

				if (false == write_bytes(buffer, CardPos))
					return false;

				return true;
			}

			/// <summary>
			/// Compares the two flags and handResult, and returns false at the first difference.
			/// </summary>
			public bool is_same(ref P_CardHand rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (is_high_card != rh_.is_high_card)
					return false;

				if (is_enable != rh_.is_enable)
					return false;

				if (handResult != rh_.handResult)
					return false;

				return true;
			}
		};

		/// <summary>
		/// Per-winner result line: a nickname, the player's cards as unsigned shorts, high and low
		/// win flags, and the chips won from the pot.
		/// </summary>
		public class P_RealTime_Result_Winner : pk_encoder
		{
			public string nickname = "";
			public List<ushort> pcards = new List<ushort>();
			public bool is_win_hi;
			public bool is_win_lo;
			public long win_pot_chip;

			public P_RealTime_Result_Winner()
			{
				_pk_type = _e_packet_type.pk_struct;
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// The nickname is read with the wide-string helper, the same one WriteContent
				// uses, so both sides agree on its encoding.
				if (false == read_wstring(ref nickname, buf_, ref idx_))
					return false;

				if (false == read_ushorts(ref pcards, buf_, ref idx_))
					return false;

				if (false == read_bool(ref is_win_hi, buf_, ref idx_))
					return false;

				if (false == read_bool(ref is_win_lo, buf_, ref idx_))
					return false;

				if (false == read_long(ref win_pot_chip, buf_, ref idx_))
					return false;

				{
					if (buf_.Length >= idx_)
						return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_wstring(buffer, nickname))
					return false;

				if (false == write_ushorts(buffer, pcards))
					return false;

				if (false == write_bool(buffer, is_win_hi))
					return false;

				if (false == write_bool(buffer, is_win_lo))
					return false;

				if (false == write_long(buffer, win_pot_chip))
					return false;

				return true;
			}

			public bool is_same(ref P_RealTime_Result_Winner rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (nickname != rh_.nickname)
					return false;

				if (is_win_hi != rh_.is_win_hi)
					return false;

				if (is_win_lo != rh_.is_win_lo)
					return false;

				if (win_pot_chip != rh_.win_pot_chip)
					return false;

				return true;
			}
		};

		/// <summary>
		/// Win probability record. isValidWinProb says whether prob10k holds a usable value.
		/// </summary>
		public class P_WIN_PROB : pk_encoder
		{
			public bool isValidWinProb;
			/// <summary>
			/// Worked example: a prob10k of 4567 divided by 100 gives 45 as a whole-number percent,
			/// and 10000 gives 100.
			/// </summary>
			public uint   prob10k;		// 10000 을 나누어 0에서 최대 10000 까지일때 100% 이므로  prob10k / 100 채우면 가능 /100 했을때 소두점 이하는 표시하지 말도록.

			public P_WIN_PROB()
			{
				_pk_type = _e_packet_type.pk_struct;
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_bool(ref isValidWinProb, buf_, ref idx_))
					return false;

				if (false == read_uint(ref prob10k, buf_, ref idx_))
					return false;

				{
					if (buf_.Length >= idx_)
						return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_bool(buffer, isValidWinProb))
					return false;

				if (false == write_uint(buffer, prob10k))
					return false;

				return true;
			}

			public bool is_same(ref P_WIN_PROB rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (isValidWinProb != rh_.isValidWinProb)
					return false;

				if (prob10k != rh_.prob10k)
					return false;

				return true;
			}
		};

		/// <summary>
		/// Tournament summary record with an id pair, display texts, a start time, satellite and
		/// multiday enums, and a private flag.
		/// </summary>
		public class _s_tour_base : pk_encoder
		{
			public _e_si_no si_no;
			public int tour_no;
			public string name;
			public string name_color;
			public long time_start;
			public string buyin_txt;
			public tour._e_satellite_group satellite_group;
			public tour._e_satellite_stage satellite_stage;
			public tour._e_multiday_step multiday_step;
			public bool private_yn;

			public _s_tour_base()
			{
				_pk_type = _e_packet_type.pk_struct;

				// All three strings start empty so a freshly built object never holds null text.
				name = "";
				name_color = "";
				buyin_txt = "";
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// si_no travels as an unsigned short, while the three satellite and multiday enums
				// each travel as a single byte.
				if (false == read_ushort(ref si_no, buf_, ref idx_))
					return false;

				if (false == read_int(ref tour_no, buf_, ref idx_))
					return false;

				// The name uses the wide-string helper, but name_color and buyin_txt use the plain
				// string helper. Keep each field on the same helper in both read and write.
				if (false == read_wstring(ref name, buf_, ref idx_))
					return false;

				if (false == read_string(ref name_color, buf_, ref idx_))
					return false;

				if (false == read_time(ref time_start, buf_, ref idx_))
					return false;

				if (false == read_string(ref buyin_txt, buf_, ref idx_))
					return false;

				if (false == read_byte(ref satellite_group, buf_, ref idx_))
					return false;

				if (false == read_byte(ref satellite_stage, buf_, ref idx_))
					return false;

				if (false == read_byte(ref multiday_step, buf_, ref idx_))
					return false;

				if (false == read_bool(ref private_yn, buf_, ref idx_))
					return false;

				{
					if (buf_.Length >= idx_)
						return true;
				}
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (false == write_ushort(buffer, (ushort)si_no))
					return false;

				if (false == write_int(buffer, tour_no))
					return false;

				if (false == write_wstring(buffer, name))
					return false;

				if (false == write_string(buffer, name_color))
					return false;

				if (false == write_time(buffer, time_start))
					return false;

				if (false == write_string(buffer, buyin_txt))
					return false;

				if (false == write_byte(buffer, (byte)satellite_group))
					return false;

				if (false == write_byte(buffer, (byte)satellite_stage))
					return false;

				if (false == write_byte(buffer, (byte)multiday_step))
					return false;

				if (false == write_bool(buffer, private_yn))
					return false;

				return true;
			}

			/// <summary>
			/// Checks all ten fields in the same order as they are serialized, and returns false at
			/// the first one that differs.
			/// </summary>
			public bool is_same(ref _s_tour_base rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (si_no != rh_.si_no)
					return false;

				if (tour_no != rh_.tour_no)
					return false;

				if (name != rh_.name)
					return false;

				if (name_color != rh_.name_color)
					return false;

				if (time_start != rh_.time_start)
					return false;

				if (buyin_txt != rh_.buyin_txt)
					return false;

				if (satellite_group != rh_.satellite_group)
					return false;

				if (satellite_stage != rh_.satellite_stage)
					return false;

				if (multiday_step != rh_.multiday_step)
					return false;

				if (private_yn != rh_.private_yn)
					return false;

				return true;
			}
		};
#endregion
	}
}
