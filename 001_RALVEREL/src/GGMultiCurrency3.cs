/*
 * Shows prizes with one preset item per currency sprite type inside a layout. Each setter hides
 * every item, shows the ones it needs with brand and text, then rebuilds the layout at once so
 * sizes are right in the same frame. SetMultiPrize shows one combined item or one item per prize,
 * and SetNormalCurrency shows one item and returns it. GetCurrencyType maps currencies and award
 * types to the sprite type that selects the item.
 */
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;


using RALVEREL.tour;

namespace RALVEREL
{
public class GGMultiCurrency3 : UIMonoBehaviour {

    [SerializeField] private RectTransform _layout = null;
    [SerializeField] GGMultiCurrency3Item[] _items = null;
	
	public struct ColorOverride {
	    public string Text;
	    public string Icon;
	    public string Plus;
    }

    private GGMultiCurrency3Item GetItem(GlobalTourManager.CurrencySpriteType type) {
        // First throws when no item has the type, so every type GetCurrencyType can return needs
        // an item in _items.
        return _items.First(x => x.CurrencySpriteType == type);
    }

    private void HideItems() {
        foreach (var item in _items) {
            item.SetActive(false);
            item.SetActive_Plus(false);
        }
    }

    public void Hide() {
        SetActive(false);
    }

    /// <summary>
    /// Uses an empty brand with the normal brand flag set; the four-argument SetNormalCurrency does
    /// the same.
    /// </summary>
    public void SetMultiPrize(List<lcs_base.P_MTT_Multi_Pirze> data_, long totalPrizeAmount, string totalPrizeName, bool isSameAll) {
        SetMultiPrize(data_, totalPrizeAmount, totalPrizeName, isSameAll, string.Empty, true);
    }

    public void SetMultiPrize(List<lcs_base.P_MTT_Multi_Pirze> data_, long totalPrizeAmount, string totalPrizeName, bool isSameAll, string brand_, bool is_normal_brand_) {
        HideItems();

        var totalData = data_;

        // An empty list leaves all items hidden, but the layout is still rebuilt.
        if (0 == totalData.Count) {
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(_layout);
            return;
        }

        // A single combined text is shown, and its icon comes from the first entry's currency.
        if (isSameAll || 1 == totalData.Count) {
            var type = GetCurrencyType(RALVEREL.tour._e_award_type.pub_multiple_currency, totalData[0].ty);
            var item = GetItem(type);

            item.SetActive(true);
            item.SetActive_Plus(false);
            item.SetBrand(is_normal_brand_, brand_);

            item.SetText(GlobalTourManager.MultiPrizeString(totalPrizeAmount, totalPrizeName, isSameAll, totalData, false));

            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(_layout);
            return;
        }

        // The plus sign shows on every item after the first, so three prizes show it on the second
        // and third. Entries that map to the same sprite type share one item, and the later
        // entry's text remains.
        var prev_yn = false;
        for (int i = 0; i < totalData.Count; ++i) {
            DispAt(prev_yn, brand_, totalData[i].ty, totalData[i].amount, totalData[i].curr_symbol, is_normal_brand_);
            prev_yn = true;
        }

        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(_layout);
    }

    /// <summary>
    /// Shows the item for ty_, adds a plus sign when another prize precedes it, and sets text
    /// according to the sprite type.
    /// </summary>
    void DispAt(bool prev_item_yn_, string brand_, _e_currency ty_, long amount_, _e_currency_symbol curr_symbol_, bool is_normal_brand_) {
        var type = GetCurrencyType(ty_);
        var item = GetItem(type);

        item.SetActive(true);
        item.SetActive_Plus(prev_item_yn_);
        item.SetBrand(is_normal_brand_, brand_);

        // noIcon gets no text here, so it keeps its earlier text.
        switch (type) {
            case GlobalTourManager.CurrencySpriteType.tdollar: {
                item.SetText(GlobalFunction.MoneyDisplay(amount_, ty_, curr_symbol_));
                break;
            }

            case GlobalTourManager.CurrencySpriteType.auto_tour_register:
            case GlobalTourManager.CurrencySpriteType.live_ticket:
            case GlobalTourManager.CurrencySpriteType.ticket:
            case GlobalTourManager.CurrencySpriteType.merchandise:
            case GlobalTourManager.CurrencySpriteType.membership: {
                item.SetText("x" + GlobalFunction.DisplayNumerical(amount_));
                break;
            }
        }
    }

