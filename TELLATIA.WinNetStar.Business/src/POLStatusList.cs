using System;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// The statuses a purchase order line can take, for binding a status choice.
	/// </summary>
	[Serializable()]
	public class POLStatusList : BindingList<string>
	{
		public POLStatusList()
		{
			Add("Open");
			Add("Partial");
			Add("Closed(Received)");
			Add("Closed(User)");
			Add("Closed(Supplier)");
		}
	}
}
