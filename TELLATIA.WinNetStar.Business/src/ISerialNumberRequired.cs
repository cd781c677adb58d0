namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Contract for items that may need a serial number. Only ItemSerialNumber is settable, and
    /// IsSerialized tells the caller whether a serial number is expected at all.
    /// </summary>
    public interface ISerialNumberRequired
    {
        /// <summary> BusinessBase.ItemNumber </summary>
        string ItemNumber { get; }
        /// <summary> BusinessBase.Description </summary>
        string Description { get; }
        /// <summary> BusinessBase.ItemSerialNumber </summary>
        string ItemSerialNumber { get; set; }
        /// <summary> BusinessBase.IsSerialized </summary>
        bool IsSerialized { get; }
    }
}
