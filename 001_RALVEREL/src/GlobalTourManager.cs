/*
 * Builds display text and colours for tournaments: status lines, prize labels, membership names
 * and currency icon categories. Each StateString_ method fills three ref strings that the caller
 * renders together: a localized head label, a value that is usually a GlobalTimeManager time
 * string, and a hex colour. Prize text flows from MultiPrizeString into ToPrizeString, and L$
 * amounts everywhere pass through ToPrizeString_LDollar, so the "L$" prefix is applied in one
 * place. The methods are static and keep no state; GetMyMembershipName also reads the account's
 * membership.
 */
using UnityEngine;
using System.Collections.Generic;
using Localization;
using RALVEREL.tour;

namespace RALVEREL
{
public static class GlobalTourManager
{
	/// <summary>
	/// GetCurrencyType maps each _e_currency onto one of these sprite categories; max equals the
	/// count of the entries before it.
	/// </summary>
	public enum CurrencySpriteType
	{
		tdollar = 0,
		live_ticket = 1,
		ticket = 2,
		merchandise = 3,
		membership = 4,
		auto_tour_register = 5,
		noIcon = 6,
		max = 7,
	}

	public const string LDollarName = "L$";

	/// <summary>
	/// The head switches between the two registration-open labels depending on
	/// GlobalTimeManager.IsRemainDays for the registration start, and value_ is the remaining-time
	/// text to that moment.
	/// </summary>
	public static void StateString_View(long time_start_reg_, ref string head_, ref string value_, ref string color_, bool isMonth_fullName_ = true)
	{
		head_ = GlobalTimeManager.IsRemainDays(time_start_reg_, true) ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_reg_open") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_reg_open_in");
		value_ = GlobalTimeManager.GetRemainString(time_start_reg_, true, true, isMonth_fullName_);
		color_ = "#A5AAB1";
	}

