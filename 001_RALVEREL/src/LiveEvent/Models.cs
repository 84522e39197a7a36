using System;
using static RALVEREL.lcs;

namespace RALVEREL.LiveEvent
{
	public abstract class H_BaseModel // can be abstract if everything is handled by derived classes
	{
		/// <summary>
		/// Stores the runtime type once for pool checks.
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
		/// Live tour data for one row.
		/// </summary>
		public P_Live_Tour_Item _data;

		public ExpandableModel(P_Live_Tour_Item data_)
		{
			_data = data_;
		}
	}
}