    public GGMultiCurrency3Item SetNormalCurrency(_e_currency prize_ty_, long prize_amount_, string prize_name_) {
        // The text comes from GetSatellitePrizeNewLine for the currency, amount and name.
        return SetNormalCurrency(prize_ty_, GlobalTourManager.GetSatellitePrizeNewLine(prize_ty_, prize_amount_, prize_name_, false));
    }

    public GGMultiCurrency3Item SetNormalCurrency(_e_currency prize_ty_, string msg_) {
        HideItems();

        var type = GetCurrencyType(prize_ty_);
        var item = GetItem(type);

        item.SetActive(true);
        item.SetActive_Plus(false);
        // This overload always uses the normal brand with no brand name.
        item.SetBrand(true, string.Empty);

        item.SetText(msg_);

        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(_layout);
        return item;
    }





    public GGMultiCurrency3Item SetNormalCurrency(_e_award_type type_, _e_currency first_prize_ty_, long total_prize_amount_, string total_prize_name_, bool total_prize_is_same_all_)
    {
        return SetNormalCurrency(type_, first_prize_ty_, total_prize_amount_, total_prize_name_, total_prize_is_same_all_, string.Empty, true);
    }

    public GGMultiCurrency3Item SetNormalCurrency(_e_award_type type_, _e_currency first_prize_ty_, long total_prize_amount_, string total_prize_name_, bool total_prize_is_same_all_, string brand_, bool is_normal_brand_) {
        HideItems();

        var type = GetCurrencyType(type_, first_prize_ty_);
        var item = GetItem(type);

        item.SetActive(true);
        item.SetActive_Plus(false);
        item.SetBrand(is_normal_brand_, brand_);

        item.SetText(GlobalTourManager.ToPrizeString(type_, total_prize_amount_, total_prize_name_, total_prize_is_same_all_));

        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(_layout);
        return item;
    }

	private GlobalTourManager.CurrencySpriteType GetCurrencyType(_e_currency ty_) {
		switch (ty_) {
			// Club chips show without an icon, like any unlisted currency.
			case _e_currency.club_chip: return GlobalTourManager.CurrencySpriteType.noIcon;
			case _e_currency.tdollar: return GlobalTourManager.CurrencySpriteType.tdollar;
			case _e_currency.generic_ticket:
			case _e_currency.target_ticket:
			case _e_currency.satellite_ticket: return GlobalTourManager.CurrencySpriteType.ticket;
			case _e_currency.membership: return GlobalTourManager.CurrencySpriteType.membership;
			case _e_currency.merchandise: return GlobalTourManager.CurrencySpriteType.merchandise;
			case _e_currency.live_ticket: return GlobalTourManager.CurrencySpriteType.live_ticket;
			case _e_currency.auto_tour_register: return GlobalTourManager.CurrencySpriteType.auto_tour_register;
			default: return GlobalTourManager.CurrencySpriteType.noIcon;
		}
    }

    public GlobalTourManager.CurrencySpriteType GetCurrencyType(_e_award_type award_type_, _e_currency first_prize_ty_) {
        switch (award_type_) {
			case _e_award_type.guaranteed_auto: return GlobalTourManager.CurrencySpriteType.tdollar;
			// The icon follows the first prize's currency; for example, a tdollar first prize
			// selects the tdollar item.
			case _e_award_type.pub_multiple_currency: return GetCurrencyType(first_prize_ty_);
			case _e_award_type.pub_membership: return GlobalTourManager.CurrencySpriteType.membership;
            case _e_award_type.pub_target_ticket:
            case _e_award_type.pub_generic_ticket:
            case _e_award_type.pub_satellite_ticket: return GlobalTourManager.CurrencySpriteType.ticket;
			case _e_award_type.pub_live_ticket: return GlobalTourManager.CurrencySpriteType.live_ticket;
            default: return GlobalTourManager.CurrencySpriteType.noIcon;
        }
    }
}
}
