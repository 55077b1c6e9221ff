/*
 * Lists return-sale invoices from the accountant service in a multi-select grid and drives their
 * submission, status inquiry, cancellation and reference assignment through the movadian service
 * and factory. Each action reads the InvoiceId and MovadianHeaderId cells of the checked rows and
 * loads the stored header for each non-blank id. It then picks what to do from that header's ins
 * value and its trimmed, lower-cased status text. Sending and reference assignment open other
 * dialogs, while inquiry and cancellation call the services directly and reload the grid through
 * RefreshDataAsync when their loop finishes. The grid layout is stored and restored under one
 * report name with user id 0.
 */
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MoadianApplication.Enums;
using MoadianApplication.Facctory;
using MoadianApplication.Models;
using MoadianApplication.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using DevExpress.XtraGrid.Views.Base;
namespace MoadianApplication
{
    /// <summary>
    /// WinForms window whose handlers are all async void event handlers, so each one catches its
    /// own failures and reports them with a message box instead of letting them escape.
    /// </summary>
    public class FrmReturnSale : Form
    {
        /// <summary>
        /// The three injected services are kept for the form's lifetime and handed on to the
        /// FrmMovadianSend and FrmSetReference dialogs that this form opens.
        /// </summary>
        readonly IMovadianService _movadianService;
        readonly IAccountantService _accountantService;
        readonly IMovadianFactory _movadianFactory;
        /// <summary>
        /// Key under which the grid layout is both saved and loaded, so LoadLayout and SaveLayout
        /// must keep using the same constant.
        /// </summary>
        const string REPORT_NAME = "movadian_show_returnsales";

        private IContainer components = null;
        private RibbonPageGroup ribbonPageGroup1;
        private GridControl gridInvoices;
        private GridView gridView1;
        private RibbonPageGroup ribbonPageGroup2;
        private BarButtonItem btnSetReference;
        private RibbonPageGroup ribbonPageGroup4;
        private RibbonControl ribbonControl1;
        private BarButtonItem btnSendToMovadian;
        private BarButtonItem btnSaveLayout;
        private BarButtonItem btnRefreshData;
        private BarButtonItem btnInquiry;
        private BarButtonItem btnPropertyChanger;
        private BarButtonItem btnCancelinvoice;
        private BarButtonItem btnInquery;
        private BarButtonItem btnSetReferece;
        private BarButtonItem btnSetReturnSale;
        private RibbonPage page_Movadian;
        private RibbonPageGroup ribbonPageGroup3;
        private RibbonPageGroup ribbonPageGroup_GenerateCancelRow;
        private RibbonPageGroup ribbonPageGroup5;
        private RibbonPageGroup ribbonPageGroup6;
        private RibbonPageGroup ribbonPageGroup7;
        private RibbonPageGroup ribbonPageGroup9;
        private RibbonPageGroup ribbonPageGroup10;
        private BarButtonItem btnSendToMovadianWithRef;

        /// <summary>
        /// Services are stored before InitializeComponent wires the Load event, so they are set by
        /// the time FrmReturnSale_Load runs.
        /// </summary>
        public FrmReturnSale(IMovadianService movadianService, IAccountantService accountantService, IMovadianFactory movadianFactory)
        {
            _movadianService = movadianService;
            _accountantService = accountantService;
            _movadianFactory = movadianFactory;
            InitializeComponent();

        }

