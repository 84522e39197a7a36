using System;
using static RALVEREL.lcs_base;

namespace RALVEREL.LeaderboardPlayerMainDetail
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
		/// Rank data for one detail row.
		/// </summary>
		public P_Club_TLB_Rank _data;

		public ExpandableModel(P_Club_TLB_Rank data_)
		{
			_data = data_;
		}
    }
}
