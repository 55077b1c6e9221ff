namespace MoadianApplication.Enums
{
    /// <summary>
    /// Compared with a header's ins by the send and cancel checks of FrmMain.
    /// </summary>
    public enum Status
    {
        Sent = 1,
        Inquiry = 3
    }
}
