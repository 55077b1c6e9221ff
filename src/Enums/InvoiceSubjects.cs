namespace MoadianApplication.Enums
{
    /// <summary>
    /// Subject of an invoice sent to the tax system; the values are that system's "ins".
    /// </summary>
    public enum InvoiceSubjects
    {
        اصلی = 1,
        ابطالی = 3,
        برگشت_از_فروش = 4
    }
}
