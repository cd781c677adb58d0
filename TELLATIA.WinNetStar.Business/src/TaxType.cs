namespace TELLATIA.Common
{
    /// <summary>
    /// Tax status of a line (the TaxStatus_ID values): fee tax codes T, N and A map to these.
    /// </summary>
    public enum TaxType : int
    {
        Taxable = 1,
        NonTaxable = 2,
        Exempt = 3
    }
}
