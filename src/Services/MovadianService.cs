/*
 * Stores tax-invoice data in SQL Server through Dapper and talks to the tax service through the
 * shared TaxApiService singleton. Database helpers each create a fresh AccountantContext and run a
 * stored procedure or a SQL string against the constant table names. The tax-service calls use
 * state set by InitAsync. InitAsync reads the settings row, configures the singleton, and later
 * calls reuse it. InquiryByReferenceIdAsync runs initialisation, token and fiscal lookup in that
 * order before each inquiry. Inquiry results written to the statusModel column by
 * UpdateStatusAsync are read back as JSON by ExistSuccessfulTransactionAsync to decide whether a
 * transaction is already in flight or done.
 */
using Dapper;
using MoadianApplication.DataAccess;
using MoadianApplication.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto;
using TaxCollectData.Library.Dto.Transfer;
using TaxCollectData.Library.Enums;
using TaxCollectData.Library.Dto.Properties;
using System.Text.RegularExpressions;
using TaxCollectData.Library.Dto.Config;
using TaxCollectData.Library.Abstraction;

namespace MoadianApplication.Services
{
    public class MovadianService : IMovadianService
    {
        #region Report Layout
        /// <summary>
        /// Saves a user's layout by passing its id, name and binary stream to a stored procedure.
        /// Dapper's QueryAsync is used only to execute the procedure, and any rows it returns are
        /// discarded.
        /// </summary>
        public async Task SaveReportLayoutAsync(ReportLayout reportLayout)
        {
            var context = new AccountantContext();
            var parameters = new DynamicParameters();
            parameters.Add("UserId", reportLayout.UserId, dbType: DbType.Int32);
            parameters.Add("ReportName", reportLayout.ReportName, dbType: DbType.String);
            parameters.Add("ReportStream", reportLayout.ReportStream, dbType: DbType.Binary);
            await context.GetConnection()
                .QueryAsync("STP_Movadian_SaveLayout",
                    parameters, null, null, CommandType.StoredProcedure);
        }

        /// <summary>
        /// Looks a layout up by name and user, and returns null when the procedure yields no row.
        /// When it yields several rows, only the first is mapped.
        /// </summary>
        public async Task<ReportLayout> GetReportLayoutAsync(string ReportName, int UserId)
        {
            var context = new AccountantContext();
            var parameters = new DynamicParameters();
            parameters.Add("UserId", UserId, dbType: DbType.Int32);
            parameters.Add("ReportName", ReportName, dbType: DbType.String);


            return await context.GetConnection().
                QueryFirstOrDefaultAsync<ReportLayout>("STP_Movadian_GetLayout",
                    parameters, null, null,
                    CommandType.StoredProcedure);
        }

        #endregion

        #region general methods


        /// <summary>
        /// Reads the single settings row. QuerySingleOrDefault gives null when no row comes back
        /// and throws when more than one does. The three getters below each rerun this procedure
        /// rather than caching the result.
        /// </summary>
        public async Task<SettingsModel> GetMovadianSettingsAsync()
        {
            var context = new AccountantContext();
            return await context.GetConnection()
                .QuerySingleOrDefaultAsync<SettingsModel>(
                "STP_Movadian_Settings",
                    commandType: CommandType.StoredProcedure);
        }
        public async Task<string> GetBaseUrlAsync()
        {
            var settings = await GetMovadianSettingsAsync();
            return settings.BaseURL;
        }
        public async Task<string> GetClientIdAsync()
        {
            var settings = await GetMovadianSettingsAsync();
            return settings.ClientId;
        }
        public async Task<string> GetPrivateKeyAsync()
        {
            var settings = await GetMovadianSettingsAsync();
            return settings.PrivateKey;
        }

        /// <summary>
        /// Strips PEM armour lines, first with their trailing newline and then without, so a footer
        /// at the very end of the text is also removed. Example: "-----BEGIN PRIVATE
        /// KEY-----\nABC\n-----END PRIVATE KEY-----" becomes "ABC\n" after the first and fourth
        /// patterns. Newlines inside the body are left in place.
        /// </summary>
        static string ReadKey(string privateKey)
        {
            // Remove BEGIN and END lines
            privateKey = Regex.Replace(privateKey, @"-----BEGIN [^-]+-----\r?\n", "");
            privateKey = Regex.Replace(privateKey, @"-----END [^-]+-----\r?\n", "");
            privateKey = Regex.Replace(privateKey, @"-----BEGIN [^-]+-----", "");
            privateKey = Regex.Replace(privateKey, @"-----END [^-]+-----", "");

            return privateKey;
        }