	/// <summary>
	/// For SNG games value_ is the filled seats, e.g. 12 of 50 gives "12/50", and head_ keeps
	/// whatever the caller passed in; other games show the time until start_time_.
	/// </summary>
	public static void StateString_Reg(_e_si_no si_no_, long start_time_, int reg_players_, int max_players_, ref string head_, ref string value_, ref string color_, bool isMonth_fullName_ = true)
	{
		if (ModuleGameType.IsSng(si_no_))
		{
			value_ = string.Format("{0}/{1}", GlobalFunction.DisplayNumerical(reg_players_), GlobalFunction.DisplayNumerical(max_players_));
		}
		else
		{
			head_ = GlobalTimeManager.IsRemainDays(start_time_, true) ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_start_at") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_status_registering_time");
			value_ = GlobalTimeManager.GetRemainString(start_time_, false, true, isMonth_fullName_);
		}
		color_ = "#6DCA1B";
	}

	/// <summary>
	/// The late-registration value counts down to lr_end_time.
	/// </summary>
	public static void StateString_Lr(long lr_end_time, ref string head_, ref string value_, ref string color_, bool isMonth_fullName_ = true)
	{
		head_ = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_status_lr_time");
		value_ = GlobalTimeManager.GetRemainString(lr_end_time, true, true, isMonth_fullName_);
		color_ = "#EE0909";
	}

	/// <summary>
	/// Standby reuses the late-registration end time as its countdown target.
	/// </summary>
	public static void StateString_StandBy(long lr_end_time, ref string head_, ref string value_, ref string color_, bool isMonth_fullName_ = true)
	{
		head_ = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_standby");
		value_ = GlobalTimeManager.GetRemainString(lr_end_time, true, true, isMonth_fullName_);
		color_ = "#707070";
	}

	/// <summary>
	/// head_ is cleared so only "remaining/max" shows.
	/// </summary>
	public static void StateString_Play_Remain(int remain_players_, int max_players_, ref string head_, ref string value_, ref string color_)
	{
		head_ = string.Empty;
		value_ = string.Format("{0}/{1}", GlobalFunction.DisplayNumerical(remain_players_), GlobalFunction.DisplayNumerical(max_players_));
		color_ = "#1BC0CA";
	}

	/// <summary>
	/// The start time goes through ToLocalTime, then GetSVPassedSecs, and that result is formatted
	/// by GetTimeStringHour.
	/// </summary>
	public static void StateString_Play_RunningTime(long time_start_, ref string head_, ref string value_, ref string color_)
	{
		head_ = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_status_running_time");
		value_ = GlobalTimeManager.GetTimeStringHour(GlobalTimeManager.GetSVPassedSecs(GlobalTimeManager.ToLocalTime(time_start_, true)));
		color_ = "#1BC0CA";
	}

    /// <summary>
    /// Shows month, day and time of the end; StateString_EndShort differs only in showing hh:mm.
    /// </summary>
    public static void StateString_End(long time_end_, ref string head_, ref string value_, ref string color_, bool isMonth_fullName=true)
    {
        head_ = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_ended_at");
        value_ = GlobalTimeManager.GetTimeString_monthDD_hhmm(time_end_, true);
        color_ = "#A5AAB1";
    }

    public static void StateString_EndShort(long time_end_, ref string head_, ref string value_, ref string color_, bool isMonth_fullName = true)
	{
		head_ = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_ended_at");
		value_ = GlobalTimeManager.GetTimeString_hhmm(time_end_, true);
		color_ = "#A5AAB1";
	}

	/// <summary>
	///  여러 가지 일때는 총합의 문자열
	/// </summary>
	public static string MultiPrizeString(long total_prize_amount_, string total_prize_name_, bool total_prize_is_same_all_, List<lcs_base.P_MTT_Multi_Pirze> multi_prize_list_, bool tdollar_str_yn_ = false)
	{
		// Items are copied field by field into the gcs_base type that ToPrizeString takes; a null
		// list becomes an empty one, which yields an empty string.
		List<gcs_base.P_MTT_Multi_Pirze> t_list_ = new List<gcs_base.P_MTT_Multi_Pirze>();
		if (null != multi_prize_list_)
		{
			foreach (var item in multi_prize_list_)
			{
				t_list_.Add(new gcs_base.P_MTT_Multi_Pirze
				{
					ty = item.ty,
					amount = item.amount,
					curr_symbol = item.curr_symbol
				});
			}
		}

		return ToPrizeString(_e_award_type.pub_multiple_currency, total_prize_amount_, total_prize_name_, total_prize_is_same_all_, t_list_, tdollar_str_yn_);
	}

	/// <summary>
	/// Formats through DisplayTDollorNumerical and adds the "L$ " prefix only when includePrefix is
	/// true.
	/// </summary>
	public static string ToPrizeString_LDollar(this long amount, bool includePrefix)
    {
		if (!includePrefix)
		{
			return amount.DisplayTDollorNumerical();
		}
		return $"{LDollarName} {amount.DisplayTDollorNumerical()}";
    }

	/// <summary>
	/// Award types not matched below return an empty string. For count-based types, an amount of
	/// exactly 1 gives the bare name and any other amount gives "Nx name", e.g. 3 and "Pass" give
	/// "3x Pass".
	/// </summary>
	public static string ToPrizeString(this _e_award_type type_, long total_prize_amount_, string total_prize_name_, bool total_prize_is_same_all_, List<gcs_base.P_MTT_Multi_Pirze> multi_prize_list_ = null, bool tdollar_str_yn_ = false)
	{
		string t_str_ = string.Empty;
		if (type_ == _e_award_type.pub_multiple_currency)
		{
			// 여러통화 보상(ty가 tdollar만 들어오는데 혹시 모르니 조건 넣옴)
			if (null == multi_prize_list_ || 0 == multi_prize_list_.Count)
				return "";

			// When prizes differ, the localized multi-currency template gets the first prize text
			// and total_prize_amount_ minus one, so 4 yields 3. A single L$ entry is shown alone.
			if (!total_prize_is_same_all_)
			{
				if (_e_currency.tdollar != multi_prize_list_[0].ty)
				{
					t_str_ = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_prize_multi_currency"), total_prize_name_, total_prize_amount_ - 1);
				}
				else if (1 == multi_prize_list_.Count)
				{
					t_str_ = multi_prize_list_[0].amount.ToPrizeString_LDollar(tdollar_str_yn_);
				}
				else
				{
					t_str_ = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_prize_multi_currency"), multi_prize_list_[0].amount.ToPrizeString_LDollar(tdollar_str_yn_), total_prize_amount_ - 1);
				}
			}
			else
			{
				// When all prizes are the same, only a one-entry list produces text; longer lists
				// leave the result empty.
				if (1 == multi_prize_list_.Count)
				{
					t_str_ = _e_currency.tdollar != multi_prize_list_[0].ty ? string.Format("{0}x {1}", total_prize_amount_, total_prize_name_) : multi_prize_list_[0].amount.ToPrizeString_LDollar(tdollar_str_yn_);
				}
			}
		}
		else if (type_ == _e_award_type.pub_membership)
		{
			if (1 == total_prize_amount_)
			{
				t_str_ = total_prize_name_;
			}
			else
			{
				t_str_ = string.Format("{0}x {1}", total_prize_amount_, total_prize_name_);
			}
		}
		else if (type_ == _e_award_type.pub_generic_ticket || type_ == _e_award_type.pub_target_ticket)
		{
			if (1 == total_prize_amount_)
			{
				t_str_ = total_prize_name_;
			}
			else
			{
				t_str_ = string.Format("{0}x {1}", total_prize_amount_, total_prize_name_);
			}
		}
		else if (type_ == _e_award_type.pub_satellite_ticket)
		{
			if (1 == total_prize_amount_)
			{
				t_str_ = total_prize_name_;
			}
			else
			{
				t_str_ = string.Format("{0}x {1}", total_prize_amount_, total_prize_name_);
			}
		}
		else if (type_ == _e_award_type.guaranteed_auto)
		{
			// Guaranteed pools are L$ amounts, so the amount is formatted instead of being paired
			// with a name.
			t_str_ = total_prize_amount_.ToPrizeString_LDollar(tdollar_str_yn_);
		}
		else if (type_ == _e_award_type.pub_live_ticket)
		{
			if (1 == total_prize_amount_)
			{
				t_str_ = total_prize_name_;
			}
			else
			{
				t_str_ = string.Format("{0}x {1}", total_prize_amount_, total_prize_name_);
			}
		}

			return t_str_;
	}

	/// <summary>
	/// Item-like currencies go through GetSatellitePrizeNewLine. All others, such as tdollar or
	/// club_chip, are formatted as cash for the given club.
	/// </summary>
	public static string IngamePrizeString(_e_currency type_, int club_no_, string prize_name_, long prize_amount_)
	{
		if (_e_currency.target_ticket == type_
			|| _e_currency.generic_ticket == type_
			|| _e_currency.satellite_ticket == type_
			|| _e_currency.live_ticket == type_
			|| _e_currency.membership == type_
			|| _e_currency.merchandise == type_
			|| _e_currency.passport == type_
			|| _e_currency.auto_tour_register == type_)
		{
			return GetSatellitePrizeNewLine(type_, prize_amount_, prize_name_);
		}
		else
		{
			return GlobalFunction.DisplayCash(club_no_, prize_amount_);
		}
	}

	/// <summary>
	/// Only the four count-based currencies get an "Nx" prefix, and only for amounts above 1, so 0
	/// or 1 gives the bare name. For auto_tour_register, the name goes on its own line inside the
	/// localized label.
	/// </summary>
	public static string GetSatellitePrizeNewLine(_e_currency type_, long first_prize_amount_, string prize_name_, bool tdollor_str_yn=false)
	{
		if (_e_currency.target_ticket == type_
			|| _e_currency.generic_ticket == type_
			|| _e_currency.merchandise == type_
			|| _e_currency.live_ticket == type_)
		{
			if (1 < first_prize_amount_)
			{
				return string.Format("{0}x {1}", first_prize_amount_.DisplayNumerical(), prize_name_);
			}
			else
			{
				return prize_name_;
			}
		}
		else if (_e_currency.tdollar == type_)
		{
			return first_prize_amount_.ToPrizeString_LDollar(tdollor_str_yn);
		}
		else if (_e_currency.auto_tour_register == type_)
		{
			return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_entry_to"), "\n" + prize_name_);
		}
		else
		{
			return prize_name_;
		}
	}

	/// <summary>
	/// Follows the same rules as GetSatellitePrizeNewLine, except that the auto_tour_register name
	/// stays on the same line.
	/// </summary>
	public static string GetSatellitePrize(_e_currency type_, long first_prize_amount_, string prize_name_, bool tdollor_str_yn = false)
	{
		if (_e_currency.target_ticket == type_
			|| _e_currency.generic_ticket == type_
			|| _e_currency.merchandise == type_
			|| _e_currency.live_ticket == type_)
		{
			if (1 < first_prize_amount_)
			{
				return string.Format("{0}x {1}", first_prize_amount_.DisplayNumerical(), prize_name_);
			}
			else
			{
				return prize_name_;
			}
		}
		else if (_e_currency.tdollar == type_)
		{
			return first_prize_amount_.ToPrizeString_LDollar(tdollor_str_yn);
		}
		else if (_e_currency.auto_tour_register == type_)
		{
			return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_entry_to"), prize_name_);
		}
		else
		{
			return prize_name_;
		}
	}
	/// <summary>
	/// Every case passes the same second string to GetColor. Tiers other than standard and platinum
	/// fall back to #303030.
	/// </summary>
	public static Color GetMembershipColor(_e_user_membership type_)
	{
		switch (type_)
		{
			case _e_user_membership.standard:
				{
					return GlobalFunction.GetColor("#AD8E57", "#000000FF");
				}
			
			case _e_user_membership.platinum:
			
				{
					return GlobalFunction.GetColor("#2AD6E5", "#000000FF");
				}
			default:
				{
					return GlobalFunction.GetColor("#303030", "#000000FF");
				}
		}
	}

	/// <summary>
	/// color_ is a hex value without '#', because the tag adds it. Only the standard and platinum
	/// names get wrapped. noneMembership replaces the localized no-membership label only when it is
	/// non-null, so an empty string is returned as is.
	/// </summary>
	public static string GetMyMembershipName(string color_ = null, string noneMembership = null)
	{
		var memberShip = AccountManager.Instance.get_membership();
		var retVal = "";
		switch (memberShip)
		{
			case _e_user_membership.standard:
				retVal = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_standard_membership");
				if (!string.IsNullOrEmpty(color_))
				{
					return $"<color=#{color_}>{retVal}</color>";
				}
				break;
			case _e_user_membership.platinum:
				retVal = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_membership_platinum");
				if (!string.IsNullOrEmpty(color_))
				{
					return $"<color=#{color_}>{retVal}</color>";
				}
				break;
			default:
				retVal = noneMembership ?? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_membership_no");
				break;
		}
		return retVal;
	}

	/// <summary>
	/// A null tour counts as normal; otherwise only non-venue events use the normal prefab.
	/// </summary>
	public static bool IsNormalBrandPrefab(lcs._s_open_tour_info data_)
	{
		if (null == data_)
		{
			return true;
		}

		return false == data_.venue_event_yn;
	}

	/// <summary>
	/// club_chip shares the tdollar sprite, and the three ticket currencies share one sprite.
	/// Unlisted currencies such as passport get noIcon.
	/// </summary>
	public static CurrencySpriteType GetCurrencyType(_e_currency ty)
	{
		switch (ty)
		{
			case _e_currency.club_chip:
			case _e_currency.tdollar:
				{	// 코인
					return CurrencySpriteType.tdollar;
				}

			case _e_currency.target_ticket:
			case _e_currency.generic_ticket:
			case _e_currency.satellite_ticket:
				{	// 티켓
					return CurrencySpriteType.ticket;
				}

			case _e_currency.membership:
				{
					return CurrencySpriteType.membership;
				}
			case _e_currency.merchandise:
				{   // 굿즈
					return CurrencySpriteType.merchandise;
				}
			case _e_currency.auto_tour_register:
				{   // 자동수료대회비
					return CurrencySpriteType.auto_tour_register;
				}
			case _e_currency.live_ticket:
				return CurrencySpriteType.live_ticket;

			default:
				{
					return CurrencySpriteType.noIcon;
				}
		}
	}
}
}
