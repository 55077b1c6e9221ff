namespace MoadianApplication
{
    partial class FrmMovadianInquiry
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMovadianInquiry));
            this.gridInvoices = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnInquiry = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowResponses = new DevExpress.XtraBars.BarButtonItem();
            this.btnRefreshData = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveLayout = new DevExpress.XtraBars.BarButtonItem();
            this.btnPropertyChanger = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancelinvoice = new DevExpress.XtraBars.BarButtonItem();
            this.page_Movadian = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Cancelinvoice = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.gridInvoices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridInvoices
            // 
            this.gridInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridInvoices.Location = new System.Drawing.Point(0, 192);
            this.gridInvoices.MainView = this.gridView1;
            this.gridInvoices.Name = "gridInvoices";
            this.gridInvoices.Size = new System.Drawing.Size(1289, 657);
            this.gridInvoices.TabIndex = 3;
            this.gridInvoices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.DetailHeight = 481;
            this.gridView1.GridControl = this.gridInvoices;
            this.gridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsEditForm.PopupEditFormWidth = 600;
            this.gridView1.OptionsLayout.Columns.StoreAllOptions = true;
            this.gridView1.OptionsLayout.Columns.StoreAppearance = true;
            this.gridView1.OptionsLayout.StoreAllOptions = true;
            this.gridView1.OptionsLayout.StoreAppearance = true;
            this.gridView1.OptionsLayout.StoreFormatRules = true;
            this.gridView1.OptionsSelection.CheckBoxSelectorColumnWidth = 53;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridView1.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.EmptyAreaImageOptions.ImagePadding = new System.Windows.Forms.Padding(40, 51, 40, 51);
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.ribbonControl1.SearchEditItem,
            this.btnInquiry,
            this.btnShowResponses,
            this.btnRefreshData,
            this.btnSaveLayout,
            this.btnPropertyChanger,
            this.btnCancelinvoice});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.ribbonControl1.MaxItemId = 7;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.OptionsMenuMinWidth = 440;
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.page_Movadian});
            this.ribbonControl1.Size = new System.Drawing.Size(1289, 150);
            // 
            // btnInquiry
            // 
            this.btnInquiry.Caption = "استعلام";
            this.btnInquiry.Id = 1;
            this.btnInquiry.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnInquiry.ImageOptions.SvgImage")));
            this.btnInquiry.ItemAppearance.Disabled.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnInquiry.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnInquiry.ItemAppearance.Hovered.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnInquiry.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnInquiry.ItemAppearance.Normal.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnInquiry.ItemAppearance.Normal.Options.UseFont = true;
            this.btnInquiry.ItemAppearance.Pressed.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnInquiry.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnInquiry.LargeWidth = 150;
            this.btnInquiry.Name = "btnInquiry";
            this.btnInquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInquiry_ItemClick);
            // 
            // btnShowResponses
            // 
            this.btnShowResponses.Caption = "نمایش پاسخ های سرور";
            this.btnShowResponses.Id = 2;
            this.btnShowResponses.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnShowResponses.ImageOptions.SvgImage")));
            this.btnShowResponses.ItemAppearance.Disabled.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnShowResponses.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnShowResponses.ItemAppearance.Hovered.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnShowResponses.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnShowResponses.ItemAppearance.Normal.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnShowResponses.ItemAppearance.Normal.Options.UseFont = true;
            this.btnShowResponses.ItemAppearance.Pressed.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnShowResponses.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnShowResponses.LargeWidth = 150;
            this.btnShowResponses.Name = "btnShowResponses";
            this.btnShowResponses.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowResponses_ItemClick);
            // 
            // btnRefreshData
            // 
            this.btnRefreshData.Caption = "بازخوانی اطلاعات";
            this.btnRefreshData.Id = 3;
            this.btnRefreshData.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRefreshData.ImageOptions.SvgImage")));
            this.btnRefreshData.ItemAppearance.Disabled.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnRefreshData.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnRefreshData.ItemAppearance.Hovered.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnRefreshData.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnRefreshData.ItemAppearance.Normal.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnRefreshData.ItemAppearance.Normal.Options.UseFont = true;
            this.btnRefreshData.ItemAppearance.Pressed.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnRefreshData.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnRefreshData.LargeWidth = 150;
            this.btnRefreshData.Name = "btnRefreshData";
            this.btnRefreshData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefreshData_ItemClick);
            // 
            // btnSaveLayout
            // 
            this.btnSaveLayout.Caption = "ذخیره طرح جدول";
            this.btnSaveLayout.Id = 4;
            this.btnSaveLayout.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSaveLayout.ImageOptions.SvgImage")));
            this.btnSaveLayout.ItemAppearance.Disabled.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnSaveLayout.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnSaveLayout.ItemAppearance.Hovered.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnSaveLayout.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnSaveLayout.ItemAppearance.Normal.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnSaveLayout.ItemAppearance.Normal.Options.UseFont = true;
            this.btnSaveLayout.ItemAppearance.Pressed.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnSaveLayout.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnSaveLayout.LargeWidth = 150;
            this.btnSaveLayout.Name = "btnSaveLayout";
            this.btnSaveLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveLayout_ItemClick);
            // 
            // btnPropertyChanger
            // 
            this.btnPropertyChanger.Caption = "تنظیمات جدول";
            this.btnPropertyChanger.Id = 5;
            this.btnPropertyChanger.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnPropertyChanger.ImageOptions.SvgImage")));
            this.btnPropertyChanger.ItemAppearance.Disabled.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnPropertyChanger.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnPropertyChanger.ItemAppearance.Hovered.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnPropertyChanger.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnPropertyChanger.ItemAppearance.Normal.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnPropertyChanger.ItemAppearance.Normal.Options.UseFont = true;
            this.btnPropertyChanger.ItemAppearance.Pressed.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnPropertyChanger.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnPropertyChanger.LargeWidth = 150;
            this.btnPropertyChanger.Name = "btnPropertyChanger";
            this.btnPropertyChanger.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPropertyChanger_ItemClick);
            // 
            // btnCancelinvoice
            // 
            this.btnCancelinvoice.Caption = "ابطال فاکتور";
            this.btnCancelinvoice.Id = 6;
            this.btnCancelinvoice.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCancelinvoice.ImageOptions.SvgImage")));
            this.btnCancelinvoice.ItemAppearance.Disabled.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnCancelinvoice.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnCancelinvoice.ItemAppearance.Hovered.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnCancelinvoice.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnCancelinvoice.ItemAppearance.Normal.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnCancelinvoice.ItemAppearance.Normal.Options.UseFont = true;
            this.btnCancelinvoice.ItemAppearance.Pressed.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.btnCancelinvoice.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnCancelinvoice.LargeWidth = 150;
            this.btnCancelinvoice.Name = "btnCancelinvoice";
            this.btnCancelinvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancelinvoice_ItemClick);
            // 
            // page_Movadian
            // 
            this.page_Movadian.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup3,
            this.ribbonPageGroup2,
            this.ribbonPageGroup_Cancelinvoice,
            this.ribbonPageGroup5,
            this.ribbonPageGroup6});
            this.page_Movadian.Name = "page_Movadian";
            this.page_Movadian.Text = "مودیان";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRefreshData);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.btnInquiry);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.btnShowResponses);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            // 
            // ribbonPageGroup_Cancelinvoice
            // 
            this.ribbonPageGroup_Cancelinvoice.ItemLinks.Add(this.btnCancelinvoice);
            this.ribbonPageGroup_Cancelinvoice.Name = "ribbonPageGroup_Cancelinvoice";
            this.ribbonPageGroup_Cancelinvoice.Visible = false;
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.btnPropertyChanger);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.btnSaveLayout);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            // 
            // FrmMovadianInquiry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1289, 845);
            this.Controls.Add(this.gridInvoices);
            this.Controls.Add(this.ribbonControl1);
            this.Font = new System.Drawing.Font("IRANSansX", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.Name = "FrmMovadianInquiry";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "استعلام درخواست ها";
            this.Load += new System.EventHandler(this.FrmMovadianInquiry_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridInvoices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridInvoices;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem btnInquiry;
        private DevExpress.XtraBars.Ribbon.RibbonPage page_Movadian;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem btnShowResponses;
        private DevExpress.XtraBars.BarButtonItem btnRefreshData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Cancelinvoice;
        private DevExpress.XtraBars.BarButtonItem btnSaveLayout;
        private DevExpress.XtraBars.BarButtonItem btnPropertyChanger;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.BarButtonItem btnCancelinvoice;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
    }
}
