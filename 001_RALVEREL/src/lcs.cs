/*
 * Nested in lcs are payload classes that derive from hs_network.pk_encoder and carry user
 * profiles, ranking and table changes, tournament results and lobby details for tournaments. Each
 * class's ReadContent pulls its fields from a byte array at a shared index. WriteContent appends
 * the same fields to an ArrayList in the same order, so the order of calls in the pair is the wire
 * format. Both methods stop at the first helper that returns false. All classes except the lobby
 * detail class also offer is_same, which compares the serialized fields in order. Constructors set
 * the packet type tag to none and replace null strings and lists with empty ones.
 */
using System.Collections.Generic;

using hs_network;
using RALVEREL.tour;


namespace RALVEREL
{
    public partial class lcs
    {
        /// <summary>
        /// Smallest payload here: a ushort count followed by a bool, read and written in that
        /// order.
        /// </summary>
        public class P_Split : hs_network.pk_encoder
        {
            /// <summary>
            /// Held as ushort and written with write_ushort, so it can only carry 0 to 65535.
            /// </summary>
            public ushort   sent_total_cnt;
            public bool     is_list_end;

            /// <summary>
            /// Only the type tag needs setting, because both fields are value types that default to
            /// 0 and false.
            /// </summary>
            public P_Split()
            {
                _pk_type    = _e_packet_type.none;
            }
            
            /// <summary>
            /// Each read helper moves idx_ past what it consumed, so the next helper starts where
            /// the previous one ended. On failure idx_ is not restored, and a field read before the
            /// failing one may already hold its new value, so a caller retrying must reset both.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_ushort(ref sent_total_cnt, buf_, ref idx_))
                return (false);
                if (false == read_bool(ref is_list_end, buf_, ref idx_))
                return (false);

                // Runs after the reads, as a last guard against an index that ended past the
                // buffer. An index equal to the length passes, for example idx_ 10 on a 10-byte
                // buffer. So does an index below it, which leaves trailing bytes unread for the
                // caller's next object.
                if (buf_.Length < idx_)
                return (false);

                return (true);
            }

     		/// <summary>
     		/// Must call the write helpers in the exact order ReadContent uses. Swapping the ushort
     		/// and the bool here would make the reader take bool bytes as part of the count.
     		/// </summary>
     		public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_ushort(buffer, sent_total_cnt))
                return (false);
                if (false == write_bool(buffer, is_list_end))
                return (false);