        /// <summary>
        /// Configures the shared TaxApiService instance from the stored client id, key and base
        /// address, then asks the server for its information. GetTokenAsync and
        /// GetEconomicCodeInformationAsync act on whatever configuration the latest call here left
        /// on the singleton.
        /// </summary>
        public async Task<ServerInformationModel> InitAsync()
        {
            var settings = await GetMovadianSettingsAsync();
            TaxApiService.Instance.Init(
                 clientId: settings.ClientId,
                 signatoryConfig: new SignatoryConfig(ReadKey(settings.PrivateKey)),
                 properties: new NormalProperties(ClientType.InternetSales, ""),
                 baseAddress: settings.BaseURL);

            return await TaxApiService.Instance.TaxApis.GetServerInformationAsync();
        }
        /// <summary>
        /// Requests a token from the already-initialised singleton, and keeps none of it here. The
        /// returned model goes to the caller, and InquiryByReferenceIdAsync ignores it.
        /// </summary>
        public async Task<TokenModel> GetTokenAsync()
        {
            return await TaxApiService.Instance.TaxApis.RequestTokenAsync();
        }
        /// <summary>
        /// Fetches fiscal information for the stored client id, which costs another settings query
        /// before the tax-service call.
        /// </summary>
        public async Task<FiscalInformationModel> GetEconomicCodeInformationAsync()
        {
            var clientId = await GetClientIdAsync();
            return await TaxApiService.Instance.TaxApis
                .GetFiscalInformationAsync(clientId);
        }
        /// <summary>
        /// Each inquiry reinitialises the singleton and requests a token and fiscal data first, so
        /// it works without any earlier setup call. The results of those three calls are not used
        /// here.
        /// </summary>
        public async Task<InquiryResultModel> InquiryByReferenceIdAsync(string referenceNumber)
        {
            await InitAsync();
            await GetTokenAsync();
            await GetEconomicCodeInformationAsync();
            // The single reference number is wrapped in a list because the library call takes a
            // batch. The call runs synchronously inside this async method.
            var result = TaxApiService.Instance.TaxApis.InquiryByReferenceId(
                new List<string> { referenceNumber });
            // A null or empty result gives null to the caller. Otherwise only the first entry is
            // returned, even if the service sends back several.
            if (result == null || !result.Any())
            {
                return null;
            }
            return result.FirstOrDefault();

        }
        #endregion

