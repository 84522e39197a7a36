using System;
using static RALVEREL.lcs;

namespace RALVEREL.LeaderboardChooseTheClubs
{
	/// <summary>
	/// The base class for a hierarchy-based model
	/// </summary>
	public abstract class H_BaseModel // can be abstract if everything is handled by derived classes
	{
		/// <summary>
		/// Stores the runtime type once so pools can compare it without calling GetType again.
		/// </summary>
		public Type CachedType { get; private set; }


		public H_BaseModel()
		{
			this.CachedType = this.GetType();
		}
	}

	/// <summary>
	/// An example hierarchy-based model
	/// </summary>
	public class ExpandableModel : H_BaseModel
    {
	    /// <summary>
	    /// Selection state lives in the model so it survives when row views are recycled.
	    /// </summary>
	    public bool selected_yn;
		public P_Club_TLB_SelectClub _data;

		public ExpandableModel(P_Club_TLB_SelectClub data_, bool selected_yn_ = false)
		{
			_data = data_;
			selected_yn = selected_yn_;
		}
    }
}
