namespace TELLATIA.WinNetStar.Business
{
    /// <summary> IDepreciationContainer </summary>
    public interface IDepreciationContainer
    {
        /// <summary> IDepreciationContainer.DepreciationParentId </summary>
        int DepreciationParentId { get; }
    }
}
