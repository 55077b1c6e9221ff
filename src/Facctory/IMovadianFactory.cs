/*
 * Declares how an accounting invoice becomes the tax system's invoice, either original or
 * cancellation, and how that invoice becomes the rows stored for it; MovadianFactory implements
 * it.
 */
using MoadianApplication.Models;
using TaxCollectData.Library.Dto.Content;

namespace MoadianApplication.Facctory
{
    public interface IMovadianFactory
    {
        InvoiceDto PrepareInvoice(long key, string clientId, string economicCode, Invoice invoice);
        InvoiceDto PrepareCancelInvoice(long key, string clientId, string economicCode, Invoice invoice, MovadianHeader movadianHeader);
        InvoiceDto PrepareCancelInvoice(long key, string clientId, string economicCode, Invoice invoice, string taxId);
        MovadianInsertModel PrepareInsertModel(long key, int transactionId, InvoiceDto invoice);
    }
}
