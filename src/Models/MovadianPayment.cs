namespace MoadianApplication.Models
{
    /// <summary>
    /// One payment record of an invoice, linked to the header through HeaderId.
    /// </summary>
    public class MovadianPayment
    {
        public int Id { get; set; }
        /// <summary>
        /// Same foreign key rule as MovadianBody: the header row must exist first.
        /// </summary>
        public int HeaderId { get; set; } //کلید خارجی
        /// <summary>
        /// شماره تکمیلی چک برای پرداخت توسط چک
        /// </summary>
        public string iinn { get; set; }
        /// <summary>
        /// شماره حساب - کارت - شماره چک
        /// </summary>
        public string acn { get; set; }
        /// <summary>
        /// ترمینال - شماره چک - شماره حساب
        /// </summary>
        public string trmn { get; set; }
        /// <summary>
        /// روش پرداخت (برداشت از حساب بانکی (1)، چک (2)، نقدی (3)، کارت بانکی(4)، کارت هدیه اعتباری(5)، کارت هدیه تخفیف(6)، تهاتر(7)، ارز(8))
        /// </summary>
        public int? pmt { get; set; }
        /// <summary>
        /// شماره پیگیری - شماره مرجع تراکنش
        /// </summary>
        public string trn { get; set; }
        /// <summary>
        /// شماره کارت
        /// </summary>
        public string pcn { get; set; }
        /// <summary>
        /// شماره پایانه پرداخت
        /// </summary>
        public string pid { get; set; }
        /// <summary>
        /// مبلغ تخفیف پرداخت
        /// </summary>
        public decimal? pdt { get; set; }
        /// <summary>
        /// مبلغ پرداخت
        /// </summary>
        public decimal? pv { get; set; }
    }
}
