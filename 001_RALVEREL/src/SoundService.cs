using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Plays the game's one-shot sound effects. Effects belong to a group: the table index they
    /// were played for, or -1 for the lobby and popups. Only the focused table's group is heard
    /// (FocusGroup), nothing is heard while the window is out of focus (FocusGroupsAll), and
    /// nothing at all when the user has turned sound effects off. This player has no audio
    /// device, so an effect that passes these checks is only kept as playing for a short time,
    /// under the token returned to the caller.
    /// </summary>
    public class SoundService
    {
        public enum _e_effect
        {
            buttun_click,
            show_popup,
            Notification_Top_Toast,

            LobbyWind1,
            LobbyWind2,

            Turn,
            Time_Alert,
            BombPot,

            Card_Dealing,
            Card_Flop,
            Card_Turn_River,
            Card_Showdown,
            Card_Showcard,

            Chip_Bet,
            Chip_Move_To_Winner,
            Win_Chip,
            Win_Bigwin,

            Action_Check,
            Action_Call,
            Action_Bet,
            Action_Raise,
            Action_Fold,
            Action_Allin,

            splash_aim,
            splash_launch,
            bucket_1_draw,
            bucket_1_water,
            bucket_3_draw,
            bucket_3_water,
            cigarette_fire,
            cigarette_hoo,
            egg_1_draw,
            egg_1_pop,
            egg_3_draw,
            egg_3_pop,
            punch_ring,
            punch_warmup,
            punch_1_appear,
            punch_3_appear,
        }

        public const int InvalidToken = -1;
        private const long NoGroup = -1;
        private const float PlaySeconds = 3f;

        private sealed class Playing
        {
            public int Token;
            public _e_effect Effect;
            public long Group;
            public float EndTime;
        }

        private readonly SystemManager.SettingService _setting;
        private readonly TokenIncrement _token = new TokenIncrement(0, int.MaxValue);
        private readonly List<Playing> _playing = new List<Playing>();

        private long _focusedGroup = 0;
        private bool _groupsActive = true;

        public SoundService(SystemManager.SettingService setting)
        {
            _setting = setting;
        }

        /// <summary>
        /// Plays the effect for the table gcIndex (-1: not a table). Returns its token, or -1 when
        /// it is not played.
        /// </summary>
        public int PlayOneShot(_e_effect effect, long gcIndex = NoGroup)
        {
            if (!_groupsActive)
                return InvalidToken;

            if (gcIndex != NoGroup && gcIndex != _focusedGroup)
                return InvalidToken;

            return Play(effect, gcIndex);
        }

        /// <summary>Plays the effect even for an unfocused table or window (smart focus turn alerts).</summary>
        public int PlayOneShot_AlwaysPlay(_e_effect effect)
        {
            return Play(effect, NoGroup);
        }

        /// <summary>Stops the effect played under token, or every instance of it in the group when token is -1.</summary>
        public void StopOneShot(_e_effect effect, long gcIndex, int token = InvalidToken)
        {
            _playing.RemoveAll(p => p.Effect == effect && p.Group == gcIndex && (token == InvalidToken || p.Token == token));
        }

        /// <summary>Makes the table at gcIndex the one whose effects are heard.</summary>
        public void FocusGroup(int gcIndex)
        {
            _focusedGroup = gcIndex;
            _playing.RemoveAll(p => p.Group != NoGroup && p.Group != gcIndex);
        }

        /// <summary>Follows window focus: an inactive window plays nothing but always-play effects.</summary>
        public void FocusGroupsAll(bool active)
        {
            _groupsActive = active;
            if (!active)
                _playing.Clear();
        }

        /// <summary>The effect of a bet action button.</summary>
        public _e_effect get_select_btn(_e_select_flag action)
        {
            switch (action)
            {
                case _e_select_flag.CO_BTN_CHECK:
                    return _e_effect.Action_Check;
                case _e_select_flag.CO_BTN_CALL:
                    return _e_effect.Action_Call;
                case _e_select_flag.CO_BTN_BET:
                    return _e_effect.Action_Bet;
                case _e_select_flag.CO_BTN_RAISE:
                    return _e_effect.Action_Raise;
                case _e_select_flag.CO_BTN_FOLD:
                    return _e_effect.Action_Fold;
                case _e_select_flag.CO_BTN_ALLIN:
                case _e_select_flag.CO_BTN_ALLIN_RAISE:
                    return _e_effect.Action_Allin;
                default:
                    // Antes, blinds, posts and straddles put chips on the table.
                    return _e_effect.Chip_Bet;
            }
        }

        private int Play(_e_effect effect, long group)
        {
            if (!_setting.SoundEffect)
                return InvalidToken;

            float now = Time.realtimeSinceStartup;
            _playing.RemoveAll(p => p.EndTime <= now);

            int token = _token.Issue();
            _playing.Add(new Playing { Token = token, Effect = effect, Group = group, EndTime = now + PlaySeconds });
            return token;
        }
    }
}
