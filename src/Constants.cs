/*
 * Holds fixed names the application shares: the company value from the TaxCollectData library,
 * invoice status strings, stored procedure names and table names. Callers refer to these members
 * instead of repeating the literals, so one edit here changes every use.
 */
using TaxCollectData.Library;

namespace MoadianApplication
{
    public  class Constants
    {
        /// <summary>
        /// As a const, this enum value is copied into each referencing assembly at compile time, so
        /// changing it requires those assemblies to be rebuilt.
        /// </summary>
        public const ApplicationCompany Company = ApplicationCompany.Parsian;
        /// <summary>
        /// The status values are lowercase and the in-progress value uses a hyphen, so any
        /// comparison must match that exact spelling.
        /// </summary>
        public const string MovadianStatus_pending = "pending";
        public const string MovadianStatus_InProgress = "in-progress";
        public const string MovadianStatus_success = "success";
        public const string MovadianStatus_failed = "failed";

        public const string STP_Movadian_Settings = "STP_Movadian_Settings";
        public const string STP_Movadian_Invoices = "STP_Movadian_Invoices";
        /// <summary>
        /// The stored value is STP_Movadian_GetInvoice, not the member name, so searching for that
        /// procedure name leads here under a different identifier.
        /// </summary>
        public const string STP_Movadian_Invoice = "STP_Movadian_GetInvoice";
        public const string STP_Movadian_GetReturnSaleInvoice = "STP_Movadian_GetReturnSaleInvoice";
        public const string STP_Movadian_InvoiceItems = "STP_Movadian_InvoiceItems";
        public const string STP_Movadian_SaveLayout = "STP_Movadian_SaveLayout";
        public const string STP_Movadian_GetLayout = "STP_Movadian_GetLayout";
        public const string STP_Movadian_InvoiceHeader = "STP_Movadian_InvoiceHeader";
        public const string STP_Movadian_InvoicesForReturnSale = "STP_Movadian_InvoicesForReturnSale";
        public const string STP_Movadian_GetAllReturnSales = "STP_Movadian_GetAllReturnSales";
        public const string STP_Movadian_Sent_Invoices = "STP_Movadian_Sent_Invoices";
        public const string STP_Movadian_Set_ReturnSale = "STP_Movadian_Set_ReturnSale";

        /// <summary>
        /// Table names are static expression-bodied properties rather than const, so they cannot be
        /// used in attribute arguments or switch case labels.
        /// </summary>
        public static string TBL_MovadianHeaders => "TBL_MovadianHeaders";
        public static string TBL_MovadianBodies => "TBL_MovadianBodies";
        public static string TBL_MovadianPayments => "TBL_MovadianPayments";
        public static string TBL_MovadianReportLayout => "TBL_MovadianReportLayout";
        /// <summary>
        /// The singular member name maps to the plural table name TBL_MovadianReturnSales.
        /// </summary>
        public static string TBL_MovadianReturnSale => "TBL_MovadianReturnSales";

    }
}
