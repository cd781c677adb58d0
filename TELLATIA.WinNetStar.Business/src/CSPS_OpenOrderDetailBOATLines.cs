/*
 * Defines a list of BOAT lines and the line type. Each line holds a customer order number, part
 * number, quantity, status, integer reliability and estimated shipping date. This list is what
 * CSPS_BOATInformation exposes as BOATLines. Setters assign fields without change tracking, and
 * only PartNumber alters its input, trimming surrounding whitespace. The internal factory marks
 * each line it creates as a child.
 */
using System;
using Csla;
using System.Xml.Serialization;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_OpenOrderDetailBOATLineSet</summary>
    [Serializable()]
    public class CSPS_OpenOrderDetailBOATLines : BusinessListBase<CSPS_OpenOrderDetailBOATLines, CSPS_OpenOrderDetailBOATLine>
    {
        #region Factory Methods
        /// <summary>
        /// Binding-driven adds get a child line from the factory, which is appended and returned
        /// for editing.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_OpenOrderDetailBOATLine item = CSPS_OpenOrderDetailBOATLine.NewCSPS_OpenOrderDetailBOATLine();
            base.Add(item);
            return item;
        }

        internal static CSPS_OpenOrderDetailBOATLines NewCSPS_OpenOrderDetailBOATLines()
        {
            return new CSPS_OpenOrderDetailBOATLines();
        }
        #endregion
    }

    /// <summary>CSPS_OpenOrderDetailBOATLine</summary>
    [Serializable()]
    public class CSPS_OpenOrderDetailBOATLine : BusinessBase<CSPS_OpenOrderDetailBOATLine>
    {
        #region Foud Properties
        public string CustomerOrderNumber
        {
            get { return _customerOrderNumber; }
            set
            {
                _customerOrderNumber = value;
            }
        }
        private string _customerOrderNumber = string.Empty;

        public string PartNumber
        {
            // Trimmed on both set and get, so " 123 " is stored and returned as "123". The setter
            // calls Trim on the value itself, so assigning null throws.
            get { return _partNumber.Trim(); }
            set
            {
                _partNumber = value.Trim();
            }
        }
        private string _partNumber = string.Empty;

        public int Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
            }
        }
        private int _quantity;

        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
            }
        }
        private string _status = string.Empty;
        public int Reliability
        {
            get { return _realiability; }
            set
            {
                _realiability = value;
            }
        }
        private int _realiability;

        public DateTime EstimatedShippingDate
        {
            get { return _estimatedShippingDate; }
            set
            {
                _estimatedShippingDate = value;
            }
        }
        /// <summary>
        /// Holds DateTime.MinValue until a date is assigned.
        /// </summary>
        private DateTime _estimatedShippingDate;
        #endregion

        #region Factory Methods
        internal static CSPS_OpenOrderDetailBOATLine NewCSPS_OpenOrderDetailBOATLine()
        {
            CSPS_OpenOrderDetailBOATLine item = new CSPS_OpenOrderDetailBOATLine();
            item.MarkAsChild();
            return item;
        }
        #endregion

    }
}
