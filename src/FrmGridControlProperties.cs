/*
 * Opens a property grid on a grid control's main view, so the view and its columns can be
 * inspected and edited while the dialog is open.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraVerticalGrid;
using System.Windows.Forms;

namespace MoadianApplication
{
    /// <summary>
    /// Shows the settings of a grid's main view, its columns among them, and lets them be changed.
    /// </summary>
    public class FrmGridControlProperties : Form
    {
        private PropertyGridControl propertyGridControl1;

        public FrmGridControlProperties(GridControl gridControl)
        {
            InitializeComponent();
            propertyGridControl1.SelectedObject = gridControl.MainView;
        }

        private void InitializeComponent()
        {
            this.propertyGridControl1 = new PropertyGridControl();
            this.SuspendLayout();
            // 
            // propertyGridControl1
            // 
            this.propertyGridControl1.Dock = DockStyle.Fill;
            this.propertyGridControl1.Name = "propertyGridControl1";
            // 
            // FrmGridControlProperties
            // 
            this.ClientSize = new System.Drawing.Size(500, 600);
            this.Controls.Add(this.propertyGridControl1);
            this.Name = "FrmGridControlProperties";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "تنظمات جدول";
            this.ResumeLayout(false);
        }
    }
}
