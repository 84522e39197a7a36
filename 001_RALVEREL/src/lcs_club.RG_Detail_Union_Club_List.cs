/*
 * Defines request, response and info packet classes nested in lcs_club, all deriving from
 * hs_network.pk_encoder, for a table's detail view (start, live update, end, wait-list add and
 * cancel) and for club union lists and applicant approval. The constructors shown tag each packet
 * with its kind (req, res or info) and bind its id through set. WriteContent appends the fields to
 * an ArrayList in a fixed order, and ReadContent reads them back in that same order from a byte
 * array, advancing one index passed by ref from field to field. A failed read or write stops at
 * that field and returns false. is_same compares scalar fields only.
 */
namespace RALVEREL
{
	public partial class lcs_club
	{
		public partial class P_Club_RG_Detail_Start_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// Reads err_cd, club_no, table_no and private_yn in that order, with each call
			/// advancing idx_. This order must match WriteContent below and the peer's layout, or
			/// every later field is taken from the wrong offset.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref club_no,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref table_no,buf_,ref  idx_) == false) return false;
				if(read_bool(ref private_yn,buf_,ref  idx_) == false) return false;
				// After all reads, succeeds only while idx_ has not run past the buffer end. With
				// a 10-byte buf_, an idx_ of 10 passes and 11 fails. Bytes left after idx_ do not
				// cause a failure.
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				// err_cd is an enum and is written as its int value. ReadContent turns it back
				// into the enum through read_int<RALVEREL.ls._e_err_t>.
				if(write_int(buffer,(int)err_cd) == false) return false;
				if(write_int(buffer,club_no) == false) return false;
				if(write_int(buffer,table_no) == false) return false;
				if(write_bool(buffer,private_yn) == false) return false;
				return true;
			}
			/// <summary>
			/// Field-by-field equality of the four values read above. A null rh_ counts as unequal,
			/// and eable_list_ does not change the result.
			/// </summary>
			public bool is_same(ref P_Club_RG_Detail_Start_RES rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(err_cd != rh_.err_cd) return false;
				if(club_no != rh_.club_no) return false;
				if(table_no != rh_.table_no) return false;
				if(private_yn != rh_.private_yn) return false;
				return true;
			}
		}
		/// <summary>
		/// Info-kind packet holding a table's seat markers, wait-list state, registration state and
		/// a list of lcs._s_table_view_user_data entries. Because its type is info rather than req
		/// or res, it is not one half of a request/response pair.
		/// </summary>
		public class P_Club_RG_Detail_Update_INFO : hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;
			public int table_no = 0;
			/// <summary>
			/// The three seat fields are sbyte and go through read_sbyte/write_sbyte rather than
			/// the int calls. Changing their type changes the wire layout, so the peer would have
			/// to change with it.
			/// </summary>
			public sbyte dealer_seat = 0;
			public sbyte sb_seat = 0;
			public sbyte bb_seat = 0;
			public bool wait_list_on = false;
			public int wait_user_cnt = 0;
			public bool is_reg = false;
			public int reg_order_num = 0;
			/// <summary>
			/// Written and read last, after every scalar. is_same does not look at it.
			/// </summary>
			public System.Collections.Generic.List<lcs._s_table_view_user_data> list = new System.Collections.Generic.List<lcs._s_table_view_user_data>();
			/// <summary>
			/// Marks the packet as info and binds its id with set. list is assigned a fresh empty
			/// List again here, so a new instance serializes an empty list until entries are added.
			/// </summary>
			public P_Club_RG_Detail_Update_INFO() { _pk_type = hs_network._e_packet_type.info; this.set(lcs_club.Club_RG_Detail_Update_INFO);list = new System.Collections.Generic.List<lcs._s_table_view_user_data>(); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				// Read order is err_cd, table_no, the three seats, wait_list_on, wait_user_cnt,
				// is_reg, reg_order_num, then list. WriteContent below keeps the same sequence.
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref table_no,buf_,ref  idx_) == false) return false;
				if(read_sbyte<sbyte>(ref dealer_seat,buf_,ref  idx_) == false) return false;
				if(read_sbyte<sbyte>(ref sb_seat,buf_,ref  idx_) == false) return false;
				if(read_sbyte<sbyte>(ref bb_seat,buf_,ref  idx_) == false) return false;
				if(read_bool(ref wait_list_on,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref wait_user_cnt,buf_,ref  idx_) == false) return false;
				if(read_bool(ref is_reg,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref reg_order_num,buf_,ref  idx_) == false) return false;
				// read_list fills the list passed by ref and advances idx_ past it. A failure
				// inside the list fails the whole read, even though the scalars are already set.
				if(read_list<lcs._s_table_view_user_data>(ref list,buf_,ref  idx_) == false) return false;
				// Same end check as the other readers: idx_ may equal buf_.Length but not exceed
				// it.
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				// The enum is cast to int so that it mirrors the read_int<RALVEREL.ls._e_err_t>
				// call in ReadContent.
				if(write_int(buffer,(int)err_cd) == false) return false;
				if(write_int(buffer,table_no) == false) return false;
				if(write_sbyte(buffer,dealer_seat) == false) return false;
				if(write_sbyte(buffer,sb_seat) == false) return false;
				if(write_sbyte(buffer,bb_seat) == false) return false;
				if(write_bool(buffer,wait_list_on) == false) return false;
				if(write_int(buffer,wait_user_cnt) == false) return false;
				if(write_bool(buffer,is_reg) == false) return false;
				if(write_int(buffer,reg_order_num) == false) return false;
				if(write_list<lcs._s_table_view_user_data>(buffer,list) == false) return false;
				return true;
			}
			/// <summary>
			/// Compares the nine scalar fields only. Two packets that differ just in list entries
			/// compare equal, and eable_list_ is not consulted.
			/// </summary>
			public bool is_same(ref P_Club_RG_Detail_Update_INFO rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(err_cd != rh_.err_cd) return false;
				if(table_no != rh_.table_no) return false;
				if(dealer_seat != rh_.dealer_seat) return false;
				if(sb_seat != rh_.sb_seat) return false;
				if(bb_seat != rh_.bb_seat) return false;
				if(wait_list_on != rh_.wait_list_on) return false;
				if(wait_user_cnt != rh_.wait_user_cnt) return false;
				if(is_reg != rh_.is_reg) return false;
				if(reg_order_num != rh_.reg_order_num) return false;
				return true;
			}
		}
		/// <summary>
		/// Request with no payload. Its type and id alone carry the message.
		/// </summary>
		public class P_Club_RG_Detail_End_REQ : hs_network.pk_encoder
		{
			public P_Club_RG_Detail_End_REQ() { _pk_type = hs_network._e_packet_type.req; this.set(lcs_club.Club_RG_Detail_End_REQ); }
			/// <summary>
			/// There is nothing to read, so this returns true and leaves idx_ unchanged. The
			/// buffer-length check made by the other readers is not made here.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				return true;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				// Appends nothing to buffer, so the body is empty.
				return true;
			}
			/// <summary>
			/// With no fields to compare, this returns true for any rh_, including null.
			/// </summary>
			public bool is_same(ref P_Club_RG_Detail_End_REQ rh_, bool eable_list_ = false){
				return true;
			}
		}
		/// <summary>
		/// Response carrying only err_cd.
		/// </summary>
		public class P_Club_RG_Detail_End_RES : hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;
			public P_Club_RG_Detail_End_RES() { _pk_type = hs_network._e_packet_type.res; this.set(lcs_club.Club_RG_Detail_End_RES); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				// Reads the single enum field and then applies the usual end-of-buffer check.
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,(int)err_cd) == false) return false;
				return true;
			}
			/// <summary>
			/// A null rh_ is unequal; otherwise the result depends on err_cd alone.
			/// </summary>
			public bool is_same(ref P_Club_RG_Detail_End_RES rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(err_cd != rh_.err_cd) return false;
				return true;
			}
		}
		/// <summary>
		/// Request naming a table and a club. table_no comes before club_no on the wire, which is
		/// the reverse of the order in P_Club_RG_Detail_Start_RES.
		/// </summary>
		public class P_Club_RG_Detail_Wait_List_Add_REQ : hs_network.pk_encoder
		{
			public int table_no = 0;
			public int club_no = 0;
			public P_Club_RG_Detail_Wait_List_Add_REQ() { _pk_type = hs_network._e_packet_type.req; this.set(lcs_club.Club_RG_Detail_Wait_List_Add_REQ); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				// Both values are plain ints with no range check here, so zero or negative numbers
				// pass through unchanged.
				if(read_int<int>(ref table_no,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref club_no,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,table_no) == false) return false;
				if(write_int(buffer,club_no) == false) return false;
				return true;
			}
			public bool is_same(ref P_Club_RG_Detail_Wait_List_Add_REQ rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(table_no != rh_.table_no) return false;
				if(club_no != rh_.club_no) return false;
				return true;
			}
		}
		/// <summary>
		/// Response with err_cd first, then table_no, club_no and reg_order_num as ints, then
		/// balance and min_buyin as longs.
		/// </summary>
		public class P_Club_RG_Detail_Wait_List_Add_RES : hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;
			public int table_no = 0;
			public int club_no = 0;
			public int reg_order_num = 0;
			/// <summary>
			/// balance and min_buyin are long and use read_long/write_long. Narrowing either to int
			/// would shift every later offset and break agreement with the peer.
			/// </summary>
			public long balance = 0;
			public long min_buyin = 0;
			public P_Club_RG_Detail_Wait_List_Add_RES() { _pk_type = hs_network._e_packet_type.res; this.set(lcs_club.Club_RG_Detail_Wait_List_Add_RES); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref table_no,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref club_no,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref reg_order_num,buf_,ref  idx_) == false) return false;
				// The two long reads come after all the int reads. Inserting a field between them
				// changes what the peer must expect.
				if(read_long(ref balance,buf_,ref  idx_) == false) return false;
				if(read_long(ref min_buyin,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,(int)err_cd) == false) return false;
				if(write_int(buffer,table_no) == false) return false;
				if(write_int(buffer,club_no) == false) return false;
				if(write_int(buffer,reg_order_num) == false) return false;
				if(write_long(buffer,balance) == false) return false;
				if(write_long(buffer,min_buyin) == false) return false;
				return true;
			}
			/// <summary>
			/// Compares all six fields, each one a scalar.
			/// </summary>
			public bool is_same(ref P_Club_RG_Detail_Wait_List_Add_RES rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(err_cd != rh_.err_cd) return false;
				if(table_no != rh_.table_no) return false;
				if(club_no != rh_.club_no) return false;
				if(reg_order_num != rh_.reg_order_num) return false;
				if(balance != rh_.balance) return false;
				if(min_buyin != rh_.min_buyin) return false;
				return true;
			}
		}
		/// <summary>
		/// Request carrying only table_no.
		/// </summary>
		public class P_Club_RG_Detail_Wait_List_Cancel_REQ : hs_network.pk_encoder
		{
			public int table_no = 0;
			public P_Club_RG_Detail_Wait_List_Cancel_REQ() { _pk_type = hs_network._e_packet_type.req; this.set(lcs_club.Club_RG_Detail_Wait_List_Cancel_REQ); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				if(read_int<int>(ref table_no,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,table_no) == false) return false;
				return true;
			}
			public bool is_same(ref P_Club_RG_Detail_Wait_List_Cancel_REQ rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(table_no != rh_.table_no) return false;
				return true;
			}
		}
		/// <summary>
		/// Response with err_cd, table_no, wait_list_on and wait_user_cnt. The last two have the
		/// same names and types as in P_Club_RG_Detail_Update_INFO.
		/// </summary>
		public class P_Club_RG_Detail_Wait_List_Cancel_RES : hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;
			public int table_no = 0;
			public bool wait_list_on = false;
			public int wait_user_cnt = 0;
			public P_Club_RG_Detail_Wait_List_Cancel_RES() { _pk_type = hs_network._e_packet_type.res; this.set(lcs_club.Club_RG_Detail_Wait_List_Cancel_RES); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref table_no,buf_,ref  idx_) == false) return false;
				// wait_list_on is read as a bool between two ints, and WriteContent keeps that
				// position.
				if(read_bool(ref wait_list_on,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref wait_user_cnt,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,(int)err_cd) == false) return false;
				if(write_int(buffer,table_no) == false) return false;
				if(write_bool(buffer,wait_list_on) == false) return false;
				if(write_int(buffer,wait_user_cnt) == false) return false;
				return true;
			}
			public bool is_same(ref P_Club_RG_Detail_Wait_List_Cancel_RES rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(err_cd != rh_.err_cd) return false;
				if(table_no != rh_.table_no) return false;
				if(wait_list_on != rh_.wait_list_on) return false;
				if(wait_user_cnt != rh_.wait_user_cnt) return false;
				return true;
			}
		}
		/// <summary>
		/// Paged request: club_no, then s_idx and page_size. Nothing here checks the paging values,
		/// so a zero page_size is serialized as is.
		/// </summary>
		public class P_Club_Union_Applicant_REQ : hs_network.pk_encoder
		{
			public int club_no = 0;
			public int s_idx = 0;
			public int page_size = 0;
			public P_Club_Union_Applicant_REQ() { _pk_type = hs_network._e_packet_type.req; this.set(lcs_club.Club_Union_Applicant_REQ); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				if(read_int<int>(ref club_no,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref s_idx,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref page_size,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,club_no) == false) return false;
				if(write_int(buffer,s_idx) == false) return false;
				if(write_int(buffer,page_size) == false) return false;
				return true;
			}
			public bool is_same(ref P_Club_Union_Applicant_REQ rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(club_no != rh_.club_no) return false;
				if(s_idx != rh_.s_idx) return false;
				if(page_size != rh_.page_size) return false;
				return true;
			}
		}
		/// <summary>
		/// Paged response. It carries the request's three fields after err_cd, followed by
		/// total_cnt and a datas list of lcs.P_Union_Applicant_Club.
		/// </summary>
		public class P_Club_Union_Applicant_RES : hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;
			public int club_no = 0;
			public int s_idx = 0;
			public int page_size = 0;
			public int total_cnt = 0;
			/// <summary>
			/// Replaced by a new empty list in the constructor. read_list then fills it through the
			/// ref parameter.
			/// </summary>
			public System.Collections.Generic.List<lcs.P_Union_Applicant_Club> datas = new System.Collections.Generic.List<lcs.P_Union_Applicant_Club>();
			public P_Club_Union_Applicant_RES() { _pk_type = hs_network._e_packet_type.res; this.set(lcs_club.Club_Union_Applicant_RES);datas = new System.Collections.Generic.List<lcs.P_Union_Applicant_Club>(); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref club_no,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref s_idx,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref page_size,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref total_cnt,buf_,ref  idx_) == false) return false;
				// datas is read last, after total_cnt. The count of entries actually received can
				// differ from total_cnt, because nothing here links the two.
				if(read_list<lcs.P_Union_Applicant_Club>(ref datas,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,(int)err_cd) == false) return false;
				if(write_int(buffer,club_no) == false) return false;
				if(write_int(buffer,s_idx) == false) return false;
				if(write_int(buffer,page_size) == false) return false;
				if(write_int(buffer,total_cnt) == false) return false;
				if(write_list<lcs.P_Union_Applicant_Club>(buffer,datas) == false) return false;
				return true;
			}
			/// <summary>
			/// Leaves out datas. Two pages with the same header values but different entries
			/// compare equal.
			/// </summary>
			public bool is_same(ref P_Club_Union_Applicant_RES rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(err_cd != rh_.err_cd) return false;
				if(club_no != rh_.club_no) return false;
				if(s_idx != rh_.s_idx) return false;
				if(page_size != rh_.page_size) return false;
				if(total_cnt != rh_.total_cnt) return false;
				return true;
			}
		}
		/// <summary>
		/// Request with two club numbers followed by one bool, is_approve, which is written as a
		/// bool after the ints.
		/// </summary>
		public class P_Club_Union_Applicant_Approve_REQ : hs_network.pk_encoder
		{
			public int club_no = 0;
			public int target_club_no = 0;
			public bool is_approve = false;
			public P_Club_Union_Applicant_Approve_REQ() { _pk_type = hs_network._e_packet_type.req; this.set(lcs_club.Club_Union_Applicant_Approve_REQ); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				if(read_int<int>(ref club_no,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref target_club_no,buf_,ref  idx_) == false) return false;
				if(read_bool(ref is_approve,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,club_no) == false) return false;
				if(write_int(buffer,target_club_no) == false) return false;
				if(write_bool(buffer,is_approve) == false) return false;
				return true;
			}
			public bool is_same(ref P_Club_Union_Applicant_Approve_REQ rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(club_no != rh_.club_no) return false;
				if(target_club_no != rh_.target_club_no) return false;
				if(is_approve != rh_.is_approve) return false;
				return true;
			}
		}
		/// <summary>
		/// Response with err_cd first, then the same three fields, in the same order, as
		/// P_Club_Union_Applicant_Approve_REQ.
		/// </summary>
		public class P_Club_Union_Applicant_Approve_RES : hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;
			public int club_no = 0;
			public int target_club_no = 0;
			public bool is_approve = false;
			public P_Club_Union_Applicant_Approve_RES() { _pk_type = hs_network._e_packet_type.res; this.set(lcs_club.Club_Union_Applicant_Approve_RES); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref club_no,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref target_club_no,buf_,ref  idx_) == false) return false;
				if(read_bool(ref is_approve,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,(int)err_cd) == false) return false;
				if(write_int(buffer,club_no) == false) return false;
				if(write_int(buffer,target_club_no) == false) return false;
				if(write_bool(buffer,is_approve) == false) return false;
				return true;
			}
			/// <summary>
			/// All four fields are compared, with null rh_ treated as unequal.
			/// </summary>
			public bool is_same(ref P_Club_Union_Applicant_Approve_RES rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(err_cd != rh_.err_cd) return false;
				if(club_no != rh_.club_no) return false;
				if(target_club_no != rh_.target_club_no) return false;
				if(is_approve != rh_.is_approve) return false;
				return true;
			}
		}
		/// <summary>
		/// Request with club_no and an include_my_club flag. The flag follows the int on the wire.
		/// </summary>
		public class P_Club_Union_Select_Box_Club_REQ : hs_network.pk_encoder
		{
			public int club_no = 0;
			public bool include_my_club = false;
			public P_Club_Union_Select_Box_Club_REQ() { _pk_type = hs_network._e_packet_type.req; this.set(lcs_club.Club_Union_Select_Box_Club_REQ); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				if(read_int<int>(ref club_no,buf_,ref  idx_) == false) return false;
				if(read_bool(ref include_my_club,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,club_no) == false) return false;
				if(write_bool(buffer,include_my_club) == false) return false;
				return true;
			}
			public bool is_same(ref P_Club_Union_Select_Box_Club_REQ rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(club_no != rh_.club_no) return false;
				if(include_my_club != rh_.include_my_club) return false;
				return true;
			}
		}
		/// <summary>
		/// Response with err_cd, club_no and a datas list of lcs.P_Select_Box_Club entries. It has
		/// no paging fields.
		/// </summary>
		public class P_Club_Union_Select_Box_Club_RES : hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;
			public int club_no = 0;
			public System.Collections.Generic.List<lcs.P_Select_Box_Club> datas = new System.Collections.Generic.List<lcs.P_Select_Box_Club>();
			public P_Club_Union_Select_Box_Club_RES() { _pk_type = hs_network._e_packet_type.res; this.set(lcs_club.Club_Union_Select_Box_Club_RES);datas = new System.Collections.Generic.List<lcs.P_Select_Box_Club>(); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref club_no,buf_,ref  idx_) == false) return false;
				// The list is the final field; a failure inside read_list returns false before the
				// end check runs.
				if(read_list<lcs.P_Select_Box_Club>(ref datas,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,(int)err_cd) == false) return false;
				if(write_int(buffer,club_no) == false) return false;
				if(write_list<lcs.P_Select_Box_Club>(buffer,datas) == false) return false;
				return true;
			}
			/// <summary>
			/// Compares err_cd and club_no only. The datas entries are not compared.
			/// </summary>
			public bool is_same(ref P_Club_Union_Select_Box_Club_RES rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(err_cd != rh_.err_cd) return false;
				if(club_no != rh_.club_no) return false;
				return true;
			}
		}
		/// <summary>
		/// Same wire layout as P_Club_Union_Applicant_REQ (club_no, s_idx, page_size) but under a
		/// different packet id set in its constructor.
		/// </summary>
		public class P_Club_Union_Club_List_REQ : hs_network.pk_encoder
		{
			public int club_no = 0;
			public int s_idx = 0;
			public int page_size = 0;
			public P_Club_Union_Club_List_REQ() { _pk_type = hs_network._e_packet_type.req; this.set(lcs_club.Club_Union_Club_List_REQ); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				if(read_int<int>(ref club_no,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref s_idx,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref page_size,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,club_no) == false) return false;
				if(write_int(buffer,s_idx) == false) return false;
				if(write_int(buffer,page_size) == false) return false;
				return true;
			}
			public bool is_same(ref P_Club_Union_Club_List_REQ rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(club_no != rh_.club_no) return false;
				if(s_idx != rh_.s_idx) return false;
				if(page_size != rh_.page_size) return false;
				return true;
			}
		}
		/// <summary>
		/// Paged response like P_Club_Union_Applicant_RES. It adds an is_master_club flag and
		/// carries lcs._s_union_club_data entries.
		/// </summary>
		public class P_Club_Union_Club_List_RES : hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;
			public int club_no = 0;
			public int s_idx = 0;
			public int page_size = 0;
			public int total_cnt = 0;
			public bool is_master_club = false;
			public System.Collections.Generic.List<lcs._s_union_club_data> datas = new System.Collections.Generic.List<lcs._s_union_club_data>();
			public P_Club_Union_Club_List_RES() { _pk_type = hs_network._e_packet_type.res; this.set(lcs_club.Club_Union_Club_List_RES);datas = new System.Collections.Generic.List<lcs._s_union_club_data>(); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				if(read_int<RALVEREL.ls._e_err_t>(ref err_cd,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref club_no,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref s_idx,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref page_size,buf_,ref  idx_) == false) return false;
				if(read_int<int>(ref total_cnt,buf_,ref  idx_) == false) return false;
				// is_master_club sits between total_cnt and datas. Both sides must place this bool
				// at the same point for the list to be read from the right offset.
				if(read_bool(ref is_master_club,buf_,ref  idx_) == false) return false;
				if(read_list<lcs._s_union_club_data>(ref datas,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,(int)err_cd) == false) return false;
				if(write_int(buffer,club_no) == false) return false;
				if(write_int(buffer,s_idx) == false) return false;
				if(write_int(buffer,page_size) == false) return false;
				if(write_int(buffer,total_cnt) == false) return false;
				if(write_bool(buffer,is_master_club) == false) return false;
				if(write_list<lcs._s_union_club_data>(buffer,datas) == false) return false;
				return true;
			}
			/// <summary>
			/// Compares the six scalars and skips datas. eable_list_ has no effect.
			/// </summary>
			public bool is_same(ref P_Club_Union_Club_List_RES rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(err_cd != rh_.err_cd) return false;
				if(club_no != rh_.club_no) return false;
				if(s_idx != rh_.s_idx) return false;
				if(page_size != rh_.page_size) return false;
				if(total_cnt != rh_.total_cnt) return false;
				if(is_master_club != rh_.is_master_club) return false;
				return true;
			}
		}
		/// <summary>
		/// Request with only club_no and no s_idx or page_size. This is the unpaged counterpart of
		/// P_Club_Union_Club_List_REQ.
		/// </summary>
		public class P_Club_Union_Club_List_All_REQ : hs_network.pk_encoder
		{
			public int club_no = 0;
			public P_Club_Union_Club_List_All_REQ() { _pk_type = hs_network._e_packet_type.req; this.set(lcs_club.Club_Union_Club_List_All_REQ); }
			public override bool ReadContent(byte[] buf_,ref  int idx_) {
				// Reads one int and applies the usual end-of-buffer check.
				if(read_int<int>(ref club_no,buf_,ref  idx_) == false) return false;
				if(buf_.Length >= idx_) return true;
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer){
				if(write_int(buffer,club_no) == false) return false;
				return true;
			}
			public bool is_same(ref P_Club_Union_Club_List_All_REQ rh_, bool eable_list_ = false){
				if(rh_ == null) return false;
				if(club_no != rh_.club_no) return false;
				return true;
			}
		}
	}
}
