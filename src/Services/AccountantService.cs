/*
 * Reads invoices, return-sale invoices and invoice items from an accounting database through
 * stored procedures, and links a return sale to its reference invoice. Each method creates its own
 * AccountantContext, and no state is shared between calls. Single-object and list queries go
 * through Dapper on the context's connection. The three table-returning methods copy its
 * connection string into their own SqlConnection, set a 90-second command timeout, and fill a
 * DataSet.
 */
using Dapper;
using MoadianApplication.DataAccess;
using MoadianApplication.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace MoadianApplication.Services
{
    public class AccountantService : IAccountantService
    {
        public async Task<List<object>> GetInvoicesAsync()
        {
            AccountantContext context = new AccountantContext();
            // Rows come back as Dapper's dynamic row objects typed as object, so callers read
            // columns by name rather than through a model class.
            return (await context.GetConnection().QueryAsync<object>("STP_Movadian_Invoices", commandType: CommandType.StoredProcedure)).ToList();
        }

        public async Task<DataTable> GetInvoicesDataTableAsync()
        {
            // A separate SqlConnection is built from the context's connection string so that the
            // using declarations can dispose it when the method ends.
            AccountantContext context = new AccountantContext();
            using SqlConnection connection = new SqlConnection(context.GetConnection().ConnectionString);

            using SqlCommand command = new SqlCommand("STP_Movadian_Invoices", connection)
            {
                CommandType = CommandType.StoredProcedure,
                CommandTimeout = 90
            };

            // Only the open is awaited, because adapter.Fill below runs synchronously and leaves
            // the already opened connection open until disposal.
            await connection.OpenAsync();

            using SqlDataAdapter adapter = new SqlDataAdapter(command);
            DataSet ds = new DataSet();
            adapter.Fill(ds);

            // The first result set of the procedure is returned. If the procedure yields no result
            // set, the DataSet has no table and this indexing throws.
            return ds.Tables[0];
        }

        public async Task<Invoice> GetInvoiceAsync(int InvoiceId)
        {
            AccountantContext context = new AccountantContext();

            var param = new DynamicParameters();
            param.Add("InvoiceId", InvoiceId, DbType.Int32, ParameterDirection.Input);

            // The result is null when the procedure returns no rows, and only the first row is
            // mapped when it returns several.
            return await context.GetConnection().QueryFirstOrDefaultAsync<Invoice>("STP_Movadian_GetInvoice", param, commandType: CommandType.StoredProcedure);
        }

        public async Task<Invoice> GetReturnSaleInvoiceAsync(int InvoiceId)
        {
            AccountantContext context = new AccountantContext();

            var param = new DynamicParameters();
            param.Add("InvoiceId", InvoiceId, DbType.Int32, ParameterDirection.Input);

            // This has the same shape as GetInvoiceAsync but calls the return-sale procedure, and
            // it also yields null when no row matches.
            return await context.GetConnection().QueryFirstOrDefaultAsync<Invoice>("STP_Movadian_GetReturnSaleInvoice", param, commandType: CommandType.StoredProcedure);
        }

        public async Task<List<InvoiceItem>> GetInvoiceItemsAsync(int InvoiceId)
        {
            AccountantContext context = new AccountantContext();

            var param = new DynamicParameters();
            // The items procedure expects the parameter name FK_InvoiceId, not the InvoiceId used
            // by the single-invoice lookups.
            param.Add("FK_InvoiceId", InvoiceId, DbType.Int32, ParameterDirection.Input);

            return (await context.GetConnection().QueryAsync<InvoiceItem>("STP_Movadian_InvoiceItems", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        public async Task<DataTable> GetReturnSaleInvoicesAsync()
        {
            AccountantContext context = new AccountantContext();
            using SqlConnection connection = new SqlConnection(context.GetConnection().ConnectionString);

            using SqlCommand command = new SqlCommand("STP_Movadian_GetAllReturnSales", connection)
            {
                CommandType = CommandType.StoredProcedure,
                CommandTimeout = 90
            };

            await connection.OpenAsync();

            using SqlDataAdapter adapter = new SqlDataAdapter(command);
            DataSet ds = new DataSet();
            adapter.Fill(ds);

            return ds.Tables[0];
        }

        public async Task<DataTable> GetSentInvoicesAsync()
        {
            AccountantContext context = new AccountantContext();
            using SqlConnection connection = new SqlConnection(context.GetConnection().ConnectionString);

            using SqlCommand command = new SqlCommand("STP_Movadian_Sent_Invoices", connection)
            {
                CommandType = CommandType.StoredProcedure,
                CommandTimeout = 90
            };

            await connection.OpenAsync();

            using SqlDataAdapter adapter = new SqlDataAdapter(command);
            DataSet ds = new DataSet();
            adapter.Fill(ds);

            return ds.Tables[0];
        }

        public async Task SetReturnSaleReferenceAsync(int returnSaleId, int referenceInvoiceId)
        {
            AccountantContext context = new AccountantContext();

            var param = new DynamicParameters();
            // These names carry the @ prefix while the other methods omit it; Dapper's
            // DynamicParameters strips the prefix, so both forms bind the same way.
            param.Add("@ReturnSaleId", returnSaleId, DbType.Int32, ParameterDirection.Input);
            param.Add("@InvoiceId", referenceInvoiceId, DbType.Int32, ParameterDirection.Input);

            // No result set is read, and the affected-row count that ExecuteAsync returns is
            // discarded.
            await context.GetConnection().ExecuteAsync("STP_Movadian_Set_ReturnSale", param, commandType: CommandType.StoredProcedure);
        }
    }
}
