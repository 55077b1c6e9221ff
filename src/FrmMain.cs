/*
 * Shows accounting invoices in a DevExpress grid and lets the user send, cancel and check them
 * against a tax system through IMovadianService, IAccountantService and IMovadianFactory. The
 * constructor runs any pending .sql scripts from a Scripts folder. The Load handler makes sure the
 * tax tables exist, shows the developer-only ribbon group when the settings ask for it, fills the
 * grid and restores a saved grid layout. Each ribbon handler reads the checked grid rows, fetches
 * the header record named in the row's MovadianHeaderId cell, and uses its ins and status fields
 * to decide what to do with that row. The send, cancel and inquiry handlers end by reloading the
 * grid through RefreshDataAsync.
 */
using Dapper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MoadianApplication.DataAccess;
using MoadianApplication.Enums;
using MoadianApplication.Models;
using MoadianApplication.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using TaxCollectData.Library.Dto.Content;
using System.Net.NetworkInformation;
using MoadianApplication.Facctory;
using TaxCollectData.Library.Dto;
using TaxCollectData.Library.Dto.Transfer;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Utils;
using DevExpress.XtraVerticalGrid;

namespace MoadianApplication
{
    /// <summary>
    /// All services come in through the constructor and are kept in fields, so every dialog opened
    /// from this form shares the same service instances.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// LoadLayout and SaveLayout both use this key together with user id 0, so both work on the
        /// layout stored under that pair.
        /// </summary>
        const string REPORT_NAME = "movadian_show_invoices";
        private readonly IMovadianService _movadianService;
        IAccountantService _accountantService;
        IMovadianFactory _movadianFactory;
        IUpdateService _updateService;
        /// <summary>
        /// RunUpdates is called after InitializeComponent and runs synchronously inside the
        /// constructor, so an exception from a script escapes the constructor and the form is never
        /// created.
        /// </summary>
        public FrmMain(IMovadianService movadianService, IAccountantService accountantService, IMovadianFactory movadianFactory, IUpdateService updateService)
        {
            _movadianService = movadianService;
            _accountantService = accountantService;
            _movadianFactory = movadianFactory;
            _updateService = updateService;
            InitializeComponent();

            #region Updates
            RunUpdates();
            #endregion
        }

        /// <summary>
        /// Runs every *.sql file found in a Scripts folder under the current working directory,
        /// which is not necessarily the executable's folder. A missing folder means there is
        /// nothing to run.
        /// </summary>
        private void RunUpdates()
        {
            var filesPath = Environment.CurrentDirectory + "\\Scripts";
            if (!Directory.Exists(filesPath))
            {
                return;
            }
                

            DirectoryInfo directoryInfo = new DirectoryInfo(filesPath);
            FileInfo[] paths = directoryInfo.GetFiles("*.sql");

            foreach(var path in paths)
            {
                // Each script is read whole and passed to Dapper's Execute in one call on a new
                // AccountantContext connection.
                var script = File.ReadAllText(path.FullName);
                var context = new AccountantContext();
                context.GetConnection().Execute(script);
                // The rename comes after a successful Execute, so a script that throws keeps its
                // name and is picked up again on the next start. A file renamed to name.sql.old
                // ends in .old and no longer matches the *.sql filter.
                File.Move(path.FullName, path.FullName + ".old");
            }
                
        }

