/*
 * Read-only dialog showing two stored texts, the send response and the inquiry answer, each in its
 * own memo, exactly as passed to the constructor.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace MoadianApplication
{
    /// <summary>
    /// Shows what the tax system answered to a send and to its inquiry, as stored.
    /// </summary>
    public class FrmMovadianShowResponses : Form
    {
        private LabelControl lblResponse;
        private MemoEdit memoResponse;
        private LabelControl lblStatus;
        private MemoEdit memoStatus;

        public FrmMovadianShowResponses(string responseModel, string statusModel)
        {
            InitializeComponent();
            memoResponse.Text = responseModel;
            memoStatus.Text = statusModel;
        }

        private void InitializeComponent()
        {
            this.lblResponse = new LabelControl();
            this.memoResponse = new MemoEdit();
            this.lblStatus = new LabelControl();
            this.memoStatus = new MemoEdit();
            this.SuspendLayout();
            // 
            // lblResponse
            // 
            this.lblResponse.Location = new System.Drawing.Point(12, 9);
            this.lblResponse.Name = "lblResponse";
            this.lblResponse.Text = "پاسخ ارسال";
            // 
            // memoResponse
            // 
            this.memoResponse.Location = new System.Drawing.Point(12, 30);
            this.memoResponse.Name = "memoResponse";
            this.memoResponse.ReadOnly = true;
            this.memoResponse.Size = new System.Drawing.Size(676, 180);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 220);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "پاسخ استعلام";
            // 
            // memoStatus
            // 
            this.memoStatus.Location = new System.Drawing.Point(12, 241);
            this.memoStatus.Name = "memoStatus";
            this.memoStatus.ReadOnly = true;
            this.memoStatus.Size = new System.Drawing.Size(676, 180);
            // 
            // FrmMovadianShowResponses
            // 
            this.ClientSize = new System.Drawing.Size(700, 435);
            this.Controls.Add(this.lblResponse);
            this.Controls.Add(this.memoResponse);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.memoStatus);
            this.Name = "FrmMovadianShowResponses";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "پاسخ های سامانه";
            this.ResumeLayout(false);
        }
    }
}