        #region Tables
        /// <summary>
        /// Rows are mapped to object, so each element is a Dapper dynamic row whose columns follow
        /// whatever the procedure selects.
        /// </summary>
        public async Task<List<object>> GetInvoicesAsync()
        {
            var context = new AccountantContext();
            var query = await context
                .GetConnection()
                .QueryAsync<object>("STP_Movadian_Invoices",
                 commandType: CommandType.StoredProcedure);
            return query.ToList();
        }
        public async Task<List<object>> GetInvoiceItemsAsync(int InvoiceId)
        {
            var context = new AccountantContext();
            var parameters = new DynamicParameters();
            parameters.Add("InvoiceId", InvoiceId, dbType: DbType.Int32);
            var query = await context
                .GetConnection()
                .QueryAsync<object>("STP_Movadian_InvoiceItems", parameters,
                    null, null, CommandType.StoredProcedure);
            return query.ToList();
        }
        /// <summary>
        /// Checks only the headers table by name in information_schema, which covers every schema.
        /// A true result therefore says nothing about the bodies, payments or layout tables.
        /// </summary>
        public async Task<bool> ExistTablesAsync()
        {
            var context = new AccountantContext();
            var command = $@"select case when exists((select * from information_schema.tables where table_name = '{Constants.TBL_MovadianHeaders}')) then 1 else 0 end";
            return (await context.GetConnection().ExecuteScalarAsync<int>(command)) == 1;
        }
        /// <summary>
        /// Creates the four tables in sequence over separate commands with no transaction. CREATE
        /// TABLE fails on an existing name, so a rerun stops at the first statement, and a failure
        /// partway leaves the earlier tables in place.
        /// </summary>
        public async Task CreateTablesAsync()
        {
            var context = new AccountantContext();
            // Header Id is not an identity column, so inserts must supply it, for example from
            // GetLastKey.
            string command = $@"
CREATE TABLE [dbo].[{Constants.TBL_MovadianHeaders}](
	[Id] [int] NOT NULL,
	[transactionId] [int] NOT NULL,
	[status] [nvarchar](4000) NOT NULL,
	[responseModel] [nvarchar](4000) NOT NULL,
	[taxid] [nvarchar](22) NOT NULL,
	[indatim] [bigint] NULL,
	[Indati2m] [bigint] NULL,
	[inty] [int] NOT NULL,
	[inno] [nvarchar](10) NULL,
	[irtaxid] [nvarchar](22) NULL,
	[inp] [int] NOT NULL,
	[ins] [int] NOT NULL,
	[tins] [nvarchar](22) NOT NULL,
	[tob] [int] NULL,
	[bid] [nvarchar](12) NULL,
	[tinb] [nvarchar](22) NULL,
	[sbc] [nvarchar](10) NULL,
	[bpc] [nvarchar](10) NULL,
	[bbc] [nvarchar](10) NULL,
	[ft] [int] NULL,
	[bpn] [nvarchar](9) NULL,
	[scln] [nvarchar](14) NULL,
	[scc] [nvarchar](5) NULL,
	[cdcn] [nvarchar](14) NULL,
	[cdcd] [int] NULL,
	[crn] [nvarchar](12) NULL,
	[billid] [nvarchar](19) NULL,
	[tprdis] [numeric](18, 0) NULL,
	[tdis] [numeric](18, 0) NULL,
	[tadis] [numeric](18, 0) NULL,
	[tvam] [numeric](18, 0) NULL,
	[todam] [numeric](18, 0) NULL,
	[tbill] [numeric](18, 0) NULL,
	[tonw] [numeric](16, 8) NULL,
	[torv] [numeric](18, 0) NULL,
	[tocv] [numeric](18, 4) NULL,
	[setm] [int] NULL,
	[cap] [numeric](18, 0) NULL,
	[insp] [numeric](18, 0) NULL,
	[tvop] [numeric](18, 0) NULL,
	[tax17] [numeric](18, 0) NULL,
	[statusModel] [nvarchar](4000) NULL,
	[CanceledDate] [datetime] NULL,
 CONSTRAINT [PK_{Constants.TBL_MovadianHeaders}] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]
";
            await context.GetConnection().ExecuteAsync(command);
            // These defaults make statusModel and CanceledDate NULL when an insert omits them. The
            // insert in InsertAsync always names both columns, so there the model values are what
            // gets stored.
            command = $@"ALTER TABLE [dbo].[{Constants.TBL_MovadianHeaders}] ADD  DEFAULT (NULL) FOR [statusModel]";
            await context.GetConnection().ExecuteAsync(command);
            command = $@"ALTER TABLE [dbo].[{Constants.TBL_MovadianHeaders}] ADD  DEFAULT (NULL) FOR [CanceledDate]";
            await context.GetConnection().ExecuteAsync(command);
            // Body rows get identity ids and point at their header through HeaderId. No foreign
            // key is declared, so the link is kept only by the values callers supply.
            command = $@"CREATE TABLE [dbo].[{Constants.TBL_MovadianBodies}](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[HeaderId] [int] NOT NULL,
	[sstid] [nvarchar](13) NOT NULL,
	[sstt] [nvarchar](400) NULL,
	[am] [numeric](18, 8) NULL,
	[mu] [nvarchar](8) NULL,
	[nw] [numeric](18, 8) NULL,
	[fee] [numeric](18, 8) NULL,
	[cfee] [numeric](18, 4) NULL,
	[cut] [nvarchar](3) NULL,
	[exr] [numeric](18, 0) NULL,
	[ssrv] [numeric](18, 0) NULL,
	[sscv] [numeric](18, 4) NULL,
	[prdis] [numeric](18, 0) NULL,
	[dis] [numeric](18, 0) NULL,
	[adis] [numeric](18, 0) NULL,
	[vra] [numeric](5, 2) NULL,
	[vam] [numeric](18, 0) NULL,
	[odt] [nvarchar](255) NULL,
	[odr] [numeric](5, 2) NULL,
	[odam] [numeric](18, 0) NULL,
	[olt] [nvarchar](255) NULL,
	[olr] [numeric](5, 2) NULL,
	[olam] [numeric](18, 0) NULL,
	[consfee] [numeric](18, 0) NULL,
	[spro] [numeric](18, 0) NULL,
	[bros] [numeric](18, 0) NULL,
	[tcpbs] [numeric](18, 0) NULL,
	[cop] [numeric](18, 0) NULL,
	[vop] [numeric](18, 0) NULL,
	[bsrn] [nvarchar](12) NULL,
	[tsstam] [numeric](18, 0) NULL,
 CONSTRAINT [PK_{Constants.TBL_MovadianBodies}] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]";
            await context.GetConnection().ExecuteAsync(command);
            command = $@"CREATE TABLE [dbo].[{Constants.TBL_MovadianPayments}](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[HeaderId] [int] NOT NULL,
	[iinn] [nvarchar](9) NULL,
	[acn] [nvarchar](14) NULL,
	[trmn] [nvarchar](8) NULL,
	[pmt] [int] NULL,
	[trn] [nvarchar](14) NULL,
	[pcn] [nvarchar](16) NULL,
	[pid] [nvarchar](12) NULL,
	[pdt] [numeric](13, 0) NULL,
	[pv] [numeric](18, 0) NULL,
 CONSTRAINT [PK_{Constants.TBL_MovadianPayments}] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]";
            await context.GetConnection().ExecuteAsync(command);
            // Layout ids start at 10000 and this table has no primary key, so the same user and
            // report name can be stored more than once.
            command = $@"
                    CREATE TABLE [dbo].[{Constants.TBL_MovadianReportLayout}](
	                    [Id] [int] IDENTITY(10000,1) NOT NULL,
	                    [UserId] [int] NOT NULL,
	                    [ReportName] [nvarchar](256) NOT NULL,
	                    [ReportStream] [varbinary](max) NOT NULL
                    ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
                    ";
            await context.GetConnection().ExecuteAsync(command);


        } 
        #endregion
       
