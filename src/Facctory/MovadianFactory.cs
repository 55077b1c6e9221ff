/*
 * Turns an accounting Invoice into the tax system's InvoiceDto, and that DTO into the header, body
 * and payment rows stored locally. PrepareInvoice fills the header from the invoice totals and
 * adds one body line per item. The cancel overloads mark the invoice as a cancellation that points
 * at an earlier tax id, then reuse PrepareInvoice. PrepareInsertModel copies the DTO's values into
 * the stored models by property name and stamps every row with the same key. The key passed here
 * must therefore be the one used to build the tax id.
 */
using MoadianApplication.Enums;
using MoadianApplication.Models;
using System;
using System.Linq;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Utils;

namespace MoadianApplication.Facctory
{
    /// <summary>
    /// Builds the tax system's invoice from an accounting invoice, and the rows stored for it.
    /// </summary>
    public class MovadianFactory : IMovadianFactory
    {
        /// <summary>
        /// The key is the serial of the tax id and the Id of the stored header.
        /// </summary>
        public InvoiceDto PrepareInvoice(long key, string clientId, string economicCode, Invoice invoice)
        {
            // Most header fields come straight from the invoice, with these exceptions. indatim is
            // the time of building and indati2m is the issue date, both in Unix milliseconds. A
            // blank IrTaxId becomes null, and any other value is trimmed. PersonType 0 gives a
            // null tob. setm is 1 when Credit is 0, otherwise 2 when Cash is 0, otherwise 3, so
            // Cash 500 with Credit 200 gives 3.
            var header = new InvoiceHeaderDto
            {
                taxid = TaxIdGenerator.GenerateTaxId(clientId, key, invoice.IssueDate),
                indatim = new DateTimeOffset(DateTime.Now).ToUnixTimeMilliseconds(),
                indati2m = new DateTimeOffset(invoice.IssueDate).ToUnixTimeMilliseconds(),
                inty = 1,
                inno = invoice.InvoiceId.ToString(),
                irtaxid = string.IsNullOrWhiteSpace(invoice.IrTaxId) ? null : invoice.IrTaxId.Trim(),
                inp = 1,
                ins = (int)invoice.InvoiceSubject,
                tins = economicCode,
                tob = invoice.PersonType == 0 ? (int?)null : (int)invoice.PersonType,
                tinb = invoice.BuyerEconomicNumber,
                bpc = invoice.BuyerBranchCode,
                tprdis = invoice.TotalBeforeDiscount,
                tdis = invoice.TotalDiscount,
                tadis = invoice.TotalAfterDiscount,
                tvam = invoice.TotalValueAdded,
                todam = invoice.TotalOtherTaxes,
                tbill = invoice.TotalBill,
                setm = invoice.Credit == 0 ? 1 : invoice.Cash == 0 ? 2 : 3,
                cap = invoice.Cash,
                insp = invoice.Credit
            };
            // Items become body lines in their list order. After that, one cash payment with pmt 3
            // is added only when Cash is above zero, so an all-credit invoice carries no payment.
            var dto = new InvoiceDto { Header = header };
            foreach (var item in invoice.InvoiceItems)
            {
                dto.Body.Add(new InvoiceBodyDto
                {
                    sstid = item.ProductId,
                    sstt = item.ProductName,
                    am = item.Count,
                    mu = item.UnitId,
                    fee = item.Fee,
                    prdis = item.TotalBeforeDiscount,
                    dis = item.Discount,
                    adis = item.TotalAfterDiscount,
                    vra = item.ValueAddedPercent,
                    vam = item.ValueAdded,
                    tsstam = item.Total
                });
            }
            // روش پرداخت نقدی (3)
            if (invoice.Cash > 0)
                dto.Payments.Add(new PaymentDto { pmt = 3, pv = invoice.Cash });
            return dto;
        }

        /// <summary>
        /// The original's tax id is the header's own, or, for a cancellation header, the one it canceled.
        /// </summary>
        public InvoiceDto PrepareCancelInvoice(long key, string clientId, string economicCode, Invoice invoice, MovadianHeader movadianHeader)
        {
            // A header whose ins is 3, the cancellation subject, passes on the tax id it had
            // canceled. Any other header passes on its own taxid.
            return PrepareCancelInvoice(key, clientId, economicCode, invoice, movadianHeader.ins == (int)InvoiceSubjects.ابطالی ? movadianHeader.irtaxid : movadianHeader.taxid);
        }

        public InvoiceDto PrepareCancelInvoice(long key, string clientId, string economicCode, Invoice invoice, string taxId)
        {
            // The passed invoice is changed in place, so after this call the caller's invoice
            // keeps the cancellation subject and the new IrTaxId.
            invoice.InvoiceSubject = InvoiceSubjects.ابطالی;
            invoice.IrTaxId = taxId;
            return PrepareInvoice(key, clientId, economicCode, invoice);
        }

        /// <summary>
        /// Status and response start empty, as their columns are NOT NULL; lists are never null.
        /// </summary>
        public MovadianInsertModel PrepareInsertModel(long key, int transactionId, InvoiceDto invoice)
        {
            // Header values land on the MovadianHeader properties of the same name. Id,
            // transactionId and the two texts are set afterwards and overwrite anything copied
            // into them.
            var header = Copy<MovadianHeader>(invoice.Header);
            // The header, body and payment rows all take the key as an int, so the key must fit in
            // an int.
            header.Id = (int)key;
            header.transactionId = transactionId;
            header.status = "";
            header.responseModel = "";
            // A null Body or Payments list gives an empty list of stored rows.
            return new MovadianInsertModel
            {
                MovadianHeader = header,
                MovadianBodies = (invoice.Body ?? Enumerable.Empty<InvoiceBodyDto>()).Select(b => { var body = Copy<MovadianBody>(b); body.HeaderId = (int)key; return body; }).ToList(),
                MovadianPayments = (invoice.Payments ?? Enumerable.Empty<PaymentDto>()).Select(p => { var payment = Copy<MovadianPayment>(p); payment.HeaderId = (int)key; return payment; }).ToList()
            };
        }

        /// <summary>
        /// Copies the properties that carry the same name, whatever their case.
        /// </summary>
        static T Copy<T>(object source) where T : new()
        {
            var target = new T();
            // Only public properties are matched. The first source property whose name equals the
            // target's, ignoring case, supplies the value. That value is set unconverted, so both
            // types must agree or SetValue throws. Target properties with no match keep their
            // defaults.
            foreach (var property in typeof(T).GetProperties())
            {
                var from = source.GetType().GetProperties().FirstOrDefault(p => string.Equals(p.Name, property.Name, StringComparison.OrdinalIgnoreCase));
                if (from != null)
                    property.SetValue(target, from.GetValue(source));
            }
            return target;
        }
    }
}
