namespace TELLATIA.WinNetStar.Business
{
	/// <summary>Indicates whether a state has set nexus or not based upon various tax sheds indicating taxing or not.</summary>
	public enum NexusFlag
	{
		/// <summary>No nexus</summary>
		NoNexus,
		/// <summary>Nexus</summary>
		Nexus
	}
}
