using System;
using static RALVEREL.lcs;

namespace RALVEREL.OnlineSatellite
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
		/// Tournament info for one row.
		/// </summary>
		public _s_open_tour_info _data;

		public ExpandableModel(_s_open_tour_info data_)
		{
			_data = data_;
		}
	}
}
