/*
 * Defines the wire messages for shop purchases, subscriptions and club memberships as packet
 * classes nested in lcs_shop. Each class is tied to a type id built from group 95 and its own
 * sub-number. Every constructor sets the packet kind and id. WriteContent then appends the public
 * fields to an ArrayList in one fixed order, and ReadContent consumes them from a byte array at a
 * shared ref index in that same order. is_same compares two instances field by field. Apart from
 * the static ids, the code here shares nothing between instances, and it enforces no order between
 * requests.
 */
using hs_network;

namespace RALVEREL {
/// <summary>
/// Serves only as a container. The uint fields below are the type ids and each nested P_ class is
/// one message, so callers reach them as lcs_shop.P_... and lcs_shop.Name.
/// </summary>
public class lcs_shop{	// proto:Lcs_Shop
	/// <summary>
	/// Each id is computed once, during type initialization, from group 95 and a sub-number.
	/// Requests and responses are paired, with each _RES sub-number one above its _REQ, such as
	/// 1001 and 1002 here. The fields are static but not readonly, so assigning one would change
	/// the id that every later constructor passes to base.set.
	/// </summary>
	public static uint Purchase_Subscription_Before_REQ	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Purchase_Subscription_Before_REQ*/1001);
	public static uint Purchase_Subscription_Before_RES	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Purchase_Subscription_Before_RES*/1002);
	public static uint Purchase_Subscription_Step1_REQ	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Purchase_Subscription_Step1_REQ*/1003);
	public static uint Purchase_Subscription_Step1_RES	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Purchase_Subscription_Step1_RES*/1004);
	public static uint Purchase_Subscription_StepReset_REQ	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Purchase_Subscription_StepReset_REQ*/1005);
	public static uint Purchase_Subscription_StepReset_RES	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Purchase_Subscription_StepReset_RES*/1006);
	/// <summary>
	/// The sub-numbers jump between blocks (1011, 1111, 1121, 2001, 2011, 2021, 2101, 3001...), and
	/// only the listed values are declared. Reusing a sub-number would hand PTYPE_DECLARE the same
	/// pair as an existing message.
	/// </summary>
	public static uint Purchase_Before_REQ	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Purchase_Before_REQ*/1011);
	public static uint Purchase_Before_RES	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Purchase_Before_RES*/1012);
	public static uint Purchase_AOS_REQ	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Purchase_AOS_REQ*/1111);
	public static uint Purchase_AOS_RES	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Purchase_AOS_RES*/1112);
	public static uint AOS_Purchase_Subscription_REQ	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*AOS_Purchase_Subscription_REQ*/1121);
	public static uint AOS_Purchase_Subscription_RES	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*AOS_Purchase_Subscription_RES*/1122);
	public static uint IOS_Purchase_REQ	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*IOS_Purchase_REQ*/2001);
	public static uint IOS_Purchase_RES	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*IOS_Purchase_RES*/2002);
	public static uint IOS_Purchase_Subscription_REQ	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*IOS_Purchase_Subscription_REQ*/2011);
	public static uint IOS_Purchase_Subscription_RES	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*IOS_Purchase_Subscription_RES*/2012);
	public static uint IOS_Subscription_Renew_REQ	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*IOS_Subscription_Renew_REQ*/2021);
	public static uint IOS_Subscription_Renew_RES	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*IOS_Subscription_Renew_RES*/2022);
	/// <summary>
	/// This is the one id without a REQ/RES partner, and its class below marks itself as an info
	/// packet rather than a request or a response.
	/// </summary>
	public static uint Xsolla_Purchase_INFO	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Xsolla_Purchase_INFO*/2101);
	/// <summary>
	/// The club membership ids form their own 3000 block, again paired as request and response one
	/// apart: 3001/3002, 3011/3012 and 3021/3022.
	/// </summary>
	public static uint Club_Membership_Info_REQ	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Club_Membership_Info_REQ*/3001);
	public static uint Club_Membership_Info_RES	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Club_Membership_Info_RES*/3002);
	public static uint Club_Membership_Purchase_Step1_REQ	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Club_Membership_Purchase_Step1_REQ*/3011);
	public static uint Club_Membership_Purchase_Step1_RES	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Club_Membership_Purchase_Step1_RES*/3012);
	public static uint Club_Membership_Purchase_REQ	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Club_Membership_Purchase_REQ*/3021);
	public static uint Club_Membership_Purchase_RES	= Macro.PTYPE_DECLARE(/*Lcs_Shop*/95, /*Club_Membership_Purchase_RES*/3022);

	// Lcs_Shop.Purchase_Subscription_Before_REQ
	// Purchase_Subscription_Before_REQ	= Macro.PTYPE_DECLARE(95, 1001),
	public class P_Purchase_Subscription_Before_REQ : hs_network.pk_encoder
	{
		/// <summary>
		/// Marks the packet as a request and hands its type id to the base encoder. Every
		/// constructor in this file performs the same two steps, each with its own kind and id.
		/// </summary>
		public P_Purchase_Subscription_Before_REQ()
		{
			this._pk_type = hs_network._e_packet_type.req;
			base.set(lcs_shop.Purchase_Subscription_Before_REQ);
		}

		/// <summary>
		/// There are no body fields, so reading consumes nothing, leaves idx_ unchanged and
		/// succeeds on any buffer. The message is told apart from others by its type id alone.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			return true;
		}
		/// <summary>
		/// Appends nothing to buffer and always reports success, which matches the empty read
		/// above.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			return r_;
		}

		/// <summary>
		/// With no fields to compare, this returns true for any argument, null included, while
		/// every other is_same here returns false for null.
		/// </summary>
		public bool is_same(ref P_Purchase_Subscription_Before_REQ rh_, bool eable_list_=false)
		{
			return true;
		}


	}	// Class : P_Purchase_Subscription_Before_REQ

	// Lcs_Shop.Purchase_Subscription_Before_RES
	// Purchase_Subscription_Before_RES	= Macro.PTYPE_DECLARE(95, 1002),
	public class P_Purchase_Subscription_Before_RES : hs_network.pk_encoder
	{
		/// <summary>
		/// The error code goes through the int helpers via an (int) cast. The other enum in this
		/// class, membership, goes through the byte helpers instead.
		/// </summary>
		public RALVEREL.ls._e_err_t err_cd;
		public string product_id;
		/// <summary>
		/// Written with write_byte after a (byte) cast, so in an unchecked context only the low 8
		/// bits of the value are sent; a value of 261 would go out as 5.
		/// </summary>
		public _e_user_membership membership;
		/// <summary>
		/// This long and auto_resume_dt_at_paused use read_time and write_time rather than
		/// read_long and write_long. Their encoding is therefore the time helpers' and not
		/// necessarily that of a plain long.
		/// </summary>
		public long membership_expire;
		public bool is_paused;
		public long auto_resume_dt_at_paused;
		public string sbsc_purchased_token;
		/// <summary>
		/// The five bools from here on are identified only by position. Reordering these
		/// declarations is harmless, but swapping two read or write lines would silently exchange
		/// the flags' values.
		/// </summary>
		public bool is_unable_pruchase;
		public bool is_braintree_of_psp;
		public bool is_xsolla_of_sbsc;
		public bool is_down_reserve;
		public bool can_no_more_up_down_for_pc;

		/// <summary>
		/// Both strings start as empty rather than null, so a new instance has a value for every
		/// string field. The enum fields start at 0, the longs at 0 and the bools at false.
		/// </summary>
		public P_Purchase_Subscription_Before_RES()
		{
			this._pk_type = hs_network._e_packet_type.res;
			base.set(lcs_shop.Purchase_Subscription_Before_RES);
			this.product_id = "";
			this.sbsc_purchased_token = "";
		}

		/// <summary>
		/// Each helper reads one field at idx_ and advances it. The first helper that returns false
		/// ends the read with false. Fields read before it keep their new values, and because of
		/// out the failing field also gets whatever its helper assigned, so a failed read leaves
		/// the object partly overwritten. The order must match WriteContent exactly.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<RALVEREL.ls._e_err_t>(out err_cd, buf_, ref idx_) == false) { return false; }	// _e_err_t
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_byte<_e_user_membership>(out membership, buf_, ref idx_) == false) { return false; }	// _e_user_membership
			if (pk_encoder.read_time(out membership_expire, buf_, ref idx_) == false) { return false; }	// long
			if (pk_encoder.read_bool(out is_paused, buf_, ref idx_) == false) { return false; }	// bool
			if (pk_encoder.read_time(out auto_resume_dt_at_paused, buf_, ref idx_) == false) { return false; }	// long
			if (pk_encoder.read_string(out sbsc_purchased_token, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_bool(out is_unable_pruchase, buf_, ref idx_) == false) { return false; }	// bool
			if (pk_encoder.read_bool(out is_braintree_of_psp, buf_, ref idx_) == false) { return false; }	// bool
			if (pk_encoder.read_bool(out is_xsolla_of_sbsc, buf_, ref idx_) == false) { return false; }	// bool
			if (pk_encoder.read_bool(out is_down_reserve, buf_, ref idx_) == false) { return false; }	// bool
			if (pk_encoder.read_bool(out can_no_more_up_down_for_pc, buf_, ref idx_) == false) { return false; }	// bool
			// The final check accepts an index at or before the end. With a 20-byte buffer, ending
			// at 20 passes and 21 fails. Bytes left after the last field are not rejected, since
			// idx_ need not equal the length.
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// Each write runs only while r_ is still true, because &amp;&amp; short-circuits. After
		/// the first failing helper the rest are skipped, and buffer keeps only the fields appended
		/// up to that point.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, (int)err_cd);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_byte(buffer, (byte)membership);
			r_ = r_ && pk_encoder.write_time(buffer, membership_expire);
			r_ = r_ && pk_encoder.write_bool(buffer, is_paused);
			r_ = r_ && pk_encoder.write_time(buffer, auto_resume_dt_at_paused);
			r_ = r_ && pk_encoder.write_string(buffer, sbsc_purchased_token);
			r_ = r_ && pk_encoder.write_bool(buffer, is_unable_pruchase);
			r_ = r_ && pk_encoder.write_bool(buffer, is_braintree_of_psp);
			r_ = r_ && pk_encoder.write_bool(buffer, is_xsolla_of_sbsc);
			r_ = r_ && pk_encoder.write_bool(buffer, is_down_reserve);
			r_ = r_ && pk_encoder.write_bool(buffer, can_no_more_up_down_for_pc);
			return r_;
		}

		/// <summary>
		/// Stops at the first differing field. Strings use the static String.Equals, an ordinal,
		/// case-sensitive test under which two nulls compare equal. eable_list_ is accepted but not
		/// used here.
		/// </summary>
		public bool is_same(ref P_Purchase_Subscription_Before_RES rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.err_cd != rh_.err_cd) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (this.membership != rh_.membership) { return false; }
			if (this.membership_expire != rh_.membership_expire) { return false; }
			if (this.is_paused != rh_.is_paused) { return false; }
			if (this.auto_resume_dt_at_paused != rh_.auto_resume_dt_at_paused) { return false; }
			if (!System.String.Equals(this.sbsc_purchased_token, rh_.sbsc_purchased_token)) { return false; }
			if (this.is_unable_pruchase != rh_.is_unable_pruchase) { return false; }
			if (this.is_braintree_of_psp != rh_.is_braintree_of_psp) { return false; }
			if (this.is_xsolla_of_sbsc != rh_.is_xsolla_of_sbsc) { return false; }
			if (this.is_down_reserve != rh_.is_down_reserve) { return false; }
			if (this.can_no_more_up_down_for_pc != rh_.can_no_more_up_down_for_pc) { return false; }
			return true;
		}


	}	// Class : P_Purchase_Subscription_Before_RES

	// Lcs_Shop.Purchase_Subscription_Step1_REQ
	// Purchase_Subscription_Step1_REQ	= Macro.PTYPE_DECLARE(95, 1003),
	public class P_Purchase_Subscription_Step1_REQ : hs_network.pk_encoder
	{
		/// <summary>
		/// Travels as one byte through read_byte and write_byte, like buy_ty below. The (byte) cast
		/// in WriteContent truncates any larger value.
		/// </summary>
		public _e_platform platform;
		public string product_id;
		public _e_sbsc_buy buy_ty;

		/// <summary>
		/// Only product_id needs a value here; platform and buy_ty start at enum value 0.
		/// </summary>
		public P_Purchase_Subscription_Step1_REQ()
		{
			this._pk_type = hs_network._e_packet_type.req;
			base.set(lcs_shop.Purchase_Subscription_Step1_REQ);
			this.product_id = "";
		}

		/// <summary>
		/// The layout is the platform byte, the product_id string, then the buy_ty byte. If the
		/// string read fails, buy_ty is never read and keeps its earlier value.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_byte<_e_platform>(out platform, buf_, ref idx_) == false) { return false; }	// _e_platform
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_byte<_e_sbsc_buy>(out buy_ty, buf_, ref idx_) == false) { return false; }	// _e_sbsc_buy
			return (idx_ <= buf_.Length);
		}
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_byte(buffer, (byte)platform);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_byte(buffer, (byte)buy_ty);
			return r_;
		}

		/// <summary>
		/// Null returns false. Otherwise all three fields must match, with product_id compared
		/// ordinally.
		/// </summary>
		public bool is_same(ref P_Purchase_Subscription_Step1_REQ rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.platform != rh_.platform) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (this.buy_ty != rh_.buy_ty) { return false; }
			return true;
		}


	}	// Class : P_Purchase_Subscription_Step1_REQ

	// Lcs_Shop.Purchase_Subscription_Step1_RES
	// Purchase_Subscription_Step1_RES	= Macro.PTYPE_DECLARE(95, 1004),
	public class P_Purchase_Subscription_Step1_RES : hs_network.pk_encoder
	{
		/// <summary>
		/// err_cd leads, as it does in every _RES class in this file, ahead of any fields that
		/// repeat the request.
		/// </summary>
		public RALVEREL.ls._e_err_t err_cd;
		public _e_platform platform;
		public string product_id;
		/// <summary>
		/// platform, product_id and buy_ty repeat the request's three fields in the request's
		/// order. sbsc_purchase_key is the one field added. A field of the same name is carried by
		/// the Android and iOS subscription requests and by the iOS renew request.
		/// </summary>
		public _e_sbsc_buy buy_ty;
		public string sbsc_purchase_key;

		/// <summary>
		/// Both strings start empty, so an instance written before it is filled sends empty strings
		/// rather than null.
		/// </summary>
		public P_Purchase_Subscription_Step1_RES()
		{
			this._pk_type = hs_network._e_packet_type.res;
			base.set(lcs_shop.Purchase_Subscription_Step1_RES);
			this.product_id = "";
			this.sbsc_purchase_key = "";
		}

		/// <summary>
		/// The layout is err_cd, then platform, product_id and buy_ty as in the request, then
		/// sbsc_purchase_key. Every field must be present for the read to succeed.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<RALVEREL.ls._e_err_t>(out err_cd, buf_, ref idx_) == false) { return false; }	// _e_err_t
			if (pk_encoder.read_byte<_e_platform>(out platform, buf_, ref idx_) == false) { return false; }	// _e_platform
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_byte<_e_sbsc_buy>(out buy_ty, buf_, ref idx_) == false) { return false; }	// _e_sbsc_buy
			if (pk_encoder.read_string(out sbsc_purchase_key, buf_, ref idx_) == false) { return false; }	// string
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// Writes the same five fields in the order ReadContent expects; changing either order
		/// alone breaks decoding on the other side.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, (int)err_cd);
			r_ = r_ && pk_encoder.write_byte(buffer, (byte)platform);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_byte(buffer, (byte)buy_ty);
			r_ = r_ && pk_encoder.write_string(buffer, sbsc_purchase_key);
			return r_;
		}

		/// <summary>
		/// Compares all five fields. sbsc_purchase_key is matched ordinally, so keys that differ
		/// only in case count as different.
		/// </summary>
		public bool is_same(ref P_Purchase_Subscription_Step1_RES rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.err_cd != rh_.err_cd) { return false; }
			if (this.platform != rh_.platform) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (this.buy_ty != rh_.buy_ty) { return false; }
			if (!System.String.Equals(this.sbsc_purchase_key, rh_.sbsc_purchase_key)) { return false; }
			return true;
		}


	}	// Class : P_Purchase_Subscription_Step1_RES

	// Lcs_Shop.Purchase_Subscription_StepReset_REQ
	// Purchase_Subscription_StepReset_REQ	= Macro.PTYPE_DECLARE(95, 1005),
	public class P_Purchase_Subscription_StepReset_REQ : hs_network.pk_encoder
	{
		/// <summary>
		/// A single byte with no other use in this class. It is still written and read like any
		/// other field, unlike the empty body of P_Purchase_Subscription_Before_REQ.
		/// </summary>
		public byte nothing;

		public P_Purchase_Subscription_StepReset_REQ()
		{
			this._pk_type = hs_network._e_packet_type.req;
			base.set(lcs_shop.Purchase_Subscription_StepReset_REQ);
		}

		/// <summary>
		/// Reads one byte, so the reader's idx_ ends one field further on than it would for the
		/// empty-bodied Before request.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_byte<byte>(out nothing, buf_, ref idx_) == false) { return false; }	// byte
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// Sends whatever value nothing holds, which is 0 unless the caller set it.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_byte(buffer, nothing);
			return r_;
		}

		/// <summary>
		/// Two resets compare equal only when their nothing bytes match.
		/// </summary>
		public bool is_same(ref P_Purchase_Subscription_StepReset_REQ rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.nothing != rh_.nothing) { return false; }
			return true;
		}


	}	// Class : P_Purchase_Subscription_StepReset_REQ

	// Lcs_Shop.Purchase_Subscription_StepReset_RES
	// Purchase_Subscription_StepReset_RES	= Macro.PTYPE_DECLARE(95, 1006),
	public class P_Purchase_Subscription_StepReset_RES : hs_network.pk_encoder
	{
		/// <summary>
		/// The reset response carries nothing beyond its error code.
		/// </summary>
		public RALVEREL.ls._e_err_t err_cd;

		public P_Purchase_Subscription_StepReset_RES()
		{
			this._pk_type = hs_network._e_packet_type.res;
			base.set(lcs_shop.Purchase_Subscription_StepReset_RES);
		}

		/// <summary>
		/// A body holding just err_cd; the index check then accepts any trailing bytes.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<RALVEREL.ls._e_err_t>(out err_cd, buf_, ref idx_) == false) { return false; }	// _e_err_t
			return (idx_ <= buf_.Length);
		}
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, (int)err_cd);
			return r_;
		}

		/// <summary>
		/// With a single field, equality reduces to matching error codes.
		/// </summary>
		public bool is_same(ref P_Purchase_Subscription_StepReset_RES rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.err_cd != rh_.err_cd) { return false; }
			return true;
		}


	}	// Class : P_Purchase_Subscription_StepReset_RES

	// Lcs_Shop.Purchase_Before_REQ
	// Purchase_Before_REQ	= Macro.PTYPE_DECLARE(95, 1011),
	public class P_Purchase_Before_REQ : hs_network.pk_encoder
	{
		/// <summary>
		/// This request has the same one-byte layout as the subscription reset request, so only the
		/// type id passed to base.set tells them apart on the wire.
		/// </summary>
		public byte nothing;

		public P_Purchase_Before_REQ()
		{
			this._pk_type = hs_network._e_packet_type.req;
			base.set(lcs_shop.Purchase_Before_REQ);
		}

		/// <summary>
		/// The layout is identical to P_Purchase_Subscription_StepReset_REQ.ReadContent.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_byte<byte>(out nothing, buf_, ref idx_) == false) { return false; }	// byte
			return (idx_ <= buf_.Length);
		}
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_byte(buffer, nothing);
			return r_;
		}

		public bool is_same(ref P_Purchase_Before_REQ rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.nothing != rh_.nothing) { return false; }
			return true;
		}


	}	// Class : P_Purchase_Before_REQ

	// Lcs_Shop.Purchase_Before_RES
	// Purchase_Before_RES	= Macro.PTYPE_DECLARE(95, 1012),
	public class P_Purchase_Before_RES : hs_network.pk_encoder
	{
		/// <summary>
		/// The error code comes first, followed by one flag.
		/// </summary>
		public RALVEREL.ls._e_err_t err_cd;
		/// <summary>
		/// A flag of the same name also sits in P_Purchase_Subscription_Before_RES, after
		/// is_unable_pruchase.
		/// </summary>
		public bool is_braintree_of_psp;

		public P_Purchase_Before_RES()
		{
			this._pk_type = hs_network._e_packet_type.res;
			base.set(lcs_shop.Purchase_Before_RES);
		}

		/// <summary>
		/// Reads err_cd, then the bool; a body that holds only the error code fails at the bool.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<RALVEREL.ls._e_err_t>(out err_cd, buf_, ref idx_) == false) { return false; }	// _e_err_t
			if (pk_encoder.read_bool(out is_braintree_of_psp, buf_, ref idx_) == false) { return false; }	// bool
			return (idx_ <= buf_.Length);
		}
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, (int)err_cd);
			r_ = r_ && pk_encoder.write_bool(buffer, is_braintree_of_psp);
			return r_;
		}

		/// <summary>
		/// Both fields must match for true.
		/// </summary>
		public bool is_same(ref P_Purchase_Before_RES rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.err_cd != rh_.err_cd) { return false; }
			if (this.is_braintree_of_psp != rh_.is_braintree_of_psp) { return false; }
			return true;
		}


	}	// Class : P_Purchase_Before_RES

	// Lcs_Shop.Purchase_AOS_REQ
	// Purchase_AOS_REQ	= Macro.PTYPE_DECLARE(95, 1111),
	public class P_Purchase_AOS_REQ : hs_network.pk_encoder
	{
		/// <summary>
		/// Three strings sit back to back with no separate length field declared, so read_string
		/// must find where each one ends from the data itself.
		/// </summary>
		public string transaction_id;
		public string product_id;
		public string purchase_token;

		/// <summary>
		/// All three strings start empty.
		/// </summary>
		public P_Purchase_AOS_REQ()
		{
			this._pk_type = hs_network._e_packet_type.req;
			base.set(lcs_shop.Purchase_AOS_REQ);
			this.transaction_id = "";
			this.product_id = "";
			this.purchase_token = "";
		}

		/// <summary>
		/// The order is transaction_id, product_id, purchase_token. Swapping any two read lines
		/// would silently exchange their values, since all three are strings.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_string(out transaction_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out purchase_token, buf_, ref idx_) == false) { return false; }	// string
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// Mirrors ReadContent's order; the three writes are chained so that a failing write stops
		/// the rest.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_string(buffer, transaction_id);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_string(buffer, purchase_token);
			return r_;
		}

		/// <summary>
		/// Each token is compared ordinally, so even a case difference makes the purchases unequal.
		/// </summary>
		public bool is_same(ref P_Purchase_AOS_REQ rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (!System.String.Equals(this.transaction_id, rh_.transaction_id)) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (!System.String.Equals(this.purchase_token, rh_.purchase_token)) { return false; }
			return true;
		}


	}	// Class : P_Purchase_AOS_REQ

	// Lcs_Shop.Purchase_AOS_RES
	// Purchase_AOS_RES	= Macro.PTYPE_DECLARE(95, 1112),
	public class P_Purchase_AOS_RES : hs_network.pk_encoder
	{
		public RALVEREL.ls._e_err_t err_cd;
		public string product_id;
		/// <summary>
		/// A plain int read and written with the int helpers; nothing here limits its sign or
		/// range.
		/// </summary>
		public int added_jewel;

		public P_Purchase_AOS_RES()
		{
			this._pk_type = hs_network._e_packet_type.res;
			base.set(lcs_shop.Purchase_AOS_RES);
			this.product_id = "";
		}

		/// <summary>
		/// For a reply carrying an error code, a product id and added_jewel of 50, the reader
		/// consumes the int-sized code, then the string, then the int. The final index must not
		/// pass the buffer's end.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<RALVEREL.ls._e_err_t>(out err_cd, buf_, ref idx_) == false) { return false; }	// _e_err_t
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_int<int>(out added_jewel, buf_, ref idx_) == false) { return false; }	// int
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// The same three fields are written in the same order, with err_cd cast to int.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, (int)err_cd);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_int(buffer, added_jewel);
			return r_;
		}

		/// <summary>
		/// All three fields must match.
		/// </summary>
		public bool is_same(ref P_Purchase_AOS_RES rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.err_cd != rh_.err_cd) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (this.added_jewel != rh_.added_jewel) { return false; }
			return true;
		}


	}	// Class : P_Purchase_AOS_RES

	// Lcs_Shop.AOS_Purchase_Subscription_REQ
	// AOS_Purchase_Subscription_REQ	= Macro.PTYPE_DECLARE(95, 1121),
	public class P_AOS_Purchase_Subscription_REQ : hs_network.pk_encoder
	{
		public string product_id;
		public string purchase_token;
		public _e_sbsc_buy buy_ty;
		/// <summary>
		/// country, subdivision and city come after buy_ty and before sbsc_purchase_key in both the
		/// read and the write order.
		/// </summary>
		public string country;
		public string subdivision;
		public string city;
		/// <summary>
		/// Shares its name with the key returned in P_Purchase_Subscription_Step1_RES; this class
		/// only carries it and does not compare the two.
		/// </summary>
		public string sbsc_purchase_key;

		/// <summary>
		/// All six strings start empty, and buy_ty starts at enum value 0.
		/// </summary>
		public P_AOS_Purchase_Subscription_REQ()
		{
			this._pk_type = hs_network._e_packet_type.req;
			base.set(lcs_shop.AOS_Purchase_Subscription_REQ);
			this.product_id = "";
			this.purchase_token = "";
			this.country = "";
			this.subdivision = "";
			this.city = "";
			this.sbsc_purchase_key = "";
		}

		/// <summary>
		/// The layout is two strings, the buy_ty byte, then four strings. A failure anywhere leaves
		/// the later string fields unchanged from before the call.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out purchase_token, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_byte<_e_sbsc_buy>(out buy_ty, buf_, ref idx_) == false) { return false; }	// _e_sbsc_buy
			if (pk_encoder.read_string(out country, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out subdivision, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out city, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out sbsc_purchase_key, buf_, ref idx_) == false) { return false; }	// string
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// Writes the seven fields in the same order, with buy_ty truncated to a byte by its cast.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_string(buffer, purchase_token);
			r_ = r_ && pk_encoder.write_byte(buffer, (byte)buy_ty);
			r_ = r_ && pk_encoder.write_string(buffer, country);
			r_ = r_ && pk_encoder.write_string(buffer, subdivision);
			r_ = r_ && pk_encoder.write_string(buffer, city);
			r_ = r_ && pk_encoder.write_string(buffer, sbsc_purchase_key);
			return r_;
		}

		/// <summary>
		/// All seven fields take part, and each string is compared ordinally.
		/// </summary>
		public bool is_same(ref P_AOS_Purchase_Subscription_REQ rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (!System.String.Equals(this.purchase_token, rh_.purchase_token)) { return false; }
			if (this.buy_ty != rh_.buy_ty) { return false; }
			if (!System.String.Equals(this.country, rh_.country)) { return false; }
			if (!System.String.Equals(this.subdivision, rh_.subdivision)) { return false; }
			if (!System.String.Equals(this.city, rh_.city)) { return false; }
			if (!System.String.Equals(this.sbsc_purchase_key, rh_.sbsc_purchase_key)) { return false; }
			return true;
		}


	}	// Class : P_AOS_Purchase_Subscription_REQ

	// Lcs_Shop.AOS_Purchase_Subscription_RES
	// AOS_Purchase_Subscription_RES	= Macro.PTYPE_DECLARE(95, 1122),
	public class P_AOS_Purchase_Subscription_RES : hs_network.pk_encoder
	{
		public RALVEREL.ls._e_err_t err_cd;
		public string product_id;
		public _e_sbsc_buy buy_ty;
		public string curr_product_id;
		/// <summary>
		/// A nested message encoded inline within this response rather than as a separate packet.
		/// </summary>
		public lcs.P_Purchase_Subscription pur_sbsc;
		/// <summary>
		/// Starts as an empty list; ReadContent replaces it with the list that read_ints assigns
		/// through out.
		/// </summary>
		public System.Collections.Generic.List<int> unreg_tour_list_at_downgrade;

		/// <summary>
		/// pur_sbsc and the list are created here. ReadContent fills pur_sbsc in place, so setting
		/// it to null would make ReadContent and WriteContent throw NullReferenceException.
		/// </summary>
		public P_AOS_Purchase_Subscription_RES()
		{
			this._pk_type = hs_network._e_packet_type.res;
			base.set(lcs_shop.AOS_Purchase_Subscription_RES);
			this.product_id = "";
			this.curr_product_id = "";
			this.pur_sbsc = new lcs.P_Purchase_Subscription();
			this.unreg_tour_list_at_downgrade = new System.Collections.Generic.List<int>();
		}

		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<RALVEREL.ls._e_err_t>(out err_cd, buf_, ref idx_) == false) { return false; }	// _e_err_t
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_byte<_e_sbsc_buy>(out buy_ty, buf_, ref idx_) == false) { return false; }	// _e_sbsc_buy
			if (pk_encoder.read_string(out curr_product_id, buf_, ref idx_) == false) { return false; }	// string
			// The nested message reads from the same buffer and advances the same idx_. Its fields
			// therefore sit between curr_product_id and the list, and no type id of its own is
			// read here.
			if (pur_sbsc.ReadContent(buf_, ref idx_) == false) { return false; }	// P_Purchase_Subscription
			// read_ints assigns a new list through out, discarding the constructor's instance.
			if (pk_encoder.read_ints<int>(out unreg_tour_list_at_downgrade, buf_, ref idx_) == false) { return false; }	// int
			return (idx_ <= buf_.Length);
		}
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, (int)err_cd);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_byte(buffer, (byte)buy_ty);
			r_ = r_ && pk_encoder.write_string(buffer, curr_product_id);
			// The nested message appends to the same buffer at this point, mirroring the inline
			// read above.
			r_ = r_ && pur_sbsc.WriteContent(buffer);
			// The list goes last, as in ReadContent.
			r_ = r_ && pk_encoder.write_ints(buffer, unreg_tour_list_at_downgrade);
			return r_;
		}

		/// <summary>
		/// eable_list_ is passed on only to pur_sbsc.is_same. unreg_tour_list_at_downgrade is
		/// outside the comparison, so two responses that differ only in that list compare equal.
		/// </summary>
		public bool is_same(ref P_AOS_Purchase_Subscription_RES rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.err_cd != rh_.err_cd) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (this.buy_ty != rh_.buy_ty) { return false; }
			if (!System.String.Equals(this.curr_product_id, rh_.curr_product_id)) { return false; }
			// ref rh_.pur_sbsc hands over the other object's field itself rather than a copy of
			// the reference.
			if (!this.pur_sbsc.is_same(ref rh_.pur_sbsc, eable_list_)) { return false; }
			return true;
		}


	}	// Class : P_AOS_Purchase_Subscription_RES

	// Lcs_Shop.IOS_Purchase_REQ
	// IOS_Purchase_REQ	= Macro.PTYPE_DECLARE(95, 2001),
	public class P_IOS_Purchase_REQ : hs_network.pk_encoder
	{
		public string transaction_id;
		public string product_id;
		/// <summary>
		/// The flag and the count below are carried as given. The class does not check
		/// receipt_sent_total_size against the length of receipt_data.
		/// </summary>
		public bool receipt_is_last;
		public int receipt_sent_total_size;
		public string receipt_data;

		/// <summary>
		/// Three strings start empty; receipt_is_last starts false and receipt_sent_total_size
		/// starts at 0.
		/// </summary>
		public P_IOS_Purchase_REQ()
		{
			this._pk_type = hs_network._e_packet_type.req;
			base.set(lcs_shop.IOS_Purchase_REQ);
			this.transaction_id = "";
			this.product_id = "";
			this.receipt_data = "";
		}

		/// <summary>
		/// The bool and the int come between product_id and receipt_data, so receipt_data is the
		/// last field, after its size.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_string(out transaction_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_bool(out receipt_is_last, buf_, ref idx_) == false) { return false; }	// bool
			if (pk_encoder.read_int<int>(out receipt_sent_total_size, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_string(out receipt_data, buf_, ref idx_) == false) { return false; }	// string
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// Writes the five fields in the order ReadContent reads them.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_string(buffer, transaction_id);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_bool(buffer, receipt_is_last);
			r_ = r_ && pk_encoder.write_int(buffer, receipt_sent_total_size);
			r_ = r_ && pk_encoder.write_string(buffer, receipt_data);
			return r_;
		}

		/// <summary>
		/// Compares all five fields, including the full receipt string.
		/// </summary>
		public bool is_same(ref P_IOS_Purchase_REQ rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (!System.String.Equals(this.transaction_id, rh_.transaction_id)) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (this.receipt_is_last != rh_.receipt_is_last) { return false; }
			if (this.receipt_sent_total_size != rh_.receipt_sent_total_size) { return false; }
			if (!System.String.Equals(this.receipt_data, rh_.receipt_data)) { return false; }
			return true;
		}


	}	// Class : P_IOS_Purchase_REQ

	// Lcs_Shop.IOS_Purchase_RES
	// IOS_Purchase_RES	= Macro.PTYPE_DECLARE(95, 2002),
	public class P_IOS_Purchase_RES : hs_network.pk_encoder
	{
		/// <summary>
		/// Identical field list and order to P_Purchase_AOS_RES; only the type id separates the two
		/// responses on the wire.
		/// </summary>
		public RALVEREL.ls._e_err_t err_cd;
		public string product_id;
		public int added_jewel;

		public P_IOS_Purchase_RES()
		{
			this._pk_type = hs_network._e_packet_type.res;
			base.set(lcs_shop.IOS_Purchase_RES);
			this.product_id = "";
		}

		/// <summary>
		/// The same three-field layout as the Android purchase response.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<RALVEREL.ls._e_err_t>(out err_cd, buf_, ref idx_) == false) { return false; }	// _e_err_t
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_int<int>(out added_jewel, buf_, ref idx_) == false) { return false; }	// int
			return (idx_ <= buf_.Length);
		}
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, (int)err_cd);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_int(buffer, added_jewel);
			return r_;
		}

		/// <summary>
		/// All three fields must match.
		/// </summary>
		public bool is_same(ref P_IOS_Purchase_RES rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.err_cd != rh_.err_cd) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (this.added_jewel != rh_.added_jewel) { return false; }
			return true;
		}


	}	// Class : P_IOS_Purchase_RES

	// Lcs_Shop.IOS_Purchase_Subscription_REQ
	// IOS_Purchase_Subscription_REQ	= Macro.PTYPE_DECLARE(95, 2011),
	public class P_IOS_Purchase_Subscription_REQ : hs_network.pk_encoder
	{
		public string transaction_id;
		public string product_id;
		/// <summary>
		/// The only byte field in this request; it sits right after product_id.
		/// </summary>
		public _e_sbsc_buy buy_ty;
		public bool receipt_is_last;
		public int receipt_sent_total_size;
		public string receipt_data;
		public string country;
		public string subdivision;
		public string city;
		public string sbsc_purchase_key;

		/// <summary>
		/// Seven strings start empty. buy_ty, receipt_is_last and receipt_sent_total_size keep
		/// their defaults of 0, false and 0.
		/// </summary>
		public P_IOS_Purchase_Subscription_REQ()
		{
			this._pk_type = hs_network._e_packet_type.req;
			base.set(lcs_shop.IOS_Purchase_Subscription_REQ);
			this.transaction_id = "";
			this.product_id = "";
			this.receipt_data = "";
			this.country = "";
			this.subdivision = "";
			this.city = "";
			this.sbsc_purchase_key = "";
		}

		/// <summary>
		/// This order differs from the Android subscription request: transaction_id leads, and
		/// buy_ty sits between product_id and the receipt fields rather than after a purchase
		/// token.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_string(out transaction_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_byte<_e_sbsc_buy>(out buy_ty, buf_, ref idx_) == false) { return false; }	// _e_sbsc_buy
			if (pk_encoder.read_bool(out receipt_is_last, buf_, ref idx_) == false) { return false; }	// bool
			if (pk_encoder.read_int<int>(out receipt_sent_total_size, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_string(out receipt_data, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out country, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out subdivision, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out city, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out sbsc_purchase_key, buf_, ref idx_) == false) { return false; }	// string
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// Ten fields are written in the order ReadContent expects, with buy_ty cast to a byte.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_string(buffer, transaction_id);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_byte(buffer, (byte)buy_ty);
			r_ = r_ && pk_encoder.write_bool(buffer, receipt_is_last);
			r_ = r_ && pk_encoder.write_int(buffer, receipt_sent_total_size);
			r_ = r_ && pk_encoder.write_string(buffer, receipt_data);
			r_ = r_ && pk_encoder.write_string(buffer, country);
			r_ = r_ && pk_encoder.write_string(buffer, subdivision);
			r_ = r_ && pk_encoder.write_string(buffer, city);
			r_ = r_ && pk_encoder.write_string(buffer, sbsc_purchase_key);
			return r_;
		}

		/// <summary>
		/// Every one of the ten fields must match, each string ordinally.
		/// </summary>
		public bool is_same(ref P_IOS_Purchase_Subscription_REQ rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (!System.String.Equals(this.transaction_id, rh_.transaction_id)) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (this.buy_ty != rh_.buy_ty) { return false; }
			if (this.receipt_is_last != rh_.receipt_is_last) { return false; }
			if (this.receipt_sent_total_size != rh_.receipt_sent_total_size) { return false; }
			if (!System.String.Equals(this.receipt_data, rh_.receipt_data)) { return false; }
			if (!System.String.Equals(this.country, rh_.country)) { return false; }
			if (!System.String.Equals(this.subdivision, rh_.subdivision)) { return false; }
			if (!System.String.Equals(this.city, rh_.city)) { return false; }
			if (!System.String.Equals(this.sbsc_purchase_key, rh_.sbsc_purchase_key)) { return false; }
			return true;
		}


	}	// Class : P_IOS_Purchase_Subscription_REQ

	// Lcs_Shop.IOS_Purchase_Subscription_RES
	// IOS_Purchase_Subscription_RES	= Macro.PTYPE_DECLARE(95, 2012),
	public class P_IOS_Purchase_Subscription_RES : hs_network.pk_encoder
	{
		/// <summary>
		/// The same fields and order as P_AOS_Purchase_Subscription_RES, including the inline
		/// pur_sbsc and the trailing list.
		/// </summary>
		public RALVEREL.ls._e_err_t err_cd;
		public string product_id;
		public _e_sbsc_buy buy_ty;
		public string curr_product_id;
		public lcs.P_Purchase_Subscription pur_sbsc;
		public System.Collections.Generic.List<int> unreg_tour_list_at_downgrade;

		public P_IOS_Purchase_Subscription_RES()
		{
			this._pk_type = hs_network._e_packet_type.res;
			base.set(lcs_shop.IOS_Purchase_Subscription_RES);
			this.product_id = "";
			this.curr_product_id = "";
			this.pur_sbsc = new lcs.P_Purchase_Subscription();
			this.unreg_tour_list_at_downgrade = new System.Collections.Generic.List<int>();
		}

		/// <summary>
		/// As in the Android response, pur_sbsc is read in place from the shared index, between
		/// curr_product_id and the list.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<RALVEREL.ls._e_err_t>(out err_cd, buf_, ref idx_) == false) { return false; }	// _e_err_t
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_byte<_e_sbsc_buy>(out buy_ty, buf_, ref idx_) == false) { return false; }	// _e_sbsc_buy
			if (pk_encoder.read_string(out curr_product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pur_sbsc.ReadContent(buf_, ref idx_) == false) { return false; }	// P_Purchase_Subscription
			if (pk_encoder.read_ints<int>(out unreg_tour_list_at_downgrade, buf_, ref idx_) == false) { return false; }	// int
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// Writes the nested message inline between curr_product_id and the list.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, (int)err_cd);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_byte(buffer, (byte)buy_ty);
			r_ = r_ && pk_encoder.write_string(buffer, curr_product_id);
			r_ = r_ && pur_sbsc.WriteContent(buffer);
			r_ = r_ && pk_encoder.write_ints(buffer, unreg_tour_list_at_downgrade);
			return r_;
		}

		/// <summary>
		/// eable_list_ again reaches only the nested comparison, and the list is not compared.
		/// </summary>
		public bool is_same(ref P_IOS_Purchase_Subscription_RES rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.err_cd != rh_.err_cd) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (this.buy_ty != rh_.buy_ty) { return false; }
			if (!System.String.Equals(this.curr_product_id, rh_.curr_product_id)) { return false; }
			if (!this.pur_sbsc.is_same(ref rh_.pur_sbsc, eable_list_)) { return false; }
			return true;
		}


	}	// Class : P_IOS_Purchase_Subscription_RES

	// Lcs_Shop.IOS_Subscription_Renew_REQ
	// IOS_Subscription_Renew_REQ	= Macro.PTYPE_DECLARE(95, 2021),
	public class P_IOS_Subscription_Renew_REQ : hs_network.pk_encoder
	{
		/// <summary>
		/// The renew request has no buy_ty and no receipt fields. It carries six strings, starting
		/// with transaction_id.
		/// </summary>
		public string transaction_id;
		public string product_id;
		public string country;
		public string subdivision;
		public string city;
		public string sbsc_purchase_key;

		/// <summary>
		/// All six strings start empty, so every field of a new instance has a defined value.
		/// </summary>
		public P_IOS_Subscription_Renew_REQ()
		{
			this._pk_type = hs_network._e_packet_type.req;
			base.set(lcs_shop.IOS_Subscription_Renew_REQ);
			this.transaction_id = "";
			this.product_id = "";
			this.country = "";
			this.subdivision = "";
			this.city = "";
			this.sbsc_purchase_key = "";
		}

		/// <summary>
		/// Six strings in a row: because every field has the same type, an order mismatch between
		/// reader and writer would still decode without error but land in the wrong fields.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_string(out transaction_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out country, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out subdivision, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out city, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out sbsc_purchase_key, buf_, ref idx_) == false) { return false; }	// string
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// Writes in the same six-string order.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_string(buffer, transaction_id);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_string(buffer, country);
			r_ = r_ && pk_encoder.write_string(buffer, subdivision);
			r_ = r_ && pk_encoder.write_string(buffer, city);
			r_ = r_ && pk_encoder.write_string(buffer, sbsc_purchase_key);
			return r_;
		}

		/// <summary>
		/// All six strings are compared ordinally.
		/// </summary>
		public bool is_same(ref P_IOS_Subscription_Renew_REQ rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (!System.String.Equals(this.transaction_id, rh_.transaction_id)) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (!System.String.Equals(this.country, rh_.country)) { return false; }
			if (!System.String.Equals(this.subdivision, rh_.subdivision)) { return false; }
			if (!System.String.Equals(this.city, rh_.city)) { return false; }
			if (!System.String.Equals(this.sbsc_purchase_key, rh_.sbsc_purchase_key)) { return false; }
			return true;
		}


	}	// Class : P_IOS_Subscription_Renew_REQ

	// Lcs_Shop.IOS_Subscription_Renew_RES
	// IOS_Subscription_Renew_RES	= Macro.PTYPE_DECLARE(95, 2022),
	public class P_IOS_Subscription_Renew_RES : hs_network.pk_encoder
	{
		public RALVEREL.ls._e_err_t err_cd;
		public string product_id;
		/// <summary>
		/// The renew response has no buy_ty, so curr_product_id follows product_id directly. That
		/// is the only layout difference from the purchase-subscription responses.
		/// </summary>
		public string curr_product_id;
		public lcs.P_Purchase_Subscription pur_sbsc;
		public System.Collections.Generic.List<int> unreg_tour_list_at_downgrade;

		public P_IOS_Subscription_Renew_RES()
		{
			this._pk_type = hs_network._e_packet_type.res;
			base.set(lcs_shop.IOS_Subscription_Renew_RES);
			this.product_id = "";
			this.curr_product_id = "";
			// Same rule as the other subscription responses: pur_sbsc must stay non-null for
			// reading and writing.
			this.pur_sbsc = new lcs.P_Purchase_Subscription();
			this.unreg_tour_list_at_downgrade = new System.Collections.Generic.List<int>();
		}

		/// <summary>
		/// The layout is err_cd, two strings, the inline nested message, then the list.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<RALVEREL.ls._e_err_t>(out err_cd, buf_, ref idx_) == false) { return false; }	// _e_err_t
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_string(out curr_product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pur_sbsc.ReadContent(buf_, ref idx_) == false) { return false; }	// P_Purchase_Subscription
			if (pk_encoder.read_ints<int>(out unreg_tour_list_at_downgrade, buf_, ref idx_) == false) { return false; }	// int
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// The order matches ReadContent, with the nested message written into the same buffer.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, (int)err_cd);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_string(buffer, curr_product_id);
			r_ = r_ && pur_sbsc.WriteContent(buffer);
			r_ = r_ && pk_encoder.write_ints(buffer, unreg_tour_list_at_downgrade);
			return r_;
		}

		/// <summary>
		/// The list is not compared; eable_list_ is forwarded to pur_sbsc only.
		/// </summary>
		public bool is_same(ref P_IOS_Subscription_Renew_RES rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.err_cd != rh_.err_cd) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (!System.String.Equals(this.curr_product_id, rh_.curr_product_id)) { return false; }
			if (!this.pur_sbsc.is_same(ref rh_.pur_sbsc, eable_list_)) { return false; }
			return true;
		}


	}	// Class : P_IOS_Subscription_Renew_RES

	// Lcs_Shop.Xsolla_Purchase_INFO
	// Xsolla_Purchase_INFO	= Macro.PTYPE_DECLARE(95, 2101),
	public class P_Xsolla_Purchase_INFO : hs_network.pk_encoder
	{
		/// <summary>
		/// The first field of this info packet; the two counts below are independent ints and
		/// nothing here relates their sum.
		/// </summary>
		public bool show_popup;
		public string product_id;
		public int added_jewel_cnt;
		public int total_jewel_cnt;

		/// <summary>
		/// This is the only class in the file marked with the info packet kind instead of req or
		/// res.
		/// </summary>
		public P_Xsolla_Purchase_INFO()
		{
			this._pk_type = hs_network._e_packet_type.info;
			base.set(lcs_shop.Xsolla_Purchase_INFO);
			this.product_id = "";
		}

		/// <summary>
		/// The layout is bool, string, int, int; there is no error code, since this is not a
		/// response.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_bool(out show_popup, buf_, ref idx_) == false) { return false; }	// bool
			if (pk_encoder.read_string(out product_id, buf_, ref idx_) == false) { return false; }	// string
			if (pk_encoder.read_int<int>(out added_jewel_cnt, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_int<int>(out total_jewel_cnt, buf_, ref idx_) == false) { return false; }	// int
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// Writes the four fields in the order read above.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_bool(buffer, show_popup);
			r_ = r_ && pk_encoder.write_string(buffer, product_id);
			r_ = r_ && pk_encoder.write_int(buffer, added_jewel_cnt);
			r_ = r_ && pk_encoder.write_int(buffer, total_jewel_cnt);
			return r_;
		}

		/// <summary>
		/// All four fields must match.
		/// </summary>
		public bool is_same(ref P_Xsolla_Purchase_INFO rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.show_popup != rh_.show_popup) { return false; }
			if (!System.String.Equals(this.product_id, rh_.product_id)) { return false; }
			if (this.added_jewel_cnt != rh_.added_jewel_cnt) { return false; }
			if (this.total_jewel_cnt != rh_.total_jewel_cnt) { return false; }
			return true;
		}


	}	// Class : P_Xsolla_Purchase_INFO

	// Lcs_Shop.Club_Membership_Info_REQ
	// Club_Membership_Info_REQ	= Macro.PTYPE_DECLARE(95, 3001),
	public class P_Club_Membership_Info_REQ : hs_network.pk_encoder
	{
		/// <summary>
		/// The request's whole body is this one int.
		/// </summary>
		public int club_no;

		public P_Club_Membership_Info_REQ()
		{
			this._pk_type = hs_network._e_packet_type.req;
			base.set(lcs_shop.Club_Membership_Info_REQ);
		}

		/// <summary>
		/// Reads just the club number.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<int>(out club_no, buf_, ref idx_) == false) { return false; }	// int
			return (idx_ <= buf_.Length);
		}
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, club_no);
			return r_;
		}

		/// <summary>
		/// Equal exactly when the club numbers match.
		/// </summary>
		public bool is_same(ref P_Club_Membership_Info_REQ rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.club_no != rh_.club_no) { return false; }
			return true;
		}


	}	// Class : P_Club_Membership_Info_REQ

	// Lcs_Shop.Club_Membership_Info_RES
	// Club_Membership_Info_RES	= Macro.PTYPE_DECLARE(95, 3002),
	public class P_Club_Membership_Info_RES : hs_network.pk_encoder
	{
		public RALVEREL.ls._e_err_t err_cd;
		public int club_no;
		/// <summary>
		/// A long written with write_long, unlike membership_expire_time, which uses the time
		/// helpers. The two longs are therefore not encoded through the same path.
		/// </summary>
		public long jewel;
		/// <summary>
		/// A raw byte rather than an enum, so no cast is needed when reading or writing it.
		/// </summary>
		public byte membership_level;
		public long membership_expire_time;

		public P_Club_Membership_Info_RES()
		{
			this._pk_type = hs_network._e_packet_type.res;
			base.set(lcs_shop.Club_Membership_Info_RES);
		}

		/// <summary>
		/// The layout is error code, club number, jewel long, level byte, then expiry time.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<RALVEREL.ls._e_err_t>(out err_cd, buf_, ref idx_) == false) { return false; }	// _e_err_t
			if (pk_encoder.read_int<int>(out club_no, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_long(out jewel, buf_, ref idx_) == false) { return false; }	// long
			if (pk_encoder.read_byte<byte>(out membership_level, buf_, ref idx_) == false) { return false; }	// byte
			if (pk_encoder.read_time(out membership_expire_time, buf_, ref idx_) == false) { return false; }	// long
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// Writes in the same five-field order.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, (int)err_cd);
			r_ = r_ && pk_encoder.write_int(buffer, club_no);
			r_ = r_ && pk_encoder.write_long(buffer, jewel);
			r_ = r_ && pk_encoder.write_byte(buffer, membership_level);
			r_ = r_ && pk_encoder.write_time(buffer, membership_expire_time);
			return r_;
		}

		/// <summary>
		/// All five fields must match.
		/// </summary>
		public bool is_same(ref P_Club_Membership_Info_RES rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.err_cd != rh_.err_cd) { return false; }
			if (this.club_no != rh_.club_no) { return false; }
			if (this.jewel != rh_.jewel) { return false; }
			if (this.membership_level != rh_.membership_level) { return false; }
			if (this.membership_expire_time != rh_.membership_expire_time) { return false; }
			return true;
		}


	}	// Class : P_Club_Membership_Info_RES

	// Lcs_Shop.Club_Membership_Purchase_Step1_REQ
	// Club_Membership_Purchase_Step1_REQ	= Macro.PTYPE_DECLARE(95, 3011),
	public class P_Club_Membership_Purchase_Step1_REQ : hs_network.pk_encoder
	{
		public int club_no;
		public byte membership_level;
		/// <summary>
		/// The four relay_ ints travel as plain ints in declaration order. Nothing here checks
		/// their values or how they relate to each other.
		/// </summary>
		public int relay_cur_member_limit;
		public int relay_new_price;
		public int relay_new_member_limit;
		public int relay_new_day;

		/// <summary>
		/// No strings here, so every field starts at 0.
		/// </summary>
		public P_Club_Membership_Purchase_Step1_REQ()
		{
			this._pk_type = hs_network._e_packet_type.req;
			base.set(lcs_shop.Club_Membership_Purchase_Step1_REQ);
		}

		/// <summary>
		/// The layout is club_no, the level byte, then four ints.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<int>(out club_no, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_byte<byte>(out membership_level, buf_, ref idx_) == false) { return false; }	// byte
			if (pk_encoder.read_int<int>(out relay_cur_member_limit, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_int<int>(out relay_new_price, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_int<int>(out relay_new_member_limit, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_int<int>(out relay_new_day, buf_, ref idx_) == false) { return false; }	// int
			return (idx_ <= buf_.Length);
		}
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, club_no);
			r_ = r_ && pk_encoder.write_byte(buffer, membership_level);
			r_ = r_ && pk_encoder.write_int(buffer, relay_cur_member_limit);
			r_ = r_ && pk_encoder.write_int(buffer, relay_new_price);
			r_ = r_ && pk_encoder.write_int(buffer, relay_new_member_limit);
			r_ = r_ && pk_encoder.write_int(buffer, relay_new_day);
			return r_;
		}

		/// <summary>
		/// All six fields take part.
		/// </summary>
		public bool is_same(ref P_Club_Membership_Purchase_Step1_REQ rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.club_no != rh_.club_no) { return false; }
			if (this.membership_level != rh_.membership_level) { return false; }
			if (this.relay_cur_member_limit != rh_.relay_cur_member_limit) { return false; }
			if (this.relay_new_price != rh_.relay_new_price) { return false; }
			if (this.relay_new_member_limit != rh_.relay_new_member_limit) { return false; }
			if (this.relay_new_day != rh_.relay_new_day) { return false; }
			return true;
		}


	}	// Class : P_Club_Membership_Purchase_Step1_REQ

	// Lcs_Shop.Club_Membership_Purchase_Step1_RES
	// Club_Membership_Purchase_Step1_RES	= Macro.PTYPE_DECLARE(95, 3012),
	public class P_Club_Membership_Purchase_Step1_RES : hs_network.pk_encoder
	{
		public RALVEREL.ls._e_err_t err_cd;
		public int club_no;
		public byte membership_level;
		public int relay_cur_member_limit;
		public int relay_new_price;
		public int relay_new_member_limit;
		public int relay_new_day;
		/// <summary>
		/// The response repeats the request's six fields in the request's order after err_cd, then
		/// appends curr_membership_level, remain_days and add_days.
		/// </summary>
		public byte curr_membership_level;
		public int remain_days;
		public int add_days;

		public P_Club_Membership_Purchase_Step1_RES()
		{
			this._pk_type = hs_network._e_packet_type.res;
			base.set(lcs_shop.Club_Membership_Purchase_Step1_RES);
		}

		/// <summary>
		/// Ten fields are read in order. A buffer that ends after relay_new_day fails at
		/// curr_membership_level, and the three appended fields keep their earlier values.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<RALVEREL.ls._e_err_t>(out err_cd, buf_, ref idx_) == false) { return false; }	// _e_err_t
			if (pk_encoder.read_int<int>(out club_no, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_byte<byte>(out membership_level, buf_, ref idx_) == false) { return false; }	// byte
			if (pk_encoder.read_int<int>(out relay_cur_member_limit, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_int<int>(out relay_new_price, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_int<int>(out relay_new_member_limit, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_int<int>(out relay_new_day, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_byte<byte>(out curr_membership_level, buf_, ref idx_) == false) { return false; }	// byte
			if (pk_encoder.read_int<int>(out remain_days, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_int<int>(out add_days, buf_, ref idx_) == false) { return false; }	// int
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// The write order matches the read order, with the three appended fields last.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, (int)err_cd);
			r_ = r_ && pk_encoder.write_int(buffer, club_no);
			r_ = r_ && pk_encoder.write_byte(buffer, membership_level);
			r_ = r_ && pk_encoder.write_int(buffer, relay_cur_member_limit);
			r_ = r_ && pk_encoder.write_int(buffer, relay_new_price);
			r_ = r_ && pk_encoder.write_int(buffer, relay_new_member_limit);
			r_ = r_ && pk_encoder.write_int(buffer, relay_new_day);
			r_ = r_ && pk_encoder.write_byte(buffer, curr_membership_level);
			r_ = r_ && pk_encoder.write_int(buffer, remain_days);
			r_ = r_ && pk_encoder.write_int(buffer, add_days);
			return r_;
		}

		/// <summary>
		/// All ten fields must match.
		/// </summary>
		public bool is_same(ref P_Club_Membership_Purchase_Step1_RES rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.err_cd != rh_.err_cd) { return false; }
			if (this.club_no != rh_.club_no) { return false; }
			if (this.membership_level != rh_.membership_level) { return false; }
			if (this.relay_cur_member_limit != rh_.relay_cur_member_limit) { return false; }
			if (this.relay_new_price != rh_.relay_new_price) { return false; }
			if (this.relay_new_member_limit != rh_.relay_new_member_limit) { return false; }
			if (this.relay_new_day != rh_.relay_new_day) { return false; }
			if (this.curr_membership_level != rh_.curr_membership_level) { return false; }
			if (this.remain_days != rh_.remain_days) { return false; }
			if (this.add_days != rh_.add_days) { return false; }
			return true;
		}


	}	// Class : P_Club_Membership_Purchase_Step1_RES

	// Lcs_Shop.Club_Membership_Purchase_REQ
	// Club_Membership_Purchase_REQ	= Macro.PTYPE_DECLARE(95, 3021),
	public class P_Club_Membership_Purchase_REQ : hs_network.pk_encoder
	{
		public int club_no;
		public byte membership_level;
		/// <summary>
		/// The purchase request sends days and relay_new_member_limit but none of the other relay_
		/// fields from the step-one request.
		/// </summary>
		public int days;
		public int relay_new_member_limit;

		public P_Club_Membership_Purchase_REQ()
		{
			this._pk_type = hs_network._e_packet_type.req;
			base.set(lcs_shop.Club_Membership_Purchase_REQ);
		}

		/// <summary>
		/// The layout is club_no, the level byte, then two ints.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<int>(out club_no, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_byte<byte>(out membership_level, buf_, ref idx_) == false) { return false; }	// byte
			if (pk_encoder.read_int<int>(out days, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_int<int>(out relay_new_member_limit, buf_, ref idx_) == false) { return false; }	// int
			return (idx_ <= buf_.Length);
		}
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, club_no);
			r_ = r_ && pk_encoder.write_byte(buffer, membership_level);
			r_ = r_ && pk_encoder.write_int(buffer, days);
			r_ = r_ && pk_encoder.write_int(buffer, relay_new_member_limit);
			return r_;
		}

		/// <summary>
		/// All four fields must match.
		/// </summary>
		public bool is_same(ref P_Club_Membership_Purchase_REQ rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.club_no != rh_.club_no) { return false; }
			if (this.membership_level != rh_.membership_level) { return false; }
			if (this.days != rh_.days) { return false; }
			if (this.relay_new_member_limit != rh_.relay_new_member_limit) { return false; }
			return true;
		}


	}	// Class : P_Club_Membership_Purchase_REQ

	// Lcs_Shop.Club_Membership_Purchase_RES
	// Club_Membership_Purchase_RES	= Macro.PTYPE_DECLARE(95, 3022),
	public class P_Club_Membership_Purchase_RES : hs_network.pk_encoder
	{
		public RALVEREL.ls._e_err_t err_cd;
		public int club_no;
		public byte membership_level;
		public int days;
		public int relay_new_member_limit;
		/// <summary>
		/// The expiry travels through the time helpers, like membership_expire_time in
		/// P_Club_Membership_Info_RES.
		/// </summary>
		public long membership_expire_time;

		public P_Club_Membership_Purchase_RES()
		{
			this._pk_type = hs_network._e_packet_type.res;
			base.set(lcs_shop.Club_Membership_Purchase_RES);
		}

		/// <summary>
		/// The response repeats the request's four fields after err_cd and appends the expiry time.
		/// </summary>
		override public bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (pk_encoder.read_int<RALVEREL.ls._e_err_t>(out err_cd, buf_, ref idx_) == false) { return false; }	// _e_err_t
			if (pk_encoder.read_int<int>(out club_no, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_byte<byte>(out membership_level, buf_, ref idx_) == false) { return false; }	// byte
			if (pk_encoder.read_int<int>(out days, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_int<int>(out relay_new_member_limit, buf_, ref idx_) == false) { return false; }	// int
			if (pk_encoder.read_time(out membership_expire_time, buf_, ref idx_) == false) { return false; }	// long
			return (idx_ <= buf_.Length);
		}
		/// <summary>
		/// Writes the six fields in the same order, the expiry last.
		/// </summary>
		override public bool WriteContent(System.Collections.ArrayList buffer)
		{
			var r_ = true;
			r_ = r_ && pk_encoder.write_int(buffer, (int)err_cd);
			r_ = r_ && pk_encoder.write_int(buffer, club_no);
			r_ = r_ && pk_encoder.write_byte(buffer, membership_level);
			r_ = r_ && pk_encoder.write_int(buffer, days);
			r_ = r_ && pk_encoder.write_int(buffer, relay_new_member_limit);
			r_ = r_ && pk_encoder.write_time(buffer, membership_expire_time);
			return r_;
		}

		/// <summary>
		/// All six fields must match for true.
		/// </summary>
		public bool is_same(ref P_Club_Membership_Purchase_RES rh_, bool eable_list_=false)
		{
			if (rh_ == null) { return false; }
			if (this.err_cd != rh_.err_cd) { return false; }
			if (this.club_no != rh_.club_no) { return false; }
			if (this.membership_level != rh_.membership_level) { return false; }
			if (this.days != rh_.days) { return false; }
			if (this.relay_new_member_limit != rh_.relay_new_member_limit) { return false; }
			if (this.membership_expire_time != rh_.membership_expire_time) { return false; }
			return true;
		}


	}	// Class : P_Club_Membership_Purchase_RES

}	// Class : lcs_shop
} // namespace
