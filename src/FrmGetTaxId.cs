/*
 * Small dialog that asks for one reference tax id of at most 22 characters and hands it back
 * trimmed through TaxId.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace MoadianApplication
{
    /// <summary>
    /// Asks for one tax id. TaxId stays empty when the form is closed without confirming.
    /// </summary>
    public class FrmGetTaxId : Form
    {
        private LabelControl lblTaxId;
        private TextEdit txtTaxId;
        private SimpleButton btnOk;

        public FrmGetTaxId()
        {
            InitializeComponent();
        }

        public string TaxId { get; private set; } = "";

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Enter also confirms, because btnOk is the AcceptButton. Input of only spaces gives
            // an empty TaxId, the same as closing the dialog.
            TaxId = txtTaxId.Text.Trim();
            Close();
        }

        private void InitializeComponent()
        {
            this.lblTaxId = new LabelControl();
            this.txtTaxId = new TextEdit();
            this.btnOk = new SimpleButton();
            this.SuspendLayout();
            // 
            // lblTaxId
            // 
            this.lblTaxId.Location = new System.Drawing.Point(20, 20);
            this.lblTaxId.Name = "lblTaxId";
            this.lblTaxId.Text = "شماره مالیاتی";
            // 
            // txtTaxId
            // 
            this.txtTaxId.Location = new System.Drawing.Point(20, 45);
            this.txtTaxId.MaxLength = 22;
            this.txtTaxId.Name = "txtTaxId";
            this.txtTaxId.Size = new System.Drawing.Size(300, 24);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(20, 80);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 30);
            this.btnOk.Text = "تایید";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // FrmGetTaxId
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(340, 125);
            this.Controls.Add(this.lblTaxId);
            this.Controls.Add(this.txtTaxId);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmGetTaxId";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "شماره مالیاتی مرجع";
            this.ResumeLayout(false);
        }
    }
}
