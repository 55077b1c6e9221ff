/*
 * Holds one line of an Invoice: the product, its unit, count and unit fee, and the discount,
 * value-added and total amounts for that line.
 */
namespace MoadianApplication.Models
{
    public class InvoiceItem
    {
        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public string UnitId { get; set; }
        public decimal Count { get; set; }
        public decimal Fee { get; set; }
        public decimal TotalBeforeDiscount { get; set; }
        public decimal TotalAfterDiscount { get; set; }
        public decimal ValueAdded { get; set; }
        public decimal ValueAddedPercent { get; set; }
        public decimal Discount { get; set; }
        public decimal Total { get; set; }
        public decimal Cash { get; set; }
    }
}
