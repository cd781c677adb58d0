using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary> INoStockDetail </summary>
    public interface INoStockDetail
    {
        /// <summary> INoStockDetail.ItemID </summary>
        int ItemID { get; set; }
        /// <summary> INoStockDetail.Quantity </summary>
        decimal Quantity { get; set; }
        /// <summary> INoStockDetail.BackOrder </summary>
        decimal BackOrder { get; set; }
        /// <summary> INoStockDetail.DropShip </summary>
        decimal DropShip { get; set; }
        /// <summary> INoStockDetail.TransferRequested </summary>
        decimal TransferRequested { get; set; }
        /// <summary> INoStockDetail.TransferReceived </summary>
        decimal TransferReceived { get; }
        /// <summary> INoStockDetail.TransferLocationId </summary>
        int TransferLocationId { get; set; }
        /// <summary> INoStockDetail.TransferOverrideId </summary>
        Guid TransferOverrideId { get; set; }
        /// <summary> INoStockDetail.TransferStatus </summary>
        int TransferStatus { get; }
        /// <summary> INoStockDetail.TransferProductDetailId </summary>
        int TransferProductDetailId { get; set; }
        /// <summary> INoStockDetail.BackOrderContact </summary>
        string BackOrderContact { get; set; }
        /// <summary> INoStockDetail.BackOrderMemo </summary>
        string BackOrderMemo { get; set; }
        /// <summary> INoStockDetail.BackOrderPhone </summary>
        string BackOrderPhone { get; set; }
        /// <summary> INoStockDetail.DropShipAddress1 </summary>
        string DropShipAddress1 { get; set; }
        /// <summary> INoStockDetail.DropShipAddress2 </summary>
        string DropShipAddress2 { get; set; }
        /// <summary> INoStockDetail.DropShipCity </summary>
        string DropShipCity { get; set; }
        /// <summary> INoStockDetail.DropShipState </summary>
        string DropShipState { get; set; }
        /// <summary> INoStockDetail.DropShipZip </summary>
        string DropShipZip { get; set; }
        /// <summary> INoStockDetail.DropShipTaxGroupId </summary>
        int DropShipTaxGroupId { get; set; }
        /// <summary> INoStockDetail.DropShipVia </summary>
        int DropShipVia { get; set; }
        /// <summary> INoStockDetail.CustomerOrderPriority </summary>
        int CustomerOrderPriority { get; set; }
        /// <summary> INoStockDetail.CustomerOrderPriorityDescription </summary>
        string CustomerOrderPriorityDescription { get; set; }
        /// <summary> INoStockDetail.IsDropShip </summary>
        bool IsDropShip { get; set; }
        /// <summary> INoStockDetail.CustomerorderId </summary>
        Guid CustomerorderId { get; set; }
        /// <summary> INoStockDetail.SetOOS() </summary>
		void SetOOS();
    }
}
