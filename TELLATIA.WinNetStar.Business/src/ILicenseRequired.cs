using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Contract for items that need a buyer license recorded before sale. Lic_ItemNumber,
    /// Lic_Description and Lic_TypeId are read-only and come from the item. The buyer, number, type
    /// selected and expiration fields are filled in by the user. Lic_BuyerId is an int key,
    /// separate from the Lic_Buyer display text.
    /// </summary>
    public interface ILicenseRequired
    {
        /// <summary> BusinessBase.Lic_ItemNumber </summary>
        string Lic_ItemNumber { get; }
        /// <summary> BusinessBase.Lic_Description </summary>
        string Lic_Description { get; }
        /// <summary> BusinessBase.Lic_TypeId </summary>
        int Lic_TypeId { get; }
        /// <summary> BusinessBase.Lic_TypeSelected </summary>
        string Lic_TypeSelected { get; set; }
        /// <summary> BusinessBase.Lic_Buyer </summary>
        string Lic_Buyer { get; set; }
        /// <summary> BusinessBase.Lic_Number </summary>
        string Lic_Number { get; set; }
        /// <summary> BusinessBase.Lic_BuyerId </summary>
        int Lic_BuyerId { get; set; }
        /// <summary> BusinessBase.Lic_Expiration </summary>
        DateTime Lic_Expiration { get; set; }
        /// <summary> BusinessBase.Lic_Notebook </summary>
        GenericNotebook Lic_Notebook { get; }
    }
}
