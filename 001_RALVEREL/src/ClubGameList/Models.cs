/*
 * Models that feed the club game list view: every model caches its runtime type when constructed.
 * ModelHeader1 holds club and user info and decides whether the create-table button shows and how
 * tall the header panel is. ModelHeader2 holds the selected game-type button and the received game
 * list, turning the button index into a filter flag and testing the list against it.
 * ExpandableModel wraps one game entry with expand state, and EmptyWeightData is a spacer row
 * whose height never drops below its minimum.
 */
using System;
using System.Collections.Generic;
using static RALVEREL.lcs;
using static RALVEREL.lcs_club;

namespace RALVEREL.ClubGameList
{
    public abstract class H_BaseModel
    {
        /// <summary>
        /// Set once in the base constructor. GetType returns the most-derived type, so a
        /// ModelHeader1 caches typeof(ModelHeader1), the only type VHHeader1.CanPresentModelType
        /// accepts.
        /// </summary>
        public Type CachedType { get; private set; }
        public H_BaseModel()
        {
            CachedType = GetType();
        }
    }

    public abstract class H_ExpandableModel : H_BaseModel
    {
        public bool ExpandYn { get; set; }
        public float ExpandedAmount { get; set; }


        /// <summary>
        /// expand_amount_ defaults to 0, so SetExpand(false) also resets the amount unless a value
        /// is passed.
        /// </summary>
        public void SetExpand(bool expand_yn_, float expand_amount_ = 0)
        {
            ExpandYn = expand_yn_;
            ExpandedAmount = expand_amount_;
        }
    }

    public class ModelHeader1 : H_BaseModel
    {
        public _s_club_info club_data { get; set; }
        public _s_club_user_info user_data { get; set; }


        public void SetData(_s_club_info club_data_, _s_club_user_info user_data_)
        {
            club_data = club_data_;
            user_data = user_data_;
        }

        /// <summary>
        /// A header with no club_data yet matches any club number and returns true; otherwise only
        /// an equal club_no matches.
        /// </summary>
        public bool IsSameClub(int club_no_)
        {
            if(club_data == null) { return true; }
            if(club_data.club_no != club_no_) { return false; }
            return true;
        }

        /// <summary>
        /// The PlayerPrefs key is the player prefix followed by "club_createtable_" and the club
        /// number, so club 42 gives prefix + "club_createtable_42".
        /// </summary>
        public static string GetPPS_createtable(int club_no_)
        {
            return GlobalFunction.GetPlayerPrevHead() + "club_createtable_" + club_no_;
        }

        /// <summary>
        /// Fixed heights: in game, 408 with the create button and 237 without; outside a game, 562
        /// with it and 413 without.
        /// </summary>
        public static float GetPanelHeight(bool ingame_yn_, bool create_btn_yn_)
        {
            if(ingame_yn_)
            {
                return create_btn_yn_ ? 408 : 237;
            }
            else
            {
                return create_btn_yn_ ? 562 : 413;
            }
        }

        public bool IsShowCreateBtn(int club_no_ = 0)
        {
            // 신규 유저 가입 시 설정창 access error, 임시로 초기값 세팅함.
            if(club_data == null ||
               user_data == null)
            {
                // Fallback while the data is missing: with a positive club number the stored
                // PlayerPrefs flag decides, and only a stored 1 shows the button (an absent key
                // reads as 0). Zero or a negative club number hides it.
                if(0 < club_no_)
                {
                    if(1 != UnityEngine.PlayerPrefs.GetInt(GetPPS_createtable(club_no_), 0))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                return false;
            }
            
            // With data present, the user's role must always be master or manager. Without a union
            // (union_no 0) that is enough. Inside a union, the club must also be union master or
            // the user must have is_can_create_game, or the button stays hidden.
            var show_btn_ = false;
            if(0 == club_data.union_no) { show_btn_ = ModuleClub.IsMasterOrManager(user_data.role); }
            else
            {
                if(club_data.is_union_master) { show_btn_ = ModuleClub.IsMasterOrManager(user_data.role); }
                else
                {
                    if(user_data.is_can_create_game) { show_btn_ = ModuleClub.IsMasterOrManager(user_data.role); }
                }
            }
            
            return show_btn_;
        }
    }

    public class ModelHeader2 : H_ExpandableModel
    {
        public int _game_type_button_index;
        public P_Club_Game_List_Update_INFO _club_game_list;
        public List<P_Ring_Blind> _rg_blind_list;

        /// <summary>
        /// True when any game's si_no, mapped by ToFilterType, has all its bits set in gameType. A
        /// null or empty list gives false.
        /// </summary>
        public bool Contains(_e_filter_club_gametype gameType)
        {
            if (_club_game_list == null || _club_game_list.datas == null || _club_game_list.datas.Count == 0)
                return false;

            foreach (var item in _club_game_list.datas)
            {
                if (gameType.HasFlag(ModuleGameType.ToFilterType(item.si_no)))
                {
                    return true;
                }
            }

            return false;
        }

        public _e_filter_club_gametype GetGameType()
        {
            // Button indexes 1 to 5 map to nlh, plo4, sho, sng and mtt in that order. Any other
            // index, including 0, falls through to all.
            if (_game_type_button_index == 1)
            {
                return _e_filter_club_gametype.nlh;
            }
            else if (_game_type_button_index == 2)
            {
                return _e_filter_club_gametype.plo4;
            }
            else if (_game_type_button_index == 3)
            {
                return _e_filter_club_gametype.sho;
            }
            else if (_game_type_button_index == 4)
            {
                return _e_filter_club_gametype.sng;
            }
            else if (_game_type_button_index == 5)
            {
                return _e_filter_club_gametype.mtt;
            }
            else
            {
                return _e_filter_club_gametype.all;
            }
        }
    }

    public class ExpandableModel : H_ExpandableModel
    {
        public ExpandableModel(_s_club_game_data data_)
        {
            _data = data_;
        }

        /// <summary>
        /// The game entry that this expandable row shows.
        /// </summary>
        public _s_club_game_data _data;
    }

    public class EmptyWeightData : H_BaseModel
    {
        public EmptyWeightData(float height, float minHeight = 200)
        {
            // The minimum is clamped to 0 or more, then height is raised to that minimum: (50)
            // gives height 200 with min 200, and (300, -10) gives height 300 with min 0.
            minHeight = Math.Max(minHeight, 0);
            height = Math.Max(height, minHeight);
            _minHeight = minHeight;
            _height = height;
        }

        public float GetHeight()
        {
            return _height;
        }

        public bool TrySetHeight(float height)
        {
            // The new value is clamped to the stored minimum before comparison. With min 200 and
            // height 200, TrySetHeight(100) becomes 200, equals the current value, and returns
            // false, so callers can skip a relayout.
            height = Math.Max(height, _minHeight);

            if (Math.Abs(height - _height) < float.Epsilon)
            {
                return false;
            }

            _height = height;

            return true;
        }

        private float _height;
        private float _minHeight;
    }
}
