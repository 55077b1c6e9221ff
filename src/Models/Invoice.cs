/*
 * Holds one invoice in the application's own form: its date and number, subject and buyer details,
 * totals and payment split, and the list of line items.
 */
using MoadianApplication.Enums;
using System;
using System.Collections.Generic;

namespace MoadianApplication.Models
{
    public class Invoice
    {
        public DateTime IssueDate { get; set; }
        public long InvoiceId { get; set; }
        /// <summary>
        /// A new invoice starts with the subject value اصلی unless the caller sets another one.
        /// </summary>
        public InvoiceSubjects InvoiceSubject { get; set; } = InvoiceSubjects.اصلی;
        public PersonType PersonType { get; set; }
        public string IrTaxId { get; set; } = "";
        public string BuyerEconomicNumber { get; set; }
        public decimal TotalBeforeDiscount { get; set; }
        public decimal TotalDiscount { get; set; }
        public decimal TotalValueAdded { get; set; }
        public decimal TotalOtherTaxes { get; set; }
        public decimal TotalBill { get; set; }
        public decimal TotalValueAddedPercent { get; set; }
        public decimal TotalAfterDiscount { get; set; }
        public decimal Cash { get; set; }
        public decimal Credit { get; set; }
        public List<InvoiceItem> InvoiceItems { get; set; }

        /// <summary>
        /// The constructor creates an empty item list, so items can be added as soon as the object
        /// exists. The property has a public setter, though, so a caller can still replace the
        /// list, with null as well.
        /// </summary>
        public Invoice()
        {
            this.InvoiceItems = new List<InvoiceItem>();
        }

        public string BuyerBranchCode { get; set; }
        public string ContractId { get; set; }
    }
}