        /// <summary>
        /// A null result means no layout has been saved yet, and the grid keeps its designer
        /// layout. Errors are shown here and not rethrown, so the Load handler continues after a
        /// failed restore.
        /// </summary>
        private async Task LoadLayout()
        {
            try
            {
                var report = await _movadianService.GetReportLayoutAsync(REPORT_NAME, 0);
                if (report != null)
                    gridInvoices.MainView.RestoreLayoutFromStream(new MemoryStream(report.ReportStream));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Saves the main view's layout as bytes, with Id 0 and UserId 0. Because the view's
        /// OptionsLayout flags store all options, appearance and format rules, those are saved too.
        /// Errors reach the caller, btnSaveLayout_ItemClick, which shows them.
        /// </summary>
        private async Task SaveLayout()
        {
            MemoryStream rptStream = new MemoryStream();
            gridInvoices.MainView.SaveLayoutToStream(rptStream);
            ReportLayout layout = new ReportLayout
            {
                Id = 0,
                ReportName = REPORT_NAME,
                ReportStream = rptStream.ToArray(),
                UserId = 0
            };
            await _movadianService.SaveReportLayoutAsync(layout);
        }

        /// <summary>
        /// Replaces the grid's DataSource with freshly read invoices and hides the loading panel on
        /// both paths. If the read fails, the previous DataSource stays bound and only a message is
        /// shown.
        /// </summary>
        private async Task RefreshDataAsync()
        {
            var grid = gridInvoices.MainView as GridView;

            try
            {
                grid.ShowLoadingPanel();
                gridInvoices.DataSource = await _accountantService.GetInvoicesDataTableAsync();
                grid.HideLoadingPanel();
            }
            catch
            {
                grid.HideLoadingPanel();
                MessageBox.Show("خطا در دریافت فاکتورها لطفا دوباره امتحان فرمایید");
            }
        }

        private async void FrmMain_Load(object sender, System.EventArgs e)
        {
            // The tax system's tables are created on the first start, before anything reads them.
            if (!await _movadianService.ExistTablesAsync())
                await _movadianService.CreateTablesAsync();

            // The null-conditional makes missing settings count as false. The group then stays
            // hidden, because the designer sets it to Visible = false.
            if ((await _movadianService.GetMovadianSettingsAsync())?.DeveloperMode == true)
            {
                ribbonPageGroup_GenerateCancelRow.Visible = true;
            }
            
            // Data is bound before the saved layout is restored, so the restore runs against the
            // columns of the loaded table.
            await RefreshDataAsync();
            await LoadLayout();
        }

        /// <summary>
        /// Sends the checked invoices that have not yet been accepted. In order, it checks that a
        /// row is selected, that the network answers, and that the settings hold a base URL, client
        /// id and private key. It then sorts the rows and hands the sendable ids to
        /// FrmMovadianSend.
        /// </summary>
        private async void btnSendToMovadian_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var grid = gridInvoices.MainView as GridView;

            

            // The view uses CheckBoxRowSelect, so this counts the rows whose selector check box is
            // ticked.
            if (grid.SelectedRowsCount <= 0)
            {
                MessageBox.Show("لطفا یک ردیف را انتخاب فرمایید");
                return;
            }

            try
            {
                using Ping ping = new Ping();
                // Ping.Send is synchronous and blocks the UI thread until it gets a reply or times
                // out. An exception, such as a failed name lookup, is handled by the catch below
                // the same way as a failed reply.
                PingReply pingReply = ping.Send("www.google.com");
                if (pingReply.Status != IPStatus.Success)
                {
                    MessageBox.Show("لطفا اینترنت خود را بررسی فرمایید", "خطا");
                    return;
                }

            }
            catch
            {
                MessageBox.Show("لطفا اینترنت خود را بررسی فرمایید", "خطا");
                return;
            }

            SettingsModel movadianSettingsModel = null;
            try
            {
                movadianSettingsModel = await _movadianService.GetMovadianSettingsAsync();
                // A null result is turned into an exception, so missing settings and a failed read
                // end at the same message.
                if (movadianSettingsModel == null)
                    throw new Exception();
            }
            catch
            {
                MessageBox.Show("لطفا تنظیمات سامانه مودیان را وارد فرمایید", "خطا");
                return;
            }

            

            if (string.IsNullOrWhiteSpace(movadianSettingsModel.BaseURL))
            {
                MessageBox.Show("لطفا از طریق تنظیمات سامانه مودیان، آدرس پایه سامانه را تنظیم فرمایید", "خطا");
                return;
            }

            if (string.IsNullOrWhiteSpace(movadianSettingsModel.ClientId))
            {
                MessageBox.Show("لطفا از طریق تنظیمات سامانه مودیان، شناسه یکتا را تنظیم فرمایید", "خطا");
                return;
            }

            if (string.IsNullOrWhiteSpace(movadianSettingsModel.PrivateKey))
            {
                MessageBox.Show("لطفا از طریق تنظیمات سامانه مودیان، کلید خصوصی را تنظیم فرمایید", "خطا");
                return;
            }

            

            var existIds = new List<int>();
            var InvoiceIds = new List<int>();
            // A row with a blank MovadianHeaderId has never been sent and is sendable. Otherwise
            // the header decides: it is sendable if its status is blank, if ins is Inquiry with
            // status success, or if ins is Sent with status failed. For example, ins = Sent with
            // status "Failed " trims and lowercases to "failed", so the row is sendable.
            foreach (var sr in grid.GetSelectedRows())
            {
                // This unboxing cast needs the InvoiceId cell to hold an int.
                var id = (int)grid.GetRowCellValue(sr, "InvoiceId");
                // A database NULL in a bound DataTable arrives as DBNull, whose ToString is empty,
                // so such a row counts as never sent.
                var headerIdText = grid.GetRowCellValue(sr, "MovadianHeaderId").ToString().Trim();

                if (string.IsNullOrWhiteSpace(headerIdText))
                    InvoiceIds.Add(id);
                else
                {
                    int headerId = Convert.ToInt32(headerIdText);
                    var movadianHeader = await _movadianService.GetMovadianHeaderAsync(headerId);
                    // && binds tighter than ||, so each Inquiry or Sent status pair is tested as
                    // one unit.
                    if(string.IsNullOrWhiteSpace(movadianHeader.status) ||
                        (movadianHeader.ins == (int)Status.Inquiry && movadianHeader.status.Trim().ToLower() == "success" ||
                        movadianHeader.ins == (int)Status.Sent && movadianHeader.status.Trim().ToLower() == "failed"))
                    {
                        InvoiceIds.Add(id);
                    }
                    else
                        existIds.Add(id);
                }
            }

            // One already-sent row blocks the whole batch, and nothing is sent. For example,
            // existIds 12 and 15 first build "12, 15, ", and the Substring removes the trailing
            // comma and space to give "12, 15".
            if (existIds.Any())
            {
                string ids = string.Empty;
                
                foreach(var i in existIds)
                {
                    ids = ids + i + ", ";
                }

                ids = ids.Substring(0, ids.Length - 2);

                MessageBox.Show("سریال های " + ids + " قبلا ارسال شده است ");
                return;
            }

            // The send dialog gets only the sendable ids and the subject InvoiceSubjects.اصلی. It
            // runs modally, and the grid is reloaded after it closes whatever the outcome.
            using var frmSend = new FrmMovadianSend(InvoiceIds, _movadianService, _accountantService, _movadianFactory, InvoiceSubjects.اصلی);
            frmSend.ShowDialog();

            await RefreshDataAsync();
        }

        private async void btnSaveLayout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                await SaveLayout();
                MessageBox.Show("ذخیره قالب با موفقیت انجام شد");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the name of the PersonType enum member instead of the stored number in the
        /// persontype column. The column name is matched after trimming and lowercasing.
        /// </summary>
        private void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            try
            {
                // Skips the lookup while the view has no rows, and for rows that are not bound to
                // a data source row.
                if (gridInvoices.MainView.RowCount <= 0 || e.ListSourceRowIndex < 0)
                    return;

                if (e.Column.FieldName.Trim().ToLower() == "persontype")
                {
                    e.DisplayText = Enum.GetName(typeof(PersonType), Convert.ToInt32(e.Value));
                    return;
                }
            }
            catch
            {

            }
        }