                return (true);
            }

            /// <summary>
            /// Compares the two serialized fields in wire order and returns false on a null
            /// argument or at the first mismatch. The packet type tag is not compared.
            /// </summary>
            public bool is_same(ref P_Split rh_, bool eable_list_ = false)
            {
                if( rh_ == null )
                {
                    return ( false );
                }

                if( sent_total_cnt != rh_.sent_total_cnt )
                { 
                    return ( false );
                }

                if( is_list_end != rh_.is_list_end )
                { 
                    return ( false );
                }

                return ( true );
            }
        }

        /// <summary>
        /// User profile payload of six fields, and the only string of the six that goes through the
        /// wstring helpers is nickname.
        /// </summary>
        public class P_User_Data : hs_network.pk_encoder
        {
            /// <summary>
            /// The first field on the wire, read with read_long before any string.
            /// </summary>
            public long user_no;
            public string user_id;
            public string nickname;
            public string country_code;
            public string user_img;
            public string user_img_prev;

            /// <summary>
            /// Strings start as empty rather than null, so a fresh instance passed straight to
            /// WriteContent or is_same carries empty text in every string field.
            /// </summary>
            public P_User_Data()
            {
                _pk_type    = _e_packet_type.none;

                user_id = "";
                nickname = "";
                country_code = "";
                user_img = "";
                user_img_prev = "";
            }
            
            /// <summary>
            /// Field order is user_no, user_id, nickname, country_code, user_img and user_img_prev.
            /// A sender that changes this order or drops a field misaligns every later read.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_long(ref user_no, buf_, ref idx_))
                return (false);
                if (false == read_string(ref user_id, buf_, ref idx_))
                return (false);
                // nickname uses read_wstring, while its neighbours use read_string. The matching
                // writer must use write_wstring, or the reader takes the bytes in the other string
                // layout.
                if (false == read_wstring(ref nickname, buf_, ref idx_))
                return (false);
                if (false == read_string(ref country_code, buf_, ref idx_))
                return (false);
                if (false == read_string(ref user_img, buf_, ref idx_))
                return (false);
                if (false == read_string(ref user_img_prev, buf_, ref idx_))
                return (false);

                // Same end-of-buffer guard as the other readers; trailing bytes after
                // user_img_prev are left for the caller.
                if (buf_.Length < idx_)
                return (false);

                return (true);
            }

     		/// <summary>
     		/// Mirrors ReadContent field for field, and the first writer that returns false ends
     		/// the method with false.
     		/// </summary>
     		public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_long(buffer, user_no))
                return (false);
                if (false == write_string(buffer, user_id))
                return (false);
                // This must stay write_wstring to match read_wstring in ReadContent; the other
                // five fields use the plain pairs.
                if (false == write_wstring(buffer, nickname))
                return (false);
                if (false == write_string(buffer, country_code))
                return (false);
                if (false == write_string(buffer, user_img))
                return (false);
                if (false == write_string(buffer, user_img_prev))
                return (false);

                return (true);
            }

            /// <summary>
            /// String fields are compared with C# != on string, which compares contents ordinally.
            /// Two separate string objects with the same characters therefore count as equal.
            /// </summary>
            public bool is_same(ref P_User_Data rh_, bool eable_list_ = false)
            {
                if( rh_ == null )
                {
                    return ( false );
                }

                if( user_no != rh_.user_no )
                { 
                    return ( false );
                }

                if( user_id != rh_.user_id )
                { 
                    return ( false );
                }

                if( nickname != rh_.nickname )
                { 
                    return ( false );
                }

                if( country_code != rh_.country_code )
                { 
                    return ( false );
                }

                if( user_img != rh_.user_img )
                { 
                    return ( false );
                }

                if( user_img_prev != rh_.user_img_prev )
                { 
                    return ( false );
                }

                return ( true );
            }
        }

        /// <summary>
        /// Same layout as P_User_Data, except that user_membership sits between country_code and
        /// user_img. Reading one class's bytes as the other misaligns from the fifth field on.
        /// </summary>
        public class P_Other_User_Data : hs_network.pk_encoder
        {
            public long user_no;
            public string user_id;
            public string nickname;
            public string country_code;
            /// <summary>
            /// An enum that travels as a single byte, read through read_byte and written after a
            /// cast to byte.
            /// </summary>
            public _e_user_membership user_membership;
            public string user_img;
            public string user_img_prev;

            /// <summary>
            /// Sets empty strings for the same reason as P_User_Data; user_membership keeps its
            /// default value, the enum value 0.
            /// </summary>
            public P_Other_User_Data()
            {
                _pk_type    = _e_packet_type.none;

                user_id = "";
                nickname = "";
                country_code = "";
                user_img = "";
                user_img_prev = "";
            }
            
            /// <summary>
            /// Reads seven fields in declaration order; the membership byte comes fifth, after
            /// country_code.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_long(ref user_no, buf_, ref idx_))
                return (false);
                if (false == read_string(ref user_id, buf_, ref idx_))
                return (false);
                if (false == read_wstring(ref nickname, buf_, ref idx_))
                return (false);
                if (false == read_string(ref country_code, buf_, ref idx_))
                return (false);
                // read_byte takes the enum field by ref here, so the byte lands directly in
                // user_membership.
                if (false == read_byte(ref user_membership, buf_, ref idx_))
                return (false);
                if (false == read_string(ref user_img, buf_, ref idx_))
                return (false);
                if (false == read_string(ref user_img_prev, buf_, ref idx_))
                return (false);

                // Same trailing-index guard as the other readers in this file.
                if (buf_.Length < idx_)
                return (false);

                return (true);
            }

     		public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_long(buffer, user_no))
                return (false);
                if (false == write_string(buffer, user_id))
                return (false);
                if (false == write_wstring(buffer, nickname))
                return (false);
                if (false == write_string(buffer, country_code))
                return (false);
                // The explicit cast to byte keeps only the low eight bits of the enum's value, so
                // only values from 0 to 255 come back unchanged through read_byte.
                if (false == write_byte(buffer, (byte)user_membership))
                return (false);
                if (false == write_string(buffer, user_img))
                return (false);
                if (false == write_string(buffer, user_img_prev))
                return (false);

                return (true);
            }

            /// <summary>
            /// Checks the same seven fields, with user_membership compared as an enum value.
            /// </summary>
            public bool is_same(ref P_Other_User_Data rh_, bool eable_list_ = false)
            {
                if( rh_ == null )
                {
                    return ( false );
                }

                if( user_no != rh_.user_no )
                { 
                    return ( false );
                }

                if( user_id != rh_.user_id )
                { 
                    return ( false );
                }

                if( nickname != rh_.nickname )
                { 
                    return ( false );
                }

                if( country_code != rh_.country_code )
                { 
                    return ( false );
                }

                if( user_membership != rh_.user_membership )
                { 
                    return ( false );
                }

                if( user_img != rh_.user_img )
                { 
                    return ( false );
                }

                if( user_img_prev != rh_.user_img_prev )
                { 
                    return ( false );
                }

                return ( true );
            }
        }

        /// <summary>
        /// A ranking entry of eleven fields. nickname and prize_name use the wstring helpers, while
        /// country_code uses the plain string helpers.
        /// </summary>
        public class P_MTT_InGame_Rank_Change : hs_network.pk_encoder //( MTT 인게임 랭킹 변경 )
        {
            public string nickname;
            public string country_code;
            /// <summary>
            /// Held as a byte, so only 0 to 255 can be carried.
            /// </summary>
            public byte entry_no; //( 재진입 대회장 식별 No )
            public bool game_end;
            public int ranking;
            public long stack;
            /// <summary>
            /// Enum carried as one byte, written after a cast to byte and read back with read_byte.
            /// </summary>
            public _e_currency prize_ty;
            public long prize_amount;
            public string prize_name;
            public int table_no;
            /// <summary>
            /// The last field on the wire, read after table_no.
            /// </summary>
            public long bounty_prize;

            /// <summary>
            /// prize_name needs an empty default just like nickname and country_code, since all
            /// three go through string writers.
            /// </summary>
            public P_MTT_InGame_Rank_Change() //( MTT 인게임 랭킹 변경 )
            {
                _pk_type		= _e_packet_type.none;

                nickname = "";
                country_code = "";
                prize_name = "";
            }
            
            /// <summary>
            /// Read order is nickname, country_code, entry_no, game_end, ranking, stack, prize_ty,
            /// prize_amount, prize_name, table_no, bounty_prize. A failure at any step leaves idx_
            /// where that step left it.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if( false == read_wstring( ref nickname, buf_, ref idx_ ) )
                return ( false );
                if( false == read_string( ref country_code, buf_, ref idx_ ) )
                return ( false );
                if( false == read_byte( ref entry_no, buf_, ref idx_ ) )
                return ( false );
                if( false == read_bool( ref game_end, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref ranking, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref stack, buf_, ref idx_ ) )
                return ( false );
                if( false == read_byte( ref prize_ty, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref prize_amount, buf_, ref idx_ ) )
                return ( false );
                // The second wide-string field in this packet; the writer pairs it with
                // write_wstring.
                if( false == read_wstring( ref prize_name, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref table_no, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref bounty_prize, buf_, ref idx_ ) ) 
                return ( false );

                // Passes when idx_ stopped at or before the end of buf_.
                if( buf_.Length < idx_ )
                return ( false );
                    
                return ( true );
            }

     		/// <summary>
     		/// Appends the eleven fields in the reader's order.
     		/// </summary>
     		public override bool WriteContent( System.Collections.ArrayList buffer )
            {
                if( false == write_wstring( buffer, nickname ) )
                return ( false );
                if( false == write_string( buffer, country_code ) )
                return ( false );
                if( false == write_byte( buffer, entry_no ) )
                return ( false );
                if( false == write_bool( buffer, game_end ) )
                return ( false );
                if( false == write_int( buffer, ranking ) )
                return ( false );
                if( false == write_long( buffer, stack ) )
                return ( false );
                // The cast narrows prize_ty to a byte so it matches the single read_byte on the
                // other side.
                if( false == write_byte( buffer, (byte)prize_ty ) )
                return ( false );
                if( false == write_long( buffer, prize_amount ) )
                return ( false );
                if( false == write_wstring( buffer, prize_name ) )
                return ( false );
                if( false == write_int( buffer, table_no ) )
                return ( false );
                if( false == write_long( buffer, bounty_prize ) )
                return ( false );

                return ( true );
            }

            /// <summary>
            /// Walks all eleven fields in wire order and returns false at the first difference.
            /// </summary>
            public bool is_same( ref P_MTT_InGame_Rank_Change rh_, bool eable_list_ = false )
            {
                if( rh_ == null )
                {
                    return ( false );
                }

                if( nickname != rh_.nickname )
                { 
                    return ( false );
                }

                if( country_code != rh_.country_code )
                { 
                    return ( false );
                }

                if( entry_no != rh_.entry_no )
                { 
                    return ( false );
                }

                if( game_end != rh_.game_end )
                { 
                    return ( false );
                }

                if( ranking != rh_.ranking )
                { 
                    return ( false );
                }

                if( stack != rh_.stack )
                { 
                    return ( false );
                }

                if( prize_ty != rh_.prize_ty )
                { 
                    return ( false );
                }

                if( prize_amount != rh_.prize_amount )
                { 
                    return ( false );
                }

                if( prize_name != rh_.prize_name )
                { 
                    return ( false );
                }

                if( table_no != rh_.table_no )
                { 
                    return ( false );
                }

                if( bounty_prize != rh_.bounty_prize )
                { 
                    return ( false );
                }

                return ( true );
            }
        }

        /// <summary>
        /// One player's line in a tournament result, with six fields. nick_name uses the wstring
        /// pair and img_name the plain string pair.
        /// </summary>
        public class P_Tour_User_Result : hs_network.pk_encoder
        {
            /// <summary>
            /// Sent first, ahead of user_no.
            /// </summary>
            public int rank;
            public long user_no;
            public string nick_name;
            public string img_name;
            /// <summary>
            /// A plain int carried with read_int and write_int.
            /// </summary>
            public int buyin_cnt;
            public long prize;

            /// <summary>
            /// Only the two strings need defaults; the numeric fields start at zero.
            /// </summary>
            public P_Tour_User_Result()
            {
                _pk_type		= _e_packet_type.none;

                nick_name = "";
                img_name = "";
            }

            
            /// <summary>
            /// Order is rank, user_no, nick_name, img_name, buyin_cnt, prize.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if( false == read_int( ref rank, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref user_no, buf_, ref idx_ ) )
                return ( false );
                // read_wstring for nick_name and read_string for img_name; the writer keeps the
                // same pairing.
                if( false == read_wstring( ref nick_name, buf_, ref idx_ ) )
                return ( false );
                if( false == read_string( ref img_name, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref buyin_cnt, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref prize, buf_, ref idx_ ) ) 
                return ( false );

                // Same trailing-index guard as the other readers.
                if( buf_.Length < idx_ )
                return ( false );
                    
                return ( true );
            }

     		/// <summary>
     		/// Writes in reader order; prize is last and is written as a long.
     		/// </summary>
     		public override bool WriteContent( System.Collections.ArrayList buffer )
            {
                if( false == write_int( buffer, rank ) )
                return ( false );
                if( false == write_long( buffer, user_no ) )
                return ( false );
                if( false == write_wstring( buffer, nick_name ) )
                return ( false );
                if( false == write_string( buffer, img_name ) )
                return ( false );
                if( false == write_int( buffer, buyin_cnt ) )
                return ( false );
                if( false == write_long( buffer, prize ) )
                return ( false );

                return ( true );
            }

            /// <summary>
            /// Compares rank first, then the remaining five fields, stopping at the first mismatch.
            /// </summary>
            public bool is_same( ref P_Tour_User_Result rh_, bool eable_list_ = false )
            {
                if( rh_ == null )
                {
                    return ( false );
                }

                if( rank != rh_.rank )
                { 
                    return ( false );
                }

                if( user_no != rh_.user_no )
                { 
                    return ( false );
                }

                if( nick_name != rh_.nick_name )
                { 
                    return ( false );
                }

                if( img_name != rh_.img_name )
                { 
                    return ( false );
                }

                if( buyin_cnt != rh_.buyin_cnt )
                { 
                    return ( false );
                }

                if( prize != rh_.prize )
                { 
                    return ( false );
                }

                return ( true );
            }
        }

        /// <summary>
        /// A four-field ranking entry. Unlike the MTT classes, its name field user_name goes
        /// through the plain string helpers, not the wstring pair.
        /// </summary>
        public class P_SNG_Rank_Change : hs_network.pk_encoder //( SNG 랭킹 변경 )
        {
            public string user_name;
            public string country_code;
            public int ranking;
            public long stack;

            /// <summary>
            /// Both strings start as empty text; ranking and stack start at zero.
            /// </summary>
            public P_SNG_Rank_Change() //( SNG 랭킹 변경 )
            {
                _pk_type		= _e_packet_type.none;

                user_name = "";
                country_code = "";
            }
            
            /// <summary>
            /// Order is user_name, country_code, ranking, stack.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                // read_string rather than read_wstring, so a sender must use write_string for this
                // name. P_MTT_Table_User_Change uses the wstring pair for its user_name.
                if( false == read_string( ref user_name, buf_, ref idx_ ) )
                return ( false );
                if( false == read_string( ref country_code, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref ranking, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref stack, buf_, ref idx_ ) )
                return ( false );

                // Same trailing-index guard as elsewhere.
                if( buf_.Length < idx_ )
                return ( false );
                    
                return ( true );
            }

     		/// <summary>
     		/// Mirrors the reader, with write_string for both text fields.
     		/// </summary>
     		public override bool WriteContent( System.Collections.ArrayList buffer )
            {
                if( false == write_string( buffer, user_name ) )
                return ( false );
                if( false == write_string( buffer, country_code ) )
                return ( false );
                if( false == write_int( buffer, ranking ) )
                return ( false );
                if( false == write_long( buffer, stack ) )
                return ( false );

                return ( true );
            }

            /// <summary>
            /// Compares the four fields in wire order.
            /// </summary>
            public bool is_same( ref P_SNG_Rank_Change rh_, bool eable_list_ = false )
            {
                if( rh_ == null )
                {
                    return ( false );
                }

                if( user_name != rh_.user_name )
                { 
                    return ( false );
                }

                if( country_code != rh_.country_code )
                { 
                    return ( false );
                }

                if( ranking != rh_.ranking )
                { 
                    return ( false );
                }

                if( stack != rh_.stack )
                { 
                    return ( false );
                }

                return ( true );
            }
        }

        /// <summary>
        /// A seat's state at a table, with seven fields; user_name uses the wstring pair here.
        /// </summary>
        public class P_MTT_Table_User_Change : hs_network.pk_encoder //( MTT 테이블 유저 변경 )
        {
            /// <summary>
            /// An int position sent first, before ranking.
            /// </summary>
            public int seat_idx;
            public int ranking;
            public string user_name;
            public string country_code;
            public long stack;
            /// <summary>
            /// A byte, so 0 to 255 entries are representable.
            /// </summary>
            public byte entry_no; //( 재진입 횟수 )
            public long bounty_prize;

            /// <summary>
            /// Gives the two string fields empty defaults.
            /// </summary>
            public P_MTT_Table_User_Change() //( MTT 테이블 유저 변경 )
            {
                _pk_type		= _e_packet_type.none;

                user_name = "";
                country_code = "";
            }
            
            /// <summary>
            /// Order is seat_idx, ranking, user_name, country_code, stack, entry_no, bounty_prize.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if( false == read_int( ref seat_idx, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref ranking, buf_, ref idx_ ) )
                return ( false );
                // Wide-string read, unlike user_name in P_SNG_Rank_Change.
                if( false == read_wstring( ref user_name, buf_, ref idx_ ) )
                return ( false );
                if( false == read_string( ref country_code, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref stack, buf_, ref idx_ ) )
                return ( false );
                if( false == read_byte( ref entry_no, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref bounty_prize, buf_, ref idx_ ) )
                return ( false );

                // Same trailing-index guard as the other readers.
                if( buf_.Length < idx_ )
                return ( false );
                    
                return ( true );
            }

     		/// <summary>
     		/// Writes in reader order, with entry_no as a single byte.
     		/// </summary>
     		public override bool WriteContent( System.Collections.ArrayList buffer )
            {
                if( false == write_int( buffer, seat_idx ) )
                return ( false );
                if( false == write_int( buffer, ranking ) )
                return ( false );
                if( false == write_wstring( buffer, user_name ) )
                return ( false );
                if( false == write_string( buffer, country_code ) )
                return ( false );
                if( false == write_long( buffer, stack ) )
                return ( false );
                if( false == write_byte( buffer, entry_no ) )
                return ( false );
                if( false == write_long( buffer, bounty_prize ) )
                return ( false );

                return ( true );
            }

            /// <summary>
            /// Compares all seven fields, starting with seat_idx.
            /// </summary>
            public bool is_same( ref P_MTT_Table_User_Change rh_, bool eable_list_ = false )
            {
                if( rh_ == null )
                {
                    return ( false );
                }

                if( seat_idx != rh_.seat_idx )
                { 
                    return ( false );
                }

                if( ranking != rh_.ranking )
                { 
                    return ( false );
                }

                if( user_name != rh_.user_name )
                { 
                    return ( false );
                }

                if( country_code != rh_.country_code )
                { 
                    return ( false );
                }

                if( stack != rh_.stack )
                { 
                    return ( false );
                }

                if( entry_no != rh_.entry_no )
                { 
                    return ( false );
                }

                if( bounty_prize != rh_.bounty_prize )
                { 
                    return ( false );
                }

                return ( true );
            }
        }

        /// <summary>
        /// A four-int table summary. min_stack and max_stack are ints here, while stack fields in
        /// the other classes are longs.
        /// </summary>
        public class P_MTT_Table_Change : hs_network.pk_encoder //( MTT 테이블 변경 )
        {
            public int table_no;
            /// <summary>
            /// int range tops out at 2,147,483,647, because write_int and read_int carry it.
            /// </summary>
            public int min_stack;
            public int max_stack;
            public int user_cnt;

            /// <summary>
            /// No strings, so only the type tag is set.
            /// </summary>
            public P_MTT_Table_Change() //( MTT 테이블 변경 )
            {
                _pk_type		= _e_packet_type.none;
            }
            
            /// <summary>
            /// Reads the four ints in declaration order.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if( false == read_int( ref table_no, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref min_stack, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref max_stack, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref user_cnt, buf_, ref idx_ ) )
                return ( false );

                // Same end-of-buffer guard as the other readers.
                if( buf_.Length < idx_ )
                return ( false );
                    
                return ( true );
            }

     		/// <summary>
     		/// Appends the four ints in reader order.
     		/// </summary>
     		public override bool WriteContent( System.Collections.ArrayList buffer )
            {
                if( false == write_int( buffer, table_no ) )
                return ( false );
                if( false == write_int( buffer, min_stack ) )
                return ( false );
                if( false == write_int( buffer, max_stack ) )
                return ( false );
                if( false == write_int( buffer, user_cnt ) )
                return ( false );

                return ( true );
            }

            /// <summary>
            /// Compares the four ints in wire order.
            /// </summary>
            public bool is_same( ref P_MTT_Table_Change rh_, bool eable_list_ = false )
            {
                if( rh_ == null )
                {
                    return ( false );
                }

                if( table_no != rh_.table_no )
                { 
                    return ( false );
                }

                if( min_stack != rh_.min_stack )
                { 
                    return ( false );
                }

                if( max_stack != rh_.max_stack )
                { 
                    return ( false );
                }

                if( user_cnt != rh_.user_cnt )
                { 
                    return ( false );
                }

                return ( true );
            }
        }

        public partial class P_MTT_Lobby_Detail_Update_Data : hs_network.pk_encoder //( MTT 로비 대회 세부 정보 갱신 )
        {
            /// <summary>
            /// The first of this class's fields on the wire, and every field below is read and
            /// written in declaration order.
            /// </summary>
            public int remain_user_cnt;
            public int join_user_cnt;
            public int curr_level; //( 현재 레벨 )
            public int blind_interval; //( 유지 시간 )
            /// <summary>
            /// Declared long but carried with read_time and write_time rather than the long
            /// helpers; the same holds for every other time field here.
            /// </summary>
            public long blind_up_time; //( 다음 레벨 갱신 시간 ) 
            public bool break_time_in_yn; //( 브레이크 타임 여부 ) 
            public long next_break_time_start; //( 다음 브레이크 시작 시간 ) 
            public long next_break_time_end; //( 다음 브레이크 끝 시간 ) 
            public int buyins; //( 바이인 횟수 )
            public int re_entrys; //( 재진입 횟수 )
            /// <summary>
            /// Typed with tour._e_state, which comes from the RALVEREL.tour namespace imported at
            /// the top, and sent as one byte.
            /// </summary>
            public tour._e_state state;
            public _e_lr_state lr_state;
            public long lr_end_time; //( 현재 레이트레지스트레이션 종료 )
            public long standby_end_time; //( 현재 대기시간 종료 )
            public int my_rank;
            public long my_stack;
            /// <summary>
            /// The spelling avgerage is the field name and must stay as is wherever it is used.
            /// </summary>
            public long avgerage;
            public long largest;
            public long smallest;
            public int curr_blind_sb;
            public int curr_blind_bb;
            public int curr_blind_ante;
            public int curr_blind_stop_time;
            public int next_blind_sb;
            public int next_blind_bb;
            public int next_blind_ante;
            public long total_prize_amount;
            public long total_bounty_amount;    //현재까지 보상 BB
            /// <summary>
            /// Sent through read_list and write_list. Neither method checks the list's length, so
            /// the count depends on whatever the sender put in.
            /// </summary>
            public List< lcs_base.P_Rank_Prize > top_3_prizes;
            public int next_rank;
            /// <summary>
            /// Serialized inline by its own ReadContent and WriteContent, with no list wrapper
            /// around it.
            /// </summary>
            public lcs_base.P_Rank_Prize next_rank_prize;
            public long start_time;
            public long time_start_reg;
            public long end_time;
            public bool authorized; //( 실행 상태 )
            public bool clubSng_autoCreate_yn;
            public _e_satellite_stage satellite_stage; //(클럽 새틀라이트 진행 단계)
            
          	public int satellite_next_tour_no; //(클럽 새틀라이트 1~3이면 다음 진행 대회 tournament_no)
            /// <summary>
            /// A list of lcs_base._s_open_tour_base, carried with read_list and write_list like
            /// top_3_prizes.
            /// </summary>
            public List< lcs_base._s_open_tour_base > target_tour; //(새틀라이트일때만 작동)
            public int multiday_day1_players; //(DAY1 진출 인원)
            public int multiday_day1_players_unique; //(DAY 1 진출 인원 중복 제거 계산)
            public bool pin_of_top; //탑 유저 프린팅 여부

            /// <summary>
            /// Allocates both lists and next_rank_prize because ReadContent and WriteContent call
            /// next_rank_prize's own methods directly. A null there would throw
            /// NullReferenceException instead of returning false.
            /// </summary>
            public P_MTT_Lobby_Detail_Update_Data() //( NewMTT 로비 대회 세부 정보 갱신 )
            {
                _pk_type        = _e_packet_type.none;

                this.top_3_prizes = new List<lcs_base.P_Rank_Prize>();
                this.next_rank_prize = new lcs_base.P_Rank_Prize();
                this.target_tour = new List<lcs_base._s_open_tour_base>();
            }

            
            /// <summary>
            /// Reads every field in declaration order, mixing ints, longs, time values, bools, enum
            /// bytes, two lists and one nested object. Each step advances idx_ for the next one.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if( false == read_int( ref remain_user_cnt, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref join_user_cnt, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref curr_level, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref blind_interval, buf_, ref idx_ ) )
                return ( false );
                // read_time rather than read_long; the writer pairs it with write_time.
                if( false == read_time( ref blind_up_time, buf_, ref idx_ ) )
                return ( false );
                if( false == read_bool( ref break_time_in_yn, buf_, ref idx_ ) )
                return ( false );
                if( false == read_time( ref next_break_time_start, buf_, ref idx_ ) )
                return ( false );
                if( false == read_time( ref next_break_time_end, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref buyins, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref re_entrys, buf_, ref idx_ ) )
                return ( false );
                // Enum read as a single byte; lr_state follows in the same way.
                if( false == read_byte( ref state, buf_, ref idx_ ) )
                return ( false );
                if( false == read_byte( ref lr_state, buf_, ref idx_ ) )
                return ( false );
                if( false == read_time( ref lr_end_time, buf_, ref idx_ ) )
                return ( false );
                if( false == read_time( ref standby_end_time, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref my_rank, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref my_stack, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref avgerage, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref largest, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref smallest, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref curr_blind_sb, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref curr_blind_bb, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref curr_blind_ante, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref curr_blind_stop_time, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref next_blind_sb, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref next_blind_bb, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref next_blind_ante, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref total_prize_amount, buf_, ref idx_ ) )
                return ( false );
                if( false == read_long( ref total_bounty_amount, buf_, ref idx_ ) )
                return ( false );
                // Reads the prize list into the field by ref, between total_bounty_amount and
                // next_rank.
                if( false == read_list< lcs_base.P_Rank_Prize >( ref top_3_prizes, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref next_rank, buf_, ref idx_ ) )
                return ( false );
                // Hands the shared buf_ and idx_ to the nested object, so it reads its fields from
                // the current position and leaves idx_ after them for start_time.
                if( false == next_rank_prize.ReadContent( buf_, ref idx_ ) )
                return ( false );
                if( false == read_time( ref start_time, buf_, ref idx_ ) )
                return ( false );
                if( false == read_time( ref time_start_reg, buf_, ref idx_ ) )
                return ( false );
                if( false == read_time( ref end_time, buf_, ref idx_ ) )
                return ( false );
                if( false == read_bool( ref authorized, buf_, ref idx_ ) )
                return ( false );
                if( false == read_bool( ref clubSng_autoCreate_yn, buf_, ref idx_ ) )
                return ( false );
                // A one-byte enum, followed by the int for satellite_next_tour_no.
                if( false == read_byte( ref satellite_stage, buf_, ref idx_ ) ) 
                return ( false );
                if( false == read_int( ref satellite_next_tour_no, buf_, ref idx_ ) ) 
                return ( false );
                // The second list, read after satellite_next_tour_no and before the two multiday
                // counts.
                if( false == read_list<lcs_base._s_open_tour_base>( ref target_tour, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref multiday_day1_players, buf_, ref idx_ ) )
                return ( false );
                if( false == read_int( ref multiday_day1_players_unique, buf_, ref idx_ ) )
                return ( false );
                if( false == read_bool( ref pin_of_top, buf_, ref idx_ ) )
                return ( false );

                // Checked only once, after the nested object and both lists have been read.
                if( buf_.Length < idx_ )
                return ( false );
                    
                return ( true );
            }

     		/// <summary>
     		/// Writes every field in the same order ReadContent reads them. A change here must be
     		/// made in both methods, and in any sender or receiver that reads these bytes.
     		/// </summary>
     		public override bool WriteContent( System.Collections.ArrayList buffer )
            {
                if( false == write_int( buffer, remain_user_cnt ) )
                return ( false );
                if( false == write_int( buffer, join_user_cnt ) )
                return ( false );
                if( false == write_int( buffer, curr_level ) )
                return ( false );
                if( false == write_int( buffer, blind_interval ) )
                return ( false );
                if( false == write_time( buffer, blind_up_time ) )
                return ( false );
                if( false == write_bool( buffer, break_time_in_yn ) )
                return ( false );
                if( false == write_time( buffer, next_break_time_start ) )
                return ( false );
                if( false == write_time( buffer, next_break_time_end ) )
                return ( false );
                if( false == write_int( buffer, buyins ) )
                return ( false );
                if( false == write_int( buffer, re_entrys ) )
                return ( false );
                // Both enums are cast to byte, so only the low eight bits of each value go on the
                // wire.
                if( false == write_byte( buffer, (byte)state ) )
                return ( false );
                if( false == write_byte( buffer, (byte)lr_state ) )
                return ( false );
                if( false == write_time( buffer, lr_end_time ) )
                return ( false );
                if( false == write_time( buffer, standby_end_time ) )
                return ( false );
                if( false == write_int( buffer, my_rank ) )
                return ( false );
                if( false == write_long( buffer, my_stack ) )
                return ( false );
                if( false == write_long( buffer, avgerage ) )
                return ( false );
                if( false == write_long( buffer, largest ) )
                return ( false );
                if( false == write_long( buffer, smallest ) )
                return ( false );
                if( false == write_int( buffer, curr_blind_sb ) )
                return ( false );
                if( false == write_int( buffer, curr_blind_bb ) )
                return ( false );
                if( false == write_int( buffer, curr_blind_ante ) )
                return ( false );
                if( false == write_int( buffer, curr_blind_stop_time ) )
                return ( false );
                if( false == write_int( buffer, next_blind_sb ) )
                return ( false );
                if( false == write_int( buffer, next_blind_bb ) )
                return ( false );
                if( false == write_int( buffer, next_blind_ante ) )
                return ( false );
                if( false == write_long( buffer, total_prize_amount ) )
                return ( false );
                if( false == write_long( buffer, total_bounty_amount ) )
                return ( false );
                // Writes the prize list at the same position that read_list expects it.
                if( false == write_list< lcs_base.P_Rank_Prize >( buffer, top_3_prizes ) )
                return ( false );
                if( false == write_int( buffer, next_rank ) )
                return ( false );
                // The nested prize object appends its own fields straight into buffer.
                if( false == next_rank_prize.WriteContent( buffer ) )
                return ( false );
                if( false == write_time( buffer, start_time ) )
                return ( false );
                if( false == write_time( buffer, time_start_reg ) )
                return ( false );
                if( false == write_time( buffer, end_time ) )
                return ( false );
                if( false == write_bool( buffer, authorized ) )
                return ( false );
                if( false == write_bool( buffer, clubSng_autoCreate_yn ) )
                return ( false );
                if( false == write_byte( buffer, (byte)satellite_stage ) )
                return ( false );
                if( false == write_int( buffer, satellite_next_tour_no ) )
                return ( false );
                // Writes target_tour with write_list, matching the read_list call in ReadContent.
                if( false == write_list<lcs_base._s_open_tour_base>( buffer, target_tour ) )
                return ( false );
                if( false == write_int( buffer, multiday_day1_players ) )
                return ( false );
                if( false == write_int( buffer, multiday_day1_players_unique ) )
                return ( false );
                // pin_of_top is the last field, and true is returned only after every writer has
                // succeeded.
                if( false == write_bool( buffer, pin_of_top ) )
                    return ( false );

                    return ( true );
            }
        }

    }
}
