using System;

namespace MoadianApplication.Models
{
    /// <summary>
    /// Header row of an invoice sent to the tax system, together with the status and response kept
    /// after sending.
    /// </summary>
    public class MovadianHeader
    {
        public int Id { get; set; }
        /// <summary>
        /// Links the header back to the local transaction it was built from.
        /// </summary>
        public int transactionId { get; set; }
        public string status { get; set; }
        /// <summary>
        /// Raw response text kept as returned; the parsed status is held in status and statusModel.
        /// </summary>
        public string responseModel { get; set; }
        public string taxid { get; set; }
        /// <summary>
        /// تاریخ تسلیم صورتحساب (حافظه مالیاتی) - تاریخ ارسال صورتحساب به سامانه مودیان
        /// </summary>
        public long? indatim { get; set; }
        /// <summary>
        /// تاریخ ایجاد الگو/صورت حساب مالیاتی  (حافظه کارپوشه)
        /// </summary>
        public long? Indati2m { get; set; }
        /// <summary>
        /// نوع صورتحساب(فروش(1)،فروش ارزی(2)،طلا و جواهر(4) و....)
        /// </summary>
        public int inty { get; set; }
        /// <summary>
        /// شماره داخلی صورتحساب
        /// </summary>
        public string inno { get; set; }
        /// <summary>
        /// شماره مالیاتی حافظه مالیاتی
        /// null
        /// </summary>
        public string irtaxid { get; set; }
        /// <summary>
        /// الگوی پرداخت صورتحساب فروش
        /// </summary>
        public int inp { get; set; }
        /// <summary>
        ///  الگوی ارسال صورتحساب فروش
        /// </summary>
        public int ins { get; set; }
        /// <summary>
        /// شماره اقتصادی فروشنده
        /// </summary>
        public string tins { get; set; }
        /// <summary>
        /// نوع شخص خریدار(حقیقی(1)، حقوقی(2)، اتباع بیگانه(3) و سازمان های دولتی(4))
        /// null
        /// </summary>
        public int? tob { get; set; }
        /// <summary>
        /// شماره حقیقی، حقوقی خریدار
        /// </summary>
        public string bid { get; set; }
        /// <summary>
        /// شماره اقتصادی خریدار
        /// </summary>
        public string tinb { get; set; }
        /// <summary>
        /// کد شعبه فروشنده
        /// null
        /// </summary>
        public string sbc { get; set; }
        /// <summary>
        /// کد شعبه خریدار
        /// null
        /// </summary>
        public string bpc { get; set; }
        /// <summary>
        /// کد شعبه طرف حساب
        /// </summary>
        public string bbc { get; set; }
        /// <summary>
        /// نوع طرف حساب(فروشگاه(1)، مشتری عادی(2)، راننده(3) و همکار(4))
        /// </summary>
        public int? ft { get; set; }
        /// <summary>
        /// نام بازاریاب پورسانت دار
        /// </summary>
        public string bpn { get; set; }
        /// <summary>
        /// عنوان فروشگاه
        /// null
        /// </summary>
        public string scln { get; set; }
        /// <summary>
        /// مبنای فروش در فروشگاه
        /// null
        /// </summary>
        public string scc { get; set; }
        /// <summary>
        /// نام راننده
        /// </summary>
        public string cdcn { get; set; }
        /// <summary>
        /// کد راننده
        /// </summary>
        public int? cdcd { get; set; }
        /// <summary>
        /// شماره شبا حساب شرکت
        /// null
        /// </summary>
        public string crn { get; set; }
        /// <summary>
        /// شناسه یکتای دریافت حافظه مالیاتی
        /// null
        /// </summary>
        public string billid { get; set; }
        /// <summary>
        /// مبلغ تخفیف محصول
        /// null
        /// </summary>
        public decimal? tprdis { get; set; }
        /// <summary>
        /// مبلغ تخفیف فروش
        ///  null
        /// </summary>
        public decimal? tdis { get; set; }
        /// <summary>
        /// مبلغ تخفیف فروش بهای خدمت
        /// null
        /// </summary>
        public decimal? tadis { get; set; }
        /// <summary>
        /// مبلغ نهایی پس از مالیات بر ارزش افزوده
        ///  null
        /// </summary>
        public decimal? tvam { get; set; }
        /// <summary>
        /// جمع سایر مالیات، عوارض و وجوه قانونی
        /// null
        /// </summary>
        public decimal? todam { get; set; }
        /// <summary>
        /// مبلغ نهایی پس سایر مالیات، عوارض و وجوه قانونی دیگر
        ///  null
        /// </summary>
        public decimal? tbill { get; set; }
        /// <summary>
        /// مبلغ نهایی پس از مالیات بر ارزش افزوده و سایر مالیات، عوارض و وجوه قانونی
        /// null
        /// </summary>
        public decimal? tonw { get; set; }
        /// <summary>
        /// جمع ارزش افزوده بهای خدمت مشمول مالیات
        /// </summary>
        public decimal? torv { get; set; }
        /// <summary>
        /// جمع مالیات بر ارزش افزوده بهای خدمت
        /// </summary>
        public decimal? tocv { get; set; }
        /// <summary>
        /// روش تسویه نقدی
        /// null
        /// </summary>
        public int? setm { get; set; }
        /// <summary>
        /// مبلغ پیش دریافت
        /// null
        /// </summary>
        public decimal? cap { get; set; }
        /// <summary>
        /// مبلغ تعهد حسن انجام
        /// null
        /// </summary>
        public decimal? insp { get; set; }
        /// <summary>
        /// جمع مالیات و عوارض
        /// null
        /// </summary>
        public decimal? tvop { get; set; }
        /// <summary>
        /// جمع مالیات مبیعات
        /// </summary>
        public decimal? tax17 { get; set; }
        /// <summary>
        /// وضعیت صورتحساب(صورتحساب های دارای ایراد (0) و صورتحساب های بدون ایراد(1))
        /// null
        /// </summary>
        public string statusModel { get; set; }
        /// <summary>
        /// Null until the invoice is canceled; a date here marks the record as canceled.
        /// </summary>
        public DateTime? CanceledDate { get; set; }


    }
}
