/*
 * Answers line-based request files: each line's first character gives the record kind ('S'/'s' for
 * a stock query, 'H'/'h'/'D'/'d' for a picklist) and its second character the field, with the
 * value from the fourth character on. Execute first reads the config file and logs in, because the
 * ProductItem lookups and the picklist need LocationID and a business-layer session. It then
 * parses the whole input. Query records are filled from ProductItem, collected in Records and
 * written back in the same line format. Picklist lines build a Picklist with PicklistDetail rows,
 * which is then saved. The shared fields rec, picklistRecord, thisPicklist, TELLATIAPriceBook and
 * RIMSSOEMVendor carry state between these steps, so the methods only work in Execute's order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using TELLATIA.WinNetStar.Business;
using Csla;

namespace PartSmartApp
{
    /// <summary>
    /// One query answer, with every field kept as the raw text that is read from or written to the
    /// line format. ClearQueryRecord sets all fields to empty, and ProcessOutputfile skips empty
    /// fields. A field that is never set is therefore simply left out of the response.
    /// </summary>
    class PSRIMSSqueryrecord
    {
        internal PSRIMSSqueryrecord()
        {

        }
        internal string comment;
        internal string bin;
        internal string dealerCost;
        internal string description;
        internal string oem;
        internal string identifier;
        internal string minimum;
        internal string onHand;

        internal string customerPrice;
        internal string reservedQuantity;
        internal string suggestedRetailPrice;
        internal string supersession;
        internal string countryCode;

    }

    /// <summary>
    /// Untyped CollectionBase wrapper whose Item casts back to PSRIMSSqueryrecord, so only that
    /// type may be added. Records are kept in the order their '*' lines were read, which is also
    /// the order they are written out.
    /// </summary>
    class QueryRecordCollection : System.Collections.CollectionBase
    {
        internal void Add(PSRIMSSqueryrecord aQueryRecord)
        {

            List.Add(aQueryRecord);
        }
        internal PSRIMSSqueryrecord Item(int Index)
        {
            return (PSRIMSSqueryrecord)List[Index];
        }

    }

    /// <summary>
    /// Holds one picklist header and the detail currently being collected. The detail fields are
    /// cleared after each detail is turned into a PicklistDetail, while the header fields stay
    /// until the next 'H' line.
    /// </summary>
    class PSRIMSSpicklistrecord
    {
        internal string headerIdentifer;
        internal string headerName;
        internal string headerStatus;

        internal string detailCost;
        internal string detailHeaderId;
        internal string detailIdentifier;
        internal string detailManufacturer;
        internal string detailPartnumber;
        internal string detailQuantity;
        internal string detailStatus;
    }

    public class PartSmartTELLATIA
    {
        /// <summary>
        /// Set by ProcessInputFile from each line's first character; the value left after the last
        /// line decides which branch Execute runs.
        /// </summary>
        public enum TransactionType
        {
            Query = 1,
            Picklist = 2,
            Colorization = 3,
            MassUpdate = 4
        }

        private string sInputFileName = string.Empty;
        private string sOutputFileName = string.Empty;

        private QueryRecordCollection Records = new QueryRecordCollection();
        /// <summary>
        /// Ends in a backslash so that file names such as "PartSmartApp.dat" can be appended
        /// directly.
        /// </summary>
        internal string CommonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TELLATIA\\TELLATIA.WinNetStar\\";
        private string sMessage = string.Empty;
        /// <summary>
        /// Defaults that stay in force when the config file is missing or short. PriceLevel 2
        /// selects ListStoreTotal as the customer price.
        /// </summary>
        private string sDatabaseName = "WinNetStarApp";
        private string sPriceLevel = "2";
        private int PriceLevel = 2;

        /// <summary>
        /// One instance is reused for the whole input file; an 'H' line clears it rather than
        /// replacing it.
        /// </summary>
        private PSRIMSSpicklistrecord picklistRecord = new PSRIMSSpicklistrecord();
        /// <summary>
        /// Stays null when any step of the login block in LoadConfiguration throws, including the
        /// LocationID parse.
        /// </summary>
        internal PTPrincipal CurrentUser = null;
        internal string PartSmartConfigFile;
        internal string PartSmartLogFile;
        private string sCslaDataPortalUrl;
        private string sLocationID;
        private int LocationID;
        /// <summary>
        /// Created lazily by CreatePickListHeader when the first 'D' line arrives, and saved once
        /// at the end by SavePicklist.
        /// </summary>
        private Picklist thisPicklist;
        /// <summary>
        /// Set only when Picklist.Save throws; Execute then keeps the input file.
        /// </summary>
        private bool picklistSaveFailed = false;
        private PicklistDetail myDetail;
        /// <summary>
        /// Scratch outputs of TranslateOEM, shared by query lookups and picklist details and reset
        /// before each translation.
        /// </summary>
        private string TELLATIAPriceBook;
        private string RIMSSOEMVendor;

        public TransactionType curentTransaction = TransactionType.Query;


        /// <summary>
        /// Current query record. An 'S' line replaces it with a new object, so records already
        /// added to Records are not changed by later lines.
        /// </summary>
        private PSRIMSSqueryrecord rec;



        /// <summary>
        /// With no arguments or the wrong number of them, the fixed test paths are used.
        /// LoadConfiguration must run before ProcessInputFile because query lookups happen while
        /// lines are read, at each '*' line.
        /// </summary>
        public void Execute(string[] args)
        {
            PartSmartConfigFile = CommonAppDataPath + "PartSmartApp.dat";
            PartSmartLogFile = CommonAppDataPath + "PartSmartApp.log";


            if (args.GetLength(0) != 2)
            {
                sInputFileName = "C:\\PartSmartApp\\TestFiles\\bsio_in.tmp";
                sOutputFileName = "C:\\PartSmartApp\\TestFiles\\bsio_out.tmp";
            }
            else
            {
                sInputFileName = args[0].Trim();
                sOutputFileName = args[1].Trim();
            }


            WriteLogFile("Request received with these two filenames:" + sInputFileName + "; " + sOutputFileName);
            LoadConfiguration();

            ProcessInputFile(sInputFileName);

            // Writes the response first and only then disposes of the input. Each file step has
            // its own try, so a failed step is logged and the following steps still run.
            if (this.curentTransaction == TransactionType.Query)
            {
                ProcessOutputfile(sOutputFileName);
                try
                {
                    // The old copy is removed first because File.Copy without the overwrite flag
                    // throws when the target exists. The result is that the most recent query
                    // input is kept after the original is deleted.
                    File.Delete(this.CommonAppDataPath + "CopyOfInput.tmp");
                }
                catch (Exception e) { WriteLogFile(e.Message + "...at PartSmartApp.Execute: Delete CopyOfInput.tmp"); }

                try
                {
                    File.Copy(sInputFileName, this.CommonAppDataPath + "CopyOfInput.tmp");
                }
                catch (Exception e) { WriteLogFile(e.Message + "...at PartSmartApp.Execute: Copy to CopyOfInput.tmp"); }

                try
                {
                    File.Delete(sInputFileName);
                }
                catch (Exception e) { WriteLogFile(e.Message + "...at PartSmartApp.Execute: Delete Input File"); }

                WriteLogFile("Query Response sent to PartSmart client app");
            }

            // Detail lines are only turned into PicklistDetail rows when the next 'D' line starts,
            // so this call flushes the last collected detail. If no detail ever had an identifier,
            // the call creates the header instead.
            if (curentTransaction == TransactionType.Picklist)
            {
                this.CreatePickListDetail(picklistRecord);
                SavePicklist();
                // The input file is kept when saving failed. If the picklist had no details,
                // nothing is saved, the flag stays false and the input is deleted.
                if (!picklistSaveFailed)
                    File.Delete(sInputFileName);
                WriteLogFile("Picklist created");
            }
        }


        private void LoadConfiguration()
        {
            try
            {
                // If the file cannot be opened, the error is logged and sLocationID stays null.
                // Int32.Parse below then throws and the login block is skipped.
                using (System.IO.StreamReader reader = new System.IO.StreamReader(PartSmartConfigFile))
                {
                    String line = String.Empty;
                    line = reader.ReadLine();
                    sCslaDataPortalUrl = line;
                    line = reader.ReadLine();
                    sDatabaseName = "WinNetStarApp";
                    line = reader.ReadLine();
                    line = reader.ReadLine();
                    sLocationID = line;
                    // PriceLevel is reset to 2 before parsing, so a missing line, text that is not
                    // a number (FormatException, swallowed) or a value outside 1..6 all end at 2.
                    // Example: "7" parses to 7, fails the range check and becomes 2; "4" stays 4.
                    try
                    {
                        PriceLevel = 2;
                        line = reader.ReadLine();
                        sPriceLevel = line;
                        if (!string.IsNullOrEmpty(sPriceLevel))
                        {
                            PriceLevel = int.Parse(sPriceLevel);
                        }
                        if (PriceLevel < 1 || PriceLevel > 6)
                        {
                            PriceLevel = 2;
                        }
                    }
                    catch { }
                }
            }
            catch (Exception e)
            {
                WriteLogFile(e.Message + "...at PartSmartApp.LoadConfiguration: StreamReader(PartSmartConfigFile)");
            }

            try
            {
                // The data portal settings must be set before Login, because Login is the first
                // business call and depends on them.
                // Mono's AppSettings are read-only; the settings then stay as the config file has them.
                try
                {
                    System.Configuration.ConfigurationManager.AppSettings.Set("CslaDataPortalUrl", sCslaDataPortalUrl);
                    System.Configuration.ConfigurationManager.AppSettings.Set("DatabaseName", sDatabaseName);
                }
                catch (NotSupportedException e) { WriteLogFile(e.Message + "...at PartSmartApp.LoadConfiguration: AppSettings"); }
                // Parsed inside the same try as the login, so a bad location ID also prevents the
                // login and leaves CurrentUser null.
                LocationID = Int32.Parse(sLocationID);

                CurrentUser = null;
                // Logging out first means CurrentUser can only reflect this login and never an
                // earlier principal.
                PTPrincipal.Logout();
                PTPrincipal.Login("SuperUser", "<password>");
                CurrentUser = ((PTPrincipal)Csla.ApplicationContext.User);
            }
            catch (Exception e)
            {
                WriteLogFile(e.Message + "...at PartSmartApp.LoadConfiguration");
            }
        }


        /// <summary>
        /// Dispatches on the first character. Upper-case 'S' and 'H' start a new record by clearing
        /// it, while the lower-case forms add fields to the current one. 'T', 't', 'P', '#', '$'
        /// and any other character are ignored.
        /// </summary>
        private void ProcessInputFile(string filename)
        {
            using (System.IO.StreamReader reader = new System.IO.StreamReader(filename))
            {
                String line = String.Empty;
                while ((line = reader.ReadLine()) != null)
                {
                    switch (line.Substring(0, 1))
                    {
                        case "S":
                            curentTransaction = TransactionType.Query;
                            ClearQueryRecord();
                            ProcessLineItem(line);
                            break;
                        case "s":
                            curentTransaction = TransactionType.Query;
                            ProcessLineItem(line);
                            break;
                        case "H":
                            curentTransaction = TransactionType.Picklist;
                            this.ClearPicklistRecord(this.picklistRecord);
                            ProcessLineItem(line, this.picklistRecord);
                            break;
                        case "h":
                            curentTransaction = TransactionType.Picklist;
                            ProcessLineItem(line, this.picklistRecord);
                            break;
                        case "D":
                        case "d":
                            curentTransaction = TransactionType.Picklist;
                            ProcessLineItem(line, this.picklistRecord);
                            break;
                        case "T":
                        case "t":
                        case "P":
                        case "#":
                        case "$":
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void ClearQueryRecord()
        {
            this.rec = new PSRIMSSqueryrecord();
            this.rec.bin = string.Empty;
            this.rec.comment = string.Empty;
            this.rec.countryCode = string.Empty;
            this.rec.customerPrice = string.Empty;
            this.rec.dealerCost = string.Empty;
            this.rec.description = string.Empty;
            this.rec.identifier = string.Empty;
            this.rec.minimum = string.Empty;
            this.rec.oem = string.Empty;
            this.rec.onHand = string.Empty;
            this.rec.reservedQuantity = string.Empty;
            this.rec.suggestedRetailPrice = string.Empty;
            this.rec.supersession = string.Empty;
        }

        /// <summary>
        /// Expects the layout kind, field code, separator, value: "SI 12345" sets identifier to
        /// "12345". A line of three characters or fewer gives an empty value, which still
        /// overwrites the field.
        /// </summary>
        private void ProcessLineItem(string line)
        {
            string lineData = string.Empty;
            if (line.Length > 3)
                lineData = line.Substring(3);
            switch (line.Substring(1, 1))
            {
                case "B": this.rec.bin = lineData;  // BINLOC
                    break;
                case "A": // COMMENT
                    break;
                case "C": this.rec.dealerCost = lineData; // DEALERCOST
                    break;
                case "D": this.rec.description = lineData; // DESCRIPTION
                    break;
                case "E": this.rec.oem = lineData; // OEM
                    break;
                case "I": this.rec.identifier = lineData;
                    break;
                case "M": this.rec.minimum = lineData; // MINIMUM
                    break;
                case "O": this.rec.onHand = lineData; // ONHAND
                    break;
                case "P": this.rec.customerPrice = lineData; // PRICE LEV1
                    break;
                case "R": this.rec.reservedQuantity = lineData; // RESERVEDQTY
                    break;
                case "S": this.rec.suggestedRetailPrice = lineData; // LIST
                    break;
                case "U": this.rec.supersession = lineData; // SUPERSESSION
                    break;
                case "Z": this.rec.countryCode = lineData; // COUNTRYCODE
                    break;
                // '*' closes a query record. Only records with an identifier are looked up and
                // added to Records; the rest are dropped. The lookup overwrites input values
                // whenever the item is found.
                case "*":
                    if (!string.IsNullOrEmpty(this.rec.identifier))
                    {
                        RetrieveDataFromWinNetStar();
                        this.Records.Add(this.rec);
                    }

                    break;

            }
        }

        /// <summary>
        /// Overwrites the output file. It starts with a version line, then for each record writes
        /// its non-empty fields in the fixed order B, A, Z, P, C, D, I, M, E, O, R, S, U. The first
        /// line of a record starts with 'S' and the rest with 's', as in the input. Example: bin
        /// "A1" and identifier "123" give "SB A1" then "sI 123". A record with every field empty
        /// writes nothing.
        /// </summary>
        private void ProcessOutputfile(string filename)
        {
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(filename, false))
            {
                writer.WriteLine("$V 4.0");
                for (int i = 0; i <= this.Records.Count - 1; i++)
                {
                    string startch = "S";
                    if (!string.IsNullOrEmpty(Records.Item(i).bin))
                    {
                        writer.WriteLine(startch + "B " + Records.Item(i).bin);
                        startch = "s";
                    }
                    if (!string.IsNullOrEmpty(Records.Item(i).comment))
                    {
                        writer.WriteLine(startch + "A " + Records.Item(i).comment);
                        startch = "s";
                    }
                    if (!string.IsNullOrEmpty(Records.Item(i).countryCode))
                    {
                        writer.WriteLine(startch + "Z " + Records.Item(i).countryCode);
                        startch = "s";
                    }
                    if (!string.IsNullOrEmpty(Records.Item(i).customerPrice))
                    {
                        writer.WriteLine(startch + "P " + Records.Item(i).customerPrice);
                        startch = "s";
                    }
                    if (!string.IsNullOrEmpty(Records.Item(i).dealerCost))
                    {
                        writer.WriteLine(startch + "C " + Records.Item(i).dealerCost);
                        startch = "s";
                    }
                    if (!string.IsNullOrEmpty(Records.Item(i).description))
                    {
                        writer.WriteLine(startch + "D " + Records.Item(i).description);
                        startch = "s";
                    }
                    if (!string.IsNullOrEmpty(Records.Item(i).identifier))
                    {
                        writer.WriteLine(startch + "I " + Records.Item(i).identifier);
                        startch = "s";
                    }
                    if (!string.IsNullOrEmpty(Records.Item(i).minimum))
                    {
                        writer.WriteLine(startch + "M " + Records.Item(i).minimum);
                        startch = "s";
                    }
                    if (!string.IsNullOrEmpty(Records.Item(i).oem))
                    {
                        writer.WriteLine(startch + "E " + Records.Item(i).oem);
                        startch = "s";
                    }
                    if (!string.IsNullOrEmpty(Records.Item(i).onHand))
                    {
                        writer.WriteLine(startch + "O " + Records.Item(i).onHand);
                        startch = "s";
                    }
                    if (!string.IsNullOrEmpty(Records.Item(i).reservedQuantity))
                    {
                        writer.WriteLine(startch + "R " + Records.Item(i).reservedQuantity);
                        startch = "s";
                    }
                    if (!string.IsNullOrEmpty(Records.Item(i).suggestedRetailPrice))
                    {
                        writer.WriteLine(startch + "S " + Records.Item(i).suggestedRetailPrice);
                        startch = "s";
                    }
                    if (!string.IsNullOrEmpty(Records.Item(i).supersession))
                    {
                        writer.WriteLine(startch + "U " + Records.Item(i).supersession);
                        startch = "s";
                    }
                }
            }
        }

        /// <summary>
        /// Works on the shared rec and first translates its OEM code into a price book and vendor.
        /// The lookup is only tried when both the identifier and the price book are non-empty. An
        /// empty Source on the result counts as not found. When the item is missing or the call
        /// throws, rec keeps the values read from the input.
        /// </summary>
        private void RetrieveDataFromWinNetStar()
        {
            this.TELLATIAPriceBook = string.Empty;
            this.RIMSSOEMVendor = string.Empty;
            this.TranslateOEM(this.rec.oem, ref this.TELLATIAPriceBook, ref this.RIMSSOEMVendor);

            TELLATIA.WinNetStar.Business.ProductItem anItem = null;
            try
            {
                if (!string.IsNullOrEmpty(rec.identifier) && !string.IsNullOrEmpty(TELLATIAPriceBook))
                {
                    anItem = TELLATIA.WinNetStar.Business.ProductItem.GetProductItem(LocationID, rec.identifier, TELLATIAPriceBook, RIMSSOEMVendor);
                    if (String.IsNullOrEmpty(anItem.Source))
                    {
                        anItem = null;
                        WriteLogFile(rec.identifier + " is not in catalog or inventory...at PartSmartApp.RetrieveDataFromWinNetStar");
                    }

                }
            }
            catch (System.Exception aex)
            {
                WriteLogFile(aex.Message + "...at PartSmartApp.RetrieveDataFromWinNetStar");
                anItem = null;
            }

            if (anItem != null)
            {
                rec.description = anItem.Description;
                // Quantities and prices are rounded by adding 0.5 and casting to int, which
                // truncates; for non-negative values this rounds half up. Example: AFS 3.5 gives
                // 4, and 2.49 gives 2.
                rec.onHand = ((int)(anItem.AFS + new decimal(0.5))).ToString();
                rec.minimum = ((int)(anItem.BrpOverrideQty + new decimal(0.5))).ToString();
                // Prices are sent as whole cents. Example: ListStoreTotal 12.345 becomes 1234.5,
                // plus 0.5 is 1235.0, and the cast gives "1235".
                decimal listPriceCents = anItem.ListStoreTotal * 100;
                rec.suggestedRetailPrice = ((int)(listPriceCents + new decimal(0.5))).ToString();
                // Starts from the list price and then replaces it with the column chosen by
                // PriceLevel. LoadConfiguration keeps PriceLevel in 1..6, so exactly one branch
                // applies, and level 2 gives the same value as the default.
                decimal customerPriceCents = listPriceCents;
                if (PriceLevel == 1) { customerPriceCents = anItem.CostStoreTotal * 100; }
                if (PriceLevel == 2) { customerPriceCents = anItem.ListStoreTotal * 100; }
                if (PriceLevel == 3) { customerPriceCents = anItem.TradeStoreTotal * 100; }
                if (PriceLevel == 4) { customerPriceCents = anItem.Special1StoreTotal * 100; }
                if (PriceLevel == 5) { customerPriceCents = anItem.Special2StoreTotal * 100; }
                if (PriceLevel == 6) { customerPriceCents = anItem.Special3StoreTotal * 100; }
                rec.customerPrice = ((int)(customerPriceCents + new decimal(0.5))).ToString();
                rec.bin = anItem.PrimaryBin;
                rec.dealerCost = ((int)(anItem.CostStoreTotal * 100 + new decimal(0.5))).ToString();
            }
        }

        /// <summary>
        /// First picks a price book and vendor number from a fixed switch on the exact OEM code. An
        /// unknown code becomes its own price book with a blank three-space vendor. Then, if the
        /// business layer's mapped-vendor list has an entry whose PartSmartOEM equals the code, the
        /// first such entry overrides both values.
        /// </summary>
        private void TranslateOEM(string partsmartoem, ref string TELLATIAPricebook, ref string RIMSSOEMVendor)
        {
            switch (partsmartoem)
            {
                case "BRG":
                    TELLATIAPricebook = "BNS";
                    RIMSSOEMVendor = "194";
                    break;
                case "CUB":
                case "CUC":
                    TELLATIAPricebook = "CUB";
                    RIMSSOEMVendor = "298";
                    break;
                case "MCM":
                    TELLATIAPricebook = "DXC";
                    RIMSSOEMVendor = "350";
                    break;
                case "HUS":
                case "AYP":
                    TELLATIAPricebook = "HQV";
                    RIMSSOEMVendor = "041";
                    break;
                case "LPD":
                    TELLATIAPricebook = "LNP";
                    RIMSSOEMVendor = "909";
                    break;
                case "WDS":
                    TELLATIAPricebook = "WDS";
                    RIMSSOEMVendor = "825";
                    break;
                case "KOH":
                case "KGE":
                    TELLATIAPricebook = "KLR";
                    RIMSSOEMVendor = "040";
                    break;
                case "MTD":
                case "MTP":
                    TELLATIAPricebook = "MTD";
                    RIMSSOEMVendor = "038";
                    break;

                case "TRB":
                    // These cases set the class field rather than the ref parameter; both are the
                    // same field only because every caller passes this.TELLATIAPriceBook.
                    TELLATIAPriceBook = "TRO";
                    RIMSSOEMVendor = "TRO";
                    break;

                case "BIL":
                    TELLATIAPriceBook = "BIL";
                    RIMSSOEMVendor = "100";
                    break;

                case "ECH":
                    TELLATIAPriceBook = "ECH";
                    RIMSSOEMVendor = "420";
                    break;

                case "KAS":
                case "KWE":
                case "KUS":
                    TELLATIAPriceBook = "KAW";
                    RIMSSOEMVendor = "900";
                    break;

                case "LBY":
                    TELLATIAPriceBook = "LBY";
                    RIMSSOEMVendor = "190";
                    break;

                case "ORC":
                    TELLATIAPriceBook = "ORE";
                    RIMSSOEMVendor = "270";
                    break;

                case "PLN":
                    TELLATIAPriceBook = "POU";
                    RIMSSOEMVendor = "044";
                    break;

                case "SCG":
                    TELLATIAPriceBook = "SCG";
                    RIMSSOEMVendor = "470";
                    break;

                case "SHW":
                    TELLATIAPriceBook = "SHN";
                    RIMSSOEMVendor = "260";
                    break;

                case "SNP":
                case "SPR":
                    TELLATIAPriceBook = "SNP";
                    RIMSSOEMVendor = "280";
                    break;

                case "STH":
                    TELLATIAPriceBook = "STL";
                    RIMSSOEMVendor = "   ";
                    break;

                case "TCE":
                case "TEC":
                    TELLATIAPriceBook = "TEC";
                    RIMSSOEMVendor = "310";
                    break;

                case "TCM":
                case "TO":
                case "TIR":
                case "PRO":
                    TELLATIAPriceBook = "TOR";
                    RIMSSOEMVendor = "TOR";
                    break;

                case "WLB":
                    TELLATIAPriceBook = "WLB";
                    RIMSSOEMVendor = "340";
                    break;

                case "DXN":
                    TELLATIAPriceBook = "DIX";
                    RIMSSOEMVendor = "   ";
                    break;

                case "EXM":
                    TELLATIAPriceBook = "EXM";
                    RIMSSOEMVendor = "   ";
                    break;

                case "FRS":
                    TELLATIAPriceBook = "FER";
                    RIMSSOEMVendor = "   ";
                    break;

                case "STE":
                    TELLATIAPriceBook = "STN";
                    RIMSSOEMVendor = "   ";
                    break;

                case "JDC":
                    TELLATIAPriceBook = "JND";
                    RIMSSOEMVendor = "   ";
                    break;

                case "KTT":
                    TELLATIAPriceBook = "KIO";
                    RIMSSOEMVendor = "   ";
                    break;

                case "UMC":
                    TELLATIAPriceBook = "UNV";
                    RIMSSOEMVendor = "   ";
                    break;

                case "WRM":
                    TELLATIAPriceBook = "WRG";
                    RIMSSOEMVendor = "   ";
                    break;

                case "TPI":
                    TELLATIAPriceBook = "SGC";
                    RIMSSOEMVendor = "   ";
                    break;

                // Passes the code through unchanged, so an empty OEM gives an empty price book,
                // and RetrieveDataFromWinNetStar then skips the lookup unless a mapped vendor
                // supplies one.
                default:
                    TELLATIAPricebook = partsmartoem;
                    RIMSSOEMVendor = "   ";
                    break;
            }
            // Check for mapped vendors.
            try
            {
                // Any failure while loading the mapped vendors is swallowed, leaving the switch
                // result in place.
                PartSmartMappedVendors mappedVendors = TELLATIA.WinNetStar.Business.PartSmartMappedVendors.GetPartSmartMappedVendors();
                if (mappedVendors.Count > 0)
                {
                    foreach (TELLATIA.WinNetStar.Business.PartSmartMappedVendor item in mappedVendors)
                    {
                        if (item.PartSmartOEM == partsmartoem)
                        {
                            TELLATIAPricebook = item.PriceBook;
                            RIMSSOEMVendor = item.OEMVendorNumber;
                            break;
                        }
                    }
                }
            }
            catch (Csla.DataPortalException)
            {
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Used when an 'H' line starts a new picklist, and resets the header fields together with
        /// the detail fields.
        /// </summary>
        private void ClearPicklistRecord(PSRIMSSpicklistrecord rec)
        {
            rec.detailCost = string.Empty;
            rec.detailHeaderId = string.Empty;
            rec.detailIdentifier = string.Empty;
            rec.detailManufacturer = string.Empty;
            rec.detailPartnumber = string.Empty;
            rec.detailQuantity = string.Empty;
            rec.detailStatus = string.Empty;
            rec.headerIdentifer = string.Empty;
            rec.headerName = string.Empty;
            rec.headerStatus = string.Empty;
        }
        /// <summary>
        /// Keeps the header fields, so one header can be followed by many details.
        /// </summary>
        private void ClearPicklistRecordDetail(PSRIMSSpicklistrecord rec)
        {
            rec.detailCost = string.Empty;
            rec.detailHeaderId = string.Empty;
            rec.detailIdentifier = string.Empty;
            rec.detailManufacturer = string.Empty;
            rec.detailPartnumber = string.Empty;
            rec.detailQuantity = string.Empty;
            rec.detailStatus = string.Empty;
        }

        /// <summary>
        /// An upper-case 'D' line flushes the detail gathered so far before its own value is
        /// stored. Trace: 'H'/'h' lines fill the header, then the first "DI 5" finds
        /// detailIdentifier empty, creates the header and stores "5". 'd' lines add part number and
        /// quantity. The next 'D' adds the detail for "5" and clears it.
        /// </summary>
        private void ProcessLineItem(string line, PSRIMSSpicklistrecord rec)
        {
            string lineData = string.Empty;
            if (line.Substring(0, 1) == "D")
            {
                this.CreatePickListDetail(rec);
                ClearPicklistRecordDetail(rec);
            }
            if (line.Length > 3)
                lineData = line.Substring(3);
            switch (line.Substring(1, 1))
            {
                case "C":
                    rec.detailCost = lineData;
                    break;
                case "H":
                    rec.detailHeaderId = lineData;
                    break;
                // Only an upper-case 'H' line sets the header identifier; an 'I' field on any
                // other kind of line sets the detail identifier.
                case "I":
                    if (line.Substring(0, 1) == "H")
                        rec.headerIdentifer = lineData;
                    else
                        rec.detailIdentifier = lineData;
                    break;
                case "M":
                    rec.detailManufacturer = lineData;
                    break;
                case "P":
                    rec.detailPartnumber = lineData;
                    break;
                case "Q":
                    rec.detailQuantity = lineData;
                    break;
                // On a lower-case 'h' line the codes S, P and W map to header statuses. On any
                // other kind of line, including 'H', the codes O, D and W map to detail statuses.
                // Unknown codes give an empty status.
                case "S":
                    if (line.Substring(0, 1) == "h")
                    {
                        switch (lineData)
                        {
                            case "S":
                                rec.headerStatus = "Sales Order";
                                break;
                            case "P":
                                rec.headerStatus = "Purchase Order";
                                break;
                            case "W":
                                rec.headerStatus = "Warranty Order";
                                break;
                            default:
                                rec.headerStatus = string.Empty;
                                break;
                        }
                    }
                    else
                    {
                        switch (lineData)
                        {
                            case "O":
                                rec.detailStatus = "Purchase Order";
                                break;
                            case "D":
                                rec.detailStatus = "Sales Order";
                                break;
                            case "W":
                                rec.detailStatus = "Warranty Order";
                                break;
                            default:
                                rec.detailStatus = string.Empty;
                                break;
                        }
                    }
                    break;
                case "N":
                    rec.headerName = lineData;
                    break;
            }
        }

        /// <summary>
        /// Called for every 'D' line and once more from Execute. An empty detail identifier means
        /// no detail has been collected yet, so the header is created instead. This is what makes
        /// the first 'D' line create thisPicklist.
        /// </summary>
        private void CreatePickListDetail(PSRIMSSpicklistrecord rec)
        {
            if (string.IsNullOrEmpty(rec.detailIdentifier))
                this.CreatePickListHeader(rec);
            else
            {
                myDetail = null;

                // Adds a detail row to thisPicklist, copying its location and source. The price
                // book and vendor come from translating the detail's manufacturer code in the same
                // way as for queries.
                myDetail = this.thisPicklist.picklistdetails.AddNew();
                myDetail.LocationID = this.thisPicklist.LocationID;
                this.TELLATIAPriceBook = string.Empty;
                this.RIMSSOEMVendor = string.Empty;
                this.TranslateOEM(rec.detailManufacturer, ref this.TELLATIAPriceBook, ref this.RIMSSOEMVendor);
                myDetail.Pricebook = this.TELLATIAPriceBook;
                myDetail.OEMVendorNumber = this.RIMSSOEMVendor;
                myDetail.OEMDivision = string.Empty;
                myDetail.Source = this.thisPicklist.Source;
                myDetail.SourceMemo = string.Empty;
                myDetail.ItemNumber = rec.detailPartnumber;

                try
                {
                    // A cleared quantity is the empty string, which Convert.ToDecimal rejects, so
                    // a missing or non-numeric quantity becomes 1. For example, "2" gives 2 and
                    // "x" gives 1.
                    myDetail.QtyRequest = Convert.ToDecimal(rec.detailQuantity);
                }
                catch { myDetail.QtyRequest = 1; }
            }
        }

        /// <summary>
        /// Builds a new Picklist from the accumulated header fields. The name gets " - " and the
        /// current time in the culture's "G" format appended, and the header status goes into Memo.
        /// </summary>
        private void CreatePickListHeader(PSRIMSSpicklistrecord rec)
        {
            thisPicklist = TELLATIA.WinNetStar.Business.Picklist.NewPicklist();

            thisPicklist.ExternalID = rec.headerIdentifer;
            thisPicklist.LocationID = LocationID;
            thisPicklist.Name = rec.headerName;
            thisPicklist.Name = thisPicklist.Name + " - " + DateTime.Now.ToString("G");
            thisPicklist.PicklisttypeId = 1;
            thisPicklist.Source = "PARTSMART";
            thisPicklist.Memo = rec.headerStatus;
        }

        /// <summary>
        /// A picklist without detail rows is not saved at all. A Save exception is logged and
        /// recorded in picklistSaveFailed instead of being thrown.
        /// </summary>
        private void SavePicklist()
        {
            if (this.thisPicklist.picklistdetails.Count > 0)
            {
                try
                {
                    this.thisPicklist.Save();
                }
                catch (System.Exception aex)
                {
                    picklistSaveFailed = true;
                    WriteLogFile(aex.Message + "...at PartSmartApp.SavePicklist");
                }
            }
        }

        /// <summary>
        /// Opens the log in append mode on every call, which creates the file if it is missing and
        /// closes it after each line. Each message ends with ": " and the local time in "G" format.
        /// </summary>
        private void WriteLogFile(string message)
        {
            using (StreamWriter log = new StreamWriter(this.PartSmartLogFile, true))
            {
                log.WriteLine(message + ": " + DateTime.Now.ToString("G"));
            }

        }

        /// <summary>
        /// Writes a version line followed by the message on a '#' line; ProcessInputFile ignores
        /// '#' lines when such a file is read back.
        /// </summary>
        private void CreateErrorMessageFile(string filename, string errormsg)
        {
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(filename))
            {
                writer.WriteLine("$V 4");
                writer.WriteLine("# " + errormsg);
            }
        }

    }
}
