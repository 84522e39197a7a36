/*
 * Reads the current subscription record from the AccountManager singleton and turns it into simple
 * answers about membership: expiry time, expiry state, auto-renew cancellation, type, grade,
 * product id and a formatted expiry date. Each method fetches the record again, so its result
 * follows whatever the account holds at call time. Each method falls back to a fixed default when
 * no record exists.
 */
namespace RALVEREL
{
	using static AccountManager;
	public class MembershipManager
	{
		public static long		GetExpireDate			() 
		{ 
			subscription_info info = FSMonoSingleton<AccountManager>.Instance.get_subscription_info();
			
			if (null != info)
			{
				return info.expire_dt;
			}
			return 0;
		}

		/// <summary>
		/// A missing record counts as expired. Otherwise the server-time check in GlobalTimeManager
		/// decides.
		/// </summary>
		public static bool		CheckExpire				() 
		{ 
			subscription_info info = FSMonoSingleton<AccountManager>.Instance.get_subscription_info();

			if(null == info)
			{
				return true;
			}		
			
			return GlobalTimeManager.CheckExpireBySv(info.expire_dt);
		}

		public static bool		GetAutoRenewCancel(bool emptyValue = false) 
		{ 
			subscription_info info = FSMonoSingleton<AccountManager>.Instance.get_subscription_info();

			bool result = emptyValue;

			if(null != info)
			{
				result = info.is_auto_renew_cancel;
			}

			return result;
		}

		public static _e_membership	GetTy					() 
		{ 
			subscription_info info = FSMonoSingleton<AccountManager>.Instance.get_subscription_info();

			if(null == info)
			{
				return _e_membership.none;
			}					
				
			return info.membership_ty;				
		}

		/// <summary>
		/// Grade uses the record's own is_expired test rather than CheckExpire, so both an expired
		/// record and a missing one give none.
		/// </summary>
		public static _e_user_membership GetGrade	() 
		{ 
			subscription_info info = FSMonoSingleton<AccountManager>.Instance.get_subscription_info();	
			
			if(null == info)
			{
				return _e_user_membership.none;
			}	

			else if(info.is_expired())
			{
				return _e_user_membership.none;
			}
			
			return info.membership;
		}

		/// <summary>
		/// Yields the product id only for an unexpired subscription-type membership; every other
		/// case gives an empty string.
		/// </summary>
		public static string	GetProductId			() 
		{ 
			if(_e_membership.subscription != GetTy())
			{
				return "";
			}
			
			if(CheckExpire())
			{
				return "";
			}	

			subscription_info info = FSMonoSingleton<AccountManager>.Instance.get_subscription_info();

			if(null == info)
			{
				return "";
			}
			return info.product_id;
		}

		public static string	GetExpireDate			(string emptyStr) 
		{ 
			subscription_info info = FSMonoSingleton<AccountManager>.Instance.get_subscription_info();
			string result = emptyStr;
			
			if(null != info)
			{
				result = GlobalTimeManager.GetTimeStringMembershipExpireDate(info.expire_dt, true);
			}				
			
			return result;
		}

		/// <summary>
		/// Returns null once CheckExpire reports expiry, which includes the case where no record
		/// exists, so callers get the record only while it is active.
		/// </summary>
		public static subscription_info GetSubscriptoinInfo		() 
		{ 
			if(MembershipManager.CheckExpire())
			{
				return null;
			}		

			return FSMonoSingleton<AccountManager>.Instance.get_subscription_info(); 
		}
	}
}
