namespace MoadianApplication.Models
{
    /// <summary>
    /// Links a manual return to the original invoice that it reverses.
    /// </summary>
    public class MovadianReturnSale
    {
        public int Id { get; set; }//کلید داخلی
        public int ReturnSaleId { get; set; }//کلید مربوط به برگشت دستی
        public int InvoiceId { get; set; }//کلید صورتحساب اصلی که شما میخواهید برگشت بخوره
    }
}
