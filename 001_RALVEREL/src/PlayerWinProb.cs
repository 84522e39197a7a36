/*
 * Per-player equity record holding a validity flag, winProb10k and its EEquityType, all reset
 * together.
 */
using UnityEngine;

namespace RALVEREL
{
    public class PlayerWinProb
    {
        public bool isValidWinProb;
        public uint winProb10k;
        public EEquityType type = EEquityType.None;

        public PlayerWinProb()
        {
            isValidWinProb = false;
            winProb10k = 0;
            type = EEquityType.None;
        }

        public void Clear()
        {
            // Restores the same state the constructor sets, so one instance can be reused between
            // updates.
            isValidWinProb = false;
            winProb10k = 0;
            type = EEquityType.None;
        }

        public void Set(bool isValidWinProb_, uint winProb10k_, EEquityType type_)
        {
            isValidWinProb = isValidWinProb_;
            winProb10k     = winProb10k_;
            type           = type_;
        }

    }
}
