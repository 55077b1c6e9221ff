/*
 * Holds the data of one request row, such as ids, number, date, amount, people, comment, status
 * and tax id.
 */
namespace MoadianApplication.Models
{
    public class MovadianRequest
    {
        public string headerId { get; set; }
        public string id { get; set; }
        public string Number { get; set; }
        public string ExternalDocNo { get; set; }
        public string date { get; set; }
        public string transactionsubtype { get; set; }
        /// <summary>
        /// Every field is a string, amount and date included, so whoever fills or reads this object
        /// does the formatting and parsing.
        /// </summary>
        public string amount { get; set; }
        public string personname { get; set; }
        public string By { get; set; }
        public string userName { get; set; }
        public string MarketerName { get; set; }
        public string Driver { get; set; }
        public string comment { get; set; }
        public string responseModel { get; set; }
        public string status { get; set; }
        public string taxid { get; set; }
    }
}
