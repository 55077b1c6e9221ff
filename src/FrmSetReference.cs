/*
 * Shows a grid of sent invoices and lets the user pick one as a reference. The chosen id is
 * exposed through the static SelectedInvoiceId, which a caller reads after the form closes; it
 * stays 0 if the user closes without choosing. On load, invoices come from the accountant service,
 * then a saved grid layout is restored from the movadian service under a fixed report name. Saving
 * writes the current layout back under that same name.
 */
using DevExpress.XtraEditors;
using MoadianApplication.Models;
using MoadianApplication.Services;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MoadianApplication
{
    public class FrmSetReference : Form
    {
        /// <summary>
        /// Key shared by LoadLayout and SaveLayout; changing it in only one place would make saved
        /// layouts unreachable.
        /// </summary>
        private const string REPORT_NAME = "movadian_show_set_reference";
        private readonly IAccountantService _accountantService;
        private readonly IMovadianService _movadianService;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem btnSendToMovadian;
        private DevExpress.XtraBars.BarButtonItem btnSaveLayout;
        private DevExpress.XtraBars.BarButtonItem btnRefreshData;
        private DevExpress.XtraBars.BarButtonItem btnInquiry;
        private DevExpress.XtraBars.BarButtonItem btnPropertyChanger;
        private DevExpress.XtraBars.BarButtonItem btnCancelinvoice;
        private DevExpress.XtraBars.BarButtonItem btnInquery;
        private DevExpress.XtraBars.BarButtonItem btnSetReferece;
        private DevExpress.XtraBars.BarButtonItem btnSetReturnSale;
        private DevExpress.XtraBars.Ribbon.RibbonPage page_Movadian;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_GenerateCancelRow;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private DevExpress.XtraGrid.GridControl gridInvoices;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FrmSetReference(IAccountantService accountantService,
            IMovadianService movadianService)
        {
            _accountantService = accountantService;
            _movadianService = movadianService;
            // The property is static, so resetting it here keeps a selection from an earlier
            // instance from being reported by this one.
            SelectedInvoiceId = 0;
            InitializeComponent();
        }

        /// <summary>
        /// Static, so every instance shares one value; callers read it after the form has closed.
        /// </summary>
        public static int SelectedInvoiceId { get; set; }
        private void btnPropertyChanger_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using FrmGridControlProperties frmGridControlProperties = new FrmGridControlProperties(gridInvoices);
            frmGridControlProperties.ShowDialog();
        }

        /// <summary>
        /// Handlers are async void, so exceptions must be caught here or they would escape to the
        /// message loop.
        /// </summary>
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
        /// RefreshDataAsync catches its own errors, so no try block is needed here.
        /// </summary>
        private async void btnRefreshData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await RefreshDataAsync();
        }

        private void btnSetReferece_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var grid = gridInvoices.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            // With checkbox multi-select, several rows may be checked; only the first selected row
            // handle is used below.
            if (grid.SelectedRowsCount <= 0) { MessageBox.Show("لطفا یک ردیف را انتخاب کنید"); return; }

            SelectedInvoiceId = (int)grid.GetRowCellValue(grid.GetSelectedRows()[0], "InvoiceId");
            Close();
        }

        private async void FrmSetReference_Load(object sender, EventArgs e)
        {
            // Steps run in turn: the data is bound first, then the stored layout is applied to the
            // view.
            await RefreshDataAsync();
            await LoadLayout();
        }

        private async Task RefreshDataAsync()
        {
            var gridView = gridInvoices.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            try
            {
                gridView.ShowLoadingPanel();
                // If the call throws, the catch hides the loading panel too, and the grid keeps
                // its previous data source.
                gridInvoices.DataSource = await _accountantService.GetSentInvoicesAsync();
                gridView.HideLoadingPanel();
            }
            catch
            {
                gridView.HideLoadingPanel();
                MessageBox.Show("خطا در دریافت فاکتورها لطفا دوباره امتحان فرمایید");
            }
        }

        private async Task LoadLayout()
        {
            try
            {
                var res = await _movadianService.GetReportLayoutAsync(REPORT_NAME, 0);
                // A null result means no layout was saved, so the designer defaults stay in
                // effect.
                if (res != null)
                {
                    gridInvoices.MainView.RestoreLayoutFromStream(new MemoryStream(res.ReportStream));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private async Task SaveLayout()
        {
            // ToArray copies the whole buffer regardless of stream position. Id and UserId are
            // sent as 0, so every user saves under the same record key.
            var stream = new MemoryStream();
            gridInvoices.MainView.SaveLayoutToStream(stream);
            ReportLayout layout = new ReportLayout { Id = 0, ReportName = REPORT_NAME, ReportStream = stream.ToArray(), UserId = 0 };
            await _movadianService.SaveReportLayoutAsync(layout);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the same 9-point font on all four appearance states; each UseFont flag must be true
        /// or that state ignores its font.
        /// </summary>
        private static void SetItemFonts(DevExpress.XtraBars.BarItem item)
        {
            item.ItemAppearance.Disabled.Font = new System.Drawing.Font("IRANSansX", 9F);
            item.ItemAppearance.Disabled.Options.UseFont = true;
            item.ItemAppearance.Hovered.Font = new System.Drawing.Font("IRANSansX", 9F);
            item.ItemAppearance.Hovered.Options.UseFont = true;
            item.ItemAppearance.Normal.Font = new System.Drawing.Font("IRANSansX", 9F);
            item.ItemAppearance.Normal.Options.UseFont = true;
            item.ItemAppearance.Pressed.Font = new System.Drawing.Font("IRANSansX", 9F);
            item.ItemAppearance.Pressed.Options.UseFont = true;
        }

        /// <summary>
        /// Builds one ribbon page with four groups (refresh, choose reference, grid settings, save
        /// layout) and a read-only grid with checkbox row selection. Its layout options store
        /// appearance, column options and format rules, so SaveLayout captures them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetReference));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnSendToMovadian = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveLayout = new DevExpress.XtraBars.BarButtonItem();
            this.btnRefreshData = new DevExpress.XtraBars.BarButtonItem();
            this.btnInquiry = new DevExpress.XtraBars.BarButtonItem();
            this.btnPropertyChanger = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancelinvoice = new DevExpress.XtraBars.BarButtonItem();
            this.btnInquery = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetReferece = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetReturnSale = new DevExpress.XtraBars.BarButtonItem();
            this.page_Movadian = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_GenerateCancelRow = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.gridInvoices = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInvoices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.EmptyAreaImageOptions.ImagePadding = new System.Windows.Forms.Padding(52, 57, 52, 57);
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Font = new System.Drawing.Font("IRANSansX", 12F);
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.SearchEditItem,
            this.ribbonControl1.ExpandCollapseItem,
            this.btnSendToMovadian,
            this.btnSaveLayout,
            this.btnRefreshData,
            this.btnInquiry,
            this.btnPropertyChanger,
            this.btnCancelinvoice,
            this.btnInquery,
            this.btnSetReferece,
            this.btnSetReturnSale});
            this.ribbonControl1.ItemsVertAlign = DevExpress.Utils.VertAlignment.Center;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.ribbonControl1.MaxItemId = 11;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.OptionsMenuMinWidth = 572;
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.page_Movadian});
            this.ribbonControl1.Size = new System.Drawing.Size(1172, 150);
            // 
            // btnSendToMovadian
            // 
            this.btnSendToMovadian.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btnSendToMovadian.Caption = "ارسال به مودیان";
            this.btnSendToMovadian.Id = 1;
            this.btnSendToMovadian.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSendToMovadian.ImageOptions.SvgImage")));
            SetItemFonts(this.btnSendToMovadian);
            this.btnSendToMovadian.LargeWidth = 150;
            this.btnSendToMovadian.Name = "btnSendToMovadian";
            // 
            // btnSaveLayout
            // 
            this.btnSaveLayout.Caption = "ذخیره طرح جدول";
            this.btnSaveLayout.Id = 2;
            this.btnSaveLayout.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSaveLayout.ImageOptions.SvgImage")));
            SetItemFonts(this.btnSaveLayout);
            this.btnSaveLayout.LargeWidth = 150;
            this.btnSaveLayout.Name = "btnSaveLayout";
            this.btnSaveLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveLayout_ItemClick);
            // 
            // btnRefreshData
            // 
            this.btnRefreshData.Caption = "بازخوانی اطلاعات";
            this.btnRefreshData.Id = 3;
            this.btnRefreshData.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRefreshData.ImageOptions.SvgImage")));
            SetItemFonts(this.btnRefreshData);
            this.btnRefreshData.LargeWidth = 150;
            this.btnRefreshData.Name = "btnRefreshData";
            this.btnRefreshData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefreshData_ItemClick);
            // 
            // btnInquiry
            // 
            this.btnInquiry.Caption = "گزارش درخواست ها";
            this.btnInquiry.Id = 4;
            this.btnInquiry.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnInquiry.ImageOptions.SvgImage")));
            SetItemFonts(this.btnInquiry);
            this.btnInquiry.LargeWidth = 150;
            this.btnInquiry.Name = "btnInquiry";
            // 
            // btnPropertyChanger
            // 
            this.btnPropertyChanger.Caption = "تنظمات جدول";
            this.btnPropertyChanger.Id = 5;
            this.btnPropertyChanger.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnPropertyChanger.ImageOptions.SvgImage")));
            SetItemFonts(this.btnPropertyChanger);
            this.btnPropertyChanger.LargeWidth = 150;
            this.btnPropertyChanger.Name = "btnPropertyChanger";
            this.btnPropertyChanger.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPropertyChanger_ItemClick);
            // 
            // btnCancelinvoice
            // 
            this.btnCancelinvoice.Caption = "ابطال فاکتور";
            this.btnCancelinvoice.Id = 6;
            this.btnCancelinvoice.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCancelinvoice.ImageOptions.SvgImage")));
            SetItemFonts(this.btnCancelinvoice);
            this.btnCancelinvoice.LargeWidth = 150;
            this.btnCancelinvoice.Name = "btnCancelinvoice";
            // 
            // btnInquery
            // 
            this.btnInquery.Caption = "استعلام وضعیت";
            this.btnInquery.Id = 7;
            this.btnInquery.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnInquery.ImageOptions.SvgImage")));
            SetItemFonts(this.btnInquery);
            this.btnInquery.LargeWidth = 150;
            this.btnInquery.Name = "btnInquery";
            // 
            // btnSetReferece
            // 
            this.btnSetReferece.Caption = "انتخاب مرجع";
            this.btnSetReferece.Id = 8;
            this.btnSetReferece.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSetReferece.ImageOptions.SvgImage")));
            SetItemFonts(this.btnSetReferece);
            this.btnSetReferece.LargeWidth = 150;
            this.btnSetReferece.Name = "btnSetReferece";
            this.btnSetReferece.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetReferece_ItemClick);
            // 
            // btnSetReturnSale
            // 
            this.btnSetReturnSale.Id = 10;
            this.btnSetReturnSale.Name = "btnSetReturnSale";
            // 
            // page_Movadian
            // 
            this.page_Movadian.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup3,
            this.ribbonPageGroup_GenerateCancelRow,
            this.ribbonPageGroup9,
            this.ribbonPageGroup10});
            this.page_Movadian.Name = "page_Movadian";
            this.page_Movadian.Text = "مودیان";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("ribbonPageGroup3.ImageOptions.SvgImage")));
            this.ribbonPageGroup3.ItemLinks.Add(this.btnRefreshData);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            // 
            // ribbonPageGroup_GenerateCancelRow
            // 
            this.ribbonPageGroup_GenerateCancelRow.ItemLinks.Add(this.btnSetReferece);
            this.ribbonPageGroup_GenerateCancelRow.Name = "ribbonPageGroup_GenerateCancelRow";
            // 
            // ribbonPageGroup9
            // 
            this.ribbonPageGroup9.ItemLinks.Add(this.btnPropertyChanger);
            this.ribbonPageGroup9.Name = "ribbonPageGroup9";
            // 
            // ribbonPageGroup10
            // 
            this.ribbonPageGroup10.ItemLinks.Add(this.btnSaveLayout);
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            // 
            // gridInvoices
            // 
            this.gridInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridInvoices.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.gridInvoices.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.gridInvoices.Location = new System.Drawing.Point(1, 153);
            this.gridInvoices.MainView = this.gridView1;
            this.gridInvoices.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.gridInvoices.Name = "gridInvoices";
            this.gridInvoices.Size = new System.Drawing.Size(1171, 543);
            this.gridInvoices.TabIndex = 2;
            this.gridInvoices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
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
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridView1.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            // 
            // FrmSetReference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1172, 696);
            this.Controls.Add(this.gridInvoices);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "FrmSetReference";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "انتخاب مرجع";
            this.Load += new System.EventHandler(this.FrmSetReference_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInvoices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
