namespace MoadianApplication.Models
{
    /// <summary>
    /// One line row of an invoice sent to the tax system; the lower-case names follow that system's
    /// field names.
    /// </summary>
    public class MovadianBody
    {

        public int Id { get; set; }
        /// <summary>
        /// Points to MovadianHeader.Id, so the header must be saved first to get its key.
        /// </summary>
        public int HeaderId { get; set; } //کلید خارجی
        /// <summary>
        /// شناسه کالا یا خدمت
        /// </summary>
        public string sstid { get; set; }
        //NN(300)
        /// <summary>
        ///شرح کالا یا خدمت
        /// </summary>
        public string sstt { get; set; }
        //N(26,3)
        /// <summary>
        /// مقدار/تعداد
        /// </summary>
        public decimal? am { get; set; }
        //NN(100)
        /// <summary>
        /// واحد اندازه
        /// </summary>
        public string mu { get; set; }
        //N(26,3)
        /// <summary>
        /// وزن خالص
        /// </summary>
        public decimal? nw { get; set; }
        //N(26,2)
        /// <summary>
        /// مبلغ واحد
        /// </summary>
        public decimal? fee { get; set; }
        //N(26,3)
        /// <summary>
        /// مبلغ ارز
        /// null
        /// </summary>
        public decimal? cfee { get; set; }
        //NNMax(30)
        /// <summary>
        /// واحد پولی ارز
        /// null
        /// </summary>
        public string cut { get; set; }
        //N(26,3)
        /// <summary>
        /// نرخ برابری ارز
        /// null
        /// </summary>
        public decimal? exr { get; set; }
        //N(26,3)
        /// <summary>
        /// مبلغ ارزش افزوده بهای خدمت مشمول مالیات
        /// null
        /// </summary>
        public decimal? ssrv { get; set; }
        //N(26,3)
        /// <summary>
        /// مالیات بر ارزش افزوده بهای خدمت
        /// </summary>
        public decimal? sscv { get; set; }
        //N(26,2)
        /// <summary>
        /// مبلغ تخفیف محصول
        /// </summary>
        public decimal? prdis { get; set; }
        //N(26,2)
        /// <summary>
        ///مبلغ تخفیف کل فروش، صادرات
        /// </summary>
        public decimal? dis { get; set; }
        //N(26,2)
        /// <summary>
        ///مبلغ تخفیف کل بهای خدمت
        /// </summary>
        public decimal? adis { get; set; }
        //N(9,2)
        /// <summary>
        /// نرخ مالیات بر ارزش افزوده
        /// </summary>
        public decimal? vra { get; set; }
        //N(26,2)
        /// <summary>
        /// قیمت بعد از اعمال مالیات بر ارزش افزوده
        /// </summary>
        public decimal? vam { get; set; }
        //NNMax(30)
        /// <summary>
        /// عنوان نوع سایر مالیات و عوارض
        /// </summary>
        public string odt { get; set; }
        //N(9,2)
        /// <summary>
        /// نرخ سایر مالیات و عوارض
        /// </summary>
        public decimal? odr { get; set; }
        //N(26,2)
        /// <summary>
        ///مبلغ سایر مالیات و عوارض
        /// </summary>
        public decimal? odam { get; set; }
        //NNMax(30)
        /// <summary>
        /// عنوان نوع سایر وجوه قانونی
        /// </summary>
        public string olt { get; set; }
        //N(9,2)
        /// <summary>
        /// نرخ سایر وجوه قانونی
        /// </summary>
        public decimal? olr { get; set; }
        //N(26,2)
        /// <summary>
        /// مبلغ سایر وجوه قانونی
        /// </summary>
        public decimal? olam { get; set; }
        //N(26,3)
        /// <summary>
        /// هزینه اتکایی
        /// </summary>
        public decimal? consfee { get; set; }
        //N(26,3)
        /// <summary>
        /// سهم نقدی فروشنده
        /// </summary>
        public decimal? spro { get; set; }
        //N(26,3)
        /// <summary>
        /// سهم جایزه در بورس کالای ایران
        /// </summary>
        public decimal? bros { get; set; }
        //N(26,3)
        /// <summary>
        /// تعرفه کالای بورسی
        /// </summary>
        public decimal? tcpbs { get; set; }
        //N(26,3)
        /// <summary>
        /// قیمت تمام شده کالای بورسی
        /// </summary>
        public decimal? cop { get; set; }
        //N(26,3)
        /// <summary>
        /// قیمت فروش کالای بورسی
        /// </summary>
        public decimal? vop { get; set; }
        //NNMax(13)
        /// <summary>
        /// شماره ثبت سفارش
        /// </summary>
        public string bsrn { get; set; }
        //N(30)
        /// <summary>
        /// مبلغ کل کالا
        /// </summary>
        public decimal? tsstam { get; set; }

    }
}
