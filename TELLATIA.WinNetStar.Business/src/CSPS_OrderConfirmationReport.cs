/*
 * Holds a generated order confirmation as a file name plus the PDF bytes. Unlike the child rows,
 * it is a root object created through DataPortal.Create.
 */
using System;
using Csla;
using System.Xml.Serialization;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_OrderConfirmationReport</summary>
    [Serializable()]
    public class CSPS_OrderConfirmationReport : BusinessBase<CSPS_OrderConfirmationReport>
    {
        #region Foud Properties
        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
            }
        }
        private string _fileName = string.Empty;

        public byte[] PDFFile
        {
            get { return _pdfFile; }
            set
            {
                _pdfFile = value;
            }
        }
        /// <summary>
        /// Null until assigned. The setter keeps the caller's array reference rather than a copy.
        /// </summary>
        private byte[] _pdfFile;

        #endregion

        #region Factory Methods
        public static CSPS_OrderConfirmationReport NewCSPS_OrderConfirmationReport()
        {
            return DataPortal.Create<CSPS_OrderConfirmationReport>();
        }

        /// <summary>
        /// RunLocal keeps creation in the calling process. The body is empty, so the new object has
        /// only its field defaults: an empty file name and null bytes.
        /// </summary>
        [Csla.RunLocal]
        protected override void DataPortal_Create()
        {
        }
        #endregion

    }
}
