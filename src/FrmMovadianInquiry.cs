/*
 * Shows stored tax-submission request records in a grid and acts on the rows the user selects.
 * Inquiry sends each record's reference number to the tax service and writes the result back. Show
 * Responses opens the stored response and status of one record. Cancel, reachable only in
 * developer mode, builds, stores and sends a cancellation invoice per row. Every action that
 * changes records ends with RefreshDataAsync, which reloads the whole grid. The grid layout is
 * saved and restored under one fixed report name with user id 0.
 */
using MoadianApplication.Enums;
using MoadianApplication.Facctory;
using MoadianApplication.Models;
using MoadianApplication.Services;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data;
using TaxCollectData.Library.Dto.Content;
using System.Net.NetworkInformation;
using DevExpress.Data.Helpers;

namespace MoadianApplication
{
    public partial class FrmMovadianInquiry : Form
    {

        #region Constructor
        /// <summary>
        /// Key for the saved grid layout. LoadLayout and SaveLayoutAsync both use it with user id
        /// 0, so the layout they read and write is the same one.
        /// </summary>
        private const string REPORT_NAME = "movadian_inquery";

        /// <summary>
        /// Reads and writes request records, settings and layouts, and makes the tax-service calls
        /// used by inquiry and cancel.
        /// </summary>
        private readonly IMovadianService _movadianService;

        private readonly IAccountantService _accountantService;
        private readonly IMovadianFactory _movadianFactory;
        /// <summary>
        /// Only stores the dependencies and builds the controls. Data and layout load later, in the
        /// Load handler.
        /// </summary>
        public FrmMovadianInquiry(IMovadianService movadianService, IAccountantService accountantService, IMovadianFactory movadianFactory)
        {
            _movadianService = movadianService;
            _accountantService = accountantService;
            _movadianFactory = movadianFactory;
            InitializeComponent();
        }
        #endregion



        /// <summary>
        /// Swaps the grid's whole DataSource for a fresh table. Any failure is caught and shown as
        /// a message, not rethrown, so callers carry on to their own HideLoadingPanel calls. The
        /// panel is hidden on both paths.
        /// </summary>
        private async Task RefreshDataAsync()
        {
            // The designer sets MainView to a GridView, so this cast yields the view itself and
            // not null.
            var gridView = gridInvoices.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            try
            {
                gridView.ShowLoadingPanel();
                gridInvoices.DataSource = await _movadianService.GetRequestDataTable();
                gridView.HideLoadingPanel();
            }
            catch
            {
                gridView.HideLoadingPanel();
                MessageBox.Show("خطا در دریافت فاکتورها لطفا دوباره امتحان فرمایید");
            }
        }



        /// <summary>
        /// Inquires the status of every selected record. Connectivity is checked once before any
        /// row is touched. Then each row either gets marked failed (no stored send response) or
        /// gets a JSON summary of the tax-service reply plus its status.
        /// </summary>
        private async void btnInquiry_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            var grid = gridInvoices.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (grid.SelectedRowsCount <= 0)
            {
                MessageBox.Show("لطفا یک ردیف را انتخاب فرمایید");
                return;
            }

            // Shown before the connectivity check, so every early return below has to hide it
            // again.
            grid.ShowLoadingPanel();

            try
            {
                using Ping myPing = new Ping();
                // Ping.Send is synchronous, so the UI thread blocks until a reply or timeout. A
                // non-success status and an exception (for example, a name that cannot be
                // resolved) lead to the same message.
                PingReply reply = myPing.Send("www.google.com");
                if (reply.Status != IPStatus.Success)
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
                foreach (var i in grid.GetSelectedRows())
                {
                    // A database null becomes DBNull, whose ToString gives an empty string. Such a
                    // row takes the "failed" branch below.
                    var responseModel = grid.GetRowCellValue(i, "responseModel").ToString().Trim();
                    int headerId = Convert.ToInt32(grid.GetRowCellValue(i, "Id").ToString().Trim());
                    if (string.IsNullOrWhiteSpace(responseModel))
                    {
                        await _movadianService.UpdateStatusAsync(headerId, "", "failed");
                    }
                    else
                    {
                        // Only the first entry of the stored send response is used, so each record
                        // is inquired with one reference number.
                        var resModel = JsonConvert.DeserializeObject<TaxCollectData.Library.Dto.Transfer.AsyncResponseModel>(responseModel).Result.ToList()[0];
                        var referenceId = resModel.ReferenceNumber;


                        var response = await _movadianService.InquiryByReferenceIdAsync(referenceId);


                        // A null reply leaves the row's stored status and response untouched.
                        if (response != null)
                        {
                            // Data is re-parsed into a dynamic object so it serializes as nested
                            // JSON instead of a quoted string. When Data is null, an empty string
                            // is stored.
                            var data = response.Data == null ? "" : JsonConvert.DeserializeObject<dynamic>(response.Data.ToString());
                            var model = new
                            {
                                response.Uid,
                                response.ReferenceNumber,
                                response.Status,
                                Data = data,
                                response.FiscalId,
                                response.PacketType
                            };
                            string json = JsonConvert.SerializeObject(model);
                            // The status is trimmed and lowercased, for example "SUCCESS " becomes
                            // "success". The cancel handler compares against exactly that form.
                            await _movadianService.UpdateStatusAsync(headerId, json, response.Status.Trim().ToLower());
                        }

                    }

                }

                // Runs only after every row is done. An exception mid-loop keeps the rows already
                // updated but skips the reload.
                await RefreshDataAsync();
                grid.HideLoadingPanel();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                grid.HideLoadingPanel();
            }


        }

