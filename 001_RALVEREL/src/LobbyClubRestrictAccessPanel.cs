/*
 * Shared base for the restrict-access panels, holding per-game min and max limits for five ring
 * games and two tournament types. Start labels each item with its game key, builds _itemDict from
 * the view holder and wires the guide, reset, restrict-all, toggle and item-change events.
 * Subclasses send their request in Initialize and pass each response entry to UpdateInfo.
 * UpdateInfo records the received bounds as the baseline and configures both keypads. CheckChange
 * compares the current values with that baseline to enable Confirm, and the subclass's
 * OnClickConform sends the result.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public abstract class LobbyClubRestrictAccessPanel : UIMonoBehaviour
    {
        [SerializeField] protected LobbyClubRestrictAccessPanelViewHolder _viewHolder;

        /// <summary>
        /// Baseline bounds from the last response, keyed like _itemDict. SomethingChanged indexes
        /// these for every item, so each item needs an entry before a change check runs.
        /// </summary>
        protected Dictionary<_e_si_no, long> _originMin = new Dictionary<_e_si_no, long>();
        protected Dictionary<_e_si_no, long> _originMax = new Dictionary<_e_si_no, long>();
        /// <summary>
        /// Baseline MTT freeroll flag, set only when an MTT entry arrives.
        /// </summary>
        protected bool _mttFreeroolOrigin;

        protected int _clubNo;
        protected int _targetClubNo;
        protected long _targeetUserNo;
        protected string _targetUserRole;

        protected Dictionary<_e_si_no, LobbyClubRestrictAccessItem> _itemDict;

        protected abstract void OnClickGuide();

        public abstract void ResDataInfo(hs_network.pk_encoder pk);

        protected abstract void OnClickConform();

        private void Start()
        {
            _viewHolder.ButtonGuideRing.onClick.AddListener(OnClickGuide);
            _viewHolder.ButtonResetRing.onClick.AddListener(() => { OnClickReset(ModuleGameType.ArrCommonRingSiNo); });
            _viewHolder.ButtonRestrictAllRing.onClick.AddListener(() => { OnClickRestrictAll(ModuleGameType.ArrCommonRingSiNo); });
            _viewHolder.Nlh.SetSiNo(_e_si_no.HO_RING);
            _viewHolder.Plo.SetSiNo(_e_si_no.OM4_RING);
            _viewHolder.Plo5.SetSiNo(_e_si_no.OM5_RING);
            _viewHolder.Plo6.SetSiNo(_e_si_no.OM6_RING);
            _viewHolder.Sho.SetSiNo(_e_si_no.SHO_RING);

            _viewHolder.ButtonGuideTour.onClick.AddListener(OnClickGuide);
            _viewHolder.ButtonResetTour.onClick.AddListener(() => { OnClickReset(ModuleGameType.ArrCommonTourSiNo); });
            _viewHolder.ButtonRestrictAllTour.onClick.AddListener(() => { OnClickRestrictAll(ModuleGameType.ArrCommonTourSiNo); });
            _viewHolder.Mtt.SetSiNo(_e_si_no.TOUR_MTT);
            _viewHolder.Sng.SetSiNo(_e_si_no.TOUR_SNG);
            // The toggle starts off and non-interactive. UpdateInfo enables it once an MTT entry
            // arrives.
            _viewHolder.ToggleMttFreeRole.SetSelect(false);
            _viewHolder.ToggleMttFreeRole.SetSelectChangeCallback((_) => { CheckChange(); });
            _viewHolder.ToggleMttFreeRole.interactive = false;
            // ToDictionary throws on a duplicate SiNo, so every item in ItemList needs a distinct
            // game key; the SetSiNo calls above provide them.
            _itemDict = _viewHolder.ItemList.ToDictionary(x => x.SiNo, x => x);

            foreach (var item in _itemDict)
            {
                item.Value.OnChangeMax.AddListener((_) => { CheckChange(); });
                item.Value.OnChangeMin.AddListener((_) => { CheckChange(); });
            }

            // Confirm stays disabled until CheckChange finds a difference from the baseline.
            _viewHolder.ButtonConfirm.interactable = false;
            _viewHolder.ButtonConfirm.onClick.AddListener(OnClickConform);
        }

        public virtual void Initialize(int clubNo, int targetClubNo, long targetUserNo, string targetUserRole)
        {
            _clubNo = clubNo;
            _targeetUserNo = targetUserNo;
            _targetClubNo = targetClubNo;
            _targetUserRole = targetUserRole;
        }

        /// <summary>
        /// Opens each listed game to its full range, and clears the freeroll toggle when the list
        /// includes TOUR_MTT.
        /// </summary>
        private void OnClickReset(_e_si_no[] arrSiNo)
        {
            foreach (var item in arrSiNo)
            {
                _itemDict[item].DoReset();
                if (item == _e_si_no.TOUR_MTT)
                {
                    _viewHolder.ToggleMttFreeRole.SetSelect(false);
                }
            }
            CheckChange();
        }

        /// <summary>
        /// Sets both bounds of each listed game to the minimum, and turns the freeroll toggle on
        /// when the list includes TOUR_MTT.
        /// </summary>
        private void OnClickRestrictAll(_e_si_no[] arrSiNo)
        {
            foreach (var item in arrSiNo)
            {
                _itemDict[item].DoRestrictAll();
                if (item == _e_si_no.TOUR_MTT)
                {
                    _viewHolder.ToggleMttFreeRole.SetSelect(true);
                }
            }

            CheckChange();
        }

        /// <summary>
        /// Returns true at the first difference from the baseline in either bound of any item or in
        /// the freeroll toggle. For example, Min back at its baseline but Max lowered still returns
        /// true.
        /// </summary>
        private bool SomethingChanged()
        {
            foreach (var item in _itemDict)
            {
                var model = item.Key;
                var t = _itemDict[model];
                if (t.Min != _originMin[model])
                {
                    return true;
                }

                if (t.Max != _originMax[model])
                {
                    return true;
                }

                if(_viewHolder.ToggleMttFreeRole.IsSelected() != _mttFreeroolOrigin)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// min and max set the keypad's allowed range. currentMin and currentMax are the received
        /// values, stored as the baseline and shown as each keypad's Current. Subclasses call this
        /// once per response entry.
        /// </summary>
        protected void UpdateInfo(_e_si_no siNo, long min, long max, long currentMin, long currentMax, bool isRestrictFreeRoll)
        {
            var game = ModuleGameType.ToGame(siNo);
            var tourType = ModuleGameType.ToTourType(siNo);
            _originMin.AddOrUpdate(siNo, currentMin);
            _originMax.AddOrUpdate(siNo, currentMax);

            // Only an MTT entry sets the freeroll baseline and enables the toggle.
            if (tourType == _e_tour_type.mtt_game)
            {
                _mttFreeroolOrigin = isRestrictFreeRoll;
                _viewHolder.ToggleMttFreeRole.interactive = true;
                _viewHolder.ToggleMttFreeRole.SetSelect(_mttFreeroolOrigin);
            }

            var title = ModuleGameType.IsTour(tourType) ? ModuleGameType.ToTourTypeString(tourType) : ModuleGameType.ToGameString_Short(game);
            var color = Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(game, tourType, true, true);
            // Both keypads share the 0..max range, the digit limit, the currency and the coloured
            // title. They differ only in Current and the label key.
            _itemDict[siNo].SetInfos(new UISimpleKeyPad_Number.Info
            {
                MinDigit = 0,
                MaxDigit = max.Digits() + 1,
                Min = min,
                Max = max,
                Current = currentMin,
                Currency = GlobalFunction.GetSymbolString(_e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_clubNo)),
                Title = $"<color={color.COMMON_TEXT}>{title}</color> - {LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_min")}",
            },
            new UISimpleKeyPad_Number.Info
            {
                MinDigit = 0,
                MaxDigit = max.Digits() + 1,
                Min = min,
                Max = max,
                Current = currentMax,
                Currency = GlobalFunction.GetSymbolString(_e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_clubNo)),
                Title = $"<color={color.COMMON_TEXT}>{title}</color> - {LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_preset_max")}",
            }
            );
        }

        protected void CheckChange()
        {
            _viewHolder.ButtonConfirm.interactable = SomethingChanged();
        }
    }
}
