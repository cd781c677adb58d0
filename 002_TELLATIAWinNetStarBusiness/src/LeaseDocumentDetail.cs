using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// A leased unit on a lease contract (editable child object), with the operators of the unit as
	/// a child list.
	/// </summary>
	[Serializable()]
	public class LeaseDocumentDetail : BusinessBase<LeaseDocumentDetail>
	{
		#region Business Properties and Methods

		private int _leasedocumentdetailId;
		[System.ComponentModel.DataObjectField(true, true)]
		public int LeasedocumentdetailId
		{
			get
			{
				CanReadProperty("LeasedocumentdetailId", true);
				return _leasedocumentdetailId;
			}
		}

		private LeaseDocumentDetailOperators _operators = LeaseDocumentDetailOperators.NewLeaseDocumentDetailOperators();
		public LeaseDocumentDetailOperators Operators
		{
			get
			{
				CanReadProperty("Operators", true);
				return _operators;
			}
		}

		public override bool IsValid
		{
			get { return base.IsValid && _operators.IsValid; }
		}

		public override bool IsDirty
		{
			get { return base.IsDirty || _operators.IsDirty; }
		}

		protected override object GetIdValue()
		{
			return _leasedocumentdetailId;
		}

		#endregion

		#region Factory Methods

		internal static LeaseDocumentDetail NewLeaseDocumentDetail()
		{
			return new LeaseDocumentDetail();
		}

		internal static LeaseDocumentDetail GetLeaseDocumentDetail(SafeDataReader dr)
		{
			return new LeaseDocumentDetail(dr);
		}

		private LeaseDocumentDetail()
		{
			MarkAsChild();
		}

		private LeaseDocumentDetail(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			_leasedocumentdetailId = dr.GetInt32("LeaseDocumentDetail_ID");
			MarkOld();
		}

		#endregion
	}
}
