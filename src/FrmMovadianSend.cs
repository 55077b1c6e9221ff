/*
 * Sends a list of accounting invoices to the tax system under one subject and shows each invoice's
 * outcome in a grid. A click first connects, gets a token and reads the fiscal information,
 * stopping with a message at the first step that fails. Then, for each invoice, it loads the
 * invoice and its items, takes a new key, builds the DTO, stores its rows locally and only then
 * sends it. A 200 answer records the response and the status "sent". Failures are gathered per
 * invoice into one closing message.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MoadianApplication.Enums;
using MoadianApplication.Facctory;
using MoadianApplication.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;

namespace MoadianApplication
{
    /// <summary>
    /// Shows the invoices about to be sent and sends them, one packet each, under the given subject.
    /// </summary>
    public class FrmMovadianSend : Form
    {
        private readonly List<int> _invoiceIds;
        private readonly IMovadianService _movadianService;
        private readonly IAccountantService _accountantService;
        private readonly IMovadianFactory _movadianFactory;
        private readonly InvoiceSubjects _subject;
        /// <summary>
        /// When given, every invoice refers to this tax id instead of the one the database gives.
        /// </summary>
        private readonly string _irTaxId;
        /// <summary>
        /// One row per invoice id, in the given order; Result starts empty and is filled in as each
        /// invoice is handled.
        /// </summary>
        private readonly DataTable _invoices = new DataTable();

        private GridControl gridInvoices;
        private GridView gridView1;
        private SimpleButton btnSend;

        public FrmMovadianSend(List<int> invoiceIds, IMovadianService movadianService, IAccountantService accountantService, IMovadianFactory movadianFactory, InvoiceSubjects subject, string irTaxId = null)
        {
            _invoiceIds = invoiceIds;
            _movadianService = movadianService;
            _accountantService = accountantService;
            _movadianFactory = movadianFactory;
            _subject = subject;
            _irTaxId = irTaxId;
            InitializeComponent();

            _invoices.Columns.Add("InvoiceId", typeof(int));
            _invoices.Columns.Add("Result", typeof(string));
            foreach (var id in _invoiceIds)
                _invoices.Rows.Add(id, "");
            gridInvoices.DataSource = _invoices;
        }

        private async void btnSend_Click(object sender, EventArgs e)
        {
            btnSend.Enabled = false;
            gridView1.ShowLoadingPanel();

            //اتصال به سرور
            try
            {
                // A null result or an exception at any of the three setup steps ends the click
                // before any invoice is read or stored.
                if (await _movadianService.InitAsync() is null)
                {
                    MessageBox.Show("اتصال با سرور برقرار نشد");
                    gridView1.HideLoadingPanel();
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطا در اتصال سرور: " + ex.Message);
                gridView1.HideLoadingPanel();
                return;
            }

            try
            {
                if (await _movadianService.GetTokenAsync() is null)
                {
                    MessageBox.Show("توکن دریافت نشد لطفا اطلاعات خود را(در کارپوشه) بررسی فرمایید");
                    gridView1.HideLoadingPanel();
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطا در دریافت توکن: " + ex.Message);
                gridView1.HideLoadingPanel();
                return;
            }

            //اطلاعات حافظه مالی
            FiscalInformationModel fiscalInformation;
            try
            {
                fiscalInformation = await _movadianService.GetEconomicCodeInformationAsync();
                if (fiscalInformation is null)
                {
                    MessageBox.Show("توکن دریافت نشد لطفا اطلاعات خود را(در کارپوشه) بررسی فرمایید");
                    gridView1.HideLoadingPanel();
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطا در دریافت اطلاعات حافظه: " + ex.Message);
                gridView1.HideLoadingPanel();
                return;
            }

            // Both the economic code and the client id are trimmed before they go into the header
            // and the tax id.
            var economicCode = fiscalInformation.EconomicCode;
            var clientId = (await _movadianService.GetClientIdAsync()).Trim();

            // A failure on one invoice is collected and the loop goes on with the next one.
            var msg = string.Empty;
            // Rows are handled one after another, each one awaited, and each row's Result cell is
            // set on every path.
            foreach (DataRow row in _invoices.Rows)
            {
                var invoiceId = (int)row["InvoiceId"];
                try
                {
                    // The return-sale subject reads from the return-sale invoices; every other
                    // subject reads ordinary invoices.
                    var invoice = _subject == InvoiceSubjects.برگشت_از_فروش
                        ? await _accountantService.GetReturnSaleInvoiceAsync(invoiceId)
                        : await _accountantService.GetInvoiceAsync(invoiceId);
                    invoice.InvoiceItems = await _accountantService.GetInvoiceItemsAsync(invoiceId);
                    invoice.InvoiceSubject = _subject;
                    // When a reference tax id was given, it replaces the one the database
                    // supplied, for every invoice in the list.
                    if (!string.IsNullOrWhiteSpace(_irTaxId))
                        invoice.IrTaxId = _irTaxId;

                    // A fresh key is taken for each invoice before the DTO is built, because the
                    // same key serves as the tax id serial and as the stored header Id.
                    var key = await _movadianService.GetLastKey();
                    var invoiceDto = _movadianFactory.PrepareInvoice(key, clientId, economicCode.Trim(), invoice);
                    // Rows are stored before sending. An invoice whose send fails or throws keeps
                    // its stored header with an empty status.
                    await _movadianService.InsertAsync(_movadianFactory.PrepareInsertModel(key, invoiceId, invoiceDto));

                    // Each invoice goes as a one-item list through the shared
                    // TaxApiService.Instance, called synchronously.
                    var response = TaxApiService.Instance.TaxApis.SendInvoices(new List<InvoiceDto> { invoiceDto });
                    // Only a non-null response with status 200 counts as sent. Anything else marks
                    // the row as an error and adds the invoice id to the message.
                    if (response != null && response.Status == 200)
                    {
                        // The response body is stored as JSON text next to the status "sent".
                        await _movadianService.UpdateStatusAndResponseModelAsync((int)key, JsonConvert.SerializeObject(response.Body), "sent");
                        row["Result"] = "ارسال شد";
                        continue;
                    }
                    row["Result"] = "خطا";
                    msg = msg + $"خطا در ارسال فاکتور با سریال {invoiceId}" + "\n";
                }
                catch (Exception ex)
                {
                    row["Result"] = "خطا: " + ex.Message;
                    msg = msg + $"خطا در ارسال فاکتور با سریال {invoiceId}" + "\n";
                }
            }

            gridInvoices.DataSource = _invoices;
            gridView1.HideLoadingPanel();
            // Lists each failed invoice on its own line. With no failures, the message says all
            // invoices went to the system and that an inquiry can follow in a few minutes.
            if (!string.IsNullOrWhiteSpace(msg))
                MessageBox.Show(msg);
            else
                MessageBox.Show("تمام فاکتور ها به سامانه ارسال شدند. جهت استعلام چند دقیقه دیگر اقدام فرمایید");
        }

        private void InitializeComponent()
        {
            this.gridInvoices = new GridControl();
            this.gridView1 = new GridView();
            this.btnSend = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridInvoices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridInvoices
            // 
            this.gridInvoices.Dock = DockStyle.Fill;
            this.gridInvoices.MainView = this.gridView1;
            this.gridInvoices.Name = "gridInvoices";
            this.gridInvoices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridInvoices;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            // 
            // btnSend
            // 
            this.btnSend.Dock = DockStyle.Bottom;
            this.btnSend.Height = 40;
            this.btnSend.Name = "btnSend";
            this.btnSend.Text = "ارسال به مودیان";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            // 
            // FrmMovadianSend
            // 
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.gridInvoices);
            this.Controls.Add(this.btnSend);
            this.Name = "FrmMovadianSend";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ارسال به مودیان";
            ((System.ComponentModel.ISupportInitialize)(this.gridInvoices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
