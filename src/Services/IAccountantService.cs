/*
 * Reads invoices, return-sale invoices and their items from the accounting database for listing
 * and sending, and links a return sale to the invoice it refers to.
 */
using MoadianApplication.Models;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace MoadianApplication.Services
{
    public interface IAccountantService
    {
        Task<DataTable> GetInvoicesDataTableAsync();
        Task<Invoice> GetInvoiceAsync(int InvoiceId);
        Task<Invoice> GetReturnSaleInvoiceAsync(int InvoiceId);
        Task<List<InvoiceItem>> GetInvoiceItemsAsync(int InvoiceId);
        Task<DataTable> GetReturnSaleInvoicesAsync();
        Task<DataTable> GetSentInvoicesAsync();
        Task SetReturnSaleReferenceAsync(int returnSaleId, int referenceInvoiceId);
    }
}
