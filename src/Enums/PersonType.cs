namespace MoadianApplication.Enums
{
    /// <summary>
    /// Buyer type, as MovadianHeader.tob takes it; the invoice grid shows the member's name.
    /// </summary>
    public enum PersonType
    {
        حقیقی = 1,
        حقوقی = 2,
        اتباع_بیگانه = 3,
        سازمان_های_دولتی = 4
    }
}
