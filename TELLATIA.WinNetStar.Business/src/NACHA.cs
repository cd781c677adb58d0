/*
 * Builds an ACH payroll file that holds one batch of fixed 94-character records for direct deposit
 * and writes it to disk. CreatePPDDiskFile, the only public method of PPDFile, stores the
 * payments, company settings, company name and pre-note flag in fields, picks the SunTrustFormat
 * layout and a file name, and then CreatePPDFile calls the record builders in file order: file
 * header, batch header, entry details, batch control, file control. The entry-detail builder fills
 * _EntryCount and the PPDEntryDetailRecords list, and the two control records read these for
 * counts, the routing hash and the debit and credit totals, so that order must be kept.
 * _RecordCount counts every line so the file control can pad the output with lines of nines to a
 * multiple of ten. Each builder sets ERROR_LOCATION so that rethrown exceptions name the step that
 * failed.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Outer holder class: besides its empty constructor, its only member is the nested PPDFile
    /// builder.
    /// </summary>
    public class NACHA
    {
        public NACHA() { }
        /// <summary>
        /// The PPD class creates the ACH file of payments to be uploaded to the bank to process the payroll transactions as direct deposits
        /// </summary>
        public class PPDFile
        {
            #region Fields

            /// <summary>
            /// Payments for the run. Each one becomes one credit entry, and the first one also
            /// supplies the paying party, the pay-through date and the posted date for the whole
            /// batch.
            /// </summary>
            private PayrollPayments myChecks;
            /// <summary>
            /// Employee list loaded at the start of the entry-detail step from the first payment's
            /// FromPartyID. Each payment is looked up in it by ToPartyID to get the bank details.
            /// </summary>
            private PayrollEmployeeListItems myEmployees;
            /// <summary>
            /// Company ACH settings: routing and originator IDs, bank name and account, statement
            /// name and description, output folder and the credits-only flag.
            /// </summary>
            private CompanyPrefsPayrollItem myCompanyParams;
            /// <summary>
            /// Holds one EntryHashDetail for each entry line written, including the offset debit.
            /// It is cleared at the start of each entry-detail pass and summed by
            /// CalculateTotalHash and CalculateTotalAmount.
            /// </summary>
            private System.Collections.ArrayList PPDEntryDetailRecords = new System.Collections.ArrayList();
            /// <summary>
            /// Fallback folder for the output file when neither a file name nor
            /// ACHFileOutputDirectory is given.
            /// </summary>
            private string LocalAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                "\\TELLATIA\\TELLATIA.WinNetStar";
            /// <summary>
            /// Name of the step in progress; each catch appends it to the exception message so the
            /// caller learns where building failed.
            /// </summary>
            private string ERROR_LOCATION = string.Empty;
            /// <summary>
            /// Set in CreatePPDDiskFile when the upper-cased bank name contains the literal it
            /// tests. It changes widths and fillers in the header records and drops the offset
            /// debit entry.
            /// </summary>
            private bool SunTrustFormat;
            /// <summary>
            /// Accumulates the whole file text in CreatePPDFile; the file header overwrites it at
            /// the start of each build.
            /// </summary>
            private string Record;
            private string _FileName;
            private string _CompanyName;
            /// <summary>
            /// When true, every entry carries a zero amount and the pre-note transaction codes 23,
            /// 33 and 28 in place of 22, 32 and 27.
            /// </summary>
            private bool _PreNote;
            /// <summary>
            /// Number of entry detail lines in the batch, including the offset debit. It drives the
            /// trace number sequence and the counts in both control records.
            /// </summary>
            private Int32 _EntryCount;
            /// <summary>
            /// Lines emitted so far, reset in CreatePPDFile. After the file control is counted,
            /// filler lines raise it to a multiple of ten, and it is then divided by ten for the
            /// block count.
            /// </summary>
            private Int32 _RecordCount;

            #endregion
            #region Constructors



            #endregion
            #region Structures
            /// <summary>
            /// Values for the type 1 file header. The const fields are the same in every header;
            /// the settable ones come from the company settings and the clock.
            /// </summary>
            private struct FileHeaderRecord
            {
                private const string _RecordTypeCode = "1";
                private const string _PriorityCode = "01";
                private string _ImmediateDestination;
                private string _ImmediateOrigin;
                private string _FileCreationDate;
                private string _FileCreationTime;
                private const string _FileIDModifier = "A";
                /// <summary>
                /// Record size 094 and blocking factor 10 match the 94-character lines and the
                /// ten-line blocks that Create_FileControlRecord pads to.
                /// </summary>
                private const string _RecordSize = "094";
                private const string _BlockingFactor = "10";
                private const string _FormatCode = "1";
                private string _ImmediateDestinationName;
                private string _ImmediateOriginName;
                private string _ReferenceCode;

                internal string RecordTypeCode
                { get { return _RecordTypeCode; } }
                internal string PriorityCode
                { get { return _PriorityCode; } }
                internal string ImmediateDestination
                {
                    get { return _ImmediateDestination; }
                    set { _ImmediateDestination = value; }
                }
                internal string ImmediateOrigin
                {
                    get { return _ImmediateOrigin; }
                    set { _ImmediateOrigin = value; }
                }
                internal string FileCreationDate
                {
                    get { return _FileCreationDate; }
                    set { _FileCreationDate = value; }
                }
                internal string FileCreationTime
                {
                    get { return _FileCreationTime; }
                    set { _FileCreationTime = value; }
                }
                internal string FileIDModifier
                { get { return _FileIDModifier; } }
                internal string RecordSize
                { get { return _RecordSize; } }
                internal string BlockingFactor
                { get { return _BlockingFactor; } }
                internal string FormatCode
                { get { return _FormatCode; } }
                internal string ImmediateDestinationName
                {
                    get { return _ImmediateDestinationName; }
                    set { _ImmediateDestinationName = value; }
                }
                internal string ImmediateOriginName
                {
                    get { return _ImmediateOriginName; }
                    set { _ImmediateOriginName = value; }
                }
                internal string ReferenceCode
                {
                    get
                    {
                        if (string.IsNullOrEmpty(_ReferenceCode))
                        { return "RIMSSWNS"; }
                        else
                        { return _ReferenceCode; }
                    }
                    set { _ReferenceCode = value; }
                }
            }
            /// <summary>
            /// Values for the type 5 batch header. The entry class is fixed at PPD and the
            /// originator status code at 1.
            /// </summary>
            private struct BatchHeaderRecord
            {
                private const string _RecordTypeCode = "5";
                private string _ServiceClassCode;
                private string _CompanyName;
                private string _DiscretionaryData;
                private string _CompanyIdentification;
                private const string _StandardEntryClass = "PPD";
                private string _CompanyEntryDescription;
                private string _CompanyDescriptiveDate;
                private string _EffectiveEntryDate;
                /// <summary>
                /// Three spaces that keep the status code and the later fields at their columns.
                /// </summary>
                private const string _Reserved = "   ";
                private const string _OriginatorStatusCode = "1";
                private string _OriginatingFinancialInstitution;
                private string _BatchNumber;

                internal string RecordTypeCode
                { get { return _RecordTypeCode; } }
                // '200' includes debits and credits; '220' Credits Only
                internal string ServiceClassCode
                {
                    get { return _ServiceClassCode; }
                    set { _ServiceClassCode = value; }
                }
                // Company Name - Payee
                internal string CompanyName
                {
                    get { return _CompanyName; }
                    set { _CompanyName = value; }
                }
                /// <summary>
                /// When unset, returns 20 spaces, the width this field takes in the batch header.
                /// </summary>
                internal string DiscretionaryData
                {
                    get
                    {
                        if (string.IsNullOrEmpty(_DiscretionaryData))
                        { return "                    "; }
                        else
                        { return _DiscretionaryData; }
                    }
                    set { _DiscretionaryData = value; }
                }
                internal string CompanyIdentification
                {
                    get { return _CompanyIdentification; }
                    set { _CompanyIdentification = value; }
                }
                internal string StandardEntryClass
                { get { return _StandardEntryClass; } }
                /// <summary>
                /// When no description is set, returns PAYROLL padded to the 10-character field
                /// width.
                /// </summary>
                internal string CompanyEntryDescription
                {
                    get
                    {
                        if (string.IsNullOrEmpty(_CompanyEntryDescription))
                        { return "PAYROLL   "; }
                        else
                        { return _CompanyEntryDescription; }
                    }
                    set { _CompanyEntryDescription = value; }
                }
                internal string CompanyDescriptiveDate
                {
                    get { return _CompanyDescriptiveDate; }
                    set { _CompanyDescriptiveDate = value; }
                }
                internal string EffectiveEntryDate
                {
                    get { return _EffectiveEntryDate; }
                    set { _EffectiveEntryDate = value; }
                }
                internal string Reserved
                { get { return _Reserved; } }
                internal string OriginatorStatusCode
                { get { return _OriginatorStatusCode; } }
                internal string OriginatingFinancialInstitution
                {
                    get { return _OriginatingFinancialInstitution; }
                    set { _OriginatingFinancialInstitution = value; }
                }
                /// <summary>
                /// When unset, returns 0000001, the seven-digit number of the single batch this
                /// file holds; the batch control uses the same default, so the two match.
                /// </summary>
                internal string BatchNumber
                {
                    get
                    {
                        if (string.IsNullOrEmpty(_BatchNumber))
                        { return "0000001"; }
                        else
                        { return _BatchNumber; }
                    }
                    set { _BatchNumber = value; }
                }
            }
            /// <summary>
            /// Values for one type 6 entry detail line. The addenda indicator is fixed at 0, so no
            /// addenda line follows any entry.
            /// </summary>
            private struct PPDEntryDetailRecord
            {
                private const string _RecordTypeCode = "6";
                private string _TransactionCode;
                private string _ReceivingDFIidentification;
                private string _CheckDigit;
                private string _DFIAccountNumber;
                private string _Amount;
                private string _IndividualIdentificationNumber;
                private string _IndividualName;
                private string _DiscretionaryData;
                private const string _AddendaRecordIndicator = "0";
                private string _TraceNumber;

                internal string RecordTypeCode
                { get { return _RecordTypeCode; } }
                internal string TransactionCode
                {
                    get { return _TransactionCode; }
                    set { _TransactionCode = value; }
                }
                internal string ReceivingDFIidentification
                {
                    get { return _ReceivingDFIidentification; }
                    set { _ReceivingDFIidentification = value; }
                }
                internal string CheckDigit
                {
                    get { return _CheckDigit; }
                    set { _CheckDigit = value; }
                }
                internal string DFIAccountNumber
                {
                    get { return _DFIAccountNumber; }
                    set { _DFIAccountNumber = value; }
                }
                internal string Amount
                {
                    get { return _Amount; }
                    set { _Amount = value; }
                }
                internal string IndividualIdentificationNumber
                {
                    get { return _IndividualIdentificationNumber; }
                    set { _IndividualIdentificationNumber = value; }
                }
                internal string IndividualName
                {
                    get { return _IndividualName; }
                    set { _IndividualName = value; }
                }
                /// <summary>
                /// When unset, returns two spaces, which fill the two-character discretionary field
                /// of every entry line.
                /// </summary>
                internal string DiscretionaryData
                {
                    get
                    {
                        if (string.IsNullOrEmpty(_DiscretionaryData))
                        { return "  "; }
                        else
                        { return _DiscretionaryData; }
                    }
                    set { _DiscretionaryData = value; }
                }
                internal string AddendaRecordIndicator
                { get { return _AddendaRecordIndicator; } }
                internal string TraceNumber
                {
                    get { return _TraceNumber; }
                    set { _TraceNumber = value; }
                }
            }
            /// <summary>
            /// Values for the type 8 batch control line. Counts, hash and totals are passed in
            /// already formatted as fixed-width digit strings.
            /// </summary>
            private struct BatchControlRecord
            {
                private const string _RecordTypeCode = "8";
                private string _ServiceClassCode;
                private string _EntryCount;
                private string _EntryHash;
                private string _TotalDebitEntryDollarAmount;
                private string _TotalCreditEntryDollarAmount;
                private string _CompanyIdentification;
                private string _MessageAuthenticationCode;
                private string _Reserved;
                private string _OriginatingFinancialInstitution;
                private string _BatchNumber;

                internal string RecordTypeType
                { get { return _RecordTypeCode; } }
                // '200' includes debits and credits; '220' Credits Only
                internal string ServiceClassCode
                {
                    get { return _ServiceClassCode; }
                    set { _ServiceClassCode = value; }
                }
                internal string EntryCount
                {
                    get { return _EntryCount; }
                    set { _EntryCount = value; }
                }
                internal string EntryHash
                {
                    get { return _EntryHash; }
                    set { _EntryHash = value; }
                }
                internal string TotalDebitEntryDollarAmount
                {
                    get { return _TotalDebitEntryDollarAmount; }
                    set { _TotalDebitEntryDollarAmount = value; }
                }
                internal string TotalCreditEntryDollarAmount
                {
                    get { return _TotalCreditEntryDollarAmount; }
                    set { _TotalCreditEntryDollarAmount = value; }
                }
                internal string CompanyIdentification
                {
                    get { return _CompanyIdentification; }
                    set { _CompanyIdentification = value; }
                }
                /// <summary>
                /// When unset, returns 19 spaces, the width of the authentication code field.
                /// </summary>
                internal string MessageAuthenticationCode
                {
                    get
                    {
                        if (string.IsNullOrEmpty(_MessageAuthenticationCode))
                        { return "                   "; }
                        else
                        { return _MessageAuthenticationCode; }
                    }
                    set { _MessageAuthenticationCode = value; }
                }
                /// <summary>
                /// When unset, returns six spaces.
                /// </summary>
                internal string Reserved
                {
                    get
                    {
                        if (string.IsNullOrEmpty(_Reserved))
                        { return "      "; }
                        else
                        { return _Reserved; }
                    }
                    set { _Reserved = value; }
                }
                internal string OriginatingFinancialInstitution
                {
                    get { return _OriginatingFinancialInstitution; }
                    set { _OriginatingFinancialInstitution = value; }
                }
                internal string BatchNumber
                {
                    get
                    {
                        if (string.IsNullOrEmpty(_BatchNumber))
                        { return "0000001"; }
                        else
                        { return _BatchNumber; }
                    }
                    set { _BatchNumber = value; }
                }
            }
            /// <summary>
            /// Values for the type 9 file control line. BatchCount is fixed at 000001, matching the
            /// single batch header written by this builder.
            /// </summary>
            private struct FileControlRecord
            {
                private const string _RecordTypeCode = "9";
                private const string _BatchCount = "000001";
                private string _BlockCount;
                private string _EntryCount;
                private string _EntryHash;
                private string _TotalDebitEntryDollarAmount;
                private string _TotalCreditEntryDollarAmount;
                private string _Reserved;

                internal string RecordTypeCode
                { get { return _RecordTypeCode; } }
                internal string BatchCount
                { get { return _BatchCount; } }
                internal string BlockCount
                {
                    get { return _BlockCount; }
                    set { _BlockCount = value; }
                }
                internal string EntryCount
                {
                    get { return _EntryCount; }
                    set { _EntryCount = value; }
                }
                internal string EntryHash
                {
                    get { return _EntryHash; }
                    set { _EntryHash = value; }
                }
                internal string TotalDebitEntryDollarAmount
                {
                    get { return _TotalDebitEntryDollarAmount; }
                    set { _TotalDebitEntryDollarAmount = value; }
                }
                internal string TotalCreditEntryDollarAmount
                {
                    get { return _TotalCreditEntryDollarAmount; }
                    set { _TotalCreditEntryDollarAmount = value; }
                }
                /// <summary>
                /// When unset, returns 39 spaces, which bring the file control line to 94
                /// characters.
                /// </summary>
                internal string Reserved
                {
                    get
                    {
                        if (string.IsNullOrEmpty(_Reserved))
                        { return "                                       "; }
                        else
                        { return _Reserved; }
                    }
                    set { _Reserved = value; }
                }
            }
            /// <summary>
            /// Per-entry summary kept for the control records: the eight-character routing prefix
            /// as text and as a number for the hash, the amount in cents, and the label Credit or
            /// Debit.
            /// </summary>
            private struct EntryHashDetail
            {
                private string _EntryPOS4_11;
                private int _EntryHash;
                private int _EntryAmount;
                private string _EntryType;

                internal string EntryPOS4_11
                {
                    get { return _EntryPOS4_11; }
                    set { _EntryPOS4_11 = value; }
                }
                internal int EntryHash
                {
                    get { return _EntryHash; }
                    set { _EntryHash = value; }
                }
                internal int EntryAmount
                {
                    get { return _EntryAmount; }
                    set { _EntryAmount = value; }
                }
                internal string EntryType
                {
                    get { return _EntryType; }
                    set { _EntryType = value; }
                }
            }
            #endregion
            #region Functions

            /// <summary>
            /// Concatenates the five record groups in file order; each record ends with
            /// Environment.NewLine, and any filler lines come last.
            /// </summary>
            private string CreatePPDFile()
            {
                try
                {
                    // Reset so that the block count reflects only this build when the same object
                    // is used again.
                    _RecordCount = 0;

                    string FileHeader = Create_FileHeaderRecord();

                    Record = FileHeader;

                    string BatchHeader = Create_BatchHeaderRecord();

                    Record += BatchHeader;

                    // Must run before both control records, which read the _EntryCount and
                    // PPDEntryDetailRecords that this step fills.
                    string PPDEntryDetail = Create_PPDEntryDetailRecord();

                    Record += PPDEntryDetail;

                    string BatchControl = Create_BatchControlRecord();

                    Record += BatchControl;

                    string FileControl = Create_FileControlRecord();

                    Record += FileControl;

                    return Record;
                }
                catch (Exception ex) { throw new Exception(ex.Message + "; " + ERROR_LOCATION); }
            }
            /// <summary>
            /// Stores the inputs in fields, builds the file text and writes it to disk, returning
            /// the path used. When filename is null or empty, the name is the current local time as
            /// yyMMddHHmm plus .ach; a run at 14:05 gives a name ending in 1405.ach. It goes in
            /// ACHFileOutputDirectory if that is set, otherwise in LocalAppDataPath. Failures are
            /// rethrown with the step name appended.
            /// </summary>
            public string CreatePPDDiskFile(PayrollPayments checks, CompanyPrefsPayrollItem cppi,
                string filename, string companyname, bool prenote)
            {
                try
                {
                    ERROR_LOCATION = "CreatePPDDiskFile";
                    myChecks = checks;
                    _FileName = filename;
                    myCompanyParams = cppi;
                    _CompanyName = companyname;
                    _PreNote = prenote;

                    // ToUpper makes the bank-name test case-insensitive; the flag is recomputed on
                    // every call.
                    if (myCompanyParams.BankName.ToUpper().Contains("SUNTRUST"))
                    { SunTrustFormat = true; }
                    else
                    { SunTrustFormat = false; }

                    if (string.IsNullOrEmpty(_FileName))
                    {
                        if (!string.IsNullOrEmpty(cppi.ACHFileOutputDirectory))
                        {
                            // Two runs in the same minute and folder get the same name, and
                            // File.Create below overwrites an existing file of that name.
                            _FileName = cppi.ACHFileOutputDirectory + "\\" +
                                string.Format("{0:yyMMddHHmm}", System.DateTime.Now) + ".ach";
                        }
                        else
                        {
                            _FileName = LocalAppDataPath + "\\" +
                                string.Format("{0:yyMMddHHmm}", System.DateTime.Now) + ".ach";
                        }
                    }

                    // The text is fully built before the file is opened, so an exception while
                    // building leaves no new file behind.
                    string FileContent = CreatePPDFile();

                    // Writes with StreamWriter's default encoding; the line endings are the
                    // Environment.NewLine values already inside the text.
                    FileStream stream = File.Create(_FileName);
                    TextWriter tw = new StreamWriter(stream);
                    tw.Write(FileContent);
                    tw.Flush();
                    tw.Close();
                    stream.Close();
                    return _FileName;
                }
                catch (Exception ex) { throw new Exception(ex.Message + "; " + ERROR_LOCATION); }
            }
            /// <summary>
            /// Builds the type 1 line: type, priority, a ten-character destination, a ten-character
            /// origin, date yyMMdd, time HHmm, modifier, size, blocking factor, format code, a
            /// 23-character destination name and 31 columns of origin name. When each input fits
            /// its width, the line is 94 characters. It counts one record.
            /// </summary>
            private string Create_FileHeaderRecord()
            {
                try
                {
                    ERROR_LOCATION = "Create_FileHeaderRecord";
                    string FileHeader = string.Empty;

                    NACHA.PPDFile.FileHeaderRecord FHeader;
                    FHeader = new NACHA.PPDFile.FileHeaderRecord();
                    // Padded on the right to nine characters; the PadLeft(10) during assembly then
                    // adds a leading space to form the ten-character field.
                    FHeader.ImmediateDestination = myCompanyParams.BankABARoutingNumber.PadRight(9, ' ');

                    if (SunTrustFormat)
                    {
                        // Takes nine characters starting at the second character of the trimmed
                        // description and right-aligns them in ten. A trimmed description shorter
                        // than ten characters throws here.
                        FHeader.ImmediateOrigin = myCompanyParams.BankStatementDescription.Trim().Substring(1, 9).PadLeft(10, ' ');
                    }
                    else
                    {
                        // Right-aligned in ten characters but not cut, so the description must be
                        // at most ten characters for the line to stay 94 wide.
                        FHeader.ImmediateOrigin = myCompanyParams.BankStatementDescription.Trim().PadLeft(10, ' ');
                    }
                    FHeader.FileCreationDate =
                        string.Format("{0:yyMMdd}", System.DateTime.Now);
                    // Under SunTrustFormat the creation time is fixed at 0000; otherwise it is the
                    // current hour and minute.
                    if (SunTrustFormat)
                    { FHeader.FileCreationTime = "0000"; }
                    else
                    { FHeader.FileCreationTime = string.Format("{0:HHmm}", System.DateTime.Now); }
                    // Padded but not cut, so the bank name must be at most 23 characters.
                    FHeader.ImmediateDestinationName = myCompanyParams.BankName.PadRight(23, ' ');

                    // The origin name is cut or padded to 23 characters and followed by eight
                    // spaces below, or cut or padded to 31 characters otherwise; either way it
                    // fills the same 31 columns.
                    if (SunTrustFormat)
                    {
                        if (myCompanyParams.BankStatementName.Length < 23)
                        { FHeader.ImmediateOriginName = myCompanyParams.BankStatementName.PadRight(23, ' '); }
                        else
                        { FHeader.ImmediateOriginName = myCompanyParams.BankStatementName.Substring(0, 23); }
                    }
                    else
                    {
                        if (myCompanyParams.BankStatementName.Length < 31)
                        { FHeader.ImmediateOriginName = myCompanyParams.BankStatementName.PadRight(31, ' '); }
                        else
                        { FHeader.ImmediateOriginName = myCompanyParams.BankStatementName.Substring(0, 31); }
                    }

                    FileHeader = FHeader.RecordTypeCode + FHeader.PriorityCode + FHeader.ImmediateDestination.PadLeft(10, ' ');
                    FileHeader += FHeader.ImmediateOrigin + FHeader.FileCreationDate + FHeader.FileCreationTime + FHeader.FileIDModifier + FHeader.RecordSize;
                    FileHeader += FHeader.BlockingFactor + FHeader.FormatCode + FHeader.ImmediateDestinationName + FHeader.ImmediateOriginName;

                    if (SunTrustFormat)
                    { FileHeader += "        "; }

                    FileHeader += Environment.NewLine;

                    _RecordCount++;

                    return FileHeader;
                }
                catch (Exception ex) { throw new Exception(ex.Message + "; " + ERROR_LOCATION); }
            }
            /// <summary>
            /// Builds the type 5 line with widths 1+3+16+20+10+3+10+6+6+3+1+8+7, which is 94 when
            /// every input fits. Any exception here, such as an ID shorter than a Substring needs,
            /// is replaced by the configuration message, so neither the original cause nor
            /// ERROR_LOCATION is reported.
            /// </summary>
            private string Create_BatchHeaderRecord()
            {
                try
                {
                    ERROR_LOCATION = "Create_BatchHeaderRecord";
                    string BatchHeader = string.Empty;

                    NACHA.PPDFile.BatchHeaderRecord BHeader;
                    BHeader = new NACHA.PPDFile.BatchHeaderRecord();
                    // Service class code 220 when the company submits credits only, otherwise 200;
                    // the batch control makes the same choice.
                    if (myCompanyParams.CreditsOnlySubmission)
                    { BHeader.ServiceClassCode = "220"; }
                    else
                    { BHeader.ServiceClassCode = "200"; }
                    // The 16-character company name comes from BankStatementName under
                    // SunTrustFormat and from the companyname argument otherwise; longer values
                    // are cut.
                    if (SunTrustFormat)
                    {
                        if (myCompanyParams.BankStatementName.Length < 16)
                        { BHeader.CompanyName = myCompanyParams.BankStatementName.PadRight(16, ' '); }
                        else
                        { BHeader.CompanyName = myCompanyParams.BankStatementName.Substring(0, 16); }
                    }
                    else
                    {
                        if (_CompanyName.Length < 16)
                        { BHeader.CompanyName = _CompanyName.PadRight(16, ' '); }
                        else
                        { BHeader.CompanyName = _CompanyName.Substring(0, 16); }
                    }
                    // Padded to ten characters without trimming or cutting.
                    BHeader.CompanyIdentification = myCompanyParams.BankStatementDescription.PadRight(10, ' ');

                    // SunTrustFormat leaves the descriptive date blank; otherwise it holds the
                    // first payment's HourlyPaidThroughDate.
                    if (SunTrustFormat)
                    {
                        BHeader.CompanyDescriptiveDate = "      ";
                    }
                    else
                    {
                        BHeader.CompanyDescriptiveDate = myChecks[0].HourlyPaidThroughDate.ToString("yyMMdd");
                    }

                    // The first payment's posted date becomes the effective entry date for the
                    // whole batch, so every entry settles on that date.
                    BHeader.EffectiveEntryDate = myChecks[0].PostedDate.ToString("yyMMdd");
                    // Only the first eight characters are used; the batch control and every trace
                    // number take the same eight.
                    BHeader.OriginatingFinancialInstitution = myCompanyParams.OriginatingFinancialInstitutionID.Substring(0, 8);


                    // Without SunTrustFormat, the company bank account number, cut or padded to 20
                    // characters, goes into the discretionary field. Under SunTrustFormat, 20
                    // spaces are written there instead.
                    if (!SunTrustFormat)
                    {
                        if (myCompanyParams.BankAccountNumber.Length < 20)
                        { BHeader.DiscretionaryData = myCompanyParams.BankAccountNumber.PadRight(20, ' '); }
                        else
                        { BHeader.DiscretionaryData = myCompanyParams.BankAccountNumber.Substring(0, 20); }
                    }

                    BatchHeader = BHeader.RecordTypeCode + BHeader.ServiceClassCode + BHeader.CompanyName;
                    if (SunTrustFormat)
                    { BatchHeader += "                    "; }
                    else
                    { BatchHeader += BHeader.DiscretionaryData.PadRight(20, ' '); }
                    BatchHeader += BHeader.CompanyIdentification + BHeader.StandardEntryClass;
                    BatchHeader += BHeader.CompanyEntryDescription.PadRight(10, ' ') + BHeader.CompanyDescriptiveDate + BHeader.EffectiveEntryDate;
                    BatchHeader += BHeader.Reserved + BHeader.OriginatorStatusCode + BHeader.OriginatingFinancialInstitution + BHeader.BatchNumber;
                    BatchHeader += Environment.NewLine;

                    _RecordCount++;

                    return BatchHeader;
                }
                catch
                { throw new Exception("Make sure you have completely configured your company's parameters for ACH processing."); }
            }
            /// <summary>
            /// Writes one type 6 credit line per payment. Unless SunTrustFormat is set, it then
            /// adds one debit line to the company account for the total of those credits. Each line
            /// also adds an EntryHashDetail to PPDEntryDetailRecords and raises _EntryCount and
            /// _RecordCount for the control records.
            /// </summary>
            private string Create_PPDEntryDetailRecord()
            {
                // Debit records must FOLLOW Credit records
                try
                {
                    ERROR_LOCATION = "Create_PPDEntryDetailRecord..Begin";
                    // Running sum of payment amounts, used only for the offset debit; in a
                    // pre-note it stays zero.
                    decimal TransactionTotal = 0;
                    string PPDEntryDetail = string.Empty;
                    _EntryCount = 0;
                    // Cleared so that a second build on the same object does not carry earlier
                    // entries into the hash and totals.
                    PPDEntryDetailRecords.Clear();
                    // Loaded for the paying party of the first payment only; every payment is
                    // looked up in this one list.
                    myEmployees = PayrollEmployeeListItems.GetPayrollEmployeeListItems(myChecks[0].FromPartyID, false);

                    foreach (PayrollPayment thisPPI in myChecks)
                    {
                        _EntryCount++;
                        _RecordCount++;
                        NACHA.PPDFile.PPDEntryDetailRecord PPDEntryDetails;
                        PPDEntryDetails = new NACHA.PPDFile.PPDEntryDetailRecord();
                        NACHA.PPDFile.EntryHashDetail EntryHash;
                        EntryHash = new NACHA.PPDFile.EntryHashDetail();

                        ERROR_LOCATION = "Create_PPDEntryDetailRecord..Foreach..FindByPartyID " + thisPPI.ToPartyID.ToString();
                        PayrollEmployeeListItem thisPELI = myEmployees.FindByPartyID(thisPPI.ToPartyID);
                        // ERROR_LOCATION holds the party ID, or the person's name once found, so a
                        // later failure names the employee.
                        if (thisPELI == null)
                        { ERROR_LOCATION = "Create_PPDEntryDetailRecord..Foreach..FindByPartyID " + thisPPI.ToPartyID.ToString(); }
                        else
                        { ERROR_LOCATION = "Create_PPDEntryDetailRecord..Foreach..PersonName: " + thisPELI.PersonName; }

                        // 22 and 32 credit checking and savings accounts, and 23 and 33 are their
                        // zero-dollar pre-note forms. Any other account type is rejected.
                        switch (thisPELI.DirectDepositAcctType)
                        {
                            case "Checking":
                                if (_PreNote)
                                { PPDEntryDetails.TransactionCode = "23"; }
                                else
                                { PPDEntryDetails.TransactionCode = "22"; }
                                break;
                            case "Savings":
                                if (_PreNote)
                                { PPDEntryDetails.TransactionCode = "33"; }
                                else
                                { PPDEntryDetails.TransactionCode = "32"; }
                                break;
                            default:
                                throw new Exception("Unsupported direct deposit account type: " + thisPELI.DirectDepositAcctType);
                        }

                        // The first eight characters of the routing number form the receiving
                        // institution field and the ninth is the check digit. For example,
                        // 123456789 gives 12345678 and 9. A shorter number is space-padded and
                        // gets a blank check digit.
                        if (thisPELI.DirectDepositBankRouting.Length < 8)
                        { PPDEntryDetails.ReceivingDFIidentification = thisPELI.DirectDepositBankRouting.PadRight(8, ' '); }
                        else
                        { PPDEntryDetails.ReceivingDFIidentification = thisPELI.DirectDepositBankRouting.Substring(0, 8); }

                        if (thisPELI.DirectDepositBankRouting.Length < 9)
                        { PPDEntryDetails.CheckDigit = " "; }
                        else
                        { PPDEntryDetails.CheckDigit = thisPELI.DirectDepositBankRouting.Substring(8, 1); }

                        // Padded to 17 characters but not cut, so the account number must be at
                        // most 17 characters.
                        PPDEntryDetails.DFIAccountNumber = thisPELI.DirectDepositBankAcctNumber.PadRight(17, ' ');

                        ERROR_LOCATION = "Create_PPDEntryDetailRecord..Foreach " + thisPELI.PersonName;
                        // Pre-notes send ten zeros and leave TransactionTotal unchanged.
                        if (_PreNote)
                        { PPDEntryDetails.Amount = "0000000000"; }
                        else
                        {
                            TransactionTotal += thisPPI.PaymentAmount;
                            // The value prints with exactly two decimals and '.' as the
                            // separator, so removing the point gives cents. Example: 1234.50
                            // becomes 123450 and then 0000123450.
                            string AmountString = thisPPI.PaymentAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                            string AmountStringChanged = AmountString.Replace(".", "");
                            PPDEntryDetails.Amount = AmountStringChanged.PadLeft(10, '0');
                        }

                        // Padded to 15 characters but not cut.
                        PPDEntryDetails.IndividualIdentificationNumber = thisPELI.ACHIndividualIDNumber.PadRight(15, ' ');

                        // The name comes from the payment rather than the employee record and is
                        // cut or padded to 22 characters.
                        if (thisPPI.EmployeeName.Length < 22)
                        { PPDEntryDetails.IndividualName = thisPPI.EmployeeName.PadRight(22, ' '); }
                        else
                        { PPDEntryDetails.IndividualName = thisPPI.EmployeeName.Substring(0, 22); }

                        // The trace number is the first eight characters of the originating
                        // institution ID plus the entry sequence padded to seven digits, so the
                        // third entry ends in 0000003.
                        PPDEntryDetails.TraceNumber = myCompanyParams.OriginatingFinancialInstitutionID.Substring(0, 8)
                            + _EntryCount.ToString().PadLeft(7, '0');

                        // ReceivingDFIidentification is already eight characters at this point, so
                        // the hash input is that whole value.
                        if (PPDEntryDetails.ReceivingDFIidentification.Length < 9)
                        { EntryHash.EntryPOS4_11 = PPDEntryDetails.ReceivingDFIidentification; }
                        else
                        { EntryHash.EntryPOS4_11 = PPDEntryDetails.ReceivingDFIidentification.Substring(0, 8); }
                        // Both values are parsed as integers. The amount string is in cents, so
                        // 0000123450 gives 123450, and a parse failure is reported with the
                        // employee in ERROR_LOCATION.
                        EntryHash.EntryHash = Int32.Parse(EntryHash.EntryPOS4_11);
                        EntryHash.EntryAmount = Int32.Parse(PPDEntryDetails.Amount);
                        EntryHash.EntryType = "Credit";

                        // Every credit is recorded as Credit, so CalculateTotalAmount("Credit")
                        // covers all payments.
                        PPDEntryDetailRecords.Add(EntryHash);

                        // Field widths 1+2+8+1+17+10+15+22+2+1+15 make a 94-character line when
                        // each value fits.
                        PPDEntryDetail += PPDEntryDetails.RecordTypeCode + PPDEntryDetails.TransactionCode + PPDEntryDetails.ReceivingDFIidentification +
                            PPDEntryDetails.CheckDigit + PPDEntryDetails.DFIAccountNumber + PPDEntryDetails.Amount + PPDEntryDetails.IndividualIdentificationNumber +
                            PPDEntryDetails.IndividualName + PPDEntryDetails.DiscretionaryData + PPDEntryDetails.AddendaRecordIndicator + PPDEntryDetails.TraceNumber +
                            Environment.NewLine;
                    }

                    // SunTrustFormat files end the batch with credits only, so their debit totals
                    // come out as twelve zeros.
                    if (SunTrustFormat)
                    { return PPDEntryDetail; }
                    else
                    {
                        ERROR_LOCATION = "Create_PPDEntryDetailRecord..Creating debit for total";
                        // The offset debit counts as one more entry and record and takes the next
                        // trace sequence number.
                        _EntryCount++;
                        _RecordCount++;
                        NACHA.PPDFile.PPDEntryDetailRecord BankPPDEntryDetails;
                        BankPPDEntryDetails = new NACHA.PPDFile.PPDEntryDetailRecord();
                        NACHA.PPDFile.EntryHashDetail BankEntryHash;
                        BankEntryHash = new NACHA.PPDFile.EntryHashDetail();

                        // Code 27 debits the company account for the total; 28 is its zero-dollar
                        // pre-note form.
                        if (_PreNote)
                        { BankPPDEntryDetails.TransactionCode = "28"; }
                        else
                        { BankPPDEntryDetails.TransactionCode = "27"; }

                        // The company's own routing number comes from OriginatorID: the first
                        // eight characters here and the ninth as the check digit. An ID shorter
                        // than nine characters throws.
                        BankPPDEntryDetails.ReceivingDFIidentification =
                            myCompanyParams.OriginatorID.Substring(0, 8);

                        BankPPDEntryDetails.CheckDigit = myCompanyParams.OriginatorID.Substring(8, 1);

                        BankPPDEntryDetails.DFIAccountNumber =
                            myCompanyParams.BankAccountNumber.PadRight(17, ' ');

                        if (_PreNote)
                        { BankPPDEntryDetails.Amount = "0000000000"; }
                        else
                        {
                            // Same conversion as for each credit. For example, credits of 1234.50
                            // and 100.00 total 1334.50, which becomes 0000133450.
                            string AmountString = TransactionTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                            string AmountStringChanged = AmountString.Replace(".", "");
                            BankPPDEntryDetails.Amount = AmountStringChanged.PadLeft(10, '0');
                        }

                        // The company is identified by its statement description in the
                        // 15-character ID field and by its name, cut or padded to 22, in the name
                        // field.
                        BankPPDEntryDetails.IndividualIdentificationNumber =
                            myCompanyParams.BankStatementDescription.PadRight(15, ' ');

                        if (_CompanyName.Length < 22)
                        { BankPPDEntryDetails.IndividualName = _CompanyName.PadRight(22, ' '); }
                        else
                        { BankPPDEntryDetails.IndividualName = _CompanyName.Substring(0, 22); }

                        BankPPDEntryDetails.TraceNumber = myCompanyParams.OriginatingFinancialInstitutionID.Substring(0, 8)
                            + _EntryCount.ToString().PadLeft(7, '0');

                        if (BankPPDEntryDetails.ReceivingDFIidentification.Length < 9)
                        { BankEntryHash.EntryPOS4_11 = BankPPDEntryDetails.ReceivingDFIidentification; }
                        else
                        { BankEntryHash.EntryPOS4_11 = BankPPDEntryDetails.ReceivingDFIidentification.Substring(0, 8); }
                        // Recorded as Debit, so in a normal run the debit total equals the credit
                        // total and the batch balances.
                        BankEntryHash.EntryHash = Int32.Parse(BankEntryHash.EntryPOS4_11);
                        BankEntryHash.EntryAmount = Int32.Parse(BankPPDEntryDetails.Amount);
                        BankEntryHash.EntryType = "Debit";

                        PPDEntryDetailRecords.Add(BankEntryHash);

                        PPDEntryDetail += BankPPDEntryDetails.RecordTypeCode + BankPPDEntryDetails.TransactionCode +
                            BankPPDEntryDetails.ReceivingDFIidentification + BankPPDEntryDetails.CheckDigit + BankPPDEntryDetails.DFIAccountNumber +
                            BankPPDEntryDetails.Amount + BankPPDEntryDetails.IndividualIdentificationNumber +
                            BankPPDEntryDetails.IndividualName + BankPPDEntryDetails.DiscretionaryData + BankPPDEntryDetails.AddendaRecordIndicator + 
                            BankPPDEntryDetails.TraceNumber + Environment.NewLine;

                        return PPDEntryDetail;
                    }
                }
                catch (Exception ex) { throw new Exception(ex.Message + "; " + ERROR_LOCATION); }
            }
            /// <summary>
            /// Builds the type 8 line from the state left by the entry-detail step, with widths
            /// 1+3+6+10+12+12+10+19+6+8+7 totalling 94. It counts one record.
            /// </summary>
            private string Create_BatchControlRecord()
            {
                try
                {
                    ERROR_LOCATION = "Create_BatchControlRecord";
                    string BatchControl = string.Empty;
                    NACHA.PPDFile.BatchControlRecord BControl;
                    BControl = new NACHA.PPDFile.BatchControlRecord();

                    if (myCompanyParams.CreditsOnlySubmission)
                    { BControl.ServiceClassCode = "220"; }
                    else
                    { BControl.ServiceClassCode = "200"; }
                    // Six digits, and it counts the offset debit when there is one.
                    BControl.EntryCount = _EntryCount.ToString().PadLeft(6, '0');
                    BControl.EntryHash = CalculateTotalHash();
                    BControl.TotalDebitEntryDollarAmount = CalculateTotalAmount("Debit");
                    BControl.TotalCreditEntryDollarAmount = CalculateTotalAmount("Credit");
                    // The description is trimmed before it is padded to ten characters.
                    BControl.CompanyIdentification = myCompanyParams.BankStatementDescription.Trim().PadRight(10, ' ');
                    BControl.OriginatingFinancialInstitution = myCompanyParams.OriginatingFinancialInstitutionID.Substring(0, 8);

                    BatchControl = BControl.RecordTypeType + BControl.ServiceClassCode + BControl.EntryCount + BControl.EntryHash +
                        BControl.TotalDebitEntryDollarAmount + BControl.TotalCreditEntryDollarAmount + BControl.CompanyIdentification +
                        BControl.MessageAuthenticationCode + BControl.Reserved + BControl.OriginatingFinancialInstitution +
                        BControl.BatchNumber + Environment.NewLine;

                    _RecordCount++;

                    return BatchControl;
                }
                catch (Exception ex) { throw new Exception(ex.Message + "; " + ERROR_LOCATION); }
            }
            /// <summary>
            /// Adds the numeric eight-digit routing prefixes of every entry into a long and formats
            /// the sum as ten digits. A longer sum keeps its last ten digits, and a shorter one is
            /// zero-padded; for example, 12345678 + 87654321 = 99999999 gives 0099999999. The batch
            /// and file control both call it, so they carry the same hash.
            /// </summary>
            private string CalculateTotalHash()
            {
                try
                {
                    ERROR_LOCATION = "CalculateTotalHash";
                    long TotalPPDEntryDetailHash = 0;
                    foreach (NACHA.PPDFile.EntryHashDetail thisHash in PPDEntryDetailRecords)
                    { TotalPPDEntryDetailHash += thisHash.EntryHash; }
                    int IntLength = TotalPPDEntryDetailHash.ToString().Length;
                    if (IntLength > 10)
                    { return TotalPPDEntryDetailHash.ToString().Substring(IntLength - 10); } // Return the last ten digits
                    else
                    { return TotalPPDEntryDetailHash.ToString().PadLeft(10, '0'); } // Return with leading zeroes
                }
                catch (Exception ex) { throw new Exception(ex.Message + "; " + ERROR_LOCATION); }
            }
            /// <summary>
            /// Adds the cent amounts of entries whose EntryType equals entryType exactly and
            /// returns the sum zero-padded to 12 digits; with no match, the result is 000000000000.
            /// The sum is kept in an int.
            /// </summary>
            private string CalculateTotalAmount(string entryType)
            {
                try
                {
                    ERROR_LOCATION = "CalculateTotalAmount";
                    int TotalPPDEntryDetailAmount = 0;
                    string HashIndicator = string.Empty;

                    foreach (NACHA.PPDFile.EntryHashDetail thisHash in PPDEntryDetailRecords)
                    {
                        if (thisHash.EntryType == entryType)
                        { TotalPPDEntryDetailAmount += thisHash.EntryAmount; }
                    }

                    return TotalPPDEntryDetailAmount.ToString().PadLeft(12, '0');
                }
                catch (Exception ex) { throw new Exception(ex.Message + "; " + ERROR_LOCATION); }
            }
            /// <summary>
            /// Builds the type 9 line and then pads the file with lines of 94 nines until the line
            /// count fills whole blocks of ten. The block count, entry count, hash and totals are
            /// written in widths 6, 8, 10, 12 and 12.
            /// </summary>
            private string Create_FileControlRecord()
            {
                // Count Records
                // Pad to group of 10 records in a block with 9's
                try
                {
                    ERROR_LOCATION = "Create_FileControlRecord";
                    string FileControl = string.Empty;
                    string NinesBlock = string.Empty;

                    System.Text.StringBuilder Nine = new System.Text.StringBuilder();
                    Nine.Append('9', 94);
                    // Counted before the padding loop so the file control's own line is included
                    // in the block total.
                    _RecordCount++; // for this 10th record
                    NACHA.PPDFile.FileControlRecord FControl;
                    FControl = new NACHA.PPDFile.FileControlRecord();
                    // Example: three payments without SunTrustFormat make a header, a batch
                    // header, four entries, a batch control and the file control, eight lines in
                    // all. Two filler lines follow, so the block count is 000001.
                    while ((_RecordCount % 10) != 0)
                    {
                        NinesBlock += Nine.ToString() + Environment.NewLine;
                        _RecordCount++;
                    }
                    // Divides exactly, because the loop above leaves a multiple of ten.
                    int BlockCount = _RecordCount / 10;
                    System.Text.StringBuilder Block = new System.Text.StringBuilder();
                    Block.Capacity = 6; Block.Append(BlockCount.ToString());
                    FControl.BlockCount = Block.ToString().PadLeft(6, '0');
                    System.Text.StringBuilder Entrycount = new System.Text.StringBuilder();
                    Entrycount.Capacity = 8; Entrycount.Append(_EntryCount.ToString());
                    // Eight digits, the same entry count as in the batch control.
                    FControl.EntryCount = Entrycount.ToString().PadLeft(8, '0');
                    FControl.EntryHash = CalculateTotalHash();
                    FControl.TotalDebitEntryDollarAmount = CalculateTotalAmount("Debit");
                    FControl.TotalCreditEntryDollarAmount = CalculateTotalAmount("Credit");

                    // Field widths 1+6+6+8+10+12+12+39 make a 94-character line.
                    FileControl = FControl.RecordTypeCode + FControl.BatchCount + FControl.BlockCount + FControl.EntryCount + FControl.EntryHash +
                        FControl.TotalDebitEntryDollarAmount + FControl.TotalCreditEntryDollarAmount + FControl.Reserved + Environment.NewLine;

                    // The filler lines go after the file control, at the very end of the file.
                    if (!string.IsNullOrEmpty(NinesBlock))
                    { FileControl += NinesBlock; }

                    return FileControl;
                }
                catch (Exception ex) { throw new Exception(ex.Message + "; " + ERROR_LOCATION); }
            }
            

            #endregion
        }
    }
}