        /// <summary>
        /// Fetches the saved layout for REPORT_NAME and user 0. A null result means nothing was
        /// saved, and the designer layout stays as it is. Errors are shown but not rethrown.
        /// </summary>
        async Task LoadLayout()
        {
            try
            {
                var layout = await _movadianService.GetReportLayoutAsync(REPORT_NAME, 0);
                if (layout == null) return;
                // Restores onto MainView from the stored bytes. What comes back depends on the
                // OptionsLayout Store flags set in InitializeComponent, which include columns,
                // appearance and format rules.
                gridInvoices.MainView.RestoreLayoutFromStream(new MemoryStream(layout.ReportStream));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Serializes the current MainView into memory and stores the bytes with Id 0 and UserId 0,
        /// the same user id that LoadLayout requests. Exceptions propagate to
        /// btnSaveLayout_ItemClick, which shows them.
        /// </summary>
        async Task SaveLayout()
        {
            var ms = new MemoryStream();
            gridInvoices.MainView.SaveLayoutToStream(ms);
            var layout = new ReportLayout()
            {
                Id = 0,
                ReportName = REPORT_NAME,
                ReportStream = ms.ToArray(),
                UserId = 0
            };
            await _movadianService.SaveReportLayoutAsync(layout);
        }

        /// <summary>
        /// Replaces the grid's data source with a fresh return-sale list. The loading panel is
        /// hidden on both success and failure. Failures are swallowed after a message, so callers
        /// carry on as if the refresh finished.
        /// </summary>
        async Task RefreshDataAsync()
        {
            var grid = gridInvoices.MainView as GridView;
            try
            {
                grid.ShowLoadingPanel();
                gridInvoices.DataSource = await _accountantService.GetReturnSaleInvoicesAsync();
                grid.HideLoadingPanel();
            }
            catch
            {
                grid.HideLoadingPanel();
                MessageBox.Show("خطا در دریافت فاکتورها لطفا دوباره امتحان فرمایید");
            }
        }

        /// <summary>
        /// Loads the data first and applies the saved layout second, so the layout is restored onto
        /// a view that is already bound.
        /// </summary>
        private async void FrmReturnSale_Load(object sender, EventArgs e)
        {
            await RefreshDataAsync();
            await LoadLayout();
        }

        private async void btnRefreshData_ItemClick(object sender, ItemClickEventArgs e)
        {
            await RefreshDataAsync();
        }

        /// <summary>
        /// The properties dialog gets the live grid control, so changes made there apply to this
        /// form's grid directly. The using statement disposes the dialog once the modal call
        /// returns.
        /// </summary>
        private void btnPropertyChanger_ItemClick(object sender, ItemClickEventArgs e)
        {
            using FrmGridControlProperties frmGridControlProperties = new FrmGridControlProperties(gridInvoices);
            frmGridControlProperties.ShowDialog();
        }

        /// <summary>
        /// The success message appears only when SaveLayout completes without throwing.
        /// </summary>
        private async void btnSaveLayout_ItemClick(object sender, ItemClickEventArgs e)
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
        /// For each checked row that has a header id, parses the header's stored responseModel
        /// JSON, takes the first result's reference number and asks the service for its current
        /// status. The answer is written back to that header.
        /// </summary>
        private async void btnInquery_ItemClick(object sender, ItemClickEventArgs e)
        {
            var grid = gridInvoices.MainView as GridView;
            if (grid.SelectedRowsCount <= 0)
            {
                MessageBox.Show("لطفا یک ردیف را انتخاب فرمایید");
                return;
            }
            // The panel is shown before the connectivity check, so every early return below must
            // hide it again.
            grid.ShowLoadingPanel();
            try
            {
                using Ping ping = new Ping();
                // Ping.Send is synchronous and blocks the UI thread until a reply or timeout. An
                // exception, for example when the host name cannot be resolved, is treated the
                // same as a failed reply.
                PingReply pingstatus = ping.Send("www.google.com");
                if (pingstatus.Status != IPStatus.Success)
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
                foreach (var item in grid.GetSelectedRows())
                {
                    // A blank MovadianHeaderId means the invoice has no header record, and such
                    // rows are skipped.
                    var headerIdText = grid.GetRowCellValue(item, "MovadianHeaderId").ToString().Trim();
                    if (!string.IsNullOrWhiteSpace(headerIdText))
                    {
                        var headerId = Convert.ToInt32(headerIdText);
                        var movadianHeader = await _movadianService.GetMovadianHeaderAsync(headerId);
                        string responseModel = movadianHeader.responseModel.Trim();

                        // With no stored response there is nothing to inquire about, so the header
                        // is marked "failed" with an empty payload and the loop moves on.
                        if (string.IsNullOrWhiteSpace(responseModel))
                        {
                            await _movadianService.UpdateStatusAsync(headerId, "", "failed");
                            continue;
                        }

                        var asyncResponseModel =
                           JsonConvert.DeserializeObject<TaxCollectData.Library.Dto.Transfer.AsyncResponseModel>(responseModel);
                        // Only the first result's reference number is queried. An empty Result
                        // list throws here, which ends the whole loop in the outer catch without
                        // refreshing.
                        var result = asyncResponseModel.Result.ToList();
                        var referenceNumber = result[0].ReferenceNumber;

                        var inquiryResult = await _movadianService.InquiryByReferenceIdAsync(referenceNumber);

                        // A null inquiry answer leaves the header untouched.
                        if (inquiryResult == null)
                            continue;

                        // Data is parsed back into an object so it serializes as nested JSON
                        // rather than as an escaped string. A null Data becomes an empty string.
                        var statusObject = new
                        {
                            uid = inquiryResult.Uid,
                            referenceNumber = inquiryResult.ReferenceNumber,
                            status = inquiryResult.Status,
                            data = inquiryResult.Data == null ? "" : JsonConvert.DeserializeObject<object>(inquiryResult.Data.ToString()),
                            fiscalId = inquiryResult.FiscalId,
                            packetType = inquiryResult.PacketType
                        };
                        // The status is trimmed and lower-cased because the other handlers compare
                        // it against lower-case literals such as "success", "failed", "pending"
                        // and "in-progress".
                        await _movadianService.UpdateStatusAsync(headerId, JsonConvert.SerializeObject(statusObject),
                            inquiryResult.Status.Trim().ToLower());

                        continue;
                    }
                }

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
        /// Checks, in order, that the server initializes, that a token is issued and that fiscal
        /// information is returned. Each failure shows a message, hides the panel and returns. Then
        /// it builds, records and sends a cancel invoice for each qualifying checked row.
        /// </summary>
        private async void btnCancelinvoice_ItemClick(object sender, ItemClickEventArgs e)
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
                try
                {
                    // A null server info is treated as a connection failure, just like an
                    // exception.
                    var serverInfo = await _movadianService.InitAsync();
                    if (serverInfo == null)
                    {
                        MessageBox.Show("اتصال با سرور برقرار نشد");
                        grid.HideLoadingPanel();
                        return;
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show("خطا در اتصال سرور: " + exception.Message);
                    grid.HideLoadingPanel();
                    return;
                }

                try
                {
                    var token = await _movadianService.GetTokenAsync();
                    if (token == null)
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
                TaxCollectData.Library.Dto.Content.FiscalInformationModel fiscalInformation = null;
                try
                {
                    fiscalInformation = await _movadianService.GetEconomicCodeInformationAsync();
                    if (fiscalInformation == null)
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
                // The economic code is read once and reused for every row in the loop below.
                string economicCode = fiscalInformation.EconomicCode;

                // Collects one line per failed row. Rows that don't qualify are skipped silently,
                // so an empty msg also results when no checked row qualified, and the all-sent
                // message is shown in that case too.
                string msg = string.Empty;

                foreach (var item in grid.GetSelectedRows())
                {
                    var headerIdText = grid.GetRowCellValue(item, "MovadianHeaderId").ToString().Trim();

                    if (!string.IsNullOrWhiteSpace(headerIdText))
                    {
                        var headerId = Convert.ToInt32(headerIdText);
                        var movadianHeader = await _movadianService.GetMovadianHeaderAsync(headerId);
                        // Qualifies either an ابطالی header whose status is failed or a
                        // برگشت_از_فروش header whose status is success. Any other combination is
                        // passed over.
                        if ((movadianHeader.ins == (int)InvoiceSubjects.ابطالی && movadianHeader.status.Trim().ToLower() == "failed") || (movadianHeader.ins == (int)InvoiceSubjects.برگشت_از_فروش && movadianHeader.status.Trim().ToLower() == "success"))
                        {

                            try
                            {
                                var transaction = await _accountantService.GetInvoiceAsync(movadianHeader.transactionId);
                                // The same key is used for the insert model and for the later
                                // status update, which ties the new local record to the send
                                // response.
                                var key = await _movadianService.GetLastKey();
                                var invoice = _movadianFactory.PrepareCancelInvoice(key, (await _movadianService.GetClientIdAsync()).Trim(), economicCode.Trim(), transaction, movadianHeader);
                                // The record is inserted before sending. If the send then fails,
                                // the row stays with whatever status InsertAsync stored.
                                await _movadianService.InsertAsync(_movadianFactory.PrepareInsertModel(key, Convert.ToInt32(transaction.InvoiceId), invoice));
                                // Sends a one-element list synchronously, with null as the second
                                // argument.
                                var sendResp = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.SendInvoices(new List<TaxCollectData.Library.Dto.Content.InvoiceDto> { invoice }, null);
                                // Only a 200 status counts as sent. The new record identified by
                                // key gets the serialized body and the status "sent", while the
                                // cancel date goes on the original header identified by headerId.
                                if (sendResp != null && sendResp.Status == 200)
                                {
                                    await _movadianService.UpdateStatusAndResponseModelAsync((int)key, JsonConvert.SerializeObject(sendResp.Body), "sent");
                                    await _movadianService.SetCancelDateAsync(headerId, DateTime.Now);
                                    continue;
                                }
                                else
                                {
                                    // A non-200 reply and an exception add the same message line,
                                    // keyed by the transaction id.
                                    msg += "خط در ابطال فاکتور با سریال " + movadianHeader.transactionId + "\n";
                                }
                            }
                            catch
                            {
                                msg += "خط در ابطال فاکتور با سریال " + movadianHeader.transactionId + "\n";
                                continue;
                            }
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    MessageBox.Show(msg);
                }
                else
                {
                    MessageBox.Show("تمام فاکتور ها جهت ابطال به سامانه ارسال شدند. جهت استعلام چند دقیقه دیگر اقدام فرمایید");
                }
                // The panel is hidden before RefreshDataAsync, which shows and hides its own
                // panel.
                grid.HideLoadingPanel();
                await RefreshDataAsync();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                grid.HideLoadingPanel();
            }
        }

        /// <summary>
        /// Shared by btnSendToMovadian and btnSendToMovadianWithRef. e.Item tells them apart, and
        /// IrTaxId stays null for the plain send.
        /// </summary>
        private async void btnSendToMovadian_ItemClick(object sender, ItemClickEventArgs e)
        {
            string IrTaxId = null;
            
            if (e.Item == btnSendToMovadianWithRef)
            {
                using (FrmGetTaxId frmGetTaxId = new FrmGetTaxId())
                {
                    frmGetTaxId.ShowDialog();
                    // A blank or cancelled tax id aborts the send before any selection or network
                    // check runs.
                    if (!string.IsNullOrWhiteSpace(frmGetTaxId.TaxId)) { 
                        IrTaxId = frmGetTaxId.TaxId;
                    }
                    else
                    {
                        return;
                    }
                }

            }

            var grid = gridInvoices.MainView as GridView;
            if (grid.SelectedRowsCount <= 0)
            {
                MessageBox.Show("لطفا یک ردیف را انتخاب فرمایید");
                return;
            }

            try
            {
                using Ping ping = new Ping();
                // No loading panel is shown in this handler, so the early returns have nothing to
                // hide.
                PingReply pingstatus = ping.Send("www.google.com");
                if (pingstatus.Status != IPStatus.Success)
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

            // Settings must exist and have non-blank BaseURL, ClientId and PrivateKey. A null
            // result is turned into an exception so it shows the same message as a service
            // failure.
            SettingsModel settings = null;
            try
            {
                settings = await _movadianService.GetMovadianSettingsAsync();
                if (settings == null) throw new Exception();
            }
            catch
            {
                MessageBox.Show("لطفا تنظیمات سامانه مودیان را وارد فرمایید", "خطا");
                return;
            }
            if (string.IsNullOrWhiteSpace(settings.BaseURL))
            {
                MessageBox.Show("لطفا از طریق تنظیمات سامانه مودیان، آدرس پایه سامانه را تنظیم فرمایید", "خطا");
                return;
            }
            if (string.IsNullOrWhiteSpace(settings.ClientId))
            {
                MessageBox.Show("لطفا از طریق تنظیمات سامانه مودیان، شناسه یکتا را تنظیم فرمایید", "خطا");
                return;
            }
            if (string.IsNullOrWhiteSpace(settings.PrivateKey))
            {
                MessageBox.Show("لطفا از طریق تنظیمات سامانه مودیان، کلید خصوصی را تنظیم فرمایید", "خطا");
                return;
            }

            // Splits the checked rows into InvoiceIds, which will be sent, and existIds, which
            // block the send.
            var existIds = new List<int>();
            var InvoiceIds = new List<int>();
            foreach (var item in grid.GetSelectedRows())
            {
                // The direct cast requires the InvoiceId cell to hold a boxed int.
                var invoiceId = (int)grid.GetRowCellValue(item, "InvoiceId");
                var headerIdText = grid.GetRowCellValue(item, "MovadianHeaderId").ToString().Trim();
                if (string.IsNullOrWhiteSpace(headerIdText))
                {
                    InvoiceIds.Add(invoiceId);
                    continue;
                }
                var headerId = Convert.ToInt32(headerIdText);
                var movadianHeader = await _movadianService.GetMovadianHeaderAsync(headerId);
                // A row may be resent when its status is blank, when it is an ابطالی header marked
                // success, when ins is 2 and the status is failed, or when it is a برگشت_از_فروش
                // header marked failed. Every other header blocks the send.
                if (string.IsNullOrWhiteSpace(movadianHeader.status) || (movadianHeader.ins == (int)InvoiceSubjects.ابطالی && movadianHeader.status.Trim().ToLower() == "success") || (movadianHeader.ins == 2 && movadianHeader.status.Trim().ToLower() == "failed") || (movadianHeader.ins == (int)InvoiceSubjects.برگشت_از_فروش && movadianHeader.status.Trim().ToLower() == "failed"))
                {
                    InvoiceIds.Add(invoiceId);
                    continue;
                }
                existIds.Add(invoiceId);
            }
            // A single blocked row aborts the whole batch, so none of the checked invoices are
            // sent.
            if (existIds.Any())
            {
                string ids = string.Empty;
                foreach (var item in existIds)
                {
                    ids += item + ", ";
                }
                // Removes the trailing separator. For example, ids 12 and 15 build "12, 15, ",
                // which becomes "12, 15".
                ids = ids.Substring(0, ids.Length - 2);
                MessageBox.Show("سریال های " + ids + " قبلا ارسال شده است ");
                return;
            }

            using FrmMovadianSend frmMovadianSend = new FrmMovadianSend(InvoiceIds, _movadianService, _accountantService, _movadianFactory, InvoiceSubjects.برگشت_از_فروش, IrTaxId);
            // The send dialog receives the ids, the برگشت_از_فروش subject and the optional tax id.
            // The grid is refreshed after it closes, whatever happened inside.
            frmMovadianSend.ShowDialog();
            await RefreshDataAsync();
        }

        /// <summary>
        /// Exactly one checked row is required. The reference is refused when that row's header is
        /// a برگشت_از_فروش record whose status is success, pending or in-progress.
        /// </summary>
        private async void btnSetReferece_ItemClick(object sender, ItemClickEventArgs e)
        {
            var grid = gridInvoices.MainView as GridView;
            if (grid.SelectedRowsCount <= 0)
            {
                MessageBox.Show("لطفا یک ردیف را انتخاب کنید");
                return;
            }

            if (grid.SelectedRowsCount > 1)
            {
                MessageBox.Show("برای انتخاب مرجع تنها یک ردیف را باید انتخاب کنید");
                return;
            }

            var selectedRow = grid.GetSelectedRows()[0];
            var headerIdText = grid.GetRowCellValue(selectedRow, "MovadianHeaderId").ToString().Trim();
            // headerId is only used when the text is non-blank, which the next line checks.
            int.TryParse(headerIdText, out var headerId);
            if (!string.IsNullOrWhiteSpace(headerIdText))
            {
                var movadianHeader = await _movadianService.GetMovadianHeaderAsync(headerId);
                if ((movadianHeader.ins == (int)InvoiceSubjects.برگشت_از_فروش && movadianHeader.status.Trim().ToLower() == "success") || (movadianHeader.ins == (int)InvoiceSubjects.برگشت_از_فروش && movadianHeader.status.Trim().ToLower() == "pending") || (movadianHeader.ins == (int)InvoiceSubjects.برگشت_از_فروش && movadianHeader.status.Trim().ToLower() == "in-progress"))
                {
                    MessageBox.Show("این فاکتور قبلا ارسال شده است و تعیین مرجع برای آن امکان پذیر نیست");
                    return;
                }
            }



            using FrmSetReference frmSetReference = new FrmSetReference(_accountantService,_movadianService);
            frmSetReference.ShowDialog();
            // SelectedInvoiceId is a static member of FrmSetReference, read after the modal dialog
            // closes. A value above zero is taken as a chosen reference.
            if (FrmSetReference.SelectedInvoiceId > 0)
            {
                // The selected row's InvoiceId is read again here, so the reference is attached to
                // the same row that was validated above.
                await _accountantService.SetReturnSaleReferenceAsync((int)grid.GetRowCellValue(grid.GetSelectedRows()[0], "InvoiceId"), FrmSetReference.SelectedInvoiceId);
                MessageBox.Show("مرجع با موفقیت ثبت گردید");
                await RefreshDataAsync();
            }
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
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
        /// Designer setup. Checkbox multi-select on gridView1 is what GetSelectedRows reads in
        /// every handler, and the OptionsLayout Store flags decide what the layout methods persist.
        /// Both send buttons are wired to btnSendToMovadian_ItemClick, and the Load event is wired
        /// to FrmReturnSale_Load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmReturnSale));
            ribbonPageGroup1 = new RibbonPageGroup();
            gridInvoices = new GridControl();
            gridView1 = new GridView();
            ribbonPageGroup2 = new RibbonPageGroup();
            btnSetReference = new BarButtonItem();
            ribbonPageGroup4 = new RibbonPageGroup();
            ribbonControl1 = new RibbonControl();
            btnSendToMovadian = new BarButtonItem();
            btnSaveLayout = new BarButtonItem();
            btnRefreshData = new BarButtonItem();
            btnInquiry = new BarButtonItem();
            btnPropertyChanger = new BarButtonItem();
            btnCancelinvoice = new BarButtonItem();
            btnInquery = new BarButtonItem();
            btnSetReferece = new BarButtonItem();
            btnSetReturnSale = new BarButtonItem();
            page_Movadian = new RibbonPage();
            ribbonPageGroup3 = new RibbonPageGroup();
            ribbonPageGroup_GenerateCancelRow = new RibbonPageGroup();
            ribbonPageGroup5 = new RibbonPageGroup();
            ribbonPageGroup6 = new RibbonPageGroup();
            ribbonPageGroup7 = new RibbonPageGroup();
            ribbonPageGroup9 = new RibbonPageGroup();
            ribbonPageGroup10 = new RibbonPageGroup();
            btnSendToMovadianWithRef = new BarButtonItem();
            ((ISupportInitialize)gridInvoices).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            ((ISupportInitialize)ribbonControl1).BeginInit();
            SuspendLayout();
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            // 
            // gridInvoices
            // 
            gridInvoices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridInvoices.Location = new Point(0, 149);
            gridInvoices.MainView = gridView1;
            gridInvoices.Name = "gridInvoices";
            gridInvoices.Size = new Size(1276, 530);
            gridInvoices.TabIndex = 4;
            gridInvoices.ViewCollection.AddRange(new BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.DetailHeight = 481;
            gridView1.GridControl = gridInvoices;
            gridView1.HorzScrollVisibility = ScrollVisibility.Always;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            gridView1.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            gridView1.OptionsEditForm.PopupEditFormWidth = 600;
            gridView1.OptionsLayout.Columns.StoreAllOptions = true;
            gridView1.OptionsLayout.Columns.StoreAppearance = true;
            gridView1.OptionsLayout.StoreAllOptions = true;
            gridView1.OptionsLayout.StoreAppearance = true;
            gridView1.OptionsLayout.StoreFormatRules = true;
            gridView1.OptionsSelection.CheckBoxSelectorColumnWidth = 53;
            gridView1.OptionsSelection.MultiSelect = true;
            gridView1.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            gridView1.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DefaultBoolean.True;
            // 
            // ribbonPageGroup2
            // 
            ribbonPageGroup2.Name = "ribbonPageGroup2";
            // 
            // btnSetReference
            // 
            btnSetReference.Caption = "تعیین مرجع";
            btnSetReference.Id = 8;
            btnSetReference.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnSetReference.ImageOptions.SvgImage");
            btnSetReference.LargeWidth = 150;
            btnSetReference.Name = "btnSetReference";
            // 
            // ribbonPageGroup4
            // 
            ribbonPageGroup4.Name = "ribbonPageGroup4";
            // 
            // ribbonControl1
            // 
            ribbonControl1.EmptyAreaImageOptions.ImagePadding = new Padding(52, 57, 52, 57);
            ribbonControl1.ExpandCollapseItem.Id = 0;
            ribbonControl1.Font = new Font("IRANSansX", 12f);
            ribbonControl1.Items.AddRange(new BarItem[] {
                ribbonControl1.ExpandCollapseItem,
                ribbonControl1.SearchEditItem,
                btnSendToMovadian,
                btnSaveLayout,
                btnRefreshData,
                btnInquiry,
                btnPropertyChanger,
                btnCancelinvoice,
                btnInquery,
                btnSetReferece,
                btnSetReturnSale,
                btnSendToMovadianWithRef});
            ribbonControl1.ItemsVertAlign = VertAlignment.Center;
            ribbonControl1.Location = new Point(0, 0);
            ribbonControl1.Margin = new Padding(5, 6, 5, 6);
            ribbonControl1.MaxItemId = 12;
            ribbonControl1.Name = "ribbonControl1";
            ribbonControl1.OptionsMenuMinWidth = 572;
            ribbonControl1.Pages.AddRange(new RibbonPage[] { page_Movadian });
            ribbonControl1.Size = new Size(1276, 150);
            // 
            // btnSendToMovadian
            // 
            btnSendToMovadian.Alignment = BarItemLinkAlignment.Right;
            btnSendToMovadian.Caption = "ارسال به مودیان";
            btnSendToMovadian.Id = 1;
            btnSendToMovadian.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnSendToMovadian.ImageOptions.SvgImage");
            btnSendToMovadian.ItemAppearance.Disabled.Font = new Font("IRANSansX", 9f);
            btnSendToMovadian.ItemAppearance.Disabled.Options.UseFont = true;
            btnSendToMovadian.ItemAppearance.Hovered.Font = new Font("IRANSansX", 9f);
            btnSendToMovadian.ItemAppearance.Hovered.Options.UseFont = true;
            btnSendToMovadian.ItemAppearance.Normal.Font = new Font("IRANSansX", 9f);
            btnSendToMovadian.ItemAppearance.Normal.Options.UseFont = true;
            btnSendToMovadian.ItemAppearance.Pressed.Font = new Font("IRANSansX", 9f);
            btnSendToMovadian.ItemAppearance.Pressed.Options.UseFont = true;
            btnSendToMovadian.LargeWidth = 150;
            btnSendToMovadian.Name = "btnSendToMovadian";
            btnSendToMovadian.ItemClick += new ItemClickEventHandler(btnSendToMovadian_ItemClick);
            // 
            // btnSaveLayout
            // 
            btnSaveLayout.Caption = "ذخیره طرح جدول";
            btnSaveLayout.Id = 2;
            btnSaveLayout.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnSaveLayout.ImageOptions.SvgImage");
            btnSaveLayout.ItemAppearance.Disabled.Font = new Font("IRANSansX", 9f);
            btnSaveLayout.ItemAppearance.Disabled.Options.UseFont = true;
            btnSaveLayout.ItemAppearance.Hovered.Font = new Font("IRANSansX", 9f);
            btnSaveLayout.ItemAppearance.Hovered.Options.UseFont = true;
            btnSaveLayout.ItemAppearance.Normal.Font = new Font("IRANSansX", 9f);
            btnSaveLayout.ItemAppearance.Normal.Options.UseFont = true;
            btnSaveLayout.ItemAppearance.Pressed.Font = new Font("IRANSansX", 9f);
            btnSaveLayout.ItemAppearance.Pressed.Options.UseFont = true;
            btnSaveLayout.LargeWidth = 150;
            btnSaveLayout.Name = "btnSaveLayout";
            btnSaveLayout.ItemClick += new ItemClickEventHandler(btnSaveLayout_ItemClick);
            // 
            // btnRefreshData
            // 
            btnRefreshData.Caption = "بازخوانی اطلاعات";
            btnRefreshData.Id = 3;
            btnRefreshData.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnRefreshData.ImageOptions.SvgImage");
            btnRefreshData.ItemAppearance.Disabled.Font = new Font("IRANSansX", 9f);
            btnRefreshData.ItemAppearance.Disabled.Options.UseFont = true;
            btnRefreshData.ItemAppearance.Hovered.Font = new Font("IRANSansX", 9f);
            btnRefreshData.ItemAppearance.Hovered.Options.UseFont = true;
            btnRefreshData.ItemAppearance.Normal.Font = new Font("IRANSansX", 9f);
            btnRefreshData.ItemAppearance.Normal.Options.UseFont = true;
            btnRefreshData.ItemAppearance.Pressed.Font = new Font("IRANSansX", 9f);
            btnRefreshData.ItemAppearance.Pressed.Options.UseFont = true;
            btnRefreshData.LargeWidth = 150;
            btnRefreshData.Name = "btnRefreshData";
            btnRefreshData.ItemClick += new ItemClickEventHandler(btnRefreshData_ItemClick);
            // 
            // btnInquiry
            // 
            btnInquiry.Caption = "گزارش درخواست ها";
            btnInquiry.Id = 4;
            btnInquiry.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnInquiry.ImageOptions.SvgImage");
            btnInquiry.ItemAppearance.Disabled.Font = new Font("IRANSansX", 9f);
            btnInquiry.ItemAppearance.Disabled.Options.UseFont = true;
            btnInquiry.ItemAppearance.Hovered.Font = new Font("IRANSansX", 9f);
            btnInquiry.ItemAppearance.Hovered.Options.UseFont = true;
            btnInquiry.ItemAppearance.Normal.Font = new Font("IRANSansX", 9f);
            btnInquiry.ItemAppearance.Normal.Options.UseFont = true;
            btnInquiry.ItemAppearance.Pressed.Font = new Font("IRANSansX", 9f);
            btnInquiry.ItemAppearance.Pressed.Options.UseFont = true;
            btnInquiry.LargeWidth = 150;
            btnInquiry.Name = "btnInquiry";
            // 
            // btnPropertyChanger
            // 
            btnPropertyChanger.Caption = "تنظمات جدول";
            btnPropertyChanger.Id = 5;
            btnPropertyChanger.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnPropertyChanger.ImageOptions.SvgImage");
            btnPropertyChanger.ItemAppearance.Disabled.Font = new Font("IRANSansX", 9f);
            btnPropertyChanger.ItemAppearance.Disabled.Options.UseFont = true;
            btnPropertyChanger.ItemAppearance.Hovered.Font = new Font("IRANSansX", 9f);
            btnPropertyChanger.ItemAppearance.Hovered.Options.UseFont = true;
            btnPropertyChanger.ItemAppearance.Normal.Font = new Font("IRANSansX", 9f);
            btnPropertyChanger.ItemAppearance.Normal.Options.UseFont = true;
            btnPropertyChanger.ItemAppearance.Pressed.Font = new Font("IRANSansX", 9f);
            btnPropertyChanger.ItemAppearance.Pressed.Options.UseFont = true;
            btnPropertyChanger.LargeWidth = 150;
            btnPropertyChanger.Name = "btnPropertyChanger";
            btnPropertyChanger.ItemClick += new ItemClickEventHandler(btnPropertyChanger_ItemClick);
            // 
            // btnCancelinvoice
            // 
            btnCancelinvoice.Caption = "ابطال فاکتور";
            btnCancelinvoice.Id = 6;
            btnCancelinvoice.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnCancelinvoice.ImageOptions.SvgImage");
            btnCancelinvoice.ItemAppearance.Disabled.Font = new Font("IRANSansX", 9f);
            btnCancelinvoice.ItemAppearance.Disabled.Options.UseFont = true;
            btnCancelinvoice.ItemAppearance.Hovered.Font = new Font("IRANSansX", 9f);
            btnCancelinvoice.ItemAppearance.Hovered.Options.UseFont = true;
            btnCancelinvoice.ItemAppearance.Normal.Font = new Font("IRANSansX", 9f);
            btnCancelinvoice.ItemAppearance.Normal.Options.UseFont = true;
            btnCancelinvoice.ItemAppearance.Pressed.Font = new Font("IRANSansX", 9f);
            btnCancelinvoice.ItemAppearance.Pressed.Options.UseFont = true;
            btnCancelinvoice.LargeWidth = 150;
            btnCancelinvoice.Name = "btnCancelinvoice";
            btnCancelinvoice.ItemClick += new ItemClickEventHandler(btnCancelinvoice_ItemClick);
            // 
            // btnInquery
            // 
            btnInquery.Caption = "استعلام وضعیت";
            btnInquery.Id = 7;
            btnInquery.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnInquery.ImageOptions.SvgImage");
            btnInquery.ItemAppearance.Disabled.Font = new Font("IRANSansX", 9f);
            btnInquery.ItemAppearance.Disabled.Options.UseFont = true;
            btnInquery.ItemAppearance.Hovered.Font = new Font("IRANSansX", 9f);
            btnInquery.ItemAppearance.Hovered.Options.UseFont = true;
            btnInquery.ItemAppearance.Normal.Font = new Font("IRANSansX", 9f);
            btnInquery.ItemAppearance.Normal.Options.UseFont = true;
            btnInquery.ItemAppearance.Pressed.Font = new Font("IRANSansX", 9f);
            btnInquery.ItemAppearance.Pressed.Options.UseFont = true;
            btnInquery.LargeWidth = 150;
            btnInquery.Name = "btnInquery";
            btnInquery.ItemClick += new ItemClickEventHandler(btnInquery_ItemClick);
            // 
            // btnSetReferece
            // 
            btnSetReferece.Caption = "تعیین مرجع";
            btnSetReferece.Id = 8;
            btnSetReferece.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnSetReferece.ImageOptions.SvgImage");
            btnSetReferece.ItemAppearance.Disabled.Font = new Font("IRANSansX", 9f);
            btnSetReferece.ItemAppearance.Disabled.Options.UseFont = true;
            btnSetReferece.ItemAppearance.Hovered.Font = new Font("IRANSansX", 9f);
            btnSetReferece.ItemAppearance.Hovered.Options.UseFont = true;
            btnSetReferece.ItemAppearance.Normal.Font = new Font("IRANSansX", 9f);
            btnSetReferece.ItemAppearance.Normal.Options.UseFont = true;
            btnSetReferece.ItemAppearance.Pressed.Font = new Font("IRANSansX", 9f);
            btnSetReferece.ItemAppearance.Pressed.Options.UseFont = true;
            btnSetReferece.LargeWidth = 150;
            btnSetReferece.Name = "btnSetReferece";
            btnSetReferece.ItemClick += new ItemClickEventHandler(btnSetReferece_ItemClick);
            // 
            // btnSetReturnSale
            // 
            btnSetReturnSale.Id = 10;
            btnSetReturnSale.Name = "btnSetReturnSale";
            // 
            // page_Movadian
            // 
            page_Movadian.Groups.AddRange(new RibbonPageGroup[] {
                ribbonPageGroup3,
                ribbonPageGroup_GenerateCancelRow,
                ribbonPageGroup5,
                ribbonPageGroup6,
                ribbonPageGroup7,
                ribbonPageGroup9,
                ribbonPageGroup10});
            page_Movadian.Name = "page_Movadian";
            page_Movadian.Text = "مودیان";
            // 
            // ribbonPageGroup3
            // 
            ribbonPageGroup3.ImageOptions.SvgImage = (SvgImage)resources.GetObject("ribbonPageGroup3.ImageOptions.SvgImage");
            ribbonPageGroup3.ItemLinks.Add(btnRefreshData);
            ribbonPageGroup3.Name = "ribbonPageGroup3";
            // 
            // ribbonPageGroup_GenerateCancelRow
            // 
            ribbonPageGroup_GenerateCancelRow.ItemLinks.Add(btnSetReferece);
            ribbonPageGroup_GenerateCancelRow.Name = "ribbonPageGroup_GenerateCancelRow";
            // 
            // ribbonPageGroup5
            // 
            ribbonPageGroup5.ImageOptions.Image = (Image)resources.GetObject("ribbonPageGroup5.ImageOptions.Image");
            ribbonPageGroup5.ItemLinks.Add(btnSendToMovadian);
            ribbonPageGroup5.ItemLinks.Add(btnSendToMovadianWithRef);
            ribbonPageGroup5.Name = "ribbonPageGroup5";
            // 
            // ribbonPageGroup6
            // 
            ribbonPageGroup6.ItemLinks.Add(btnInquery);
            ribbonPageGroup6.Name = "ribbonPageGroup6";
            // 
            // ribbonPageGroup7
            // 
            ribbonPageGroup7.ItemLinks.Add(btnCancelinvoice);
            ribbonPageGroup7.Name = "ribbonPageGroup7";
            // 
            // ribbonPageGroup9
            // 
            ribbonPageGroup9.ItemLinks.Add(btnPropertyChanger);
            ribbonPageGroup9.Name = "ribbonPageGroup9";
            // 
            // ribbonPageGroup10
            // 
            ribbonPageGroup10.ItemLinks.Add(btnSaveLayout);
            ribbonPageGroup10.Name = "ribbonPageGroup10";
            // 
            // btnSendToMovadianWithRef
            // 
            btnSendToMovadianWithRef.Caption = "تعیین مرجع و ارسال";
            btnSendToMovadianWithRef.Id = 11;
            btnSendToMovadianWithRef.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnSendToMovadianWithRef.ImageOptions.SvgImage");
            btnSendToMovadianWithRef.ItemAppearance.Disabled.Font = new Font("IRANSansX", 9f);
            btnSendToMovadianWithRef.ItemAppearance.Disabled.Options.UseFont = true;
            btnSendToMovadianWithRef.ItemAppearance.Hovered.Font = new Font("IRANSansX", 9f);
            btnSendToMovadianWithRef.ItemAppearance.Hovered.Options.UseFont = true;
            btnSendToMovadianWithRef.ItemAppearance.Normal.Font = new Font("IRANSansX", 9f);
            btnSendToMovadianWithRef.ItemAppearance.Normal.Options.UseFont = true;
            btnSendToMovadianWithRef.ItemAppearance.Pressed.Font = new Font("IRANSansX", 9f);
            btnSendToMovadianWithRef.ItemAppearance.Pressed.Options.UseFont = true;
            btnSendToMovadianWithRef.LargeWidth = 150;
            btnSendToMovadianWithRef.Name = "btnSendToMovadianWithRef";
            btnSendToMovadianWithRef.ItemClick += new ItemClickEventHandler(btnSendToMovadian_ItemClick);
            // 
            // FrmReturnSale
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1276, 677);
            Controls.Add(ribbonControl1);
            Controls.Add(gridInvoices);
            Name = "FrmReturnSale";
            RightToLeft = RightToLeft.Yes;
            Text = "بازگشت از فروش";
            Load += new EventHandler(FrmReturnSale_Load);
            ((ISupportInitialize)gridInvoices).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ((ISupportInitialize)ribbonControl1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
