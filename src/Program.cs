/*
 * Starts the Windows Forms application. It installs Persian localizers for the DevExpress grid,
 * editors and print preview, then runs the main form with four services resolved from the
 * dependency registrar.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraPrinting.Localization;
using MoadianApplication.Facctory;
using MoadianApplication.Infrastructure;
using MoadianApplication.Localizers;
using MoadianApplication.Services;
using System;
using System.Windows.Forms;

namespace MoadianApplication
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The localizers are assigned before the main form is created, so the controls it
            // builds show the Persian strings from the start.
            GridLocalizer.Active = new PersianGridLocalizer();
            Localizer.Active = new PersianEditorsLocalizer();
            PreviewLocalizer.Active = new PersianPreviewLocalizer();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain(DependencyRegistrar.Resolve<IMovadianService>(), DependencyRegistrar.Resolve<IAccountantService>(), DependencyRegistrar.Resolve<IMovadianFactory>(), DependencyRegistrar.Resolve<IUpdateService>()));
        }
    }
}
