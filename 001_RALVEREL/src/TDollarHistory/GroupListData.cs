using static RALVEREL.lcs;

namespace RALVEREL.TDollarHistory
{
	/// <summary>
	/// The base class for a hierarchy-based model
	/// </summary>
    public class GroupListData
    {
        /// <summary>
        /// Tells a main row apart from a row under it.
        /// </summary>
        public bool is_main;
        public P_TDollar_History list;
    }
}
