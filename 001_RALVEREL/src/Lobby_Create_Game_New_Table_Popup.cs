/*
 * Sets up the full-screen new-tournament-table form. ShowPopup reads the open parameters into
 * fields, picks SNG or MTT, and shows only the matching panel. It gives that panel this popup, the
 * shared blind list and the si_no, then sends a request for the latest blind settings for that
 * si_no. ResDataInfo refills the blind list from the reply and redraws the open panel, and it
 * passes every other packet to that panel. The panels call back into the helpers for game variant,
 * si_no, seat limits and blind intervals. Closing plays the slide-out animation first when the
 * object has one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Full-screen form for a new club tournament table (MTT or SNG), opened from the create-game
    /// custom tab or with a saved template (PopupManager.ShowClubCreateGameNewTable). The
    /// parameters pick the panel: an SNG si_no or an SNG template shows the SNG panel, everything
    /// else the MTT panel. It asks for the latest blind settings of the game and hands them to the
    /// panel.
    /// </summary>
    public class Lobby_Create_Game_New_Table_Popup : BasePopupMonoBehaviour
    {
        /// <summary>
        /// Read from the "open_type" int parameter; of these values, only new_sng_game changes the
        /// flow here, by selecting the SNG panel.
        /// </summary>
        public enum _e_new_table_open_type
        {
            none = 0,
            new_ring_game,
            new_mtt_game,
            new_sng_game,
        }

        public Lobby_Create_Game_New_Table_Popup() : base(PopupController.PopupType.ClubCreateGameNewTable)
        {
        }

        [SerializeField]
        Lobby_Create_Game_New_Table_MTT_Panel _mtt_panel;
        [SerializeField]
        Lobby_Create_Game_New_Table_SNG_Panel _sng_panel;

        /// <summary>Template being edited, or null for a new game.</summary>
        public lcs_club.P_Club_Ring_Templ_Detail_RES _ring_templete_pk;
        /// <summary>
        /// A non-null template makes its panel call TempleteLoadDisplay instead of InitialSetting,
        /// and a non-null SNG template alone is enough to open the SNG panel.
        /// </summary>
        public lcs_club.P_Club_Mtt_Templ_Detail_RES _mtt_templete_pk;
        public lcs_club.P_Club_Sng_Templ_Detail_RES _sng_templete_pk;

        int _club_no = -1;
        bool _can_create_union_game;
        _e_new_table_open_type _open_type = _e_new_table_open_type.none;
        _e_game _game_type = _e_game.Holdem;
        _e_si_no _si_no = _e_si_no.none;
        /// <summary>
        /// Selects the SNG or MTT half of each si_no pair in GetSINo, so it must be set before
        /// GetSINo runs.
        /// </summary>
        _e_tour_type _tour_type = _e_tour_type.mtt_game;
        /// <summary>
        /// The same list object goes to the panel before the reply arrives, so it stays empty until
        /// ResDataInfo fills it, and it is cleared on each blinds reply.
        /// </summary>
        List<lcs.P_Blind_Pair> _blind_list = new List<lcs.P_Blind_Pair>();

        public override long onGetGCKey() { return 0; }

        public override bool ShowPopup()
        {
            RectTransform rt = this.transform.GetComponent<RectTransform>();
            if (null != rt)
            {
                // Zero offsets on every side stretch the popup over its whole parent.
                UIUtil.SetOffsets(rt, 0, 0, 0, 0);
            }

            _club_no = _vParam.GetInt("club_no");
            _can_create_union_game = _vParam.GetBool("can_create_union_game");
            _open_type = (_e_new_table_open_type)_vParam.GetInt("open_type");
            _game_type = (_e_game)_vParam.GetInt("game_type");
            _ring_templete_pk = _vParam.GetObject("ring") as lcs_club.P_Club_Ring_Templ_Detail_RES;
            _mtt_templete_pk = _vParam.GetObject("mtt") as lcs_club.P_Club_Mtt_Templ_Detail_RES;
            _sng_templete_pk = _vParam.GetObject("sng") as lcs_club.P_Club_Sng_Templ_Detail_RES;
            object si_no = _vParam.GetObject("si_no");
            // The si_no arrives boxed; anything that is not an _e_si_no, including a missing
            // value, becomes none.
            _si_no = si_no is _e_si_no ? (_e_si_no)si_no : _e_si_no.none;
            // A game of none falls back to Holdem, so ToGame and GetSINo always get a real game.
            if (_e_game.none == _game_type)
                _game_type = _e_game.Holdem;

            // Any one of three signals selects SNG; for example, open_type new_mtt_game with an
            // SNG template still opens the SNG panel.
            bool is_sng = null != _sng_templete_pk || _e_new_table_open_type.new_sng_game == _open_type || _si_no.IsSng();
            _tour_type = is_sng ? _e_tour_type.sng_game : _e_tour_type.mtt_game;
            // This must follow the _tour_type assignment above, because GetSINo reads it; variant
            // 0 without high-low means an Omaha game starts as its 4-card form.
            if (_e_si_no.none == _si_no)
                _si_no = GetSINo(0, false);

            _mtt_panel.gameObject.SetActive(!is_sng);
            _sng_panel.gameObject.SetActive(is_sng);

            if (is_sng)
            {
                // The setters run before InitData, so the parent, blind list and si_no are in
                // place when init and display run.
                _sng_panel.SetParentPopup(this);
                _sng_panel.SetBlindList(_blind_list);
                _sng_panel.SetSI_NO(_si_no);
                _sng_panel.InitData(_club_no, _can_create_union_game);
                if (null != _sng_templete_pk)
                    _sng_panel.TempleteLoadDisplay(_club_no);
                else
                    _sng_panel.InitialSetting(_club_no, _can_create_union_game);
            }
            else
            {
                _mtt_panel.SetParentPopup(this);
                _mtt_panel.SetBlindList(_blind_list);
                _mtt_panel.SetSI_NO(_si_no);
                _mtt_panel.InitData(_club_no, _can_create_union_game);
                if (null != _mtt_templete_pk)
                    _mtt_panel.TempleteLoadDisplay(_club_no);
                else
                    _mtt_panel.InitialSetting(_club_no, _can_create_union_game);
            }

            // Sent after the panel is set up; until the reply reaches ResDataInfo,
            // GetBlindInterval returns 0 for every speed.
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Blinds_Latest_REQ(_si_no);

            return true;
        }

        /// <summary>The game picked when opening (Holdem, Omaha4 or SixPlusHo).</summary>
        public _e_game GetGame()
        {
            return _game_type;
        }

        /// <summary>
        /// Omaha has three variants (0: 4 cards, 1: 5 cards, 2: 6 cards), each with a high-low
        /// form; other games have none.
        /// </summary>
        public static _e_game ToGame(_e_game game_, int variant_idx_, bool high_low_)
        {
            // Games that are not Omaha come back unchanged, whatever the variant and high-low
            // arguments.
            if (false == game_.IsOmaha())
                return game_;

            switch (variant_idx_)
            {
                case 1: return high_low_ ? _e_game.Omaha5HL : _e_game.Omaha5;
                case 2: return high_low_ ? _e_game.Omaha6HL : _e_game.Omaha6;
                // Any index other than 1 or 2, negative ones included, gives the 4-card form.
                default: return high_low_ ? _e_game.Omaha4HL : _e_game.Omaha4;
            }
        }

        /// <summary>The si_no sent with the create or save request, for the open panel's tour type.</summary>
        public _e_si_no GetSINo(int variant_idx_, bool high_low_)
        {
            bool sng = _e_tour_type.sng_game == _tour_type;
            // For example, Omaha with variant 1, high_low true and an SNG tour becomes Omaha5HL,
            // which gives OM5HL_SNG.
            switch (ToGame(_game_type, variant_idx_, high_low_))
            {
                case _e_game.Omaha4: return sng ? _e_si_no.OM4_SNG : _e_si_no.OM4_MTT;
                case _e_game.Omaha5: return sng ? _e_si_no.OM5_SNG : _e_si_no.OM5_MTT;
                case _e_game.Omaha6: return sng ? _e_si_no.OM6_SNG : _e_si_no.OM6_MTT;
                case _e_game.Omaha4HL: return sng ? _e_si_no.OM4HL_SNG : _e_si_no.OM4HL_MTT;
                case _e_game.Omaha5HL: return sng ? _e_si_no.OM5HL_SNG : _e_si_no.OM5HL_MTT;
                case _e_game.Omaha6HL: return sng ? _e_si_no.OM6HL_SNG : _e_si_no.OM6HL_MTT;
                case _e_game.SixPlusHo: return sng ? _e_si_no.SHO_SNG : _e_si_no.SHO_MTT;
                // Holdem and any game not listed above get the HO pair.
                default: return sng ? _e_si_no.HO_SNG : _e_si_no.HO_MTT;
            }
        }

        /// <summary>Largest table for the variant: 9 seats for Hold'em and 4-card Omaha, 6 for the others.</summary>
        public int GetMaxSeat(int variant_idx_)
        {
            // High-low is passed as false, so the seat limit depends only on the card count, and
            // the high-low forms never reach this switch.
            switch (ToGame(_game_type, variant_idx_, false))
            {
                case _e_game.Holdem:
                case _e_game.Omaha4:
                    return 9;
                default:
                    return 6;
            }
        }

        /// <summary>Blind level-up interval in seconds of the latest settings for the speed; 0 until they arrive.</summary>
        public int GetBlindInterval(_e_bliend_up_speed speed_)
        {
            // The first entry with a matching speed wins, and later duplicates are ignored.
            foreach (var blind in _blind_list)
            {
                if (blind.speed == speed_)
                    return blind.blind_interval;
            }
            return 0;
        }

        /// <summary>Start and registration times from TimeSelectPopup for the MTT form.</summary>
        public void CreateMTT_TimePickerConfirm(long start_dt_, long reg_dt_)
        {
            // Forwarded to the MTT panel whichever panel is showing.
            _mtt_panel.TimePickerConfirm(start_dt_, reg_dt_);
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            // The reply replaces the list contents entirely; a null data_list leaves the list
            // empty.
            if (pk is lcs_mtt.P_Tour_Blinds_Latest_RES blinds)
            {
                _blind_list.Clear();
                if (null != blinds.data_list)
                    _blind_list.AddRange(blinds.data_list);

                // Both checks mean the panel object is active and its component is enabled in an
                // active hierarchy; at most one panel is redrawn.
                if (_mtt_panel.gameObject.activeSelf && _mtt_panel.isActiveAndEnabled)
                    _mtt_panel.UpdateViewFullDisplay();
                else if (_sng_panel.gameObject.activeSelf && _sng_panel.isActiveAndEnabled)
                    _sng_panel.UpdateViewFullDisplay();
                // The blinds reply stops here and is not forwarded to the panels.
                return;
            }

            // Other packets go only to the panel whose object is active, so the hidden panel never
            // sees them.
            if (_mtt_panel.gameObject.activeSelf)
                _mtt_panel.ResDataInfo(pk);
            else if (_sng_panel.gameObject.activeSelf)
                _sng_panel.ResDataInfo(pk);
        }

        private IEnumerator ClosePopupRoutine()
        {
            // The animator is optional; without one, the popup closes at once.
            FullScreenPanelOpenAnimator animator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (animator != null)
                yield return StartCoroutine(animator.MoveOutFullScreen());
            ClosePopup();
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            // Closing goes through the coroutine so the slide-out finishes before ClosePopup runs.
            StartCoroutine(ClosePopupRoutine());
        }
    }
}
