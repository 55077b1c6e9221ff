/*
 * Covers the local tax tables and the tax system session. Before sending, the send form calls
 * InitAsync, then GetTokenAsync, then GetEconomicCodeInformationAsync and GetClientIdAsync, and
 * treats a null from any of the first three as failure. For each invoice it then calls GetLastKey,
 * InsertAsync and, on success, UpdateStatusAndResponseModelAsync.
 */
using MoadianApplication.Models;
using System;
using System.Data;
using System.Threading.Tasks;
using TaxCollectData.Library.Dto.Content;

namespace MoadianApplication.Services
{
    public interface IMovadianService
    {
        Task SaveReportLayoutAsync(ReportLayout reportLayout);
        Task<ReportLayout> GetReportLayoutAsync(string ReportName, int UserId);
        Task<SettingsModel> GetMovadianSettingsAsync();
        Task<string> GetClientIdAsync();
        Task<ServerInformationModel> InitAsync();
        Task<TokenModel> GetTokenAsync();
        Task<FiscalInformationModel> GetEconomicCodeInformationAsync();
        Task<InquiryResultModel> InquiryByReferenceIdAsync(string referenceNumber);
        Task<bool> ExistTablesAsync();
        Task CreateTablesAsync();
        Task<DataTable> GetRequestDataTable();
        Task UpdateStatusAsync(int headerId, string model, string status);
        Task UpdateStatusAndResponseModelAsync(int headerId, string responseModel, string status);
        Task InsertAsync(MovadianInsertModel model);
        Task<MovadianHeader> GetMovadianHeaderAsync(int headerId);
        /// <summary>
        /// The send form uses the returned key both as the tax id serial and as the stored header
        /// Id.
        /// </summary>
        Task<long> GetLastKey();
        Task SetCancelDateAsync(int headerId, DateTime? cancelDate);
    }
}
