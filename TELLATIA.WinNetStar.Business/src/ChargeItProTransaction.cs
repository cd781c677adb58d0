/*
 * Keeps one card-payment transaction record as a Csla editable object and stores it through SQL
 * Server stored procedures; the record holds amounts, billing details and the result codes
 * returned for the payment. A root instance goes through DataPortal.Create, Fetch and Delete using
 * a private Criteria keyed by document id. A parent collection instead builds children from its
 * own reader and calls Insert, Update and DeleteSelf on a connection it has already opened.
 * Setters turn null strings into empty ones and report changes, so Csla tracks dirtiness and
 * re-runs the length rules. On save, empty strings and zero amounts become database NULLs, which
 * SafeDataReader turns back into empty strings and zeros on load.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;


namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Serializable lets Csla's data portal copy the whole object between client and server, and
	/// lets Csla clone and undo it; every field below must therefore stay serializable.
	/// </summary>
	[Serializable()]
	public class ChargeItProTransaction: BusinessBase<ChargeItProTransaction>
	{
		#region Business Methods
		private int _id;
		/// <summary>
		/// Every string field starts as string.Empty, and both the setters and SafeDataReader keep
		/// it non-null. The .Length tests in the parameter builders and the .Equals calls in the
		/// setters depend on that and would throw on null.
		/// </summary>
		private string _transfieldsApprovalnumber = string.Empty;
		/// <summary>
		/// Decimal amounts default to 0. On save a zero is written as NULL for every amount except
		/// the total, which is always sent as its value.
		/// </summary>
		private decimal _transfieldsAmounttotal;
		private decimal _transfieldsAmounttip;
		private string _transfieldsBillingstreetaddress = string.Empty;
		private string _transfieldsBillingzip = string.Empty;
		private string _transfieldsCashier = string.Empty;
		/// <summary>
		/// Cash back follows the same zero-to-NULL rule as the tip and the level 2 tax when
		/// parameters are built.
		/// </summary>
		private decimal _transfieldsCashback;
		private string _transfieldsLevel2customercode = string.Empty;
		private string _transfieldsLevel2ordernumber = string.Empty;
		private decimal _transfieldsLevel2tax;
		private string _transfieldsTransactionreference = string.Empty;
		private string _transfieldsUniqueTransRef = string.Empty;
		private string _resultsfieldsAccountcardtype = string.Empty;
		private string _resultsfieldsAccountentrymethod = string.Empty;
		private string _resultsfieldsAccountexpirydate = string.Empty;
		private string _resultsfieldsApprovalnumberresult = string.Empty;
		private string _resultsfieldsAuthorizationmode = string.Empty;
		private string _resultsfieldsAvsresponsecode = string.Empty;
		private string _resultsfieldsAvsresponsetext = string.Empty;
		private string _resultsfieldsBatchnumber = string.Empty;
		private string _resultsfieldsBillingname = string.Empty;
		private string _resultsfieldsCardholderverificationmethod = string.Empty;
		private string _resultsfieldsCardnickname = string.Empty;
		private string _resultsfieldsCvvresponsecode = string.Empty;
		private string _resultsfieldsCvvresponsetext = string.Empty;
		private string _resultsfieldsCurrencyindicator = string.Empty;
		private string _resultsfieldsMaskedaccount = string.Empty;
		private string _resultsfieldsResultmessage = string.Empty;
		/// <summary>
		/// Defaults to false; SafeDataReader.GetBoolean also yields false when the column is NULL,
		/// so a fetched row never leaves it unset.
		/// </summary>
		private bool _resultsfieldsResultstatus;
		private string _resultsfieldsSignature = string.Empty;
		private string _resultsfieldsTransactiontype = string.Empty;
		private string _resultsfieldsUniquetransid = string.Empty;
		private string _resultsfieldsAid = string.Empty;
		private string _resultsfieldsArc = string.Empty;
		private string _resultsfieldsTvr = string.Empty;
		private string _resultsfieldsIad = string.Empty;
		private string _resultsfieldsTsi = string.Empty;
		private string _resultfieldsReceipt = string.Empty;
		/// <summary>
		/// Unlike the optional amounts, this id is passed to both stored procedures as it stands,
		/// including when it is 0.
		/// </summary>
		private int _linkedDocumentID;
		private decimal _resultsFieldsAmountProcessed;
		public decimal ResultfieldsAmountProcessed
        {
            get { return _resultsFieldsAmountProcessed; }
            set { 
				// Comparing first means that assigning the value already held leaves the object
				// clean. PropertyHasChanged marks the object dirty, re-checks the rules registered
				// under this property name and raises PropertyChanged, so the string passed must
				// match the property name exactly.
				if (!_resultsFieldsAmountProcessed.Equals(value))
                {
					_resultsFieldsAmountProcessed = value;
					PropertyHasChanged("ResultfieldsAmountProcessed");
                }
			}
        }

		/// <summary>
		/// DataObjectField(true, true) marks Id as the primary key and as an identity column for
		/// data-binding designers that read this attribute.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
			// There is no setter: callers cannot assign the key, which comes only from the
			// database row or from the insert's output parameter.
			get { return _id; }
		}

		public decimal TransfieldsAmounttotal
		{
			get { return _transfieldsAmounttotal; }
			set 
			{
				// decimal.Equals compares numeric value, not scale. Assigning 10.50m while 10.5m
				// is held counts as no change, so the field keeps 10.5 and the object is not
				// marked dirty.
				if (!_transfieldsAmounttotal.Equals(value))
				{
					_transfieldsAmounttotal = value;
					PropertyHasChanged("TransfieldsAmounttotal");
				}
			}
		}

		public decimal TransfieldsAmounttip
		{
			get { return _transfieldsAmounttip; }
			set 
			{
				// A tip of 0 is saved as NULL and read back as 0. Example: a tip of 2.50 goes to
				// the database as 2.50, while a tip of 0 goes as DBNull.
				if (!_transfieldsAmounttip.Equals(value))
				{
					_transfieldsAmounttip = value;
					PropertyHasChanged("TransfieldsAmounttip");
				}
			}
		}

		public string TransfieldsApprovalnumber
		{
			get { return _transfieldsApprovalnumber; }
			set 
			{
				// Null is replaced with string.Empty before the comparison. Assigning null to a
				// field that is already empty is therefore a no-op, and the field never holds
				// null.
				if (value == null) value = string.Empty;
				// string.Equals is ordinal and case-sensitive. Changing only the letter case, such
				// as from "abc" to "ABC", still counts as a change and marks the object dirty.
				if (!_transfieldsApprovalnumber.Equals(value))
				{
					_transfieldsApprovalnumber = value;
					PropertyHasChanged("TransfieldsApprovalnumber");
				}
			}
		}

		public string TransfieldsBillingstreetaddress
		{
			get { return _transfieldsBillingstreetaddress; }
			set 
			{
				// The 255-character limit from AddCommonRules is checked after the value is
				// stored. An overlong address is kept but leaves the object invalid until it is
				// shortened.
				if (value == null) value = string.Empty;
				if (!_transfieldsBillingstreetaddress.Equals(value))
				{
					_transfieldsBillingstreetaddress = value;
					PropertyHasChanged("TransfieldsBillingstreetaddress");
				}
			}
		}

		public string TransfieldsBillingzip
		{
			get { return _transfieldsBillingzip; }
			set 
			{
				// Limited to 50 characters by a StringMaxLength rule; an empty zip passes and is
				// saved as NULL.
				if (value == null) value = string.Empty;
				if (!_transfieldsBillingzip.Equals(value))
				{
					_transfieldsBillingzip = value;
					PropertyHasChanged("TransfieldsBillingzip");
				}
			}
		}

		public string TransfieldsCashier
		{
			get { return _transfieldsCashier; }
			set 
			{
				// Limited to 50 characters; an empty cashier is sent to the database as NULL
				// rather than as an empty string.
				if (value == null) value = string.Empty;
				if (!_transfieldsCashier.Equals(value))
				{
					_transfieldsCashier = value;
					PropertyHasChanged("TransfieldsCashier");
				}
			}
		}

		public decimal TransfieldsCashback
		{
			get { return _transfieldsCashback; }
			set 
			{
				// A zero cash back is saved as NULL, and SafeDataReader reads that NULL back as 0.
				if (!_transfieldsCashback.Equals(value))
				{
					_transfieldsCashback = value;
					PropertyHasChanged("TransfieldsCashback");
				}
			}
		}

		public string TransfieldsLevel2customercode
		{
			get { return _transfieldsLevel2customercode; }
			set 
			{
				// The level 2 customer code and order number each carry a 50-character rule and
				// are saved as NULL when empty.
				if (value == null) value = string.Empty;
				if (!_transfieldsLevel2customercode.Equals(value))
				{
					_transfieldsLevel2customercode = value;
					PropertyHasChanged("TransfieldsLevel2customercode");
				}
			}
		}

		public string TransfieldsLevel2ordernumber
		{
			get { return _transfieldsLevel2ordernumber; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_transfieldsLevel2ordernumber.Equals(value))
				{
					_transfieldsLevel2ordernumber = value;
					PropertyHasChanged("TransfieldsLevel2ordernumber");
				}
			}
		}

		public decimal TransfieldsLevel2tax
		{
			get { return _transfieldsLevel2tax; }
			set 
			{
				// Zero tax is saved as NULL, the same as the tip and cash back.
				if (!_transfieldsLevel2tax.Equals(value))
				{
					_transfieldsLevel2tax = value;
					PropertyHasChanged("TransfieldsLevel2tax");
				}
			}
		}

		public string TransfieldsTransactionreference
		{
			get { return _transfieldsTransactionreference; }
			set 
			{
				// This is the only property with a StringRequired rule, so a new object stays
				// invalid until it gets a non-empty value. It is also always sent to the
				// procedures as its value and never converted to NULL.
				if (value == null) value = string.Empty;
				if (!_transfieldsTransactionreference.Equals(value))
				{
					_transfieldsTransactionreference = value;
					PropertyHasChanged("TransfieldsTransactionreference");
				}
			}
		}

		public string TransfieldsUniqueTransRef
		{
			get { return _transfieldsUniqueTransRef; }
			set 
			{
				// No validation rule is registered for this property. On fetch it is read from the
				// Transfields_UniqueTransRef column.
				if (value == null) value = string.Empty;
				if (!_transfieldsUniqueTransRef.Equals(value))
				{
					_transfieldsUniqueTransRef = value;
					PropertyHasChanged("TransfieldsUniqueTransRef");
				}
			}
		}

		public string ResultsfieldsAccountcardtype
		{
			get { return _resultsfieldsAccountcardtype; }
			set 
			{
				// Limited to 2 characters. Assigning "ABC" stores the value but breaks the rule,
				// and while IsValid is false, Save on a root object throws Csla's
				// ValidationException.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsAccountcardtype.Equals(value))
				{
					_resultsfieldsAccountcardtype = value;
					PropertyHasChanged("ResultsfieldsAccountcardtype");
				}
			}
		}

		public string ResultsfieldsAccountentrymethod
		{
			get { return _resultsfieldsAccountentrymethod; }
			set 
			{
				// Limited to 50 characters by AddCommonRules; an empty value goes to the database
				// as NULL.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsAccountentrymethod.Equals(value))
				{
					_resultsfieldsAccountentrymethod = value;
					PropertyHasChanged("ResultsfieldsAccountentrymethod");
				}
			}
		}

		public string ResultsfieldsAccountexpirydate
		{
			get { return _resultsfieldsAccountexpirydate; }
			set 
			{
				// Limited to 4 characters. A 5-character value is stored but leaves the object
				// invalid until it is corrected.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsAccountexpirydate.Equals(value))
				{
					_resultsfieldsAccountexpirydate = value;
					PropertyHasChanged("ResultsfieldsAccountexpirydate");
				}
			}
		}

		public string ResultsfieldsApprovalnumberresult
		{
			get { return _resultsfieldsApprovalnumberresult; }
			set 
			{
				// Kept apart from TransfieldsApprovalnumber, with its own 50-character rule and
				// its own column and parameter.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsApprovalnumberresult.Equals(value))
				{
					_resultsfieldsApprovalnumberresult = value;
					PropertyHasChanged("ResultsfieldsApprovalnumberresult");
				}
			}
		}

		public string ResultsfieldsAuthorizationmode
		{
			get { return _resultsfieldsAuthorizationmode; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_resultsfieldsAuthorizationmode.Equals(value))
				{
					_resultsfieldsAuthorizationmode = value;
					PropertyHasChanged("ResultsfieldsAuthorizationmode");
				}
			}
		}

		public string ResultsfieldsAvsresponsecode
		{
			get { return _resultsfieldsAvsresponsecode; }
			set 
			{
				// Limited to a single character. An empty string passes, because StringMaxLength
				// breaks only when the length is above the limit.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsAvsresponsecode.Equals(value))
				{
					_resultsfieldsAvsresponsecode = value;
					PropertyHasChanged("ResultsfieldsAvsresponsecode");
				}
			}
		}

		public string ResultsfieldsAvsresponsetext
		{
			get { return _resultsfieldsAvsresponsetext; }
			set 
			{
				// The 255-character limit matches the CVV response text and the result message,
				// the other long text fields.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsAvsresponsetext.Equals(value))
				{
					_resultsfieldsAvsresponsetext = value;
					PropertyHasChanged("ResultsfieldsAvsresponsetext");
				}
			}
		}

		public string ResultsfieldsBatchnumber
		{
			get { return _resultsfieldsBatchnumber; }
			set 
			{
				// Limited to 50 characters; saved as NULL when empty.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsBatchnumber.Equals(value))
				{
					_resultsfieldsBatchnumber = value;
					PropertyHasChanged("ResultsfieldsBatchnumber");
				}
			}
		}

		public string ResultsfieldsBillingname
		{
			get { return _resultsfieldsBillingname; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_resultsfieldsBillingname.Equals(value))
				{
					_resultsfieldsBillingname = value;
					PropertyHasChanged("ResultsfieldsBillingname");
				}
			}
		}

		public string ResultsfieldsCardholderverificationmethod
		{
			get { return _resultsfieldsCardholderverificationmethod; }
			set 
			{
				// Limited to 50 characters like most result fields.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsCardholderverificationmethod.Equals(value))
				{
					_resultsfieldsCardholderverificationmethod = value;
					PropertyHasChanged("ResultsfieldsCardholderverificationmethod");
				}
			}
		}

		public string ResultsfieldsCardnickname
		{
			get { return _resultsfieldsCardnickname; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_resultsfieldsCardnickname.Equals(value))
				{
					_resultsfieldsCardnickname = value;
					PropertyHasChanged("ResultsfieldsCardnickname");
				}
			}
		}

		public string ResultsfieldsCvvresponsecode
		{
			get { return _resultsfieldsCvvresponsecode; }
			set 
			{
				// Limited to one character, the same limit as the AVS response code.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsCvvresponsecode.Equals(value))
				{
					_resultsfieldsCvvresponsecode = value;
					PropertyHasChanged("ResultsfieldsCvvresponsecode");
				}
			}
		}

		public string ResultsfieldsCvvresponsetext
		{
			get { return _resultsfieldsCvvresponsetext; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_resultsfieldsCvvresponsetext.Equals(value))
				{
					_resultsfieldsCvvresponsetext = value;
					PropertyHasChanged("ResultsfieldsCvvresponsetext");
				}
			}
		}

		public string ResultsfieldsCurrencyindicator
		{
			get { return _resultsfieldsCurrencyindicator; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_resultsfieldsCurrencyindicator.Equals(value))
				{
					_resultsfieldsCurrencyindicator = value;
					PropertyHasChanged("ResultsfieldsCurrencyindicator");
				}
			}
		}

		public string ResultsfieldsMaskedaccount
		{
			get { return _resultsfieldsMaskedaccount; }
			set 
			{
				// Limited to 50 characters. An empty value becomes NULL on save and comes back as
				// an empty string on fetch.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsMaskedaccount.Equals(value))
				{
					_resultsfieldsMaskedaccount = value;
					PropertyHasChanged("ResultsfieldsMaskedaccount");
				}
			}
		}

		public string ResultsfieldsResultmessage
		{
			get { return _resultsfieldsResultmessage; }
			set 
			{
				// Limited to 255 characters by AddCommonRules.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsResultmessage.Equals(value))
				{
					_resultsfieldsResultmessage = value;
					PropertyHasChanged("ResultsfieldsResultmessage");
				}
			}
		}

		public bool ResultsfieldsResultstatus
		{
			get { return _resultsfieldsResultstatus; }
			set 
			{
				// A bool has no null case, so unlike the string setters there is no normalisation
				// step; no validation rule covers this property.
				if (!_resultsfieldsResultstatus.Equals(value))
				{
					_resultsfieldsResultstatus = value;
					PropertyHasChanged("ResultsfieldsResultstatus");
				}
			}
		}

		public string ResultsfieldsSignature
		{
			get { return _resultsfieldsSignature; }
			set 
			{
				// No length rule is registered for Signature, so validation accepts a value of any
				// length here.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsSignature.Equals(value))
				{
					_resultsfieldsSignature = value;
					PropertyHasChanged("ResultsfieldsSignature");
				}
			}
		}

		public string ResultsfieldsTransactiontype
		{
			get { return _resultsfieldsTransactiontype; }
			set 
			{
				// Limited to 50 characters; saved as NULL when empty.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsTransactiontype.Equals(value))
				{
					_resultsfieldsTransactiontype = value;
					PropertyHasChanged("ResultsfieldsTransactiontype");
				}
			}
		}

		public string ResultsfieldsUniquetransid
		{
			get { return _resultsfieldsUniquetransid; }
			set 
			{
				// Limited to 50 characters by its own rule; this is a separate field from
				// TransfieldsUniqueTransRef.
				if (value == null) value = string.Empty;
				if (!_resultsfieldsUniquetransid.Equals(value))
				{
					_resultsfieldsUniquetransid = value;
					PropertyHasChanged("ResultsfieldsUniquetransid");
				}
			}
		}
		/// <summary>
		/// This property and the four that follow each carry a 50-character rule, and each is saved
		/// as NULL when empty.
		/// </summary>
		public string ResultsfieldsAid
		{
			get { return _resultsfieldsAid; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_resultsfieldsAid.Equals(value))
				{
					_resultsfieldsAid = value;
					PropertyHasChanged("ResultsfieldsAid");
				}
			}
		}

		public string ResultsfieldsArc
		{
			get { return _resultsfieldsArc; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_resultsfieldsArc.Equals(value))
				{
					_resultsfieldsArc = value;
					PropertyHasChanged("ResultsfieldsArc");
				}
			}
		}

		public string ResultsfieldsTvr
		{
			get { return _resultsfieldsTvr; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_resultsfieldsTvr.Equals(value))
				{
					_resultsfieldsTvr = value;
					PropertyHasChanged("ResultsfieldsTvr");
				}
			}
		}

		public string ResultsfieldsIad
		{
			get { return _resultsfieldsIad; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_resultsfieldsIad.Equals(value))
				{
					_resultsfieldsIad = value;
					PropertyHasChanged("ResultsfieldsIad");
				}
			}
		}

		public string ResultsfieldsTsi
		{
			get { return _resultsfieldsTsi; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_resultsfieldsTsi.Equals(value))
				{
					_resultsfieldsTsi = value;
					PropertyHasChanged("ResultsfieldsTsi");
				}
			}
		}

		public string ResultfieldsReceipt
		{
			get { return _resultfieldsReceipt; }
			set 
			{
				// Receipt has no validation rule. Like the other optional strings, an empty
				// receipt is sent to the database as NULL.
				if (value == null) value = string.Empty;
				if (!_resultfieldsReceipt.Equals(value))
				{
					_resultfieldsReceipt = value;
					PropertyHasChanged("ResultfieldsReceipt");
				}
			}
		}

		public int LinkedDocumentID
		{
			get { return _linkedDocumentID; }
			set 
			{
				// The int comparison skips PropertyHasChanged when the value is unchanged, so
				// setting the same id leaves the object clean.
				if (!_linkedDocumentID.Equals(value))
				{
					_linkedDocumentID = value;
					PropertyHasChanged("LinkedDocumentID");
				}
			}
		}

		/// <summary>
		/// Csla uses the returned value to identify the instance. Every new object reports 0 here
		/// until an insert sets _id.
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}
		
		private void AddCustomRules()
		{

		}

		/// <summary>
		/// Registers Csla's StringMaxLength rule for every string property except the unique
		/// transaction ref, the signature and the receipt, and StringRequired for the transaction
		/// reference. Rules are keyed by property-name strings, so renaming a property also means
		/// changing its string here, or the rule silently stops firing.
		/// </summary>
		private void AddCommonRules()
		{
			//TransactionFields_Approval Number - Max 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TransfieldsApprovalnumber", 50));

			//TransactionFields_BillingStreetAddress Max 255
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TransfieldsBillingstreetaddress", 255));

			//TransactionFields_BillingZip Max 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TransfieldsBillingzip", 50));

			//TransactionFields_Cashier Max 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TransfieldsCashier", 50));

			//TransactionFields_Level2CustomerCode Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TransfieldsLevel2customercode", 50));

			//TransactionFields_Level2OrderNumber Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TransfieldsLevel2ordernumber", 50));

			//TransactionFields_TransactionReference Required/ max 50
			ValidationRules.AddRule(CommonRules.StringRequired, "TransfieldsTransactionreference");
			// Both rules apply to the same property: an empty value breaks StringRequired and a
			// value over 50 characters breaks StringMaxLength, so a valid reference is 1 to 50
			// characters long.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TransfieldsTransactionreference", 50));

			//ResultsFields_AccountCardType Max Length 2
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsAccountcardtype", 2));

			//ResultsFields_AccountEntryMethod Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsAccountentrymethod", 50));

			//ResultsFields_AccountExpiryDate Max Length 4
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsAccountexpirydate", 4));

			//ResultsFields_ApprovalNumberResult Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsApprovalnumberresult", 50));

			//ResultsFields_AuthorizationMode Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsAuthorizationmode", 50));

			//ResultsFields_AVSResponseCode Max Length 1
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsAvsresponsecode", 1));

			//ResultsFields_AVSResponseText Max Length 255
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsAvsresponsetext", 255));

			//ResultsFields_BatchNumber Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsBatchnumber", 50));

			//ResultsFields_BillingName Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsBillingname", 50));

			//ResultsFields_CardHolderVerificationMethod Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsCardholderverificationmethod", 50));

			//ResultsFields_CardNickname Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsCardnickname", 50));

			//ResultsFields_CVVResponseCode Max 1
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsCvvresponsecode", 1));

			//ResultsFields_CVVResponseText Max Length 255
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsCvvresponsetext", 255));

			//ResultsFields_CurrencyIndicator Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsCurrencyindicator", 50));

			//ResultsFields_MaskedAccount Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsMaskedaccount", 50));

			//ResultsFields_ResultMessage Max Length 255
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsResultmessage", 255));

			//ResultsFields_TransactionType Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsTransactiontype", 50));

			//ResultsFields_UniqueTransID Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsUniquetransid", 50));

			//ResultsFields_AID Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsAid", 50));

			//ResultsFields_ARC Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsArc", 50));

			//ResultsFields_TVR Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsTvr", 50));

			//ResultsFields_IAD Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsIad", 50));

			//ResultsFields_TSI Max Length 50
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ResultsfieldsTsi", 50));

		}

		//valid in both New and Existing contexts
		protected override void AddBusinessRules()
		{
			// Csla calls this override to collect the rules that CheckRules and PropertyHasChanged
			// later evaluate; both helpers add to the same ValidationRules set.
			AddCommonRules();
			AddCustomRules();
		}
		#endregion

		#region Factory Methods

		/// <summary>
		/// Private so that callers must use the factories below; Csla's data portal and the child
		/// factories can still construct it from inside the class.
		/// </summary>
		private ChargeItProTransaction()
		{ /* require use of factory methods */ }

		public static ChargeItProTransaction NewChargeItProTransaction()
		{
			// Goes through the data portal, which constructs the object and runs
			// DataPortal_Create. The returned root is new and dirty, and its rules have already
			// been checked.
			return DataPortal.Create<ChargeItProTransaction>();
		}

		public static ChargeItProTransaction GetChargeItProTransaction(int documentid)
		{
			// The Criteria carries the document id to DataPortal_Fetch; once the fetch completes,
			// the data portal marks the root old and clean.
			return DataPortal.Fetch<ChargeItProTransaction>(new Criteria(documentid));
		}

		public static void DeleteChargeItProTransaction(int documentid)
		{
			// Deletes by document id without loading the object first; the data portal routes the
			// Criteria to DataPortal_Delete.
			DataPortal.Delete(new Criteria(documentid));
		}

		internal static ChargeItProTransaction NewChargeItProTransactionChild()
		{
			// A child is built directly, without the data portal, so nothing runs
			// DataPortal_Create; the rules are checked by hand on the next line instead.
			var chargeitprotransaction = new ChargeItProTransaction();
			chargeitprotransaction.ValidationRules.CheckRules();
			// MarkAsChild makes Csla refuse a direct Save on this instance, so the parent
			// collection must persist it through Insert.
			chargeitprotransaction.MarkAsChild();
			return chargeitprotransaction;
		}

		internal static ChargeItProTransaction GetChargeItProTransaction(SafeDataReader dr)
		{
			// The caller must already have moved dr onto a row, because Fetch reads the current
			// row without calling Read.
			var chargeitprotransaction = new ChargeItProTransaction();
			chargeitprotransaction.MarkAsChild();
			chargeitprotransaction.Fetch(dr);
			return chargeitprotransaction;
		}

		#endregion

		#region Data Portal Methods

		//Create is like a constructor for new uninitialized business object instances.
		[RunLocal]
		protected override void DataPortal_Create()
		{
			// RunLocal keeps creation on the client. Checking rules at once flags the empty
			// transaction reference before any value is assigned.
			ValidationRules.CheckRules();
		}

		//user code, stored procedure name and parameter names/types
		[Transactional(TransactionalTypes.TransactionScope)]
		private void DataPortal_Fetch(Criteria criteria)
		{
			// The Transactional attribute runs this method inside a System.Transactions scope, so
			// the connection opened here enlists in that transaction.
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection)) {
				cn.Open();
				ExecuteFetch(cn, criteria);
			}
		}
		//refactored execution away from data connection
		private void ExecuteFetch(SqlConnection cn, Criteria criteria)
		{
			using (var cm = cn.CreateCommand()) {
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "GetChargeItProTransaction";
				// The procedure receives the criteria's document id as its only parameter.
				cm.Parameters.AddWithValue("@DocumentID", criteria.DocumentID);
				using (var dr = new SafeDataReader(cm.ExecuteReader())) {
					dr.Read();
					FetchObject(dr);
					// Rules run after the fields are filled, so the broken rules reflect the
					// loaded row rather than the empty defaults.
					ValidationRules.CheckRules();

					//fetch child objects
					FetchChildren(dr);
				}
			}
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Insert()
		{
			// One connection serves both the object's own insert and its children, so all of their
			// commands share the transaction scope.
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection)) {
				cn.Open();
				// A root object has no parent collection, so null is passed for parent.
				ExecuteInsert(cn, null);
				UpdateChildren(cn);
			}
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection)) {
				cn.Open();
				// A root saved without edits skips its own update command but still gives its
				// children a chance to save.
				if (IsDirty)
					ExecuteUpdate(cn, null);
				UpdateChildren(cn);
			}
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			// Reuses the criteria-based delete, passing the object's own _id as the DocumentID
			// value.
			DataPortal_Delete(new Criteria(_id));
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		private void DataPortal_Delete(Criteria criteria)
		{
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection)) {
				cn.Open();
				ExecuteDelete(cn, criteria);
			}
		}

		/// <summary>
		/// Shared by the root delete path and by the child DeleteSelf; each caller supplies its own
		/// open connection.
		/// </summary>
		private void ExecuteDelete(SqlConnection cn, Criteria criteria)
		{
			using (var cm = cn.CreateCommand()) {
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteChargeItProTransaction";
				cm.Parameters.AddWithValue("@DocumentID", criteria.DocumentID);
				cm.ExecuteNonQuery();
			}
		}

		private void Fetch(SafeDataReader dr)
		{
			// Order matters here: values are loaded first, then MarkOld makes the child read as
			// existing and clean, then the rules run so IsValid reflects the loaded row.
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			// SafeDataReader returns 0, an empty string or false for NULL columns, so every field
			// keeps the non-null state the setters rely on. A column name absent from the result
			// set still throws.
			_id = dr.GetInt32("ID");
			// Fields are written directly rather than through the setters, so loading raises no
			// PropertyChanged events and does not mark the object dirty.
			_transfieldsAmounttotal = dr.GetDecimal("TransFields_AmountTotal");
			_transfieldsAmounttip = dr.GetDecimal("TransFields_AmountTip");
			_transfieldsApprovalnumber = dr.GetString("TransFields_ApprovalNumber");
			_transfieldsBillingstreetaddress = dr.GetString("TransFields_BillingStreetAddress");
			_transfieldsBillingzip = dr.GetString("TransFields_BillingZip");
			_transfieldsCashier = dr.GetString("TransFields_Cashier");
			_transfieldsCashback = dr.GetDecimal("TransFields_CashBack");
			_transfieldsLevel2customercode = dr.GetString("TransFields_Level2CustomerCode");
			_transfieldsLevel2ordernumber = dr.GetString("TransFields_Level2OrderNumber");
			_transfieldsLevel2tax = dr.GetDecimal("TransFields_Level2Tax");
			_transfieldsTransactionreference = dr.GetString("TransFields_TransactionReference");
			_transfieldsUniqueTransRef = dr.GetString("Transfields_UniqueTransRef");
			_resultsfieldsAccountcardtype = dr.GetString("ResultsFields_AccountCardType");
			_resultsfieldsAccountentrymethod = dr.GetString("ResultsFields_AccountEntryMethod");
			_resultsfieldsAccountexpirydate = dr.GetString("ResultsFields_AccountExpiryDate");
			_resultsfieldsApprovalnumberresult = dr.GetString("ResultsFields_ApprovalNumberResult");
			_resultsfieldsAuthorizationmode = dr.GetString("ResultsFields_AuthorizationMode");
			_resultsfieldsAvsresponsecode = dr.GetString("ResultsFields_AVSResponseCode");
			_resultsfieldsAvsresponsetext = dr.GetString("ResultsFields_AVSResponseText");
			_resultsfieldsBatchnumber = dr.GetString("ResultsFields_BatchNumber");
			_resultsfieldsBillingname = dr.GetString("ResultsFields_BillingName");
			_resultsfieldsCardholderverificationmethod = dr.GetString("ResultsFields_CardHolderVerificationMethod");
			_resultsfieldsCardnickname = dr.GetString("ResultsFields_CardNickname");
			_resultsfieldsCvvresponsecode = dr.GetString("ResultsFields_CVVResponseCode");
			_resultsfieldsCvvresponsetext = dr.GetString("ResultsFields_CVVResponseText");
			_resultsfieldsCurrencyindicator = dr.GetString("ResultsFields_CurrencyIndicator");
			_resultsfieldsMaskedaccount = dr.GetString("ResultsFields_MaskedAccount");
			_resultsfieldsResultmessage = dr.GetString("ResultsFields_ResultMessage");
			_resultsfieldsResultstatus = dr.GetBoolean("ResultsFields_ResultStatus");
			_resultsfieldsSignature = dr.GetString("ResultsFields_Signature");
			_resultsfieldsTransactiontype = dr.GetString("ResultsFields_TransactionType");
			_resultsfieldsUniquetransid = dr.GetString("ResultsFields_UniqueTransID");
			_resultsfieldsAid = dr.GetString("ResultsFields_AID");
			_resultsfieldsArc = dr.GetString("ResultsFields_ARC");
			_resultsfieldsTvr = dr.GetString("ResultsFields_TVR");
			_resultsfieldsIad = dr.GetString("ResultsFields_IAD");
			_resultsfieldsTsi = dr.GetString("ResultsFields_TSI");
			_resultfieldsReceipt = dr.GetString("ResultFields_Receipt");
			_linkedDocumentID = dr.GetInt32("LinkedDocumentID");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		//can't be used by itself because all new instances are supposed to be part of a database command that uses a parent instance reference.
		//All parent instances can just pass "this" as the parent reference.
		internal void Insert(SqlConnection cn, ChargeItProTransactions parent)
		{
			// A clean child issues no command. A child from NewChargeItProTransactionChild is new
			// and therefore dirty, so it does get inserted.
			if (!IsDirty)
				return;
			ExecuteInsert(cn, parent);
			// MarkOld after the insert switches the child into update mode, so the next save goes
			// through Update instead of inserting a second row.
			MarkOld();
			UpdateChildren(cn);
		}

		//refactored execution away from data connection
		private void ExecuteInsert(SqlConnection cn, ChargeItProTransactions parent)
		{
			using (var cm = cn.CreateCommand()) {
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddChargeItProTransaction";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// @NewID is read back only after the command has run. The procedure must assign
				// it, because casting a DBNull to int throws InvalidCastException.
				_id = (int)cm.Parameters["@NewID"].Value;
			}
		}
		private void AddInsertParameters(SqlCommand cm, ChargeItProTransactions parent)
		{
			// The total is always sent, so a zero total is stored as 0 rather than NULL.
			cm.Parameters.AddWithValue("@TransFields_AmountTotal", _transfieldsAmounttotal);

			// Zero amounts go to the database as NULL, and SafeDataReader.GetDecimal reads NULL
			// back as 0, so the in-memory value survives a round trip.
			if (_transfieldsAmounttip != 0)
				cm.Parameters.AddWithValue("@TransFields_AmountTip", _transfieldsAmounttip);
			else
				cm.Parameters.AddWithValue("@TransFields_AmountTip", System.DBNull.Value);

			// Empty strings are sent as NULL, and GetString turns that NULL back into an empty
			// string on the next fetch; the same pattern repeats for each optional string below.
			if (_transfieldsApprovalnumber.Length > 0)
				cm.Parameters.AddWithValue("@TransFields_ApprovalNumber", _transfieldsApprovalnumber);
			else
				cm.Parameters.AddWithValue("@TransFields_ApprovalNumber", System.DBNull.Value);

			if (_transfieldsBillingstreetaddress.Length > 0)
				cm.Parameters.AddWithValue("@TransFields_BillingStreetAddress", _transfieldsBillingstreetaddress);
			else
				cm.Parameters.AddWithValue("@TransFields_BillingStreetAddress", System.DBNull.Value);

			if (_transfieldsBillingzip.Length > 0)
				cm.Parameters.AddWithValue("@TransFields_BillingZip", _transfieldsBillingzip);
			else
				cm.Parameters.AddWithValue("@TransFields_BillingZip", System.DBNull.Value);

			if (_transfieldsCashier.Length > 0)
				cm.Parameters.AddWithValue("@TransFields_Cashier", _transfieldsCashier);
			else
				cm.Parameters.AddWithValue("@TransFields_Cashier", System.DBNull.Value);

			if (_transfieldsCashback != 0)
				cm.Parameters.AddWithValue("@TransFields_CashBack", _transfieldsCashback);
			else
				cm.Parameters.AddWithValue("@TransFields_CashBack", System.DBNull.Value);

			if (_transfieldsLevel2customercode.Length > 0)
				cm.Parameters.AddWithValue("@TransFields_Level2CustomerCode", _transfieldsLevel2customercode);
			else
				cm.Parameters.AddWithValue("@TransFields_Level2CustomerCode", System.DBNull.Value);

			if (_transfieldsLevel2ordernumber.Length > 0)
				cm.Parameters.AddWithValue("@TransFields_Level2OrderNumber", _transfieldsLevel2ordernumber);
			else
				cm.Parameters.AddWithValue("@TransFields_Level2OrderNumber", System.DBNull.Value);

			if (_transfieldsLevel2tax != 0)
				cm.Parameters.AddWithValue("@TransFields_Level2Tax", _transfieldsLevel2tax);
			else
				cm.Parameters.AddWithValue("@TransFields_Level2Tax", System.DBNull.Value);

			// Always sent as its value; a valid object has a non-empty reference because of the
			// required rule.
			cm.Parameters.AddWithValue("@TransFields_TransactionReference", _transfieldsTransactionreference);

			if (_resultsfieldsAccountcardtype.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AccountCardType", _resultsfieldsAccountcardtype);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AccountCardType", System.DBNull.Value);

			if (_resultsfieldsAccountentrymethod.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AccountEntryMethod", _resultsfieldsAccountentrymethod);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AccountEntryMethod", System.DBNull.Value);

			if (_resultsfieldsAccountexpirydate.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AccountExpiryDate", _resultsfieldsAccountexpirydate);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AccountExpiryDate", System.DBNull.Value);

			if (_resultsfieldsApprovalnumberresult.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_ApprovalNumberResult", _resultsfieldsApprovalnumberresult);
			else
				cm.Parameters.AddWithValue("@ResultsFields_ApprovalNumberResult", System.DBNull.Value);

			if (_resultsfieldsAuthorizationmode.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AuthorizationMode", _resultsfieldsAuthorizationmode);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AuthorizationMode", System.DBNull.Value);

			if (_resultsfieldsAvsresponsecode.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AVSResponseCode", _resultsfieldsAvsresponsecode);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AVSResponseCode", System.DBNull.Value);

			if (_resultsfieldsAvsresponsetext.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AVSResponseText", _resultsfieldsAvsresponsetext);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AVSResponseText", System.DBNull.Value);

			if (_resultsfieldsBatchnumber.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_BatchNumber", _resultsfieldsBatchnumber);
			else
				cm.Parameters.AddWithValue("@ResultsFields_BatchNumber", System.DBNull.Value);

			if (_resultsfieldsBillingname.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_BillingName", _resultsfieldsBillingname);
			else
				cm.Parameters.AddWithValue("@ResultsFields_BillingName", System.DBNull.Value);

			if (_resultsfieldsCardholderverificationmethod.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_CardHolderVerificationMethod", _resultsfieldsCardholderverificationmethod);
			else
				cm.Parameters.AddWithValue("@ResultsFields_CardHolderVerificationMethod", System.DBNull.Value);

			if (_resultsfieldsCardnickname.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_CardNickname", _resultsfieldsCardnickname);
			else
				cm.Parameters.AddWithValue("@ResultsFields_CardNickname", System.DBNull.Value);

			if (_resultsfieldsCvvresponsecode.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_CVVResponseCode", _resultsfieldsCvvresponsecode);
			else
				cm.Parameters.AddWithValue("@ResultsFields_CVVResponseCode", System.DBNull.Value);

			if (_resultsfieldsCvvresponsetext.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_CVVResponseText", _resultsfieldsCvvresponsetext);
			else
				cm.Parameters.AddWithValue("@ResultsFields_CVVResponseText", System.DBNull.Value);

			if (_resultsfieldsCurrencyindicator.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_CurrencyIndicator", _resultsfieldsCurrencyindicator);
			else
				cm.Parameters.AddWithValue("@ResultsFields_CurrencyIndicator", System.DBNull.Value);

			if (_resultsfieldsMaskedaccount.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_MaskedAccount", _resultsfieldsMaskedaccount);
			else
				cm.Parameters.AddWithValue("@ResultsFields_MaskedAccount", System.DBNull.Value);

			if (_resultsfieldsResultmessage.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_ResultMessage", _resultsfieldsResultmessage);
			else
				cm.Parameters.AddWithValue("@ResultsFields_ResultMessage", System.DBNull.Value);

			if (_resultsfieldsResultstatus)
				cm.Parameters.AddWithValue("@ResultsFields_ResultStatus", _resultsfieldsResultstatus);
			else
				cm.Parameters.AddWithValue("@ResultsFields_ResultStatus", System.DBNull.Value);

			if (_resultsfieldsSignature.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_Signature", _resultsfieldsSignature);
			else
				cm.Parameters.AddWithValue("@ResultsFields_Signature", System.DBNull.Value);

			if (_resultsfieldsTransactiontype.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_TransactionType", _resultsfieldsTransactiontype);
			else
				cm.Parameters.AddWithValue("@ResultsFields_TransactionType", System.DBNull.Value);

			if (_resultsfieldsUniquetransid.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_UniqueTransID", _resultsfieldsUniquetransid);
			else
				cm.Parameters.AddWithValue("@ResultsFields_UniqueTransID", System.DBNull.Value);

			if (_resultsfieldsAid.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AID", _resultsfieldsAid);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AID", System.DBNull.Value);

			if (_resultsfieldsArc.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_ARC", _resultsfieldsArc);
			else
				cm.Parameters.AddWithValue("@ResultsFields_ARC", System.DBNull.Value);

			if (_resultsfieldsTvr.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_TVR", _resultsfieldsTvr);
			else
				cm.Parameters.AddWithValue("@ResultsFields_TVR", System.DBNull.Value);

			if (_resultsfieldsIad.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_IAD", _resultsfieldsIad);
			else
				cm.Parameters.AddWithValue("@ResultsFields_IAD", System.DBNull.Value);

			if (_resultsfieldsTsi.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_TSI", _resultsfieldsTsi);
			else
				cm.Parameters.AddWithValue("@ResultsFields_TSI", System.DBNull.Value);

			if (_resultfieldsReceipt.Length > 0)
				cm.Parameters.AddWithValue("@ResultFields_Receipt", _resultfieldsReceipt);
			else
				cm.Parameters.AddWithValue("@ResultFields_Receipt", System.DBNull.Value);

			// Sent as it stands even when 0, unlike the optional fields above.
			cm.Parameters.AddWithValue("@LinkedDocumentID", _linkedDocumentID);

			// AddWithValue with _id, which is 0 for a new object, gives the parameter an int type.
			// Setting Direction to Output then lets the procedure return a value into it.
			cm.Parameters.AddWithValue("@NewID", _id);
			cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
		}

		//can't be used by itself because all continuing instances are supposed to be part of a database command that uses a parent instance reference.  
		//Instance's will always have to perform dirty checks
		internal void Update(SqlConnection cn, ChargeItProTransactions parent)
		{
			if (!IsDirty)
				return;
			if (IsDirty) {
				// After the update command succeeds, MarkOld clears the dirty flag so an unchanged
				// child is skipped on the next save.
				ExecuteUpdate(cn, parent);
				MarkOld();
			}
			UpdateChildren(cn);
		}
		//refactored execution away from data connection
		private void ExecuteUpdate(SqlConnection cn, ChargeItProTransactions parent)
		{
			// Runs on the caller's connection, so the update joins whatever transaction that
			// connection is enlisted in.
			using (var cm = cn.CreateCommand()) {
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateChargeItProTransaction";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}
		private void AddUpdateParameters(SqlCommand cm, ChargeItProTransactions parent)
		{
			// @ID selects the row to change. The rest of the list mirrors AddInsertParameters with
			// the same NULL mapping, so a change to one builder usually needs the same change in
			// the other.
			cm.Parameters.AddWithValue("@ID", _id);

			cm.Parameters.AddWithValue("@TransFields_AmountTotal", _transfieldsAmounttotal);

			// As on insert, a zero tip becomes NULL and is read back as 0.
			if (_transfieldsAmounttip != 0)
				cm.Parameters.AddWithValue("@TransFields_AmountTip", _transfieldsAmounttip);
			else
				cm.Parameters.AddWithValue("@TransFields_AmountTip", System.DBNull.Value);

			if (_transfieldsApprovalnumber.Length > 0)
				cm.Parameters.AddWithValue("@TransFields_ApprovalNumber", _transfieldsApprovalnumber);
			else
				cm.Parameters.AddWithValue("@TransFields_ApprovalNumber", System.DBNull.Value);

			if (_transfieldsBillingstreetaddress.Length > 0)
				cm.Parameters.AddWithValue("@TransFields_BillingStreetAddress", _transfieldsBillingstreetaddress);
			else
				cm.Parameters.AddWithValue("@TransFields_BillingStreetAddress", System.DBNull.Value);

			if (_transfieldsBillingzip.Length > 0)
				cm.Parameters.AddWithValue("@TransFields_BillingZip", _transfieldsBillingzip);
			else
				cm.Parameters.AddWithValue("@TransFields_BillingZip", System.DBNull.Value);

			if (_transfieldsCashier.Length > 0)
				cm.Parameters.AddWithValue("@TransFields_Cashier", _transfieldsCashier);
			else
				cm.Parameters.AddWithValue("@TransFields_Cashier", System.DBNull.Value);

			if (_transfieldsCashback != 0)
				cm.Parameters.AddWithValue("@TransFields_CashBack", _transfieldsCashback);
			else
				cm.Parameters.AddWithValue("@TransFields_CashBack", System.DBNull.Value);

			if (_transfieldsLevel2customercode.Length > 0)
				cm.Parameters.AddWithValue("@TransFields_Level2CustomerCode", _transfieldsLevel2customercode);
			else
				cm.Parameters.AddWithValue("@TransFields_Level2CustomerCode", System.DBNull.Value);

			if (_transfieldsLevel2ordernumber.Length > 0)
				cm.Parameters.AddWithValue("@TransFields_Level2OrderNumber", _transfieldsLevel2ordernumber);
			else
				cm.Parameters.AddWithValue("@TransFields_Level2OrderNumber", System.DBNull.Value);

			if (_transfieldsLevel2tax != 0)
				cm.Parameters.AddWithValue("@TransFields_Level2Tax", _transfieldsLevel2tax);
			else
				cm.Parameters.AddWithValue("@TransFields_Level2Tax", System.DBNull.Value);

			// Sent unconditionally, like the total and LinkedDocumentID.
			cm.Parameters.AddWithValue("@TransFields_TransactionReference", _transfieldsTransactionreference);

			if (_resultsfieldsAccountcardtype.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AccountCardType", _resultsfieldsAccountcardtype);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AccountCardType", System.DBNull.Value);

			if (_resultsfieldsAccountentrymethod.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AccountEntryMethod", _resultsfieldsAccountentrymethod);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AccountEntryMethod", System.DBNull.Value);

			if (_resultsfieldsAccountexpirydate.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AccountExpiryDate", _resultsfieldsAccountexpirydate);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AccountExpiryDate", System.DBNull.Value);

			if (_resultsfieldsApprovalnumberresult.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_ApprovalNumberResult", _resultsfieldsApprovalnumberresult);
			else
				cm.Parameters.AddWithValue("@ResultsFields_ApprovalNumberResult", System.DBNull.Value);

			if (_resultsfieldsAuthorizationmode.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AuthorizationMode", _resultsfieldsAuthorizationmode);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AuthorizationMode", System.DBNull.Value);

			if (_resultsfieldsAvsresponsecode.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AVSResponseCode", _resultsfieldsAvsresponsecode);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AVSResponseCode", System.DBNull.Value);

			if (_resultsfieldsAvsresponsetext.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AVSResponseText", _resultsfieldsAvsresponsetext);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AVSResponseText", System.DBNull.Value);

			if (_resultsfieldsBatchnumber.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_BatchNumber", _resultsfieldsBatchnumber);
			else
				cm.Parameters.AddWithValue("@ResultsFields_BatchNumber", System.DBNull.Value);

			if (_resultsfieldsBillingname.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_BillingName", _resultsfieldsBillingname);
			else
				cm.Parameters.AddWithValue("@ResultsFields_BillingName", System.DBNull.Value);

			if (_resultsfieldsCardholderverificationmethod.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_CardHolderVerificationMethod", _resultsfieldsCardholderverificationmethod);
			else
				cm.Parameters.AddWithValue("@ResultsFields_CardHolderVerificationMethod", System.DBNull.Value);

			if (_resultsfieldsCardnickname.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_CardNickname", _resultsfieldsCardnickname);
			else
				cm.Parameters.AddWithValue("@ResultsFields_CardNickname", System.DBNull.Value);

			if (_resultsfieldsCvvresponsecode.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_CVVResponseCode", _resultsfieldsCvvresponsecode);
			else
				cm.Parameters.AddWithValue("@ResultsFields_CVVResponseCode", System.DBNull.Value);

			if (_resultsfieldsCvvresponsetext.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_CVVResponseText", _resultsfieldsCvvresponsetext);
			else
				cm.Parameters.AddWithValue("@ResultsFields_CVVResponseText", System.DBNull.Value);

			if (_resultsfieldsCurrencyindicator.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_CurrencyIndicator", _resultsfieldsCurrencyindicator);
			else
				cm.Parameters.AddWithValue("@ResultsFields_CurrencyIndicator", System.DBNull.Value);

			if (_resultsfieldsMaskedaccount.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_MaskedAccount", _resultsfieldsMaskedaccount);
			else
				cm.Parameters.AddWithValue("@ResultsFields_MaskedAccount", System.DBNull.Value);

			if (_resultsfieldsResultmessage.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_ResultMessage", _resultsfieldsResultmessage);
			else
				cm.Parameters.AddWithValue("@ResultsFields_ResultMessage", System.DBNull.Value);

			if (_resultsfieldsResultstatus)
				cm.Parameters.AddWithValue("@ResultsFields_ResultStatus", _resultsfieldsResultstatus);
			else
				cm.Parameters.AddWithValue("@ResultsFields_ResultStatus", System.DBNull.Value);

			if (_resultsfieldsSignature.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_Signature", _resultsfieldsSignature);
			else
				cm.Parameters.AddWithValue("@ResultsFields_Signature", System.DBNull.Value);

			if (_resultsfieldsTransactiontype.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_TransactionType", _resultsfieldsTransactiontype);
			else
				cm.Parameters.AddWithValue("@ResultsFields_TransactionType", System.DBNull.Value);

			if (_resultsfieldsUniquetransid.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_UniqueTransID", _resultsfieldsUniquetransid);
			else
				cm.Parameters.AddWithValue("@ResultsFields_UniqueTransID", System.DBNull.Value);

			if (_resultsfieldsAid.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_AID", _resultsfieldsAid);
			else
				cm.Parameters.AddWithValue("@ResultsFields_AID", System.DBNull.Value);

			if (_resultsfieldsArc.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_ARC", _resultsfieldsArc);
			else
				cm.Parameters.AddWithValue("@ResultsFields_ARC", System.DBNull.Value);

			if (_resultsfieldsTvr.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_TVR", _resultsfieldsTvr);
			else
				cm.Parameters.AddWithValue("@ResultsFields_TVR", System.DBNull.Value);

			if (_resultsfieldsIad.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_IAD", _resultsfieldsIad);
			else
				cm.Parameters.AddWithValue("@ResultsFields_IAD", System.DBNull.Value);

			if (_resultsfieldsTsi.Length > 0)
				cm.Parameters.AddWithValue("@ResultsFields_TSI", _resultsfieldsTsi);
			else
				cm.Parameters.AddWithValue("@ResultsFields_TSI", System.DBNull.Value);

			if (_resultfieldsReceipt.Length > 0)
				cm.Parameters.AddWithValue("@ResultFields_Receipt", _resultfieldsReceipt);
			else
				cm.Parameters.AddWithValue("@ResultFields_Receipt", System.DBNull.Value);

			cm.Parameters.AddWithValue("@LinkedDocumentID", _linkedDocumentID);
		}

		private void UpdateChildren(SqlConnection cn)
		{
		}

		internal void DeleteSelf(SqlConnection cn)
		{
			//if dirty.... which is odd for a delete, but ok.  you only delete a loaded object
			if (!IsDirty)
				return;
			//if new... which is also odd for a delete, but ok.  you only delete something that is in the data base
			if (IsNew)
				return;
				// After the row is deleted, MarkNew flags the child as new and dirty, so saving it
				// again would insert a fresh row rather than update the deleted one.
				ExecuteDelete(cn, new Criteria(_id));
				MarkNew();
		}

		#endregion
		#region Nested type: Criteria

		//Encapsulated criteria type so the parameter list can grow without breaking interface
		[Serializable()]
		private class Criteria
		{
			public int DocumentID;
			
			public Criteria(int documentid)
			{
				DocumentID = documentid;
			}

		}
		#endregion
	}
}
