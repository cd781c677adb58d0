/*
 * Turns a set of financial-statement lines into a STAR ProcessFinancialMetrics XML message written
 * into a caller's MemoryStream, with optional SOAP envelope text kept in separate strings. The
 * constructor fills three account-type code lists. GenerateXML clears the detail list held on the
 * data area's header, has CreateFinancialMetricsDetails rebuild it by matching each line's
 * receiver account type against those lists, and then writes the application area, header and
 * details in that order. Header fields come from the ApplicationArea and
 * ProcessFinancialMetricsDataArea objects, which the caller fills before GenerateXML runs. When
 * SOAP is requested, the caller places SOAPHeader before the stream content and SOAPFooter after
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using TELLATIA.WinNetStar.Business;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Holds the message state between the caller's setup and GenerateXML. Each GenerateXML call
    /// rebuilds the detail list and rewrites the stream from its start.
    /// </summary>
    public class ProcessFinancialMetricsBOD : BODDocument
    {
        #region"Properties"
        /// <summary>
        /// Written as the releaseID attribute of the root element. The SOAP manifest built in
        /// GenerateXML carries its own fixed version text, so changing this does not change the
        /// manifest.
        /// </summary>
        private String _releaseID = "5.5.4";
        public String releaseID
        {
            get { return this._releaseID; }
            set { _releaseID = value; }
        }

        private String _environment = String.Empty;
        public String Environment
        {
            get { return this._environment; }
            set { this._environment = value; }
        }
        /// <summary>
        /// Written as the xsi:schemaLocation attribute on the root element, and it stays empty
        /// unless the caller sets it.
        /// </summary>
        private String _schemalocation = String.Empty;
        public String SchemaLocation
        {
            get { return this._schemalocation; }
            set { this._schemalocation = value; }
        }

        /// <summary>
        /// Both objects are created here so GenerateXML can read their nested fields straight away.
        /// Replacing either with null through its setter makes GenerateXML throw when it reads
        /// through it.
        /// </summary>
        private ApplicationArea _applicationArea = new ApplicationArea();
        private ProcessFinancialMetricsDataArea _processFinancialMetricsDataArea = new ProcessFinancialMetricsDataArea();

        public ApplicationArea myApplicationArea
        {
            set { _applicationArea = value; }
            get { return _applicationArea; }
        }
        public ProcessFinancialMetricsDataArea myProcessFinancialMetricsDataArea
        {
            set { _processFinancialMetricsDataArea = value; }
            get { return _processFinancialMetricsDataArea; }
        }

        /* Account Type Lists*/
        private ArrayList _BalancesheetAccounts = new ArrayList();
        /// <summary>
        /// These three lists are filled once by LoadAccountTypes and decide which branch
        /// CreateFinancialMetricsDetails takes for a line. Lookups use ArrayList.Contains, which
        /// compares strings by value, so a code matches only if it equals an entry exactly, case
        /// included.
        /// </summary>
        private ArrayList _AgedReceivables = new ArrayList();
        private ArrayList _NonMonetaryAccounts = new ArrayList();

        /// <summary>
        /// Set only by GenerateXML when SOAP is requested. Both strings start empty, so reading
        /// them before such a call gives empty strings.
        /// </summary>
        private String sSOAPHeader = String.Empty;
        public string SOAPHeader
        {
            get { return sSOAPHeader; }
        }
        private String sSOAPFooter = String.Empty;
        public string SOAPFooter
        {
            get { return sSOAPFooter; }
        }
        #endregion"Properties"

        /// <summary>
        /// Sets the inherited MessageType to PutMessage and fills the account-type lists.
        /// CreateFinancialMetricsDetails needs those lists before any line can be matched.
        /// </summary>
        public ProcessFinancialMetricsBOD()
        {
            MessageType = StarTypes.eStarMessageType.PutMessage;
            LoadAccountTypes();
        }


        /// <summary>
        /// Rebuilds the detail list from lines, then overwrites ms with the ProcessFinancialMetrics
        /// element and leaves ms positioned at 0 for reading. When bIncludeSOAP is true it also
        /// rebuilds SOAPHeader and SOAPFooter, which the caller must wrap around the content of ms.
        /// </summary>
        public void GenerateXML(MemoryStream ms, NAVFinancialStatementLines lines, Boolean bIncludeSOAP)
        {
            StarTypes sTypes = new StarTypes();
            XmlWriterSettings xWs = new XmlWriterSettings();
            // No XML declaration is emitted, even though WriteStartDocument is called below. A
            // declaration may only open a document, so the stream content could not otherwise be
            // placed after SOAPHeader inside the content element.
            xWs.OmitXmlDeclaration = true;
            // Clearing first means repeated calls on one instance write only the current lines'
            // details. Without it, details from an earlier call would be written again with their
            // old serial numbers.
            _processFinancialMetricsDataArea.FinancialMetrics.FinancialMetricsHeader.FinancialMetricsDetails.Clear();
            CreateFinancialMetricsDetails(lines);

            // Truncating as well as rewinding matters. If an earlier payload was 5,000 bytes and
            // this one is 3,000, rewinding alone would leave the last 2,000 old bytes after the
            // new document.
            ms.Seek(0, SeekOrigin.Begin);
            ms.SetLength(0);

            XmlWriter xWriter = XmlWriter.Create(ms, xWs);
            xWriter.WriteStartDocument();
            // This is built as raw text rather than through xWriter, so none of it reaches ms. The
            // credentials are escaped before they are concatenated, so markup characters in a user
            // name or password become entities. If bIncludeSOAP is false, SOAPHeader
            // keeps whatever an earlier call set.
            if (bIncludeSOAP == true)
            {
                // The manifest's contentID and the content element's id both use ContentID, which
                // ties the payload to its manifest entry. The envelope is left open at ns1:content
                // and is closed only by SOAPFooter.
                sSOAPHeader = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\">" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "<soapenv:Header>" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "<ns1:payloadManifest xmlns:ns1=\"http://www.starstandards.org/webservices/2005/10/transport\">" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "<ns1:manifest contentID=\"ContentID\" namespaceURI=\"http://www.starstandards.org/STAR\" element=\"ProcessFinancialMetrics\" version=\"5.5.4\"/>" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "</ns1:payloadManifest>" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "<wsse:Security soapenv:mustUnderstand=\"1\" xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">";
            
                sSOAPHeader = sSOAPHeader + "<wsse:UsernameToken>" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "<wsse:Username>" + System.Security.SecurityElement.Escape(UserAuth.UserName) + "</wsse:Username>" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "<wsse:Password wsse:Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">" + System.Security.SecurityElement.Escape(UserAuth.Password) + "</wsse:Password>" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "</wsse:UsernameToken>" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "</wsse:Security>" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "<tran:userLogin xmlns:tran=\"http://www.starstandards.org/webservices/2005/10/transport\"/>" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "</soapenv:Header>" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "<soapenv:Body>" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "<ns1:ProcessMessage xmlns:ns1=\"http://www.starstandards.org/webservices/2005/10/transport\">" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "<ns1:payload>" + System.Environment.NewLine;
                sSOAPHeader = sSOAPHeader + "<ns1:content id=\"ContentID\">" + System.Environment.NewLine;                
            }



            // Child elements are written without a namespace argument, so they take the default
            // namespace this start tag declares.
            xWriter.WriteStartElement("ProcessFinancialMetrics", "http://www.starstandard.org/STAR/5");
            xWriter.WriteAttributeString("releaseID", releaseID);
            // The xsi prefix is bound to the XML Schema instance namespace, and the two xmlns
            // attributes that follow declare p3 and xsi on the root element.
            xWriter.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", SchemaLocation);
            xWriter.WriteAttributeString("xmlns", "p3", "http://www.w3.org/2000/xmlns/", "http://www.openapplications.org/oagis/9");
            xWriter.WriteAttributeString("xmlns", "xsi", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/2001/XMLSchema-instance");

            //ApplicationArea
            xWriter.WriteStartElement("ApplicationArea");
            //Sender
            xWriter.WriteStartElement("Sender");
            xWriter.WriteElementString("CreatorNameCode", myApplicationArea.Sender.CreatorNameCode);
            xWriter.WriteElementString("SenderNameCode", myApplicationArea.Sender.SenderNameCode);
            xWriter.WriteElementString("DealerNumberID", myApplicationArea.Sender.DealerNumberID);
            xWriter.WriteElementString("DealerCountryCode", myApplicationArea.Sender.DealerCountryCode);
            xWriter.WriteElementString("LanguageCode", myApplicationArea.Sender.LanguageCode);
            xWriter.WriteElementString("LocationID", myApplicationArea.Sender.LocationID);
            xWriter.WriteEndElement();//sender
            // CreationDateTime and BodID are read from this message object rather than from
            // myApplicationArea, so the caller sets them there. The date is formatted through
            // StarTypes.
            xWriter.WriteElementString("CreationDateTime", sTypes.GetStarDateTime(CreationDateTime));
            xWriter.WriteElementString("BODID", BodID);
            xWriter.WriteStartElement("Destination");
            xWriter.WriteElementString("DestinationURI", myApplicationArea.Destination.DestinationURI);
            xWriter.WriteElementString("DealerTargetCountry", myApplicationArea.Destination.DealerTargetCountry);
            xWriter.WriteEndElement(); //Destination
            xWriter.WriteEndElement(); //Application Area


            //ProcessFinancialMetricsDataArea
            xWriter.WriteStartElement("ProcessFinancialMetricsDataArea");
            // Process is always written as an empty element.
            xWriter.WriteStartElement("Process");
            xWriter.WriteEndElement(); //Process

            xWriter.WriteStartElement("FinancialMetrics"); //FinanceMetrics

            //FinanceMetricsHeader
            xWriter.WriteStartElement("FinancialMetricsHeader");
            // These header values are written as the caller set them, and none is computed here.
            // CountNumeric is not derived from the number of details written.
            xWriter.WriteElementString("SecondaryDealerNumberID", myProcessFinancialMetricsDataArea.FinancialMetrics.FinancialMetricsHeader.SecondaryDealerNumberID);
            xWriter.WriteStartElement("DocumentIdentificationGroup");
            xWriter.WriteStartElement("DocumentIdentification");
            xWriter.WriteElementString("DocumentID", myProcessFinancialMetricsDataArea.FinancialMetrics.FinancialMetricsHeader.DocumentIdentificationGroup.DocumentIdentification.DocumentID);
            xWriter.WriteElementString("AgencyRoleCode", myProcessFinancialMetricsDataArea.FinancialMetrics.FinancialMetricsHeader.DocumentIdentificationGroup.DocumentIdentification.AgencyRoleCode);




            xWriter.WriteEndElement(); //DocumentIdentification

            xWriter.WriteEndElement(); //DocumentIdentificationGroup
            xWriter.WriteElementString("AccountingDateYearMonthDate", myProcessFinancialMetricsDataArea.FinancialMetrics.FinancialMetricsHeader.AccountingDateYearMonthDate);
            xWriter.WriteElementString("AccountingTermCode", myProcessFinancialMetricsDataArea.FinancialMetrics.FinancialMetricsHeader.AccountingTermCode);
            xWriter.WriteElementString("CountNumeric", myProcessFinancialMetricsDataArea.FinancialMetrics.FinancialMetricsHeader.CountNumeric);

            xWriter.WriteEndElement(); //FinancialHeader

            // Details are read from the header's list, the one CreateFinancialMetricsDetails
            // filled. They are written after FinancialMetricsHeader closes, as its siblings inside
            // FinancialMetrics.
            foreach (FinancialMetricsDetail DetailInvc in _processFinancialMetricsDataArea.FinancialMetrics.FinancialMetricsHeader.FinancialMetricsDetails)
            {
                xWriter.WriteStartElement("FinancialMetricsDetail");
                xWriter.WriteElementString("SenderAccountID", DetailInvc.SenderAccountID);
                xWriter.WriteElementString("SenderAccountDescription", DetailInvc.SenderAccountDescription);
                xWriter.WriteElementString("ReceiverAccountTypeID", DetailInvc.ReceiverAccountTypeID);
                // CategoryCode and SenderOffsetAccountID are left out entirely when null or empty,
                // while the other detail elements are always written.
                if (!String.IsNullOrEmpty(DetailInvc.CategoryCode))
                {
                    xWriter.WriteElementString("CategoryCode", DetailInvc.CategoryCode);
                }
                // The serial number goes out under the element name DetailSerialNumber, taken from
                // the DetailNumber property.
                xWriter.WriteElementString("DetailSerialNumber", DetailInvc.DetailNumber);
                if (!String.IsNullOrEmpty(DetailInvc.SenderOffsetAccountID))
                {
                    xWriter.WriteElementString("SenderOffsetAccountID", DetailInvc.SenderOffsetAccountID);
                }
                xWriter.WriteElementString("AmountCount", DetailInvc.AmountCount);

                // Each detail made by CreateFinancialMetricsDetails has entries in only one of its
                // two lists, so it writes either MonetaryAmount or NonMonetaryAmount elements. The
                // Count checks skip the empty list.
                if (DetailInvc.MonetaryAmount.Count > 0)
                {
                    foreach (Monetary MonetaryBalances in DetailInvc.MonetaryAmount)
                    {
                        xWriter.WriteStartElement("MonetaryAmount");
                        xWriter.WriteElementString("SecondaryAccountingTermCode", MonetaryBalances.AccountingTermCode);
                        xWriter.WriteStartElement("MonetaryValue");
                        // The currency goes on the MonetaryValue attribute and the amount becomes
                        // its text content.
                        xWriter.WriteAttributeString("currencyID", MonetaryBalances.MonetaryValue.currencyID);
                        xWriter.WriteString(MonetaryBalances.MonetaryValue.MonetaryAmount);
                        xWriter.WriteEndElement(); //MonetaryValue
                        xWriter.WriteEndElement(); //MonetaryAmount
                    }
                }
                if (DetailInvc.NonMonetaryAmount.Count > 0)
                {
                    foreach (NonMonetary NonMonetaryBalances in DetailInvc.NonMonetaryAmount)
                    {
                        xWriter.WriteStartElement("NonMonetaryAmount");
                        xWriter.WriteElementString("SecondaryAccountingTermCode", NonMonetaryBalances.AccountingTermCode);
                        xWriter.WriteStartElement("NonMonetaryValue");
                        // The unit goes on the NonMonetaryValue attribute and the amount becomes
                        // its text content, mirroring the monetary case.
                        xWriter.WriteAttributeString("unitCode", NonMonetaryBalances.NonMonetaryValue.unitCode);
                        xWriter.WriteString(NonMonetaryBalances.NonMonetaryValue.NonMonetaryAmount);
                        xWriter.WriteEndElement(); //NonMonetaryValue
                        xWriter.WriteEndElement(); //NonMonetaryAmount
                    }
                }

                xWriter.WriteEndElement(); //Detail
            }
            xWriter.WriteEndElement(); //FinanceMetrics
            xWriter.WriteEndElement(); //DataArea
            xWriter.WriteEndElement(); //ProcessFinancialMetrics

            // The footer starts with a newline and closes the elements SOAPHeader left open, from
            // ns1:content out to the envelope.
            if (bIncludeSOAP == true)
            {
                sSOAPFooter = System.Environment.NewLine + "</ns1:content>" + System.Environment.NewLine;
                sSOAPFooter = sSOAPFooter + "</ns1:payload>" + System.Environment.NewLine;
                sSOAPFooter = sSOAPFooter + "</ns1:ProcessMessage>" + System.Environment.NewLine;
                sSOAPFooter = sSOAPFooter + "</soapenv:Body>" + System.Environment.NewLine;
                sSOAPFooter = sSOAPFooter + "</soapenv:Envelope>";

            }

            // Closing the writer flushes it but leaves ms open, because
            // XmlWriterSettings.CloseOutput defaults to false. The rewind below then lets the
            // caller read the document from its first byte.
            xWriter.WriteEndDocument();
            xWriter.Flush();
            xWriter.Close();

            ms.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// Appends one detail per input line to the header's list, in input order, and chooses its
        /// amounts by the list that holds ReceiverAccountTypeID, checking balance sheet, aged
        /// receivables, then non-monetary. For lines typed CZ, L2 and R1, it makes details 1, 2 and
        /// 3: four USD amounts, one AA amount, and four ea amounts.
        /// </summary>
        private void CreateFinancialMetricsDetails(NAVFinancialStatementLines _lines)
        {
            // Counter for DetailNumber. It starts at 1 and advances once per line whichever branch
            // runs, so serial numbers follow input position with no gaps.
            int i = 1;
            foreach (NAVFinancialStatementLine _line in _lines)
            {
                if (_BalancesheetAccounts.Contains(_line.ReceiverAccountTypeID))
                {
                    FinancialMetricsDetail myDetail = new FinancialMetricsDetail();

                    // SenderAccountID is converted with ToString, while the other copied fields
                    // are assigned directly.
                    myDetail.SenderAccountID = _line.SenderAccountID.ToString();
                    // The description is stored as is. XmlWriter escapes any markup characters
                    // in it when it writes it.
                    myDetail.SenderAccountDescription = _line.SenderAccountDescription;
                    myDetail.ReceiverAccountTypeID = _line.ReceiverAccountTypeID;
                    // CategoryCode and SenderOffsetAccountID are copied even when empty, and
                    // GenerateXML decides later whether to write them.
                    myDetail.CategoryCode = _line.CategoryCode;
                    myDetail.DetailNumber = i.ToString();
                    myDetail.SenderOffsetAccountID = _line.SenderOffsetAccountID;
                    // AmountCount is text and matches the number of amounts added below, four
                    // here.
                    myDetail.AmountCount = "4";

                    Monetary myMonetary = new Monetary();
                    // The four terms are added in the fixed order EOMYTD, BOMYTD, PM, PYTD. Each
                    // takes its value from the line property of the same name and is tagged USD.
                    myMonetary.AccountingTermCode = "EOMYTD";
                    myMonetary.MonetaryValue.MonetaryAmount = _line.Eomytd.ToString();
                    myMonetary.MonetaryValue.currencyID = "USD";
                    myDetail.MonetaryAmount.Add(myMonetary);

                    myMonetary = new Monetary();
                    myMonetary.AccountingTermCode = "BOMYTD";
                    myMonetary.MonetaryValue.MonetaryAmount = _line.Bomytd.ToString();
                    myMonetary.MonetaryValue.currencyID = "USD";
                    myDetail.MonetaryAmount.Add(myMonetary);

                    myMonetary = new Monetary();
                    myMonetary.AccountingTermCode = "PM";
                    myMonetary.MonetaryValue.MonetaryAmount = _line.Pm.ToString();
                    myMonetary.MonetaryValue.currencyID = "USD";
                    myDetail.MonetaryAmount.Add(myMonetary);

                    myMonetary = new Monetary();
                    myMonetary.AccountingTermCode = "PYTD";
                    myMonetary.MonetaryValue.MonetaryAmount = _line.Pytd.ToString();
                    myMonetary.MonetaryValue.currencyID = "USD";
                    myDetail.MonetaryAmount.Add(myMonetary);


                    this._processFinancialMetricsDataArea.FinancialMetrics.FinancialMetricsHeader.FinancialMetricsDetails.Add(myDetail);
                }
                else if (_AgedReceivables.Contains(_line.ReceiverAccountTypeID))
                {
                    FinancialMetricsDetail myDetail = new FinancialMetricsDetail();
                    myDetail.SenderAccountID = _line.SenderAccountID.ToString();
                    myDetail.SenderAccountDescription = _line.SenderAccountDescription;
                    myDetail.ReceiverAccountTypeID = _line.ReceiverAccountTypeID;
                    myDetail.CategoryCode = _line.CategoryCode;
                    myDetail.DetailNumber = i.ToString();
                    myDetail.SenderOffsetAccountID = _line.SenderOffsetAccountID;
                    // Aged receivables carry a single amount, so AmountCount is 1.
                    myDetail.AmountCount = "1";

                    Monetary myMonetary = new Monetary();
                    // The only amount uses term code AA but takes its value from the line's
                    // Eomytd.
                    myMonetary.AccountingTermCode = "AA";
                    myMonetary.MonetaryValue.MonetaryAmount = _line.Eomytd.ToString();
                    myMonetary.MonetaryValue.currencyID = "USD";
                    myDetail.MonetaryAmount.Add(myMonetary);
                    this._processFinancialMetricsDataArea.FinancialMetrics.FinancialMetricsHeader.FinancialMetricsDetails.Add(myDetail);
                }
                else if (_NonMonetaryAccounts.Contains(_line.ReceiverAccountTypeID))
                {
                    FinancialMetricsDetail myDetail = new FinancialMetricsDetail();
                    myDetail.SenderAccountID = _line.SenderAccountID.ToString();
                    myDetail.SenderAccountDescription = _line.SenderAccountDescription;
                    myDetail.ReceiverAccountTypeID = _line.ReceiverAccountTypeID;
                    myDetail.CategoryCode = _line.CategoryCode;
                    myDetail.DetailNumber = i.ToString();
                    myDetail.SenderOffsetAccountID = _line.SenderOffsetAccountID;
                    myDetail.AmountCount = "4";

                    // Uses the same four terms in the same order as the monetary branches, but
                    // stores them as NonMonetary entries with unit ea instead of a currency.
                    NonMonetary myMonetary = new NonMonetary();
                    myMonetary.AccountingTermCode = "EOMYTD";
                    myMonetary.NonMonetaryValue.NonMonetaryAmount = _line.Eomytd.ToString();
                    myMonetary.NonMonetaryValue.unitCode = "ea";
                    myDetail.NonMonetaryAmount.Add(myMonetary);

                    myMonetary = new NonMonetary();
                    myMonetary.AccountingTermCode = "BOMYTD";
                    myMonetary.NonMonetaryValue.NonMonetaryAmount = _line.Bomytd.ToString();
                    myMonetary.NonMonetaryValue.unitCode = "ea";
                    myDetail.NonMonetaryAmount.Add(myMonetary);

                    myMonetary = new NonMonetary();
                    myMonetary.AccountingTermCode = "PM";
                    myMonetary.NonMonetaryValue.NonMonetaryAmount = _line.Pm.ToString();
                    myMonetary.NonMonetaryValue.unitCode = "ea";
                    myDetail.NonMonetaryAmount.Add(myMonetary);

                    myMonetary = new NonMonetary();
                    myMonetary.AccountingTermCode = "PYTD";
                    myMonetary.NonMonetaryValue.NonMonetaryAmount = _line.Pytd.ToString();
                    myMonetary.NonMonetaryValue.unitCode = "ea";
                    myDetail.NonMonetaryAmount.Add(myMonetary);

                    this._processFinancialMetricsDataArea.FinancialMetrics.FinancialMetricsHeader.FinancialMetricsDetails.Add(myDetail);
                }
                else
                {
                    // A type found in none of the lists gets the same four USD amounts as the
                    // balance-sheet branch, so an unlisted code still yields a full detail.
                    FinancialMetricsDetail myDetail = new FinancialMetricsDetail();
                    myDetail.SenderAccountID = _line.SenderAccountID.ToString();
                    myDetail.SenderAccountDescription = _line.SenderAccountDescription;
                    myDetail.ReceiverAccountTypeID = _line.ReceiverAccountTypeID;
                    myDetail.CategoryCode = _line.CategoryCode;
                    myDetail.DetailNumber = i.ToString();
                    myDetail.SenderOffsetAccountID = _line.SenderOffsetAccountID;
                    myDetail.AmountCount = "4";

                    Monetary myMonetary = new Monetary();
                    myMonetary.AccountingTermCode = "EOMYTD";
                    myMonetary.MonetaryValue.MonetaryAmount = _line.Eomytd.ToString();
                    myMonetary.MonetaryValue.currencyID = "USD";
                    myDetail.MonetaryAmount.Add(myMonetary);

                    myMonetary = new Monetary();
                    myMonetary.AccountingTermCode = "BOMYTD";
                    myMonetary.MonetaryValue.MonetaryAmount = _line.Bomytd.ToString();
                    myMonetary.MonetaryValue.currencyID = "USD";
                    myDetail.MonetaryAmount.Add(myMonetary);

                    myMonetary = new Monetary();
                    myMonetary.AccountingTermCode = "PM";
                    myMonetary.MonetaryValue.MonetaryAmount = _line.Pm.ToString();
                    myMonetary.MonetaryValue.currencyID = "USD";
                    myDetail.MonetaryAmount.Add(myMonetary);

                    myMonetary = new Monetary();
                    myMonetary.AccountingTermCode = "PYTD";
                    myMonetary.MonetaryValue.MonetaryAmount = _line.Pytd.ToString();
                    myMonetary.MonetaryValue.currencyID = "USD";
                    myDetail.MonetaryAmount.Add(myMonetary);

                    this._processFinancialMetricsDataArea.FinancialMetrics.FinancialMetricsHeader.FinancialMetricsDetails.Add(myDetail);
                }
                i++;
            }

        }
        /// <summary>
        /// Fills the lookup lists that steer CreateFinancialMetricsDetails. If a code were in more
        /// than one list, the branch checked first would decide: balance sheet, then aged
        /// receivables, then non-monetary.
        /// </summary>
        private void LoadAccountTypes()
        {
            _BalancesheetAccounts.Add("BZ");
            _BalancesheetAccounts.Add("CZ");
            _BalancesheetAccounts.Add("DZ");
            _BalancesheetAccounts.Add("EY");
            _BalancesheetAccounts.Add("EZ");
            _BalancesheetAccounts.Add("FZ");
            _BalancesheetAccounts.Add("GY");
            _BalancesheetAccounts.Add("GZ");
            _BalancesheetAccounts.Add("HZ");
            _BalancesheetAccounts.Add("IY");
            _BalancesheetAccounts.Add("IZ");
            _BalancesheetAccounts.Add("JY");
            _BalancesheetAccounts.Add("JZ");
            _BalancesheetAccounts.Add("KY");
            _BalancesheetAccounts.Add("KZ");
            _BalancesheetAccounts.Add("");

            // L2 is the only code that yields a one-amount detail.
            _AgedReceivables.Add("L2");

            // Codes here produce NonMonetary amounts in ea units instead of USD amounts.
            _NonMonetaryAccounts.Add("M3");
            _NonMonetaryAccounts.Add("N3");
            _NonMonetaryAccounts.Add("P3");
            _NonMonetaryAccounts.Add("P7");
            _NonMonetaryAccounts.Add("P9");
            _NonMonetaryAccounts.Add("Q3");
            _NonMonetaryAccounts.Add("R1");
            _NonMonetaryAccounts.Add("R2");
            _NonMonetaryAccounts.Add("R3");
            _NonMonetaryAccounts.Add("R4");
            _NonMonetaryAccounts.Add("R5");
            _NonMonetaryAccounts.Add("R6");
            _NonMonetaryAccounts.Add("R7");
            _NonMonetaryAccounts.Add("R8");
            _NonMonetaryAccounts.Add("R9");
            _NonMonetaryAccounts.Add("S1");
            _NonMonetaryAccounts.Add("S2");
            _NonMonetaryAccounts.Add("S3");
            _NonMonetaryAccounts.Add("S4");
            _NonMonetaryAccounts.Add("S5");
            _NonMonetaryAccounts.Add("S6");
            _NonMonetaryAccounts.Add("S7");
            _NonMonetaryAccounts.Add("S8");
            _NonMonetaryAccounts.Add("S9");
            _NonMonetaryAccounts.Add("X59");
            _NonMonetaryAccounts.Add("X60");
            _NonMonetaryAccounts.Add("X61");
            _NonMonetaryAccounts.Add("X62");
            _NonMonetaryAccounts.Add("X63");
            _NonMonetaryAccounts.Add("X64");
            _NonMonetaryAccounts.Add("X65");
            _NonMonetaryAccounts.Add("X66");
            _NonMonetaryAccounts.Add("X67");
            _NonMonetaryAccounts.Add("X81");
            _NonMonetaryAccounts.Add("X82");
            _NonMonetaryAccounts.Add("X83");
            _NonMonetaryAccounts.Add("X84");
            _NonMonetaryAccounts.Add("X85");
            _NonMonetaryAccounts.Add("X86");
            _NonMonetaryAccounts.Add("X87");
            _NonMonetaryAccounts.Add("X88");
            _NonMonetaryAccounts.Add("X89");
            _NonMonetaryAccounts.Add("X90");
            _NonMonetaryAccounts.Add("X91");
            _NonMonetaryAccounts.Add("X92");
        }

        #region "Classes/Structures"
        /// <summary>
        /// Wraps a single DocumentIdentification, created here so GenerateXML can read DocumentID
        /// and AgencyRoleCode through it on a fresh instance.
        /// </summary>
        public class DocumentIdentificationGroup
        {
            private DocumentIdentification _documentIdentification = new DocumentIdentification();

            public DocumentIdentification DocumentIdentification
            {
                get { return this._documentIdentification; }
                set { _documentIdentification = value; }

            }

        }
        /// <summary>
        /// GenerateXML writes both values inside a DocumentIdentification element as the caller set
        /// them.
        /// </summary>
        public class DocumentIdentification
        {
            private String _documentID;
            private String _agencyRoleCode;
            public String DocumentID
            {
                get { return _documentID; }
                set { _documentID = value; }
            }
            public String AgencyRoleCode
            {
                get { return _agencyRoleCode; }
                set { _agencyRoleCode = value; }
            }
        }
        /// <summary>
        /// Sender and Destination are created up front so their fields can be set directly.
        /// GenerateXML reads Sender and Destination from here, while the creation time and BODID it
        /// writes come from the message object.
        /// </summary>
        public class ApplicationArea
        {
            private Sender _sender = new Sender();
            private string _creationDateTime;
            private string _signature;
            private string _bodid;
            private Destination _destination = new Destination();


            public Sender Sender
            {
                get { return this._sender; }
                set { _sender = value; }
            }


            public string CreationDateTime
            {
                get { return _creationDateTime; }
                set { _creationDateTime = value; }
            }

            public string Signature
            {
                get { return _signature; }
                set { _signature = value; }
            }

            public string BODID
            {
                get { return _bodid; }
                set { _bodid = value; }
            }

            public Destination Destination
            {
                get { return _destination; }
                set { _destination = value; }
            }

        }
        /// <summary>
        /// GenerateXML reaches the header and its detail list through the FinancialMetrics object
        /// held here.
        /// </summary>
        public class ProcessFinancialMetricsDataArea
        {
            private string _process;
            private FinancialMetrics _financialMetrics = new FinancialMetrics();

            public string Process
            {
                get { return _process; }
                set { _process = value; }
            }

            public FinancialMetrics FinancialMetrics
            {
                get { return _financialMetrics; }
                set { _financialMetrics = value; }
            }

        }
        public class FinancialMetrics
        {
            private FinancialMetricsHeader _financialMetricsHeader = new FinancialMetricsHeader();
            private List<FinancialMetricsDetail> _FinancialMetricsDetails = new List<FinancialMetricsDetail>();
            public FinancialMetricsHeader FinancialMetricsHeader
            {
                get { return _financialMetricsHeader; }
                set { _financialMetricsHeader = value; }
            }


            /// <summary>
            /// This list is separate from FinancialMetricsHeader.FinancialMetricsDetails. The
            /// detail elements GenerateXML writes come from the header's list.
            /// </summary>
            public List<FinancialMetricsDetail> FinancialMetricsDetails
            {
                get { return _FinancialMetricsDetails; }
                set { _FinancialMetricsDetails = value; }
            }
        }
        /// <summary>
        /// Holds the header fields plus the detail list that CreateFinancialMetricsDetails fills
        /// and GenerateXML writes.
        /// </summary>
        public class FinancialMetricsHeader
        {
            private String _secondaryDealerNumberID;
            private DocumentIdentificationGroup _documentIdentificationGroup = new DocumentIdentificationGroup();
            private String _accountingDateYearMonthDate;
            private String _accountingTermCode;

            private String _countNumeric;
            List<FinancialMetricsDetail> _financialMetricsDetails;

            /// <summary>
            /// The list is created here so GenerateXML can clear and fill it on a fresh instance.
            /// Setting it to null through the setter would make that Clear throw.
            /// </summary>
            public FinancialMetricsHeader()
            {
                this.FinancialMetricsDetails = new List<FinancialMetricsDetail>();
            }


            public String SecondaryDealerNumberID
            {
                get { return this._secondaryDealerNumberID; }
                set { this._secondaryDealerNumberID = value; }

            }
            public DocumentIdentificationGroup DocumentIdentificationGroup
            {
                get { return _documentIdentificationGroup; }
                set { _documentIdentificationGroup = value; }
            }


            public String AccountingDateYearMonthDate
            {
                get { return _accountingDateYearMonthDate; }
                set { _accountingDateYearMonthDate = value; }
            }

            public String AccountingTermCode
            {
                get { return _accountingTermCode; }
                set { _accountingTermCode = value; }
            }

            public String CountNumeric
            {
                get { return _countNumeric; }
                set { _countNumeric = value; }
            }

            public List<FinancialMetricsDetail> FinancialMetricsDetails
            {
                get { return _financialMetricsDetails; }
                set { _financialMetricsDetails = value; }
            }


        }
        /// <summary>
        /// GenerateXML writes CreatorNameCode, SenderNameCode, DealerNumberID, DealerCountryCode,
        /// LanguageCode and LocationID from this, in that order, inside Sender.
        /// </summary>
        public class Sender
        {
            private string _creatorNameCode;
            private string _senderNameCode;
            private string _uri;
            private string _dealerNumberID;
            private string _dealerCountryCode;
            private string _languageCode;
            private string _partyID;
            private string _locationID;
            private string _systemVersion;

            public string CreatorNameCode
            {
                get { return _creatorNameCode; }
                set { _creatorNameCode = value; }
            }

            public string SenderNameCode
            {
                get { return _senderNameCode; }
                set { _senderNameCode = value; }
            }

            public string URI
            {
                get { return _uri; }
                set { _uri = value; }
            }

            public string DealerNumberID
            {
                get { return _dealerNumberID; }
                set { _dealerNumberID = value; }
            }

            public string DealerCountryCode
            {
                get { return _dealerCountryCode; }
                set { _dealerCountryCode = value; }
            }
            public string LanguageCode
            {
                get { return _languageCode; }
                set { _languageCode = value; }
            }

            public string PartyID
            {
                get { return _partyID; }
                set { _partyID = value; }
            }

            public string LocationID
            {
                get { return _locationID; }
                set { _locationID = value; }
            }
            public string SystemVersion
            {
                get { return _systemVersion; }
                set { _systemVersion = value; }
            }


        }
        /// <summary>
        /// GenerateXML writes DestinationURI and DealerTargetCountry from this, inside Destination.
        /// </summary>
        public class Destination
        {
            private string _destinationURI;
            private string _dealerTargetCountry;
            private string _destinationNameCode;
            private string _dealerCountry;


            public string DestinationURI
            {
                get { return _destinationURI; }
                set { _destinationURI = value; }
            }
            public string DealerTargetCountry
            {
                get { return _dealerTargetCountry; }
                set { _dealerTargetCountry = value; }
            }
            public string DestinationNameCode
            {
                get { return _destinationNameCode; }
                set { _destinationNameCode = value; }
            }
            public string DealerCountry
            {
                get { return _dealerCountry; }
                set { _dealerCountry = value; }
            }
        }

        /// <summary>
        /// One account line of the message. The string fields become child elements, and the two
        /// amount lists hold the term-coded values.
        /// </summary>
        public class FinancialMetricsDetail
        {
            private string _senderAccountID;
            private string _senderAccountDescription;
            private string _receiverAccountTypeID;
            private string _categoryCode;
            private string _detailNumber;
            private string _senderOffsetAccountID;
            private string _amountCount;
            private List<Monetary> _monetaryAmount;
            private List<NonMonetary> _nonMonetaryAmount;

            /// <summary>
            /// Both lists start empty rather than null, which GenerateXML relies on when it checks
            /// their Count.
            /// </summary>
            public FinancialMetricsDetail()
            {
                this.MonetaryAmount = new List<Monetary>();
                this.NonMonetaryAmount = new List<NonMonetary>();
            }

            public string SenderAccountID
            {
                get { return _senderAccountID; }
                set { _senderAccountID = value; }
            }

            public string SenderAccountDescription
            {
                get { return _senderAccountDescription; }
                set { _senderAccountDescription = value; }
            }

            public string ReceiverAccountTypeID
            {
                get { return _receiverAccountTypeID; }
                set { _receiverAccountTypeID = value; }
            }
            public string CategoryCode
            {
                get { return _categoryCode; }
                set { _categoryCode = value; }
            }

            /// <summary>
            /// Holds the 1-based input position as text. For the third line, it is "3".
            /// </summary>
            public string DetailNumber
            {
                get { return _detailNumber; }
                set { _detailNumber = value; }
            }

            public string SenderOffsetAccountID
            {
                get { return _senderOffsetAccountID; }
                set { _senderOffsetAccountID = value; }
            }
            /// <summary>
            /// Text count of amounts, set to match how many entries CreateFinancialMetricsDetails
            /// adds to one of the two lists.
            /// </summary>
            public string AmountCount
            {
                get { return _amountCount; }
                set { _amountCount = value; }
            }
            public List<Monetary> MonetaryAmount
            {
                get { return _monetaryAmount; }
                set { _monetaryAmount = value; }
            }
            public List<NonMonetary> NonMonetaryAmount
            {
                get { return _nonMonetaryAmount; }
                set { _nonMonetaryAmount = value; }
            }

        }
        /// <summary>
        /// One term-coded amount. AccountingTermCode is written as SecondaryAccountingTermCode, and
        /// MonetaryValue supplies the currency and the amount.
        /// </summary>
        public class Monetary
        {
            private string _accountingTermCode;
            private MonetaryValue _monetaryValue = new MonetaryValue();

            public MonetaryValue MonetaryValue
            {
                get { return _monetaryValue; }
                set { _monetaryValue = value; }
            }

            public string AccountingTermCode
            {
                get { return _accountingTermCode; }
                set { _accountingTermCode = value; }
            }
        }

        /// <summary>
        /// The amount is kept as the text produced by ToString in CreateFinancialMetricsDetails and
        /// is written unchanged.
        /// </summary>
        public class MonetaryValue
        {
            private string _monetaryAmount;
            private string _currencyID;


            public string currencyID
            {
                get { return _currencyID; }
                set { _currencyID = value; }
            }
            public string MonetaryAmount
            {
                get { return _monetaryAmount; }
                set { _monetaryAmount = value; }
            }
        }

        /// <summary>
        /// Counterpart of Monetary for amounts measured in units rather than currency, written by
        /// GenerateXML in the same shape.
        /// </summary>
        public class NonMonetary
        {
            private string _accountingTermCode;
            private NonMonetaryValue _nonMonetaryValue = new NonMonetaryValue();
            public NonMonetaryValue NonMonetaryValue
            {
                get { return _nonMonetaryValue; }
                set { _nonMonetaryValue = value; }
            }
            public string AccountingTermCode
            {
                get { return _accountingTermCode; }
                set { _accountingTermCode = value; }
            }

        }
        /// <summary>
        /// unitCode becomes an attribute and NonMonetaryAmount becomes the element text when
        /// GenerateXML writes it.
        /// </summary>
        public class NonMonetaryValue
        {
            private string _nonMonetaryAmount;
            private string _unitCode;
            public string unitCode
            {
                get { return _unitCode; }
                set { _unitCode = value; }
            }

            public string NonMonetaryAmount
            {
                get { return _nonMonetaryAmount; }
                set { _nonMonetaryAmount = value; }
            }
        }
        #endregion "Classes/Structures"
    }
}
