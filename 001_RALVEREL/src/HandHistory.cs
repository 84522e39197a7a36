/*
 * Stores one hand's history log entries in insertion order and pairs win entries with their low
 * counterparts. Each entry keeps its position, its log packet and its option strings. The lookup
 * methods treat two entries as matching when they share subCode_1 and the first option string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vector2 = UnityEngine.Vector2;

namespace RALVEREL
{
    public class HandHistoryAct
    {
        public int Index { get; private set; }
        public gcs.P_Hnd_Hst_Data._s_data Pk { get; private set; }

        public string[] Options { get; private set; }

        /// <summary>
        /// Options is a params array, so a caller passing no options gives an empty array, not
        /// null.
        /// </summary>
        public HandHistoryAct(int index, gcs.P_Hnd_Hst_Data._s_data pk, params string[] options)
        {
            Index = index;
            Pk = pk;
            Options = options;
        }
    }
    
    public class HandHistoryActGroup
    {
        private List<HandHistoryAct> _acts = new List<HandHistoryAct>();
        public HandHistoryAct this[int i] => _acts[i];

        public List<HandHistoryAct> All => _acts;
        public int Count => _acts.Count;

        public void Add(gcs.P_Hnd_Hst_Data._s_data pk, params string[] options)
        {
            // Index is the count before the add, so the third entry gets 2. After Clear, numbering
            // restarts at 0.
            _acts.Add(new HandHistoryAct(_acts.Count, pk, options));
        }

        public void Clear() => _acts.Clear();

        /// <summary>
        /// Any short-circuits, so Options[0] is read only on entries whose log code already
        /// matches; those entries and act must have at least one option.
        /// </summary>
        public bool ExistWinInfoLo(HandHistoryAct act)
        {
            return _acts.Any(x =>
                x.Pk.logCode == _e_game_log_code.win_info_lo && Equals(x.Pk.subCode_1, act.Pk.subCode_1) &&
                Equals(x.Options[0], act.Options[0]));
        }

        public bool ExistWinInfo(HandHistoryAct act)
        {
            return _acts.Any(x =>
                x.Pk.logCode == _e_game_log_code.win_info && Equals(x.Pk.subCode_1, act.Pk.subCode_1) &&
                Equals(x.Options[0], act.Options[0]));
        }

        /// <summary>
        /// Returns null when act is not win_info. Otherwise First throws if no matching win_info_lo
        /// entry exists, so ExistWinInfoLo is the check to make before calling.
        /// </summary>
        public HandHistoryAct GetWinInfoLo(HandHistoryAct act)
        {
            return act.Pk.logCode != _e_game_log_code.win_info ? null : _acts.First(x =>
                x.Pk.logCode == _e_game_log_code.win_info_lo && Equals(x.Pk.subCode_1, act.Pk.subCode_1) &&
                Equals(x.Options[0], act.Options[0]));
        }
    }
}