        private async void btnRefreshData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await RefreshDataAsync();
        }

        /// <summary>
        /// Opens the separate inquiry dialog with the shared services. The grid is not reloaded
        /// afterwards.
        /// </summary>
        private void btnInquiry_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using var frmInquiry = new FrmMovadianInquiry(_movadianService, _accountantService, _movadianFactory);
            frmInquiry.ShowDialog();
        }

        /// <summary>
        /// The properties dialog gets the live grid control, so its changes apply directly to this
        /// form's grid.
        /// </summary>
        private void btnPropertyChanger_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using var frm = new FrmGridControlProperties(gridInvoices);
            frm.ShowDialog();
        }

        /// <summary>
        /// Sends cancel invoices for checked rows that have a header and whose header has ins
        /// Inquiry with status failed, or ins Sent with status success. Other rows are skipped with
        /// no message. The server steps must run in order: InitAsync, then GetTokenAsync, then
        /// GetEconomicCodeInformationAsync, which supplies the economic code. Each step hides the
        /// loading panel and returns if it fails.
        /// </summary>
        private async void btnCancelinvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var grid = gridInvoices.MainView as GridView;
            try
            {
                if (grid.SelectedRowsCount <= 0)
                {
                    MessageBox.Show("لطفا یک ردیف را انتخاب فرمایید");
                    return;
                }

                grid.ShowLoadingPanel();

                //اتصال به سرور
                try
                {
                    var serverInfo = await _movadianService.InitAsync();
                    if (serverInfo is null)
                    {
                        MessageBox.Show("اتصال با سرور برقرار نشد");
                        grid.HideLoadingPanel();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("خطا در اتصال سرور: " + ex.Message);
                    grid.HideLoadingPanel();
                    return;
                }

                try
                {
                    var token = await _movadianService.GetTokenAsync();
                    if (token is null)
                    {
                        MessageBox.Show("توکن دریافت نشد لطفا اطلاعات خود را(در کارپوشه) بررسی فرمایید");
                        grid.HideLoadingPanel();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("خطا در دریافت توکن: " + ex.Message);
                    grid.HideLoadingPanel();
                    return;
                }

                //اطلاعات حافظه مالی
                FiscalInformationModel fiscalInformation = null;
                try
                {
                    fiscalInformation = await _movadianService.GetEconomicCodeInformationAsync();
                    if (fiscalInformation is null)
                    {
                        MessageBox.Show("توکن دریافت نشد لطفا اطلاعات خود را(در کارپوشه) بررسی فرمایید");
                        grid.HideLoadingPanel();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("خطا در دریافت اطلاعات حافظه: " + ex.Message);
                    grid.HideLoadingPanel();
                    return;
                }

                var economicCode = fiscalInformation.EconomicCode;

                var msg = string.Empty;
                foreach (var sr in grid.GetSelectedRows())
                {
                    var headerIdText = grid.GetRowCellValue(sr, "MovadianHeaderId").ToString().Trim();

                    if (!string.IsNullOrWhiteSpace(headerIdText))
                    {
                        int headerId = Convert.ToInt32(headerIdText);
                        var movadianHeader = await _movadianService.GetMovadianHeaderAsync(headerId);

                        // This condition sits outside the per-row try. An exception here, such as
                        // Trim on a null status, reaches the outer catch and stops the loop for
                        // the remaining rows.
                        if ((movadianHeader.ins == (int)Status.Inquiry && movadianHeader.status.Trim().ToLower() == "failed") ||
                            (movadianHeader.ins == (int)Status.Sent && movadianHeader.status.Trim().ToLower() == "success")

                            )
                        {
                            try
                            {
                                //فاکتوری که قرار است ابطال شود 
                                var transaction = await _accountantService.GetInvoiceAsync(movadianHeader.transactionId);

                                // The same key names the record inserted below and is later passed
                                // to UpdateStatusAndResponseModelAsync, which ties the send result
                                // to that record.
                                var key = await _movadianService.GetLastKey();

                                var clientId = await _movadianService.GetClientIdAsync();

                                var invoice = _movadianFactory.PrepareCancelInvoice(key, clientId.Trim(), economicCode.Trim(), transaction, movadianHeader);

                                // The cancel record is stored before the send, so it exists even
                                // when the send fails.
                                await _movadianService.InsertAsync(_movadianFactory.PrepareInsertModel(key, Convert.ToInt32(transaction.InvoiceId), invoice));

                                // TaxApiService.Instance is a shared singleton, and SendInvoices
                                // is called synchronously with a one-item list.
                                var response = TaxApiService.Instance.TaxApis.SendInvoices(new List<InvoiceDto> { invoice });

                                // Only a non-null response with Status 200 counts as success. The
                                // new record is then marked "sent", and the cancel date goes on
                                // the original header (headerId), not on the new record.
                                if (response != null && response.Status == 200)
                                {
                                    await _movadianService.UpdateStatusAndResponseModelAsync((int)key, JsonConvert.SerializeObject(response.Body), "sent");
                                    await _movadianService.SetCancelDateAsync(headerId, DateTime.Now);
                                    continue;
                                }

                                // Failed rows each add one line naming the transaction id. The
                                // summary below shows these lines together.
                                msg = msg + $"خط در ابطال فاکتور با سریال {movadianHeader.transactionId}" + "\n";
                            }
                            catch
                            {
                                msg = msg + $"خط در ابطال فاکتور با سریال {movadianHeader.transactionId}" + "\n";
                            }
                        }
                    }
                }

                // Skipped rows add no line, so the success message also appears when no selected
                // row qualified for cancellation.
                if (!string.IsNullOrWhiteSpace(msg))
                    MessageBox.Show(msg);
                else
                    MessageBox.Show("تمام فاکتور ها جهت ابطال به سامانه ارسال شدند. جهت استعلام چند دقیقه دیگر اقدام فرمایید");

                // The panel is hidden before RefreshDataAsync, which shows and hides its own
                // panel.
                grid.HideLoadingPanel();

                await RefreshDataAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                grid.HideLoadingPanel();
                return;
            }
        }

        /// <summary>
        /// Updates the stored status of each checked row that has a header, by asking the tax
        /// system about the reference number saved when the row was sent. The loading panel is
        /// shown before the network check, so every early exit hides it again.
        /// </summary>
        private async void btnInquery_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var grid = gridInvoices.MainView as GridView;

            if (grid.SelectedRowsCount <= 0)
            {
                MessageBox.Show("لطفا یک ردیف را انتخاب فرمایید");
                return;
            }

            grid.ShowLoadingPanel();

            try
            {
                using Ping ping = new Ping();
                PingReply pingReply = ping.Send("www.google.com");
                if (pingReply.Status != IPStatus.Success)
                {
                    MessageBox.Show("لطفا اینترنت خود را بررسی فرمایید", "خطا");
                    grid.HideLoadingPanel();
                    return;
                }
            }
            catch
            {
                MessageBox.Show("لطفا اینترنت خود را بررسی فرمایید", "خطا");
                grid.HideLoadingPanel();
                return;
            }



            try
            {
                foreach (var sr in grid.GetSelectedRows())
                {
                    var headerIdText = grid.GetRowCellValue(sr, "MovadianHeaderId").ToString().Trim();

                    if (!string.IsNullOrWhiteSpace(headerIdText))
                    {
                        int headerId = Convert.ToInt32(headerIdText);

                        var movadianHeader = await _movadianService.GetMovadianHeaderAsync(headerId);

                        // responseModel holds the JSON of the send response body. A null value
                        // would make Trim throw into the outer catch.
                        var responseModel = movadianHeader.responseModel.Trim();

                        if (!string.IsNullOrWhiteSpace(responseModel))
                        {
                            // Only the first Result entry is used. An empty Result makes [0]
                            // throw, and the outer catch then stops the loop and skips the grid
                            // reload, although rows updated before that stay updated.
                            var packetReferenceNumber = JsonConvert.DeserializeObject<AsyncResponseModel>(responseModel).Result.ToList()[0].ReferenceNumber;

                            var inq = await _movadianService.InquiryByReferenceIdAsync(packetReferenceNumber);

                            if (inq != null)
                            {
                                // Data is parsed back from its string form so it is stored as
                                // nested JSON and not as an escaped string. A null Data is stored
                                // as an empty string.
                                var responsemodel = new
                                {
                                    inq.Uid,
                                    inq.ReferenceNumber,
                                    inq.Status,
                                    Data = inq.Data == null ? "" : JsonConvert.DeserializeObject(inq.Data.ToString()),
                                    inq.FiscalId,
                                    inq.PacketType
                                };

                                // The status is saved trimmed and lowercased, which is the form
                                // the send and cancel handlers compare against.
                                await _movadianService.UpdateStatusAsync(headerId, JsonConvert.SerializeObject(responsemodel), inq.Status.Trim().ToLower());

                            }
                        }
                        else
                        {
                            // A header with no stored response is marked failed with an empty
                            // response. The send handler treats a Sent row in that state as
                            // sendable again.
                            await _movadianService.UpdateStatusAsync(headerId, "", "failed");
                        }
                    }
                }

                await RefreshDataAsync();
                grid.HideLoadingPanel();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                grid.HideLoadingPanel();
                return;
            }
        }

        /// <summary>
        /// Developer-only action, shown only when DeveloperMode is set. It builds a cancel invoice
        /// for exactly one checked row, using a tax id typed into FrmGetTaxId, so the row needs no
        /// header. Closing the dialog with a blank tax id cancels the action before any network
        /// call.
        /// </summary>
        private async void btnGenerateCencelRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var grid = gridInvoices.MainView as GridView;

            if (grid.SelectedRowsCount <= 0)
            {
                MessageBox.Show("لطفا یک ردیف را انتخاب فرمایید");
                return;
            }

            if (grid.SelectedRowsCount > 1)
            {
                MessageBox.Show("بیشتر از یک ردیف انتخاب شده است");
                return;
            }

            using var frm = new FrmGetTaxId();
            frm.ShowDialog();
            if (string.IsNullOrWhiteSpace(frm.TaxId))
            {
                return;
            }

            grid.ShowLoadingPanel();


            //اتصال به سرور
            try
            {
                // The server steps follow the same order as in btnCancelinvoice_ItemClick, and
                // each failure hides the panel and returns.
                var serverInfo = await _movadianService.InitAsync();
                if (serverInfo is null)
                {
                    MessageBox.Show("اتصال با سرور برقرار نشد");
                    grid.HideLoadingPanel();
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطا در اتصال سرور: " + ex.Message);
                grid.HideLoadingPanel();
                return;
            }

            try
            {
                var token = await _movadianService.GetTokenAsync();
                if (token is null)
                {
                    MessageBox.Show("توکن دریافت نشد لطفا اطلاعات خود را(در کارپوشه) بررسی فرمایید");
                    grid.HideLoadingPanel();
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطا در دریافت توکن: " + ex.Message);
                grid.HideLoadingPanel();
                return;
            }

            //اطلاعات حافظه مالی
            FiscalInformationModel fiscalInformation = null;
            try
            {
                fiscalInformation = await _movadianService.GetEconomicCodeInformationAsync();
                if (fiscalInformation is null)
                {
                    MessageBox.Show("توکن دریافت نشد لطفا اطلاعات خود را(در کارپوشه) بررسی فرمایید");
                    grid.HideLoadingPanel();
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطا در دریافت اطلاعات حافظه: " + ex.Message);
                grid.HideLoadingPanel();
                return;
            }

            var economicCode = fiscalInformation.EconomicCode;

            var msg = string.Empty;
            foreach (var sr in grid.GetSelectedRows())
            {
                // Declared outside the try so the catch message can name the invoice. It stays
                // empty if reading the cell failed.
                var invoiceId = "";
                try
                {

                    invoiceId = grid.GetRowCellValue(sr, "InvoiceId").ToString().Trim();

                    var transaction = await _accountantService.GetInvoiceAsync(Convert.ToInt32(invoiceId));

                    var key = await _movadianService.GetLastKey();

                    var clientId = await _movadianService.GetClientIdAsync();

                    // This overload takes the typed tax id instead of a header record. After a
                    // successful send no cancel date is set, because there is no original header
                    // here.
                    var invoice = _movadianFactory.PrepareCancelInvoice(key, clientId.Trim(), economicCode.Trim(), transaction, frm.TaxId);


                    await _movadianService.InsertAsync(_movadianFactory.PrepareInsertModel(key, Convert.ToInt32(transaction.InvoiceId), invoice));


                    var response = TaxApiService.Instance.TaxApis.SendInvoices(new List<InvoiceDto> { invoice });



                    if (response != null && response.Status == 200)
                    {
                        // On a 200 response only the new record is marked "sent". Other outcomes
                        // add a line to msg.
                        await _movadianService.UpdateStatusAndResponseModelAsync((int)key, JsonConvert.SerializeObject(response.Body), "sent");
                        continue;
                    }

                    msg = msg + $"خط در ابطال فاکتور با سریال {invoiceId}" + "\n";

                }
                catch
                {
                    msg = msg + $"خط در ابطال فاکتور با سریال {invoiceId}" + "\n";
                }
            }
            if (!string.IsNullOrWhiteSpace(msg))
                MessageBox.Show(msg);
            else
                MessageBox.Show("تمام فاکتور ها جهت ابطال به سامانه ارسال شدند. جهت استعلام چند دقیقه دیگر اقدام فرمایید");

            grid.HideLoadingPanel();

            await RefreshDataAsync();
        }

        /// <summary>
        /// Opens the return-sale dialog with the shared services. The grid is not reloaded
        /// afterwards.
        /// </summary>
        private void btnSetReturnSale_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using var frm = new FrmReturnSale(_movadianService, _accountantService, _movadianFactory);
            frm.ShowDialog();
        }

        /// <summary>
        /// InitializeComponent never assigns components, so here it stays null and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup. Button texts and images come from the form's resources, and
        /// each button's ItemClick is wired to its handler. The grid view is read-only with
        /// check-box multi-select, which is what the handlers read through GetSelectedRows. Its
        /// OptionsLayout flags make SaveLayout capture column options, appearance and format rules.
        /// The cancel-row group starts hidden and is only made visible in the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnSendToMovadian = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveLayout = new DevExpress.XtraBars.BarButtonItem();
            this.btnRefreshData = new DevExpress.XtraBars.BarButtonItem();
            this.btnInquiry = new DevExpress.XtraBars.BarButtonItem();
            this.btnPropertyChanger = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancelinvoice = new DevExpress.XtraBars.BarButtonItem();
            this.btnInquery = new DevExpress.XtraBars.BarButtonItem();
            this.btnGenerateCencelRow = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetReturnSale = new DevExpress.XtraBars.BarButtonItem();
            this.page_Movadian = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_GenerateCancelRow = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridInvoices = new DevExpress.XtraGrid.GridControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInvoices)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.EmptyAreaImageOptions.ImagePadding = new System.Windows.Forms.Padding(52, 57, 52, 57);
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.ribbonControl1.SearchEditItem,
            this.btnSendToMovadian,
            this.btnSaveLayout,
            this.btnRefreshData,
            this.btnInquiry,
            this.btnPropertyChanger,
            this.btnCancelinvoice,
            this.btnInquery,
            this.btnGenerateCencelRow,
            this.btnSetReturnSale});
            this.ribbonControl1.ItemsVertAlign = DevExpress.Utils.VertAlignment.Center;
            this.ribbonControl1.MaxItemId = 10;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.OptionsMenuMinWidth = 572;
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.page_Movadian});
            // 
            // btnSendToMovadian
            // 
            this.btnSendToMovadian.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.btnSendToMovadian, "btnSendToMovadian");
            this.btnSendToMovadian.Id = 1;
            this.btnSendToMovadian.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSendToMovadian.ImageOptions.SvgImage")));
            this.btnSendToMovadian.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("btnSendToMovadian.ItemAppearance.Disabled.Font")));
            this.btnSendToMovadian.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnSendToMovadian.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("btnSendToMovadian.ItemAppearance.Hovered.Font")));
            this.btnSendToMovadian.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnSendToMovadian.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("btnSendToMovadian.ItemAppearance.Normal.Font")));
            this.btnSendToMovadian.ItemAppearance.Normal.Options.UseFont = true;
            this.btnSendToMovadian.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("btnSendToMovadian.ItemAppearance.Pressed.Font")));
            this.btnSendToMovadian.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnSendToMovadian.Name = "btnSendToMovadian";
            this.btnSendToMovadian.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSendToMovadian_ItemClick);
            // 
            // btnSaveLayout
            // 
            resources.ApplyResources(this.btnSaveLayout, "btnSaveLayout");
            this.btnSaveLayout.Id = 2;
            this.btnSaveLayout.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSaveLayout.ImageOptions.SvgImage")));
            this.btnSaveLayout.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("btnSaveLayout.ItemAppearance.Disabled.Font")));
            this.btnSaveLayout.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnSaveLayout.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("btnSaveLayout.ItemAppearance.Hovered.Font")));
            this.btnSaveLayout.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnSaveLayout.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("btnSaveLayout.ItemAppearance.Normal.Font")));
            this.btnSaveLayout.ItemAppearance.Normal.Options.UseFont = true;
            this.btnSaveLayout.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("btnSaveLayout.ItemAppearance.Pressed.Font")));
            this.btnSaveLayout.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnSaveLayout.Name = "btnSaveLayout";
            this.btnSaveLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveLayout_ItemClick);
            // 
            // btnRefreshData
            // 
            resources.ApplyResources(this.btnRefreshData, "btnRefreshData");
            this.btnRefreshData.Id = 3;
            this.btnRefreshData.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRefreshData.ImageOptions.SvgImage")));
            this.btnRefreshData.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("btnRefreshData.ItemAppearance.Disabled.Font")));
            this.btnRefreshData.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnRefreshData.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("btnRefreshData.ItemAppearance.Hovered.Font")));
            this.btnRefreshData.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnRefreshData.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("btnRefreshData.ItemAppearance.Normal.Font")));
            this.btnRefreshData.ItemAppearance.Normal.Options.UseFont = true;
            this.btnRefreshData.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("btnRefreshData.ItemAppearance.Pressed.Font")));
            this.btnRefreshData.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnRefreshData.Name = "btnRefreshData";
            this.btnRefreshData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefreshData_ItemClick);
            // 
            // btnInquiry
            // 
            resources.ApplyResources(this.btnInquiry, "btnInquiry");
            this.btnInquiry.Id = 4;
            this.btnInquiry.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnInquiry.ImageOptions.SvgImage")));
            this.btnInquiry.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("btnInquiry.ItemAppearance.Disabled.Font")));
            this.btnInquiry.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnInquiry.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("btnInquiry.ItemAppearance.Hovered.Font")));
            this.btnInquiry.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnInquiry.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("btnInquiry.ItemAppearance.Normal.Font")));
            this.btnInquiry.ItemAppearance.Normal.Options.UseFont = true;
            this.btnInquiry.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("btnInquiry.ItemAppearance.Pressed.Font")));
            this.btnInquiry.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnInquiry.Name = "btnInquiry";
            this.btnInquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInquiry_ItemClick);
            // 
            // btnPropertyChanger
            // 
            resources.ApplyResources(this.btnPropertyChanger, "btnPropertyChanger");
            this.btnPropertyChanger.Id = 5;
            this.btnPropertyChanger.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnPropertyChanger.ImageOptions.SvgImage")));
            this.btnPropertyChanger.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("btnPropertyChanger.ItemAppearance.Disabled.Font")));
            this.btnPropertyChanger.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnPropertyChanger.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("btnPropertyChanger.ItemAppearance.Hovered.Font")));
            this.btnPropertyChanger.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnPropertyChanger.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("btnPropertyChanger.ItemAppearance.Normal.Font")));
            this.btnPropertyChanger.ItemAppearance.Normal.Options.UseFont = true;
            this.btnPropertyChanger.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("btnPropertyChanger.ItemAppearance.Pressed.Font")));
            this.btnPropertyChanger.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnPropertyChanger.Name = "btnPropertyChanger";
            this.btnPropertyChanger.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPropertyChanger_ItemClick);
            // 
            // btnCancelinvoice
            // 
            resources.ApplyResources(this.btnCancelinvoice, "btnCancelinvoice");
            this.btnCancelinvoice.Id = 6;
            this.btnCancelinvoice.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCancelinvoice.ImageOptions.SvgImage")));
            this.btnCancelinvoice.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("btnCancelinvoice.ItemAppearance.Disabled.Font")));
            this.btnCancelinvoice.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnCancelinvoice.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("btnCancelinvoice.ItemAppearance.Hovered.Font")));
            this.btnCancelinvoice.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnCancelinvoice.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("btnCancelinvoice.ItemAppearance.Normal.Font")));
            this.btnCancelinvoice.ItemAppearance.Normal.Options.UseFont = true;
            this.btnCancelinvoice.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("btnCancelinvoice.ItemAppearance.Pressed.Font")));
            this.btnCancelinvoice.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnCancelinvoice.Name = "btnCancelinvoice";
            this.btnCancelinvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancelinvoice_ItemClick);
            // 
            // btnInquery
            // 
            resources.ApplyResources(this.btnInquery, "btnInquery");
            this.btnInquery.Id = 7;
            this.btnInquery.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnInquery.ImageOptions.SvgImage")));
            this.btnInquery.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("btnInquery.ItemAppearance.Disabled.Font")));
            this.btnInquery.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnInquery.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("btnInquery.ItemAppearance.Hovered.Font")));
            this.btnInquery.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnInquery.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("btnInquery.ItemAppearance.Normal.Font")));
            this.btnInquery.ItemAppearance.Normal.Options.UseFont = true;
            this.btnInquery.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("btnInquery.ItemAppearance.Pressed.Font")));
            this.btnInquery.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnInquery.Name = "btnInquery";
            this.btnInquery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInquery_ItemClick);
            // 
            // btnGenerateCencelRow
            // 
            resources.ApplyResources(this.btnGenerateCencelRow, "btnGenerateCencelRow");
            this.btnGenerateCencelRow.Id = 8;
            this.btnGenerateCencelRow.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnGenerateCencelRow.ImageOptions.SvgImage")));
            this.btnGenerateCencelRow.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("btnGenerateCencelRow.ItemAppearance.Disabled.Font")));
            this.btnGenerateCencelRow.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnGenerateCencelRow.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("btnGenerateCencelRow.ItemAppearance.Hovered.Font")));
            this.btnGenerateCencelRow.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnGenerateCencelRow.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("btnGenerateCencelRow.ItemAppearance.Normal.Font")));
            this.btnGenerateCencelRow.ItemAppearance.Normal.Options.UseFont = true;
            this.btnGenerateCencelRow.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("btnGenerateCencelRow.ItemAppearance.Pressed.Font")));
            this.btnGenerateCencelRow.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnGenerateCencelRow.Name = "btnGenerateCencelRow";
            this.btnGenerateCencelRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGenerateCencelRow_ItemClick);
            // 
            // btnSetReturnSale
            // 
            resources.ApplyResources(this.btnSetReturnSale, "btnSetReturnSale");
            this.btnSetReturnSale.Id = 9;
            this.btnSetReturnSale.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSetReturnSale.ImageOptions.SvgImage")));
            this.btnSetReturnSale.Name = "btnSetReturnSale";
            this.btnSetReturnSale.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetReturnSale_ItemClick);
            // 
            // page_Movadian
            // 
            this.page_Movadian.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4,
            this.ribbonPageGroup_GenerateCancelRow,
            this.ribbonPageGroup2,
            this.ribbonPageGroup6,
            this.ribbonPageGroup5,
            this.ribbonPageGroup7,
            this.ribbonPageGroup8});
            this.page_Movadian.Name = "page_Movadian";
            resources.ApplyResources(this.page_Movadian, "page_Movadian");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("ribbonPageGroup1.ImageOptions.SvgImage")));
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRefreshData);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ribbonPageGroup3.ImageOptions.Image")));
            this.ribbonPageGroup3.ItemLinks.Add(this.btnSendToMovadian);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.btnInquery);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            // 
            // ribbonPageGroup_GenerateCancelRow
            // 
            this.ribbonPageGroup_GenerateCancelRow.ItemLinks.Add(this.btnGenerateCencelRow);
            this.ribbonPageGroup_GenerateCancelRow.Name = "ribbonPageGroup_GenerateCancelRow";
            this.ribbonPageGroup_GenerateCancelRow.Visible = false;
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.btnCancelinvoice);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.btnInquiry);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.btnPropertyChanger);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            // 
            // ribbonPageGroup7
            // 
            this.ribbonPageGroup7.ItemLinks.Add(this.btnSaveLayout);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            // 
            // ribbonPageGroup8
            // 
            this.ribbonPageGroup8.ItemLinks.Add(this.btnSetReturnSale);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            // 
            // gridView1
            // 
            this.gridView1.DetailHeight = 545;
            this.gridView1.GridControl = this.gridInvoices;
            this.gridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsEditForm.PopupEditFormWidth = 600;
            this.gridView1.OptionsLayout.Columns.StoreAllOptions = true;
            this.gridView1.OptionsLayout.Columns.StoreAppearance = true;
            this.gridView1.OptionsLayout.StoreAllOptions = true;
            this.gridView1.OptionsLayout.StoreAppearance = true;
            this.gridView1.OptionsLayout.StoreFormatRules = true;
            this.gridView1.OptionsSelection.CheckBoxSelectorColumnWidth = 67;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridView1.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            // 
            // gridInvoices
            // 
            resources.ApplyResources(this.gridInvoices, "gridInvoices");
            this.gridInvoices.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridInvoices.EmbeddedNavigator.Margin")));
            this.gridInvoices.MainView = this.gridView1;
            this.gridInvoices.Name = "gridInvoices";
            this.gridInvoices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.gridInvoices);
            this.Name = "FrmMain";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInvoices)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays null because no component in InitializeComponent is added to a container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage page_Movadian;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem btnSendToMovadian;
        private DevExpress.XtraBars.BarButtonItem btnSaveLayout;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem btnRefreshData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem btnInquiry;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem btnPropertyChanger;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.BarButtonItem btnCancelinvoice;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        /// <summary>
        /// This view is assigned as gridInvoices.MainView, and the handlers reach it through that
        /// property by casting it to GridView.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.GridControl gridInvoices;
        private DevExpress.XtraBars.BarButtonItem btnInquery;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        /// <summary>
        /// Hidden by the designer and shown only when the settings have DeveloperMode set to true.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_GenerateCancelRow;
        private DevExpress.XtraBars.BarButtonItem btnGenerateCencelRow;
        private DevExpress.XtraBars.BarButtonItem btnSetReturnSale;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
    }
}
