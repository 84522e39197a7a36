/*
 * Keeps the client's tournament registration records, one per tournament number, in a list
 * searched linearly. AddRegistList inserts a record or overwrites the one for that tournament, and
 * SetRegistList replaces the whole list with a server snapshot. The query methods read state,
 * entry number and rank from the first record whose tournament number matches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public class TournamentManager : LazySingleton<TournamentManager>
    {
        /// <summary>
        /// Public, so other code can change it without going through these methods.
        /// </summary>
        public List<local.P_Tour_Reg_Info> _registLists = new List<local.P_Tour_Reg_Info>();

        public void CleareData()
        {
            _registLists.Clear();
        }

        /// <summary>
        /// The list is cleared first, so tournaments missing from lists_ drop out. A tournament
        /// listed twice ends as a single record holding the later state and entry number.
        /// </summary>
        public void SetRegistList(List<lcs._s_tour_and_table_no> lists_)
        {
            CleareData();
            foreach (lcs._s_tour_and_table_no data in lists_)
            {
                AddRegistList(data.club_no, data.tour_no, data.state, data.entry_no);
            }
        }

        /// <summary>
        /// Stops at the first matching tournament. If state_ is not none and differs from that
        /// record's state, it returns null without checking further records.
        /// </summary>
        public local.P_Tour_Reg_Info GetRegistInfo(int tour_no_, tour._e_reg_state state_ = tour._e_reg_state.none)
        {
            foreach (local.P_Tour_Reg_Info _data in _registLists)
            {
                if (_data.tour_no == tour_no_)
                {
                    if (tour._e_reg_state.none != state_ && state_ != _data.state)
                    {
                        return null;
                    }
                    else
                    {
                        return _data;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 0 when the tournament is not registered.
        /// </summary>
        public byte GetEntryNo(int tour_no_)
        {
            foreach (local.P_Tour_Reg_Info _data in _registLists)
            {
                if (_data.tour_no == tour_no_)
                {
                    return _data.entry_no;
                }
            }

            return 0;

        }

        /// <summary>
        /// An existing record gets the new state and entry number and has enter_yn reset to false,
        /// but keeps its original club number and rank. A new record starts with rank 0.
        /// </summary>
        public void AddRegistList(int club_no_, int tour_no_, tour._e_reg_state state_, byte entry_no_)
        {
            foreach (local.P_Tour_Reg_Info _data in _registLists)
            {
                if (_data.tour_no == tour_no_)
                {
                    _data.state = state_;
                    _data.entry_no = entry_no_;
                    _data.enter_yn = false;
                    return;
                }
            }

            local.P_Tour_Reg_Info data = new local.P_Tour_Reg_Info();

            data.club_no = club_no_;
            data.tour_no = tour_no_;
            data.state = state_;
            data.my_rank = 0;
            data.entry_no = entry_no_;
            data.enter_yn = false;

            _registLists.Add(data);
        }

        /// <summary>
        /// False when no record exists; no record is created.
        /// </summary>
        public bool ChangeState(int tour_no_, tour._e_reg_state state_)
        {
            foreach (local.P_Tour_Reg_Info data_ in _registLists)
            {
                if (data_.tour_no == tour_no_)
                {
                    data_.state = state_;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes only the first record for that tournament.
        /// </summary>
        public void RemoveRegistList(int tour_no_)
        {
            for (int i = 0; i < _registLists.Count; ++i)
            {
                if (_registLists[i].tour_no == tour_no_)
                {
                    _registLists.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// True only when the record's state is registed; check_end_ does not change the result.
        /// </summary>
        public bool IsRegistTournament(int tourNo_, bool check_end_ = false)
        {
            foreach (local.P_Tour_Reg_Info regInfo in _registLists)
            {
                if (regInfo.tour_no == tourNo_)
                {
                    if (check_end_ == false)
                        return tour._e_reg_state.registed == regInfo.state;
                    else
                        return tour._e_reg_state.registed == regInfo.state;
                }

            }

            return false;
        }

        /// <summary>
        /// True when the record's state is bust_out, the same test IsBustOut makes.
        /// </summary>
        public bool IsReEntryTournament(int tour_no_)
        {
            bool bReEntry = false;

            local.P_Tour_Reg_Info info = GetRegistInfo(tour_no_);
            if (info != null)
            {
                if (tour._e_reg_state.bust_out == info.state)
                {
                    bReEntry = true;
                }
            }

            return bReEntry;
        }

        public bool IsBustOut(int tourNo_)
        {
            foreach (local.P_Tour_Reg_Info data_ in _registLists)
            {
                if (data_.tour_no == tourNo_)
                {
                    return tour._e_reg_state.bust_out == data_.state;
                }
            }

            return false;
        }

        /// <summary>
        /// Updates every record for that tournament, not just the first.
        /// </summary>
        public void SetRank(int tourNo_, int decided_my_rank_)
        {
            foreach (local.P_Tour_Reg_Info data_ in _registLists)
            {
                if (data_.tour_no == tourNo_)
                {
                    data_.my_rank = decided_my_rank_;
                }
            }
        }
    }
}
