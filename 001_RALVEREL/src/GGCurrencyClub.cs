/*
 * Shows one of four prize displays for a club entry, chosen from the prize count and the reward
 * currency. The matching text is sized by its length within that type's width limits.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

public class GGCurrencyClub : MonoBehaviour
{
	/// <summary>
	/// The values are also indices into _prize_texts and _prize_objs, so both arrays need four
	/// entries in this order; max is the count, not a slot.
	/// </summary>
	private enum _e_type
	{
		chip = 0,
		membership,
		merchandise,
		no_reward,
		max
	}
	[SerializeField] private Text[]	_prize_texts = null;
	[SerializeField] private GameObject[]	_prize_objs = null;

	[SerializeField] private int _maxWidthChip = 264;
	[SerializeField] private int _minWidthChip = 34;
	[SerializeField] private int _maxWidthMembership = 264;
	[SerializeField] private int _minWidthMembership = 34;
	[SerializeField] private int _maxWidthMerchandise = 264;
	[SerializeField] private int _minWidthMerchandise = 34;

	public void SetDisp(int club_no_ = 0, int prize_cnt_ = 0, _e_currency reward_ty_ = _e_currency.none,
						_e_user_membership membership = _e_user_membership.none,
						long reward_amount_ = 0L, string reward_txt_ = "")
	{
		_e_type e_type = _e_type.no_reward;

		// A zero prize count overrides any reward type and shows "-" in the no_reward slot, index
		// 3.
		if (0 == prize_cnt_)
		{
			_prize_texts[3].text = "-";
		}
		else if (_e_currency.club_chip == reward_ty_)
		{
			e_type = _e_type.chip;
			UIUtil.ResizeTextByStringLengthN(_prize_texts[(int)e_type], GlobalFunction.DisplayCash(club_no_, reward_amount_), _maxWidthChip, _minWidthChip);
		}
		else if (_e_currency.membership == reward_ty_)
		{
			e_type = _e_type.membership;
			UIUtil.ResizeTextByStringLengthN(_prize_texts[(int)e_type], DataManager.SendMembership.GetLocalizedString(membership, (int)reward_amount_, false, true), _maxWidthMembership, _minWidthMembership);
		}
		else
		{
			// A nonzero count with any other currency keeps no_reward, which shows slot 3 without
			// setting its text.
			if (_e_currency.merchandise == reward_ty_)
			{
				e_type = _e_type.merchandise;
				UIUtil.ResizeTextByStringLengthN(_prize_texts[(int)e_type], reward_txt_, _maxWidthMerchandise, _minWidthMerchandise);
			}
		}

		// Example: a count of 2 with club_chip shows slot 0 and hides slots 1 to 3.
		for ( int i = 0; i < (int)_e_type.max; i++ )
			_prize_objs[i].SetActive(i == (int)e_type);
	}
}
