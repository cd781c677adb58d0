/*
 * Exposes the invoice's data as CSLA-managed properties on the FreewayInvoice business object,
 * each backed by one private field. Every getter first asks CSLA whether the current user may read
 * the property, throwing if not, and only then returns the field. Every setter first asks whether
 * the user may write it, and string setters then turn null into an empty string. Each setter then
 * compares the new value with the stored one and, only when they differ, stores it and calls
 * PropertyHasChanged. That call updates the object's shared dirty flag, validation state and
 * change notifications, so unchanged assignments leave all three alone.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    public partial class FreewayInvoice : Csla.BusinessBase<FreewayInvoice>
    {
        /// <summary>
        /// Gets or sets the clerk identifier.
        /// </summary>
        public string ClerkId
        {
            get
            {
                // Passing true makes CanReadProperty throw a security exception when the
                // authorization rules deny reading ClerkId, so a denied caller never silently
                // receives a value. The check runs on every read, before the field is touched.
                CanReadProperty("ClerkId", true);
                return this._clerkId;
            }
            set
            {
                // Authorization comes before null folding and comparison. A caller denied write
                // access therefore gets the exception even when assigning the exact value already
                // stored.
                CanWriteProperty("ClerkId", true);
                // Null is folded into the empty string so the field never receives null from this
                // setter. The comparison on the next line calls Equals on the stored string and so
                // depends on that field being a real instance. Assigning null when the field
                // already holds an empty string ends up as a no-op.
                if (value == null) value = string.Empty;
                // String.Equals(string) is ordinal and case-sensitive, so replacing "ABC" with
                // "abc" counts as a change, while re-assigning identical text leaves the object
                // untouched.
                if (!this._clerkId.Equals(value))
                {
                    this._clerkId = value;
                    // PropertyHasChanged marks the object dirty, reruns the validation rules
                    // registered under "ClerkId" and raises change notification. It is reached
                    // only when the value actually differs.
                    this.PropertyHasChanged("ClerkId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the client application.
        /// </summary>
        public string ClientApplication
        {
            get
            {
                // The literal name passed here is the key for authorization lookups, so it must
                // match the property name exactly. A misspelt literal would be checked under a
                // different key.
                CanReadProperty("ClientApplication", true);
                return this._clientApplication;
            }
            set
            {
                CanWriteProperty("ClientApplication", true);
                if (value == null) value = string.Empty;
                // No trimming happens before the comparison, so " App" and "App" are distinct
                // values, and switching between them marks the object dirty.
                if (!this._clientApplication.Equals(value))
                {
                    this._clientApplication = value;
                    this.PropertyHasChanged("ClientApplication");
                }
            }
        }

        /// <summary>
        /// Gets or sets the client application user.
        /// </summary>
        public string ClientApplicationUser
        {
            get
            {
                CanReadProperty("ClientApplicationUser", true);
                return this._clientApplicationUser;
            }
            set
            {
                CanWriteProperty("ClientApplicationUser", true);
                // Worked case: the field holds "" and null is assigned. Null becomes "", Equals
                // returns true, nothing is stored and no notification is raised.
                if (value == null) value = string.Empty;
                if (!this._clientApplicationUser.Equals(value))
                {
                    this._clientApplicationUser = value;
                    this.PropertyHasChanged("ClientApplicationUser");
                }
            }
        }

        /// <summary>
        /// Gets or sets the client application version.
        /// </summary>
        public string ClientApplicationVersion
        {
            get
            {
                CanReadProperty("ClientApplicationVersion", true);
                return this._clientApplicationVersion;
            }
            set
            {
                CanWriteProperty("ClientApplicationVersion", true);
                if (value == null) value = string.Empty;
                // The version is plain text with no format check, so "1.0" replacing "1.00" is a
                // change here, unlike the decimal amounts further down, which compare numerically.
                if (!this._clientApplicationVersion.Equals(value))
                {
                    this._clientApplicationVersion = value;
                    this.PropertyHasChanged("ClientApplicationVersion");
                }
            }
        }

        /// <summary>
        /// Gets or sets the client environment.
        /// </summary>
        public string ClientEnvironment
        {
            get
            {
                CanReadProperty("ClientEnvironment", true);
                return this._clientEnvironment;
            }
            set
            {
                CanWriteProperty("ClientEnvironment", true);
                if (value == null) value = string.Empty;
                if (!this._clientEnvironment.Equals(value))
                {
                    this._clientEnvironment = value;
                    // The notification is raised after the assignment, so any handler that reads
                    // ClientEnvironment in response already sees the new value.
                    this.PropertyHasChanged("ClientEnvironment");
                }
            }
        }

        /// <summary>
        /// Gets or sets the client library.
        /// </summary>
        public string ClientLibrary
        {
            get
            {
                CanReadProperty("ClientLibrary", true);
                return this._clientLibrary;
            }
            set
            {
                CanWriteProperty("ClientLibrary", true);
                // Only the local parameter is reassigned when null arrives; the caller's own
                // variable keeps its null.
                if (value == null) value = string.Empty;
                if (!this._clientLibrary.Equals(value))
                {
                    this._clientLibrary = value;
                    this.PropertyHasChanged("ClientLibrary");
                }
            }
        }

        /// <summary>
        /// Gets or sets the client library version.
        /// </summary>
        public string ClientLibraryVersion
        {
            get
            {
                CanReadProperty("ClientLibraryVersion", true);
                // The getter does no conversion or copying of its own and hands back whatever
                // string the setter last stored, which is never null when it came through this
                // setter.
                return this._clientLibraryVersion;
            }
            set
            {
                CanWriteProperty("ClientLibraryVersion", true);
                if (value == null) value = string.Empty;
                if (!this._clientLibraryVersion.Equals(value))
                {
                    this._clientLibraryVersion = value;
                    this.PropertyHasChanged("ClientLibraryVersion");
                }
            }
        }

        /// <summary>
        /// Gets or sets the client security library version.
        /// </summary>
        public string ClientSecurityLibraryVersion
        {
            get
            {
                CanReadProperty("ClientSecurityLibraryVersion", true);
                return this._clientSecurityLibraryVersion;
            }
            set
            {
                // The write check is tied to the name "ClientSecurityLibraryVersion" alone. A rule
                // granting write access to ClientLibraryVersion does not cover this property.
                CanWriteProperty("ClientSecurityLibraryVersion", true);
                if (value == null) value = string.Empty;
                if (!this._clientSecurityLibraryVersion.Equals(value))
                {
                    this._clientSecurityLibraryVersion = value;
                    this.PropertyHasChanged("ClientSecurityLibraryVersion");
                }
            }
        }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        public string Comments
        {
            get
            {
                CanReadProperty("Comments", true);
                return this._comments;
            }
            set
            {
                CanWriteProperty("Comments", true);
                // Any length of text is accepted here. A length limit can act only through the
                // validation rules that PropertyHasChanged reruns for "Comments".
                if (value == null) value = string.Empty;
                if (!this._comments.Equals(value))
                {
                    this._comments = value;
                    this.PropertyHasChanged("Comments");
                }
            }
        }

        /// <summary>
        /// Gets or sets the invoice number.
        /// </summary>
        public string InvoiceNumber
        {
            get
            {
                CanReadProperty("InvoiceNumber", true);
                return this._invoiceNumber;
            }
            set
            {
                CanWriteProperty("InvoiceNumber", true);
                if (value == null) value = string.Empty;
                // The invoice number is compared as text, so leading zeros matter: "00123" and
                // "123" are different values and the change is recorded.
                if (!this._invoiceNumber.Equals(value))
                {
                    this._invoiceNumber = value;
                    this.PropertyHasChanged("InvoiceNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the invoice date.
        /// </summary>
        public string InvoiceDate
        {
            get
            {
                CanReadProperty("InvoiceDate", true);
                return this._invoiceDate;
            }
            set
            {
                CanWriteProperty("InvoiceDate", true);
                // The date is kept as a string with no parsing. Whatever format the caller
                // supplies is stored as-is, and after null folding an empty string stands for an
                // absent date.
                if (value == null) value = string.Empty;
                if (!this._invoiceDate.Equals(value))
                {
                    this._invoiceDate = value;
                    this.PropertyHasChanged("InvoiceDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the merchant descriptor.
        /// </summary>
        public string MerchantDescriptor
        {
            get
            {
                CanReadProperty("MerchantDescriptor", true);
                return this._merchantDescriptor;
            }
            set
            {
                CanWriteProperty("MerchantDescriptor", true);
                if (value == null) value = string.Empty;
                // MerchantDescriptor and MerchantDescriptorContact have separate fields and
                // separate notifications. Setting one never touches the other's value or dirty
                // state.
                if (!this._merchantDescriptor.Equals(value))
                {
                    this._merchantDescriptor = value;
                    this.PropertyHasChanged("MerchantDescriptor");
                }
            }
        }

        /// <summary>
        /// Gets or sets the merchant descriptor contact.
        /// </summary>
        public string MerchantDescriptorContact
        {
            get
            {
                CanReadProperty("MerchantDescriptorContact", true);
                return this._merchantDescriptorContact;
            }
            set
            {
                CanWriteProperty("MerchantDescriptorContact", true);
                if (value == null) value = string.Empty;
                // A contact value differing only in letter case from the stored one still passes
                // the inequality test and raises a notification.
                if (!this._merchantDescriptorContact.Equals(value))
                {
                    this._merchantDescriptorContact = value;
                    this.PropertyHasChanged("MerchantDescriptorContact");
                }
            }
        }

        /// <summary>
        /// Gets or sets the purchaser code.
        /// </summary>
        public string PurchaserCode
        {
            get
            {
                CanReadProperty("PurchaserCode", true);
                return this._purchaserCode;
            }
            set
            {
                CanWriteProperty("PurchaserCode", true);
                if (value == null) value = string.Empty;
                // Re-assigning the current purchaser code, for example during a rebind of the same
                // data, leaves the dirty flag as it was, because the comparison short-circuits.
                if (!this._purchaserCode.Equals(value))
                {
                    this._purchaserCode = value;
                    this.PropertyHasChanged("PurchaserCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the purchaser order date.
        /// </summary>
        public string PurchaserOrderDate
        {
            get
            {
                CanReadProperty("PurchaserOrderDate", true);
                return this._purchaserOrderDate;
            }
            set
            {
                CanWriteProperty("PurchaserOrderDate", true);
                if (value == null) value = string.Empty;
                // Like InvoiceDate, this date is free text. The two dates are not compared or
                // ordered against each other in this setter.
                if (!this._purchaserOrderDate.Equals(value))
                {
                    this._purchaserOrderDate = value;
                    this.PropertyHasChanged("PurchaserOrderDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the goods indicator.
        /// </summary>
        public string GoodsIndicator
        {
            get
            {
                CanReadProperty("GoodsIndicator", true);
                // The indicator is typed as a string rather than a flag, so any text is accepted
                // and returned unchanged.
                return this._goodsIndicator;
            }
            set
            {
                CanWriteProperty("GoodsIndicator", true);
                if (value == null) value = string.Empty;
                if (!this._goodsIndicator.Equals(value))
                {
                    this._goodsIndicator = value;
                    this.PropertyHasChanged("GoodsIndicator");
                }
            }
        }

        /// <summary>
        /// Gets or sets the customer po.
        /// </summary>
        public string CustomerPO
        {
            get
            {
                CanReadProperty("CustomerPO", true);
                return this._customerPO;
            }
            set
            {
                CanWriteProperty("CustomerPO", true);
                if (value == null) value = string.Empty;
                // An empty purchase order and a null one end up identical after folding, so
                // clearing with either spelling has the same effect.
                if (!this._customerPO.Equals(value))
                {
                    this._customerPO = value;
                    this.PropertyHasChanged("CustomerPO");
                }
            }
        }

        /// <summary>
        /// Gets or sets the product code standard.
        /// </summary>
        public string ProductCodeStandard
        {
            get
            {
                CanReadProperty("ProductCodeStandard", true);
                return this._productCodeStandard;
            }
            set
            {
                CanWriteProperty("ProductCodeStandard", true);
                if (value == null) value = string.Empty;
                // No list of allowed standards is checked here; the value is stored verbatim
                // whenever it differs from the current one.
                if (!this._productCodeStandard.Equals(value))
                {
                    this._productCodeStandard = value;
                    this.PropertyHasChanged("ProductCodeStandard");
                }
            }
        }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        public string Language
        {
            get
            {
                CanReadProperty("Language", true);
                return this._language;
            }
            set
            {
                CanWriteProperty("Language", true);
                if (value == null) value = string.Empty;
                // Ordinal comparison means "en-US" and "en-us" are treated as different languages
                // by the change test.
                if (!this._language.Equals(value))
                {
                    this._language = value;
                    this.PropertyHasChanged("Language");
                }
            }
        }

        /// <summary>
        /// Gets or sets the format identifier.
        /// </summary>
        public int FormatId
        {
            get
            {
                CanReadProperty("FormatId", true);
                return this._formatId;
            }
            set
            {
                CanWriteProperty("FormatId", true);
                // FormatId is a value type, so no null guard is needed. Int32.Equals compares
                // numerically, and any int, including zero or a negative number, is stored.
                if (!this._formatId.Equals(value))
                {
                    this._formatId = value;
                    // Worked case: 0 changed to 5 raises a notification once, and a second
                    // assignment of 5 raises nothing.
                    this.PropertyHasChanged("FormatId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field1.
        /// </summary>
        public string Field1
        {
            // Field1 through Field20 share this same pattern but each has its own backing field
            // and name key. Authorization, validation and dirty tracking therefore apply per slot.
            get
            {
                CanReadProperty("Field1", true);
                return this._field1;
            }
            set
            {
                CanWriteProperty("Field1", true);
                if (value == null) value = string.Empty;
                // Worked case: the field holds "x" and null is assigned. Null becomes "", which
                // differs from "x", so "" is stored and a notification fires; reading back returns
                // "", never null.
                if (!this._field1.Equals(value))
                {
                    this._field1 = value;
                    this.PropertyHasChanged("Field1");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field2.
        /// </summary>
        public string Field2
        {
            get
            {
                CanReadProperty("Field2", true);
                return this._field2;
            }
            set
            {
                CanWriteProperty("Field2", true);
                if (value == null) value = string.Empty;
                // Assigning the same text to Field2 that Field1 holds has no effect on Field1;
                // each comparison looks only at its own field.
                if (!this._field2.Equals(value))
                {
                    this._field2 = value;
                    this.PropertyHasChanged("Field2");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field3.
        /// </summary>
        public string Field3
        {
            get
            {
                // The read check is made even when the stored value is empty, so a denied caller
                // cannot probe whether Field3 has content.
                CanReadProperty("Field3", true);
                return this._field3;
            }
            set
            {
                CanWriteProperty("Field3", true);
                if (value == null) value = string.Empty;
                if (!this._field3.Equals(value))
                {
                    this._field3 = value;
                    this.PropertyHasChanged("Field3");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field4.
        /// </summary>
        public string Field4
        {
            get
            {
                CanReadProperty("Field4", true);
                return this._field4;
            }
            set
            {
                CanWriteProperty("Field4", true);
                if (value == null) value = string.Empty;
                // A read rule for Field4 says nothing about writing it. Read and write are checked
                // separately, under the same name key.
                if (!this._field4.Equals(value))
                {
                    this._field4 = value;
                    this.PropertyHasChanged("Field4");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field5.
        /// </summary>
        public string Field5
        {
            get
            {
                CanReadProperty("Field5", true);
                return this._field5;
            }
            set
            {
                CanWriteProperty("Field5", true);
                if (value == null) value = string.Empty;
                // Assigning "a", "a", "b" in turn raises exactly two notifications: the first
                // assignment, if the field held something else, and the switch to "b".
                if (!this._field5.Equals(value))
                {
                    this._field5 = value;
                    this.PropertyHasChanged("Field5");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field6.
        /// </summary>
        public string Field6
        {
            get
            {
                CanReadProperty("Field6", true);
                return this._field6;
            }
            set
            {
                CanWriteProperty("Field6", true);
                if (value == null) value = string.Empty;
                // Whitespace-only text such as "  " is not collapsed to empty, so it differs from
                // "" and is stored.
                if (!this._field6.Equals(value))
                {
                    this._field6 = value;
                    this.PropertyHasChanged("Field6");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field7.
        /// </summary>
        public string Field7
        {
            get
            {
                CanReadProperty("Field7", true);
                return this._field7;
            }
            set
            {
                CanWriteProperty("Field7", true);
                if (value == null) value = string.Empty;
                // The name literal must stay "Field7". Copying this block for another slot without
                // updating the literal would check and notify under the wrong property.
                if (!this._field7.Equals(value))
                {
                    this._field7 = value;
                    this.PropertyHasChanged("Field7");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field8.
        /// </summary>
        public string Field8
        {
            get
            {
                CanReadProperty("Field8", true);
                return this._field8;
            }
            set
            {
                CanWriteProperty("Field8", true);
                if (value == null) value = string.Empty;
                // Assigning "" when the field already holds "" does nothing: no store and no dirty
                // flag.
                if (!this._field8.Equals(value))
                {
                    this._field8 = value;
                    this.PropertyHasChanged("Field8");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field9.
        /// </summary>
        public string Field9
        {
            get
            {
                CanReadProperty("Field9", true);
                return this._field9;
            }
            set
            {
                CanWriteProperty("Field9", true);
                if (value == null) value = string.Empty;
                // No cross-field rule is applied in this setter; Field9 is never compared against
                // the other numbered fields.
                if (!this._field9.Equals(value))
                {
                    this._field9 = value;
                    this.PropertyHasChanged("Field9");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field10.
        /// </summary>
        public string Field10
        {
            get
            {
                CanReadProperty("Field10", true);
                return this._field10;
            }
            set
            {
                CanWriteProperty("Field10", true);
                if (value == null) value = string.Empty;
                // "Field10" is a distinct key from "Field1", so rules registered for Field1 do not
                // apply here despite the shared prefix.
                if (!this._field10.Equals(value))
                {
                    this._field10 = value;
                    this.PropertyHasChanged("Field10");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field11.
        /// </summary>
        public string Field11
        {
            get
            {
                CanReadProperty("Field11", true);
                return this._field11;
            }
            set
            {
                CanWriteProperty("Field11", true);
                if (value == null) value = string.Empty;
                // The ordinal comparison looks at raw characters. A composed and a decomposed form
                // of the same accented letter compare unequal, so the change is recorded.
                if (!this._field11.Equals(value))
                {
                    this._field11 = value;
                    this.PropertyHasChanged("Field11");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field12.
        /// </summary>
        public string Field12
        {
            get
            {
                CanReadProperty("Field12", true);
                return this._field12;
            }
            set
            {
                CanWriteProperty("Field12", true);
                if (value == null) value = string.Empty;
                // The setter stores exactly the text given, without trimming or case folding, so
                // what a caller reads back matches what it last wrote.
                if (!this._field12.Equals(value))
                {
                    this._field12 = value;
                    this.PropertyHasChanged("Field12");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field13.
        /// </summary>
        public string Field13
        {
            get
            {
                CanReadProperty("Field13", true);
                // Like every getter here, an authorization failure surfaces as an exception to the
                // reader rather than as an empty string.
                return this._field13;
            }
            set
            {
                CanWriteProperty("Field13", true);
                if (value == null) value = string.Empty;
                if (!this._field13.Equals(value))
                {
                    this._field13 = value;
                    this.PropertyHasChanged("Field13");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field14.
        /// </summary>
        public string Field14
        {
            get
            {
                CanReadProperty("Field14", true);
                return this._field14;
            }
            set
            {
                CanWriteProperty("Field14", true);
                if (value == null) value = string.Empty;
                // Because the write check runs first, a denied caller's null is never folded into
                // an empty string and nothing reaches the field.
                if (!this._field14.Equals(value))
                {
                    this._field14 = value;
                    this.PropertyHasChanged("Field14");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field15.
        /// </summary>
        public string Field15
        {
            get
            {
                CanReadProperty("Field15", true);
                return this._field15;
            }
            set
            {
                CanWriteProperty("Field15", true);
                if (value == null) value = string.Empty;
                // Each slot up to Field20 keeps its own change test, so bulk-assigning all twenty
                // slots raises a notification only for those whose text really differs.
                if (!this._field15.Equals(value))
                {
                    this._field15 = value;
                    this.PropertyHasChanged("Field15");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field16.
        /// </summary>
        public string Field16
        {
            get
            {
                CanReadProperty("Field16", true);
                return this._field16;
            }
            set
            {
                CanWriteProperty("Field16", true);
                if (value == null) value = string.Empty;
                // Field16's validation rules run only on a change to Field16. Changing a
                // neighbouring slot does not re-validate this one.
                if (!this._field16.Equals(value))
                {
                    this._field16 = value;
                    this.PropertyHasChanged("Field16");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field17.
        /// </summary>
        public string Field17
        {
            get
            {
                CanReadProperty("Field17", true);
                return this._field17;
            }
            set
            {
                CanWriteProperty("Field17", true);
                if (value == null) value = string.Empty;
                // An empty string here is the only representation of "no value", since null can
                // never be stored through this setter.
                if (!this._field17.Equals(value))
                {
                    this._field17 = value;
                    this.PropertyHasChanged("Field17");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field18.
        /// </summary>
        public string Field18
        {
            get
            {
                CanReadProperty("Field18", true);
                return this._field18;
            }
            set
            {
                CanWriteProperty("Field18", true);
                if (value == null) value = string.Empty;
                // Assigning a value that differs only by a trailing space counts as a change and
                // is kept with the space.
                if (!this._field18.Equals(value))
                {
                    this._field18 = value;
                    this.PropertyHasChanged("Field18");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field19.
        /// </summary>
        public string Field19
        {
            get
            {
                CanReadProperty("Field19", true);
                return this._field19;
            }
            set
            {
                CanWriteProperty("Field19", true);
                if (value == null) value = string.Empty;
                // The dirty flag raised here stays set when the value is later changed back; this
                // setter does not track the original value.
                if (!this._field19.Equals(value))
                {
                    this._field19 = value;
                    this.PropertyHasChanged("Field19");
                }
            }
        }

        /// <summary>
        /// Gets or sets the field20.
        /// </summary>
        public string Field20
        {
            get
            {
                CanReadProperty("Field20", true);
                return this._field20;
            }
            set
            {
                CanWriteProperty("Field20", true);
                if (value == null) value = string.Empty;
                // Field20 is the last numbered slot, and its handling is identical to the other
                // nineteen.
                if (!this._field20.Equals(value))
                {
                    this._field20 = value;
                    this.PropertyHasChanged("Field20");
                }
            }
        }

        /// <summary>
        /// Gets or sets the merchant reference code.
        /// </summary>
        public string MerchantReferenceCode
        {
            get
            {
                CanReadProperty("MerchantReferenceCode", true);
                return this._merchantReferenceCode;
            }
            set
            {
                CanWriteProperty("MerchantReferenceCode", true);
                // The reference code is stored verbatim; no uniqueness or format check is made
                // here.
                if (value == null) value = string.Empty;
                if (!this._merchantReferenceCode.Equals(value))
                {
                    this._merchantReferenceCode = value;
                    this.PropertyHasChanged("MerchantReferenceCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the merchant batch identifier.
        /// </summary>
        public string MerchantBatchId
        {
            get
            {
                CanReadProperty("MerchantBatchId", true);
                return this._merchantBatchId;
            }
            set
            {
                CanWriteProperty("MerchantBatchId", true);
                if (value == null) value = string.Empty;
                // A batch identifier differing only in case from the stored one is treated as a
                // new value.
                if (!this._merchantBatchId.Equals(value))
                {
                    this._merchantBatchId = value;
                    this.PropertyHasChanged("MerchantBatchId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the message service.
        /// </summary>
        public string MessageService
        {
            get
            {
                CanReadProperty("MessageService", true);
                return this._messageService;
            }
            set
            {
                CanWriteProperty("MessageService", true);
                if (value == null) value = string.Empty;
                // The message service text is compared exactly, so switching between spellings of
                // the same service name marks the object dirty.
                if (!this._messageService.Equals(value))
                {
                    this._messageService = value;
                    this.PropertyHasChanged("MessageService");
                }
            }
        }

        /// <summary>
        /// Gets or sets the order request identifier.
        /// </summary>
        public string OrderRequestId
        {
            get
            {
                CanReadProperty("OrderRequestId", true);
                return this._orderRequestId;
            }
            set
            {
                CanWriteProperty("OrderRequestId", true);
                if (value == null) value = string.Empty;
                // The request identifier is kept as a string, so numeric-looking values keep their
                // leading zeros and exact form.
                if (!this._orderRequestId.Equals(value))
                {
                    this._orderRequestId = value;
                    this.PropertyHasChanged("OrderRequestId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the order request token.
        /// </summary>
        public string OrderRequestToken
        {
            get
            {
                CanReadProperty("OrderRequestToken", true);
                return this._orderRequestToken;
            }
            set
            {
                CanWriteProperty("OrderRequestToken", true);
                if (value == null) value = string.Empty;
                // The token is compared ordinally, character for character, and any difference,
                // including case, counts as a change and is stored.
                if (!this._orderRequestToken.Equals(value))
                {
                    this._orderRequestToken = value;
                    this.PropertyHasChanged("OrderRequestToken");
                }
            }
        }

        /// <summary>
        /// Gets or sets the register number.
        /// </summary>
        public int RegisterNumber
        {
            get
            {
                CanReadProperty("RegisterNumber", true);
                return this._registerNumber;
            }
            set
            {
                CanWriteProperty("RegisterNumber", true);
                // The register number is an int compared by value. No range is enforced, so zero
                // and negative numbers are stored like any other.
                if (!this._registerNumber.Equals(value))
                {
                    this._registerNumber = value;
                    this.PropertyHasChanged("RegisterNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the entry mode.
        /// </summary>
        public string EntryMode
        {
            get
            {
                CanReadProperty("EntryMode", true);
                return this._entryMode;
            }
            set
            {
                CanWriteProperty("EntryMode", true);
                if (value == null) value = string.Empty;
                // Entry mode is free text; no set of allowed modes is checked before storing.
                if (!this._entryMode.Equals(value))
                {
                    this._entryMode = value;
                    this.PropertyHasChanged("EntryMode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the track1.
        /// </summary>
        public string Track1
        {
            get
            {
                CanReadProperty("Track1", true);
                return this._track1;
            }
            set
            {
                CanWriteProperty("Track1", true);
                if (value == null) value = string.Empty;
                // Track text is stored exactly as supplied, with no trimming, parsing or length
                // check in this setter.
                if (!this._track1.Equals(value))
                {
                    this._track1 = value;
                    this.PropertyHasChanged("Track1");
                }
            }
        }

        /// <summary>
        /// Gets or sets the track2.
        /// </summary>
        public string Track2
        {
            get
            {
                CanReadProperty("Track2", true);
                return this._track2;
            }
            set
            {
                CanWriteProperty("Track2", true);
                if (value == null) value = string.Empty;
                // As with Track1, the null-to-empty folding means a cleared Track2 reads back as
                // "", never null.
                if (!this._track2.Equals(value))
                {
                    this._track2 = value;
                    this.PropertyHasChanged("Track2");
                }
            }
        }

        /// <summary>
        /// Gets or sets the track3.
        /// </summary>
        public string Track3
        {
            get
            {
                CanReadProperty("Track3", true);
                return this._track3;
            }
            set
            {
                CanWriteProperty("Track3", true);
                if (value == null) value = string.Empty;
                // Track3 has its own authorization key, so read rules on Track1 and Track2 do not
                // extend to it.
                if (!this._track3.Equals(value))
                {
                    this._track3 = value;
                    this.PropertyHasChanged("Track3");
                }
            }
        }

        /// <summary>
        /// Gets or sets the track KSN.
        /// </summary>
        public string TrackKsn
        {
            get
            {
                CanReadProperty("TrackKsn", true);
                return this._trackKsn;
            }
            set
            {
                CanWriteProperty("TrackKsn", true);
                if (value == null) value = string.Empty;
                // TrackKsn is stored verbatim and compared ordinally, so differing only in letter
                // case counts as a change.
                if (!this._trackKsn.Equals(value))
                {
                    this._trackKsn = value;
                    this.PropertyHasChanged("TrackKsn");
                }
            }
        }

        /// <summary>
        /// Gets or sets the sequence number.
        /// </summary>
        public int SequenceNumber
        {
            get
            {
                CanReadProperty("SequenceNumber", true);
                return this._sequenceNumber;
            }
            set
            {
                CanWriteProperty("SequenceNumber", true);
                // No automatic increment happens here. The sequence number changes only when a
                // caller assigns a different int, and re-assigning the current number is a no-op.
                if (!this._sequenceNumber.Equals(value))
                {
                    this._sequenceNumber = value;
                    this.PropertyHasChanged("SequenceNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the card present.
        /// </summary>
        public string CardPresent
        {
            get
            {
                CanReadProperty("CardPresent", true);
                return this._cardPresent;
            }
            set
            {
                CanWriteProperty("CardPresent", true);
                // CardPresent is a string rather than a flag, so any text is accepted and the
                // meaning of each value is left to callers.
                if (value == null) value = string.Empty;
                if (!this._cardPresent.Equals(value))
                {
                    this._cardPresent = value;
                    this.PropertyHasChanged("CardPresent");
                }
            }
        }

        /// <summary>
        /// Gets or sets the track1e.
        /// </summary>
        public string Track1e
        {
            get
            {
                CanReadProperty("Track1e", true);
                return this._track1e;
            }
            set
            {
                CanWriteProperty("Track1e", true);
                if (value == null) value = string.Empty;
                // Track1e is separate from Track1; setting one never updates or clears the other.
                if (!this._track1e.Equals(value))
                {
                    this._track1e = value;
                    this.PropertyHasChanged("Track1e");
                }
            }
        }

        /// <summary>
        /// Gets or sets the track2e.
        /// </summary>
        public string Track2e
        {
            get
            {
                CanReadProperty("Track2e", true);
                return this._track2e;
            }
            set
            {
                CanWriteProperty("Track2e", true);
                if (value == null) value = string.Empty;
                // Track2e follows the same separation from Track2, with its own field, rules and
                // notification.
                if (!this._track2e.Equals(value))
                {
                    this._track2e = value;
                    this.PropertyHasChanged("Track2e");
                }
            }
        }

        /// <summary>
        /// Gets or sets the track1len.
        /// </summary>
        public string Track1len
        {
            get
            {
                CanReadProperty("Track1len", true);
                return this._track1len;
            }
            set
            {
                CanWriteProperty("Track1len", true);
                if (value == null) value = string.Empty;
                // Although the name mentions a length, the value is kept as text. "07" and "7" are
                // different values here, and no numeric parsing occurs.
                if (!this._track1len.Equals(value))
                {
                    this._track1len = value;
                    this.PropertyHasChanged("Track1len");
                }
            }
        }

        /// <summary>
        /// Gets or sets the track2len.
        /// </summary>
        public string Track2len
        {
            get
            {
                CanReadProperty("Track2len", true);
                return this._track2len;
            }
            set
            {
                CanWriteProperty("Track2len", true);
                if (value == null) value = string.Empty;
                // Track2len is not checked against the actual length of Track2 or Track2e; the two
                // are stored independently.
                if (!this._track2len.Equals(value))
                {
                    this._track2len = value;
                    this.PropertyHasChanged("Track2len");
                }
            }
        }

        /// <summary>
        /// Gets or sets the tracke.
        /// </summary>
        public string Tracke
        {
            get
            {
                CanReadProperty("Tracke", true);
                return this._tracke;
            }
            set
            {
                CanWriteProperty("Tracke", true);
                if (value == null) value = string.Empty;
                // Tracke has its own name key and field, independent of the numbered track
                // properties.
                if (!this._tracke.Equals(value))
                {
                    this._tracke = value;
                    this.PropertyHasChanged("Tracke");
                }
            }
        }

        /// <summary>
        /// Gets or sets the enc mode.
        /// </summary>
        public string EncMode
        {
            get
            {
                CanReadProperty("EncMode", true);
                return this._encMode;
            }
            set
            {
                CanWriteProperty("EncMode", true);
                if (value == null) value = string.Empty;
                // EncMode is free text and is stored verbatim when it differs from the current
                // value.
                if (!this._encMode.Equals(value))
                {
                    this._encMode = value;
                    this.PropertyHasChanged("EncMode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the MSR.
        /// </summary>
        public string MsrType
        {
            get
            {
                CanReadProperty("MsrType", true);
                return this._msrType;
            }
            set
            {
                CanWriteProperty("MsrType", true);
                if (value == null) value = string.Empty;
                // MsrType accepts any string; an empty string after null folding is the only
                // "unset" value.
                if (!this._msrType.Equals(value))
                {
                    this._msrType = value;
                    this.PropertyHasChanged("MsrType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        public int Options
        {
            get
            {
                CanReadProperty("Options", true);
                return this._options;
            }
            set
            {
                CanWriteProperty("Options", true);
                // Options is a single int stored as given. This setter gives its bits no meaning
                // of its own, so any change to the int, even one bit, raises a notification.
                if (!this._options.Equals(value))
                {
                    this._options = value;
                    this.PropertyHasChanged("Options");
                }
            }
        }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        public string Action
        {
            get
            {
                CanReadProperty("Action", true);
                return this._action;
            }
            set
            {
                CanWriteProperty("Action", true);
                if (value == null) value = string.Empty;
                // Action is compared ordinally, so "Sale" and "sale" are different values.
                if (!this._action.Equals(value))
                {
                    this._action = value;
                    this.PropertyHasChanged("Action");
                }
            }
        }

        /// <summary>
        /// Gets or sets the scenario code.
        /// </summary>
        public string ScenarioCode
        {
            get
            {
                CanReadProperty("ScenarioCode", true);
                return this._scenarioCode;
            }
            set
            {
                CanWriteProperty("ScenarioCode", true);
                if (value == null) value = string.Empty;
                // The scenario code is stored verbatim; no lookup against known codes happens
                // here.
                if (!this._scenarioCode.Equals(value))
                {
                    this._scenarioCode = value;
                    this.PropertyHasChanged("ScenarioCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the program code.
        /// </summary>
        public string ProgramCode
        {
            get
            {
                CanReadProperty("ProgramCode", true);
                return this._programCode;
            }
            set
            {
                CanWriteProperty("ProgramCode", true);
                if (value == null) value = string.Empty;
                // The program code has its own authorization key, separate from ScenarioCode and
                // QuickPromo.
                if (!this._programCode.Equals(value))
                {
                    this._programCode = value;
                    this.PropertyHasChanged("ProgramCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the quick promo.
        /// </summary>
        public string QuickPromo
        {
            get
            {
                CanReadProperty("QuickPromo", true);
                return this._quickPromo;
            }
            set
            {
                CanWriteProperty("QuickPromo", true);
                if (value == null) value = string.Empty;
                // QuickPromo, like the other codes, uses an empty string for "none" because null
                // is folded away.
                if (!this._quickPromo.Equals(value))
                {
                    this._quickPromo = value;
                    this.PropertyHasChanged("QuickPromo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the force code.
        /// </summary>
        public string ForceCode
        {
            get
            {
                CanReadProperty("ForceCode", true);
                return this._forceCode;
            }
            set
            {
                CanWriteProperty("ForceCode", true);
                if (value == null) value = string.Empty;
                // ForceCode and ForceMessage are independent fields; setting the code never fills
                // or clears the message.
                if (!this._forceCode.Equals(value))
                {
                    this._forceCode = value;
                    this.PropertyHasChanged("ForceCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the force message.
        /// </summary>
        public string ForceMessage
        {
            get
            {
                CanReadProperty("ForceMessage", true);
                return this._forceMessage;
            }
            set
            {
                CanWriteProperty("ForceMessage", true);
                if (value == null) value = string.Empty;
                // Message text of any length or content is accepted; only its inequality with the
                // stored text decides whether it is stored.
                if (!this._forceMessage.Equals(value))
                {
                    this._forceMessage = value;
                    this.PropertyHasChanged("ForceMessage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the currency.
        /// </summary>
        public string Currency
        {
            get
            {
                CanReadProperty("Currency", true);
                return this._currency;
            }
            set
            {
                CanWriteProperty("Currency", true);
                if (value == null) value = string.Empty;
                // Worked case: the field holds "usd" and "USD" is assigned. The ordinal comparison
                // finds them unequal, so "USD" is stored and a notification fires.
                if (!this._currency.Equals(value))
                {
                    this._currency = value;
                    this.PropertyHasChanged("Currency");
                }
            }
        }

        /// <summary>
        /// Gets or sets the discount amount.
        /// </summary>
        public decimal DiscountAmount
        {
            get
            {
                CanReadProperty("DiscountAmount", true);
                return this._discountAmount;
            }
            set
            {
                CanWriteProperty("DiscountAmount", true);
                // Decimal.Equals compares numerically and ignores scale. Worked case: the field
                // holds 12.5m and 12.50m is assigned; Equals returns true, so the field keeps
                // 12.5m and the getter returns 12.5 without the trailing zero.
                if (!this._discountAmount.Equals(value))
                {
                    this._discountAmount = value;
                    this.PropertyHasChanged("DiscountAmount");
                }
            }
        }

        /// <summary>
        /// Gets or sets the duty amount.
        /// </summary>
        public decimal DutyAmount
        {
            get
            {
                CanReadProperty("DutyAmount", true);
                return this._dutyAmount;
            }
            set
            {
                CanWriteProperty("DutyAmount", true);
                // No sign or range check is made, so a negative duty amount is stored like any
                // other decimal.
                if (!this._dutyAmount.Equals(value))
                {
                    this._dutyAmount = value;
                    this.PropertyHasChanged("DutyAmount");
                }
            }
        }

        /// <summary>
        /// Gets or sets the freight amount.
        /// </summary>
        public decimal FreightAmount
        {
            get
            {
                CanReadProperty("FreightAmount", true);
                return this._freightAmount;
            }
            set
            {
                CanWriteProperty("FreightAmount", true);
                // Zero is an ordinary value here: assigning 0m when the field holds 0.00m is a
                // no-op, because the two are numerically equal.
                if (!this._freightAmount.Equals(value))
                {
                    this._freightAmount = value;
                    this.PropertyHasChanged("FreightAmount");
                }
            }
        }

        /// <summary>
        /// Gets or sets the tax amount.
        /// </summary>
        public decimal TaxAmount
        {
            get
            {
                CanReadProperty("TaxAmount", true);
                return this._taxAmount;
            }
            set
            {
                CanWriteProperty("TaxAmount", true);
                // No rounding happens in this setter; a tax amount with many decimal places is
                // stored with them.
                if (!this._taxAmount.Equals(value))
                {
                    this._taxAmount = value;
                    this.PropertyHasChanged("TaxAmount");
                }
            }
        }

        /// <summary>
        /// Gets or sets the tip amount.
        /// </summary>
        public decimal TipAmount
        {
            get
            {
                CanReadProperty("TipAmount", true);
                return this._tipAmount;
            }
            set
            {
                CanWriteProperty("TipAmount", true);
                // The tip amount is stored independently of every other amount, and no total is
                // recalculated when it changes.
                if (!this._tipAmount.Equals(value))
                {
                    this._tipAmount = value;
                    this.PropertyHasChanged("TipAmount");
                }
            }
        }

        /// <summary>
        /// Gets or sets the debit surcharge.
        /// </summary>
        public decimal DebitSurcharge
        {
            get
            {
                CanReadProperty("DebitSurcharge", true);
                return this._debitSurcharge;
            }
            set
            {
                CanWriteProperty("DebitSurcharge", true);
                // The debit surcharge follows the same numeric comparison, so changing only its
                // scale, for example 1.5m to 1.50m, raises no notification.
                if (!this._debitSurcharge.Equals(value))
                {
                    this._debitSurcharge = value;
                    this.PropertyHasChanged("DebitSurcharge");
                }
            }
        }

        /// <summary>
        /// Gets or sets the cash back amount.
        /// </summary>
        public decimal CashBackAmount
        {
            get
            {
                CanReadProperty("CashBackAmount", true);
                return this._cashBackAmount;
            }
            set
            {
                CanWriteProperty("CashBackAmount", true);
                // The cash back amount is any decimal the caller assigns; no check against other
                // amounts is made here.
                if (!this._cashBackAmount.Equals(value))
                {
                    this._cashBackAmount = value;
                    this.PropertyHasChanged("CashBackAmount");
                }
            }
        }

        /// <summary>
        /// Gets or sets the grand total amount.
        /// </summary>
        public decimal GrandTotalAmount
        {
            get
            {
                CanReadProperty("GrandTotalAmount", true);
                return this._grandTotalAmount;
            }
            set
            {
                CanWriteProperty("GrandTotalAmount", true);
                // Nothing in this setter derives the grand total from the discount, duty, freight,
                // tax, tip, surcharge or cash back amounts; it changes only when assigned
                // directly.
                if (!this._grandTotalAmount.Equals(value))
                {
                    this._grandTotalAmount = value;
                    this.PropertyHasChanged("GrandTotalAmount");
                }
            }
        }

        /// <summary>
        /// Gets or sets the food sub total.
        /// </summary>
        public string FoodSubTotal
        {
            get
            {
                CanReadProperty("FoodSubTotal", true);
                return this._foodSubTotal;
            }
            set
            {
                CanWriteProperty("FoodSubTotal", true);
                if (value == null) value = string.Empty;
                // Unlike the decimal amounts above, FoodSubTotal is text. "10.0" replacing "10.00"
                // therefore counts as a change, and no numeric validation happens here.
                if (!this._foodSubTotal.Equals(value))
                {
                    this._foodSubTotal = value;
                    this.PropertyHasChanged("FoodSubTotal");
                }
            }
        }

        /// <summary>
        /// Gets or sets the beverage subtotal.
        /// </summary>
        public string BeverageSubtotal
        {
            get
            {
                CanReadProperty("BeverageSubtotal", true);
                return this._beverageSubtotal;
            }
            set
            {
                CanWriteProperty("BeverageSubtotal", true);
                if (value == null) value = string.Empty;
                // BeverageSubtotal is likewise a string, compared character by character and never
                // parsed.
                if (!this._beverageSubtotal.Equals(value))
                {
                    this._beverageSubtotal = value;
                    this.PropertyHasChanged("BeverageSubtotal");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ship from company.
        /// </summary>
        public string ShipFromcompany
        {
            get
            {
                CanReadProperty("ShipFromcompany", true);
                return this._shipFromcompany;
            }
            set
            {
                CanWriteProperty("ShipFromcompany", true);
                if (value == null) value = string.Empty;
                // Each ship-from part has its own field and key, so setting the company never
                // alters the title or name parts.
                if (!this._shipFromcompany.Equals(value))
                {
                    this._shipFromcompany = value;
                    this.PropertyHasChanged("ShipFromcompany");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ship from title.
        /// </summary>
        public string ShipFromtitle
        {
            get
            {
                CanReadProperty("ShipFromtitle", true);
                return this._shipFromtitle;
            }
            set
            {
                CanWriteProperty("ShipFromtitle", true);
                if (value == null) value = string.Empty;
                // The title is stored verbatim; an empty string is its only "unset" value.
                if (!this._shipFromtitle.Equals(value))
                {
                    this._shipFromtitle = value;
                    this.PropertyHasChanged("ShipFromtitle");
                }
            }
        }

        /// <summary>
        /// Gets or sets the first name of the ship from.
        /// </summary>
        public string ShipFromfirstName
        {
            get
            {
                CanReadProperty("ShipFromfirstName", true);
                return this._shipFromfirstName;
            }
            set
            {
                CanWriteProperty("ShipFromfirstName", true);
                if (value == null) value = string.Empty;
                // The first name is compared ordinally, so a change in capitalisation alone is
                // recorded as a change.
                if (!this._shipFromfirstName.Equals(value))
                {
                    this._shipFromfirstName = value;
                    this.PropertyHasChanged("ShipFromfirstName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the ship from middle.
        /// </summary>
        public string ShipFrommiddleName
        {
            get
            {
                CanReadProperty("ShipFrommiddleName", true);
                return this._shipFrommiddleName;
            }
            set
            {
                CanWriteProperty("ShipFrommiddleName", true);
                if (value == null) value = string.Empty;
                // An empty middle name, whether assigned as "" or null, leaves the field as "" and
                // raises no notification when it was already empty.
                if (!this._shipFrommiddleName.Equals(value))
                {
                    this._shipFrommiddleName = value;
                    this.PropertyHasChanged("ShipFrommiddleName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the ship from last.
        /// </summary>
        public string ShipFromlastName
        {
            get
            {
                CanReadProperty("ShipFromlastName", true);
                return this._shipFromlastName;
            }
            set
            {
                CanWriteProperty("ShipFromlastName", true);
                if (value == null) value = string.Empty;
                // The last name is not trimmed, so a trailing space makes it a different value.
                if (!this._shipFromlastName.Equals(value))
                {
                    this._shipFromlastName = value;
                    this.PropertyHasChanged("ShipFromlastName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ship fromsuffix.
        /// </summary>
        public string ShipFromsuffix
        {
            get
            {
                CanReadProperty("ShipFromsuffix", true);
                return this._shipFromsuffix;
            }
            set
            {
                CanWriteProperty("ShipFromsuffix", true);
                if (value == null) value = string.Empty;
                // The suffix is the last property in the set, and it is handled exactly like the
                // other ship-from text parts.
                if (!this._shipFromsuffix.Equals(value))
                {
                    this._shipFromsuffix = value;
                    this.PropertyHasChanged("ShipFromsuffix");
                }
            }
        }
    }
}