        /// <summary>
        /// Uses only the first selected row. It reads the header back from the store rather than
        /// from grid cells, so the dialog shows the current stored values. A missing header returns
        /// silently.
        /// </summary>
        private async void btnShowResponses_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var grid = gridInvoices.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (grid.SelectedRowsCount <= 0)
            {
                MessageBox.Show("لطفا یک ردیف را انتخاب فرمایید");
                return;
            }
            int rowHandle = grid.GetSelectedRows()[0];
            var id = grid.GetRowCellValue(rowHandle, "Id").ToString().Trim();
            var movadianHeader = await _movadianService.GetMovadianHeaderAsync(Convert.ToInt32(id));

            if (movadianHeader == null)
            {
                return;
            }

            using var form = new FrmMovadianShowResponses(movadianHeader.responseModel, movadianHeader.statusModel);

            form.ShowDialog();
        }




        /// <summary>
        /// An async void method, so the caller cannot await it. Failures are caught here. If no
        /// layout has been saved, the designer layout stays.
        /// </summary>
        private async void LoadLayout()
        {
            try
            {
                var data = await _movadianService.GetReportLayoutAsync(REPORT_NAME, 0);
                if (data != null)
                    gridInvoices.MainView.RestoreLayoutFromStream(new System.IO.MemoryStream(data.ReportStream));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Order matters. Settings come first: a null setting or DeveloperMode other than true
        /// keeps the cancel group hidden. Then the data source is set, and only then the layout.
        /// The grid defines no columns of its own, so its columns come from the data.
        /// </summary>
        private async void FrmMovadianInquiry_Load(object sender, EventArgs e)
        {

            var setting = await _movadianService.GetMovadianSettingsAsync();
            if (setting?.DeveloperMode == true)
            {
                ribbonPageGroup_Cancelinvoice.Visible = true;
            }


            await RefreshDataAsync();
            LoadLayout();
        }

        private async void btnRefreshData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await RefreshDataAsync();
        }


        /// <summary>
        /// Captures the current view layout as bytes and stores it with Id 0 and UserId 0.
        /// Exceptions propagate to the Save Layout handler, which reports them.
        /// </summary>
        private async Task SaveLayoutAsync()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            gridInvoices.MainView.SaveLayoutToStream(stream);
            var layout = new ReportLayout()
            {
                Id = 0,
                ReportName = REPORT_NAME,
                ReportStream = stream.ToArray(),
                UserId = 0
            };
            await _movadianService.SaveReportLayoutAsync(layout);
        }

        private async void btnSaveLayout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                await SaveLayoutAsync();
                MessageBox.Show("ذخیره قالب با موفقیت انجام شد");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }


        /// <summary>
        /// Cancels each selected invoice. Three service steps must each succeed in order before any
        /// row is processed. Per-row failures are collected into one message rather than stopping
        /// the loop.
        /// </summary>
        private async void btnCancelinvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            var grid = gridInvoices.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            try
            {
                if (grid.SelectedRowsCount <= 0)
                {
                    MessageBox.Show("لطفا یک ردیف را انتخاب فرمایید");
                    return;
                }


                grid.ShowLoadingPanel();


                try
                {
                    // Init, token and fiscal information each abort the whole operation on null or
                    // exception. No row has been touched at that point.
                    var initializeResult = await _movadianService.InitAsync();
                    if (initializeResult == null)
                    {
                        MessageBox.Show("اتصال با سرور برقرار نشد");
                        grid.HideLoadingPanel();
                        return;
                    }
                }
                catch (Exception initException)
                {
                    MessageBox.Show("خطا در اتصال سرور: " + initException.Message);
                    grid.HideLoadingPanel();
                    return;
                }

                try
                {
                    var tokenResult = await _movadianService.GetTokenAsync();
                    if (tokenResult == null)
                    {
                        MessageBox.Show("توکن دریافت نشد لطفا اطلاعات خود را(در کارپوشه) بررسی فرمایید");
                        grid.HideLoadingPanel();
                        return;
                    }
                }
                catch (Exception tokenException)
                {
                    MessageBox.Show("خطا در دریافت توکن: " + tokenException.Message);
                    grid.HideLoadingPanel();
                    return;
                }

                FiscalInformationModel fiscalInformation = null;
                try
                {
                    fiscalInformation = await _movadianService.GetEconomicCodeInformationAsync();
                    if (fiscalInformation == null)
                    {
                        // The economic code below comes from this result, so a null result cannot
                        // be carried on.
                        MessageBox.Show("توکن دریافت نشد لطفا اطلاعات خود را(در کارپوشه) بررسی فرمایید");
                        grid.HideLoadingPanel();
                        return;
                    }
                }
                catch (Exception fiscalException)
                {
                    MessageBox.Show("خطا در دریافت اطلاعات حافظه: " + fiscalException.Message);
                    grid.HideLoadingPanel();
                    return;
                }

                // Read once and reused for every row.
                var economicCode = fiscalInformation.EconomicCode;

                string msg = string.Empty;
                foreach (int i in grid.GetSelectedRows())
                {

                    int id = Convert.ToInt32(grid.GetRowCellValue(i, "Id").ToString().Trim());

                    var header = await _movadianService.GetMovadianHeaderAsync(id);


                    // Rows whose ins is 3 skip both prompts. Answering No to either prompt skips
                    // the row.
                    if (header.ins != (int)InvoiceSubjects.ابطالی)
                    {
                        // The cancel date is set at the end of a successful cancellation in this
                        // loop, so a non-null value marks a row already cancelled.
                        if (header.CanceledDate != null)
                        {
                            if (MessageBox.Show("فاکتور با شماره " + header.transactionId + " قبلا ارسال گردیده است. آیا میخواهید دوباره به سامانه ارسال گردد؟ ", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                continue;
                        }
                        // Lowercased and trimmed to match the form stored by the inquiry handler.
                        if (header.status.ToLower().Trim() != "success")
                        {
                            if (MessageBox.Show("فاکتور با شماره " + header.transactionId + " در حالت موفق نیست آیا اطمینان به ارسال دارید؟> ", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                continue;
                        }
                    }

                    // The same steps as the main form's cancel: the cancel record is stored under a
                    // new key, sent, and on success the original header gets its cancel date.
                    try
                    {
                        var transaction = await _accountantService.GetInvoiceAsync(header.transactionId);
                        // The same key names the inserted cancel record and the later status
                        // update. The record is inserted before sending, so it exists even when
                        // the send fails.
                        var key = await _movadianService.GetLastKey();
                        var clientId = await _movadianService.GetClientIdAsync();
                        var invoice = _movadianFactory.PrepareCancelInvoice(key, clientId.Trim(), economicCode.Trim(), transaction, header);
                        await _movadianService.InsertAsync(_movadianFactory.PrepareInsertModel(key, Convert.ToInt32(transaction.InvoiceId), invoice));
                        // A synchronous call on the UI thread, sending a one-item list.
                        var response = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.SendInvoices(new System.Collections.Generic.List<InvoiceDto> { invoice });
                        // Only status 200 counts as success. A null response or any other status
                        // adds a line to msg.
                        if (response != null && response.Status == 200)
                        {
                            await _movadianService.UpdateStatusAndResponseModelAsync((int)key, JsonConvert.SerializeObject(response.Body), "sent");
                            await _movadianService.SetCancelDateAsync(id, DateTime.Now);
                            continue;
                        }
                        msg = msg + $"خط در ابطال فاکتور با سریال {header.transactionId}" + "\n";
                    }
                    catch
                    {
                        msg = msg + $"خط در ابطال فاکتور با سریال {header.transactionId}" + "\n";
                    }
                }

                // An empty msg also covers rows the user skipped at a prompt. Those are not
                // reported, so the success message appears even when nothing was sent.
                if (!String.IsNullOrWhiteSpace(msg))
                {
                    MessageBox.Show(msg);
                }
                else
                {
                    MessageBox.Show("تمام فاکتور ها جهت ابطال به سامانه ارسال شدند. جهت استعلام چند دقیقه دیگر اقدام فرمایید");
                }


                // Reached only when the outer try did not fail, so the grid then shows the new
                // cancel records and updated dates.
                await RefreshDataAsync();
                grid.HideLoadingPanel();


            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                grid.HideLoadingPanel();
            }
        }

        private void btnPropertyChanger_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Hands the live grid control to the modal dialog, which works on it directly.
            using var frm = new FrmGridControlProperties(gridInvoices);
            frm.ShowDialog();
        }


        public class test
        {
            public string name { get; set; }
            public string lname { get; set; }
        }
    }
}
