/*
 * Builds the display strings for in-game chip amounts behind IInGameChipDispData: a preformatted
 * BB text, a plain chip amount, and a chip amount shown with a BB value. Callers pass the target
 * UI Text to GetString, which only the fixed-BB and BB variants use. Sign prefixes are added here,
 * so whenever a sign is added the formatting helper receives the non-negative amount.
 */
namespace RALVEREL
{
    public class InGameChipDispDataFixedBB : IInGameChipDispData
    {
        private string _content;
        
        public InGameChipDispDataFixedBB(string content)
        {
            _content = content;
        }
        
        public string GetString(UnityEngine.UI.Text text, bool bestFit = false, bool showPlus = false)
        {
            // Best fit is switched off on the Text component itself, so the change persists, and
            // later calls with the same Text skip this block.
            if (bestFit && text.resizeTextForBestFit)
            {
                // Takes the larger of the current size and the best-fit maximum, e.g. fontSize 24
                // with max 30 gives 30.
                int bestMinSize = System.Math.Max(text.fontSize, text.resizeTextMaxSize);
                text.resizeTextForBestFit = false;
                text.fontSize = bestMinSize;
                text.horizontalOverflow = UnityEngine.HorizontalWrapMode.Overflow; // 超過時變大的 Best Fit 效果 很糟糕，永遠都拉長
            }

            return GlobalFunction.AddInGameBB(_content, text);
        }
    }

    public class InGameChipDispData : IInGameChipDispData
    {
        public bool IsTour { get; set; }
        public int ClubNo { get; set; }
        public long Chips { get; set; }

        public InGameChipDispData()
        {

        }

        public InGameChipDispData(bool isTour, int clubNo, long chips)
        {
            this.IsTour = isTour;
            this.ClubNo = clubNo;
            this.Chips = chips;
        }

        public string GetString(UnityEngine.UI.Text text, bool bestFit = false, bool showPlus = false)
        {
            // A negative amount is negated before formatting and the minus is prepended here, e.g.
            // -1500 is formatted as 1500; showPlus is ignored for negatives.
            if (0 > Chips) // <- 金額為負數 直接負號在前顯示
            {
                return "-" + GlobalFunction.DisplayGameChip(IsTour, ClubNo, (-Chips));
            }
            else if (showPlus)
            {
                return "+" + GlobalFunction.DisplayGameChip(IsTour, ClubNo, Chips);
            }
            else
            {
                return GlobalFunction.DisplayGameChip(IsTour, ClubNo, Chips);
            }
        }

        // 用來提供佔位靜態物件
        public static InGameChipDispDataEmpty Empty = new InGameChipDispDataEmpty();
    }

    public class InGameChipBBDispData : IInGameChipDispData
    {
        /// <summary>
        /// Stays -1 when built with the parameterless constructor until SetData or the setter
        /// assigns it.
        /// </summary>
        public int ClubNo { get; set; } = -1;
        public bool IsTour { get; set; }
        public long BB { get; set; }
        public long Chips { get; set; }

        public InGameChipBBDispData()
        {

        }

        public InGameChipBBDispData(bool isTour, int clubNo, long bb, long chips)
        {
            this.IsTour = isTour;
            this.ClubNo = clubNo;
            this.BB = bb;
            this.Chips = chips;
        }

        public void SetData(
            bool isTour, // <- 對戰個賽
            int clubNo, // <- 俱樂部編號
            long bb, // <- BB
            long money // <- 對戰遊戲的金額
        ) {
            IsTour = isTour;
            ClubNo = clubNo;
            BB = bb;
            Chips = money;
        }

        public string GetString(UnityEngine.UI.Text text, bool bestFit = false, bool showPlus = false)
        {
            if (showPlus)
            {
                // Zero counts as non-negative, so with showPlus an amount of 0 gets a plus sign.
                if (0 <= Chips)
                {
                    return "+" + GlobalFunction.DisplayGameBBChip(IsTour, ClubNo, BB, Chips, text, bestFit);
                }

                return "-" + GlobalFunction.DisplayGameBBChip(IsTour, ClubNo, BB, -Chips, text, bestFit);
            }

            // Without showPlus no prefix is added and a negative amount is passed through
            // unchanged.
            return GlobalFunction.DisplayGameBBChip(IsTour, ClubNo, BB, Chips, text, bestFit);
        }

        public static InGameChipDispDataEmpty Empty = new InGameChipDispDataEmpty();
    }
}