        #region API functions

        /// <summary>
        /// Returns true when any header sharing the given header's transactionId either has a blank
        /// status or holds an inquiry result whose status is pending, in-progress or success. A
        /// missing header, an empty match list or a database error gives false.
        /// </summary>
        public async Task<bool> ExistSuccessfulTransactionAsync(int id)
        {
            var context = new AccountantContext();
            // Declared outside the try so the list is still visible after the block.
            List<MovadianHeader> headers = null;

            try
            {
                var header = await GetMovadianHeaderAsync(id);
                if(header== null)
                { return false; }
                // Looks up by transactionId rather than Id, so every earlier attempt for the same
                // transaction is checked, including the given header itself.
                var query = $"SELECT * FROM {Constants.TBL_MovadianHeaders} WHERE transactionId ={header.transactionId}";
                headers = (await context.GetConnection()
                    .QueryAsync<MovadianHeader>(query)).ToList();
            }
            catch
            {
                return false;
            }

            if (headers == null || !headers.Any())
            {
                return false;
            }

            foreach (var header in headers)
            {
                // A blank status counts as a transaction still in flight, and it wins before any
                // statusModel is examined.
                if (string.IsNullOrWhiteSpace(header.status))
                {
                    return true;
                }

                // A header with no inquiry result (statusModel null or empty) has no inquiry
                // status to match, so the loop moves on to the next header.
                if (string.IsNullOrWhiteSpace(header.statusModel))
                    continue;
                // Deserialisation sits outside the try, so malformed JSON in statusModel throws to
                // the caller instead of producing false.
                var input = JsonConvert.DeserializeObject
                              <InquiryResultModel>(header.statusModel.Trim());
                // The comparison ignores case and surrounding spaces, so " Success " also matches.
                if (input.Status.ToLower().Trim() == "pending"
                    || input.Status.ToLower().Trim() == "in-progress" ||
                    input.Status.ToLower().Trim() == "success")
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
        #region Reports
        /// <summary>
        /// Runs the same procedure as GetAllRequestedAsync but fills a DataTable through its own
        /// SqlConnection built from the context's connection string. Only the first result set is
        /// returned.
        /// </summary>
        public async Task<DataTable> GetRequestDataTable()
        {
            var context = new AccountantContext();
            using SqlConnection con = new SqlConnection(context.GetConnection().ConnectionString);
            using SqlCommand cmd = new SqlCommand("STP_Movadian_InvoiceHeader", con);
            cmd.CommandType = CommandType.StoredProcedure;
            await con.OpenAsync();
            using SqlDataAdapter sda = new SqlDataAdapter(cmd);
            DataSet ds = new DataSet();
            // Fill runs synchronously, and only the connection open is awaited.
            sda.Fill(ds);
            return ds.Tables[0];

        } 

        public async Task<List<object>> GetAllRequestedAsync()
        {
            var context = new AccountantContext();
            return (await context
                .GetConnection()
                .QueryAsync<object>("STP_Movadian_InvoiceHeader",
                 commandType: CommandType.StoredProcedure)).ToList();

        }
        #endregion

        #region Actions


        /// <summary>
        /// Writes a status together with the serialised inquiry result.
        /// ExistSuccessfulTransactionAsync later reads statusModel back as JSON InquiryResultModel,
        /// so the model string is expected in that shape.
        /// </summary>
        public async Task UpdateStatusAsync(int headerId, string model, string status)
        {
            var context = new AccountantContext();
            var parameters = new DynamicParameters();
            parameters.Add("status", status, dbType: DbType.String);
            parameters.Add("statusModel", model, dbType: DbType.String);
            parameters.Add("Id", headerId, dbType: DbType.Int32);
            var query = $"UPDATE {Constants.TBL_MovadianHeaders} SET status =@status, statusModel=@statusModel WHERE Id=@Id";
            await context.GetConnection().ExecuteAsync(query, parameters);
        }
        /// <summary>
        /// Writes a status with the response model and leaves statusModel untouched, so a stored
        /// inquiry result survives this update.
        /// </summary>
        public async Task UpdateStatusAndResponseModelAsync(int headerId, string responseModel, string status)
        {
            var context = new AccountantContext();
            var parameters = new DynamicParameters();
            parameters.Add("status", status, dbType: DbType.String);
            parameters.Add("responseModel", responseModel, dbType: DbType.String);
            parameters.Add("Id", headerId, dbType: DbType.Int32);
            var query = $"UPDATE {Constants.TBL_MovadianHeaders} SET status =@status, responseModel=@responseModel WHERE Id=@Id";
            await context.GetConnection().ExecuteAsync(query, parameters);
        }

        /// <summary>
        /// Inserts one header, its bodies and its optional payments under a single transaction. The
        /// connection is opened explicitly because BeginTransaction needs an open connection, and
        /// the using disposes it at the end.
        /// </summary>
        public async Task InsertAsync(MovadianInsertModel model)
        {
            var context = new AccountantContext();
            using var connection = context.GetConnection();
            //اینگونه سعی میکنیم تا هدر و همچنین دیتیل های فاکتور در یک تراکنش در یک دیتابیس قرار بگیرند
            connection.Open();
            using (IDbTransaction transaction = connection.BeginTransaction())
            {
                try
                {
                    var query = $@"INSERT INTO {Constants.TBL_MovadianHeaders} 
                      (Id, transactionId, status, responseModel, taxid, indatim, Indati2m, inty, inno, 
                      irtaxid, inp, ins, tins, tob, bid, tinb, sbc, bpc, bbc, ft, bpn, scln, scc,
                      cdcn, cdcd, crn, billid, tprdis, tdis, tadis, tvam, todam, tbill, tonw, torv, 
                      tocv, setm, cap, insp, tvop, tax17, statusModel, CanceledDate)
                        VALUES    (@Id, @transactionId, @status, @responseModel, @taxid, @indatim, @Indati2m,
                        @inty, @inno, @irtaxid, @inp, @ins, @tins, @tob, @bid, @tinb, @sbc, @bpc, @bbc, 
                        @ft, @bpn, @scln, @scc, @cdcn, @cdcd, @crn, @billid, @tprdis, @tdis, @tadis, @tvam,
                        @todam, @tbill, @tonw, @torv, @tocv, @setm, @cap, @insp, @tvop, @tax17, @statusModel, @CanceledDate)";


                    // Dapper binds each @ name to the matching property of the header object, so a
                    // property renamed on MovadianHeader breaks this statement.
                    connection.Execute(query,
                        model.MovadianHeader, transaction);
                    // Bodies are not null-checked, so a null list throws here inside the try and
                    // rolls back the header. Each body's HeaderId is taken from the body itself
                    // and is not set here, so callers must make it match the header Id.
                    foreach (var body in model.MovadianBodies)
                    {
                        query = $@"INSERT INTO {Constants.TBL_MovadianBodies} 
                          (HeaderId, sstid, sstt, am, mu, nw, fee, cfee, cut, exr, ssrv,
                           sscv, prdis, dis, adis, vra, vam, odt, odr, odam, olt, olr, olam, 
                           consfee, spro, bros, tcpbs, cop, vop, bsrn, tsstam)
                           VALUES    (@HeaderId, @sstid, @sstt, @am, @mu, @nw, @fee, @cfee,
                            @cut, @exr, @ssrv, @sscv, @prdis, @dis, @adis, @vra, @vam, @odt,
                            @odr, @odam, @olt, @olr, @olam, @consfee, @spro, @bros, @tcpbs,
                            @cop, @vop, @bsrn, @tsstam)";


                        connection.Execute(query,
                            body, transaction);
                    }

                    // Payments are optional. A null or empty list just skips these inserts, and
                    // the header and bodies still commit.
                    if (model.MovadianPayments != null && model.MovadianPayments.Any())
                    {
                        foreach (var payment in model.MovadianPayments)
                        {
                            query = $@"INSERT INTO {Constants.TBL_MovadianPayments} 
                                      (HeaderId, iinn, acn, trmn, pmt, trn, pcn, pid, pdt, pv)
                                    VALUES    (@HeaderId, @iinn, @acn, @trmn, @pmt, @trn, @pcn, @pid, @pdt, @pv)";


                            connection.Execute(query,
                                payment, transaction);
                        }
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Any failure undoes every insert in this call. A new exception is thrown
                    // whose message carries the header's transactionId followed by the inner error
                    // message.
                    transaction.Rollback();
                    throw new Exception($"خطا در ثبت فاکتور شماره: {model.MovadianHeader.transactionId}" + "\n" + ex.Message);

                }
            }
        }


        #endregion

        #region Utilities

        /// <summary>
        /// Returns null when no header has this Id. TOP(1) keeps QuerySingleOrDefault from seeing
        /// more than one row.
        /// </summary>
        public async Task<MovadianHeader> GetMovadianHeaderAsync(int headerId)
        {
            var context = new AccountantContext();
            
            var query = $"SELECT TOP(1)* FROM {Constants.TBL_MovadianHeaders} WHERE Id={headerId}";
            return await context.GetConnection().QuerySingleOrDefaultAsync<MovadianHeader>(query);
        }
        /// <summary>
        /// Gives the next header Id to use. An empty table yields 10000, and otherwise the result
        /// is the highest Id plus one, so with 10457 as the highest Id it returns 10458. The value
        /// is read and incremented with no lock, so two callers running together can get the same
        /// key.
        /// </summary>
        public async Task<long> GetLastKey()
        {
            var context = new AccountantContext();
            var query = $"SELECT TOP(1) Id FROM {Constants.TBL_MovadianHeaders} ORDER BY Id DESC";
            var data = await context.GetConnection().QuerySingleOrDefaultAsync<int?>(query);
            if (data == null)
                return 10000L;
            return data.Value + 1;
        }
        #endregion
        /// <summary>
        /// Sets or clears the cancellation date of one header. Passing null stores NULL, and an Id
        /// that does not exist updates no rows without raising an error.
        /// </summary>
        public async Task SetCancelDateAsync(int headerId, DateTime? cancelDate)
        {
            var context = new AccountantContext();
            var parameters = new DynamicParameters();
            parameters.Add("Id", headerId, dbType: DbType.Int32);
            parameters.Add("CanceledDate", cancelDate, dbType: DbType.DateTime);
            var query = $@"UPDATE {Constants.TBL_MovadianHeaders} SET 
              CanceledDate = @CanceledDate WHERE Id=@Id";
            await context.GetConnection().ExecuteAsync(query, parameters);
        }
    }
}
