/*
 * Turns a game button press into a game and a series code, then opens the new-table popup for the
 * stored club. set_club_no and set_create_union_game are expected to run first, because
 * OpenNewTable passes both fields exactly as they stand.
 */
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Custom tab of Lobby_Create_Game_Popup: starts a new game without a template. Each game button
    /// (wired with the game, as the _e_game value) opens Lobby_Create_Game_New_Table_Popup with an
    /// empty MTT or SNG form for the club.
    /// </summary>
    public class Lobby_Create_Game_Custom_Panel : MonoBehaviour
    {
        /// <summary>
        /// Stays -1 until set_club_no is called, and is never checked before use.
        /// </summary>
        int _club_no = -1;
        bool _can_create_union_game;

        public void set_club_no(int club_no_)
        {
            _club_no = club_no_;
        }

        public void set_create_union_game(bool can_create_union_game_)
        {
            _can_create_union_game = can_create_union_game_;
        }

        public void OnClickCreateMTT(int game_)
        {
            OpenNewTable(Lobby_Create_Game_New_Table_Popup._e_new_table_open_type.new_mtt_game, (_e_game)game_);
        }

        public void OnClickCreateSNG(int game_)
        {
            OpenNewTable(Lobby_Create_Game_New_Table_Popup._e_new_table_open_type.new_sng_game, (_e_game)game_);
        }

        void OpenNewTable(Lobby_Create_Game_New_Table_Popup._e_new_table_open_type open_type_, _e_game game_)
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // A button wired with none opens a Holdem form instead.
            if (_e_game.none == game_)
                game_ = _e_game.Holdem;

            // The Holdem code is the default. Any game IsOmaha accepts maps to OM4, and SixPlusHo
            // maps to SHO, so an Omaha SNG press yields OM4_SNG.
            _e_si_no si_no = Lobby_Create_Game_New_Table_Popup._e_new_table_open_type.new_sng_game == open_type_ ? _e_si_no.HO_SNG : _e_si_no.HO_MTT;
            if (game_.IsOmaha())
                si_no = Lobby_Create_Game_New_Table_Popup._e_new_table_open_type.new_sng_game == open_type_ ? _e_si_no.OM4_SNG : _e_si_no.OM4_MTT;
            else if (_e_game.SixPlusHo == game_)
                si_no = Lobby_Create_Game_New_Table_Popup._e_new_table_open_type.new_sng_game == open_type_ ? _e_si_no.SHO_SNG : _e_si_no.SHO_MTT;

            FSMonoSingleton<PopupManager>.Instance.ShowClubCreateGameNewTable(_club_no, _can_create_union_game, open_type_, game_, null, null, null, si_no);
        }
    }
}
