/*
 * Drives each job of the application end to end: the main form, the requests report, the returns
 * form and their dialogs are built with the services the registrar resolves, operated by invoking
 * their private handlers, and checked through the database and the services. Every test body runs
 * inside Desktop.Run on the UI thread, while service calls go through Get so they run off it. All
 * tests share one database and one tax server for the whole run, so each test adds its own
 * invoices and finds them by id, and tests that change settings or a table name restore them in
 * finally.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid;
using MoadianApplication.Facctory;
using MoadianApplication.Infrastructure;
using MoadianApplication.Localizers;
using MoadianApplication.Services;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static MoadianApplication.Tests.Desktop;

namespace MoadianApplication.Tests
{
    /// <summary>One test a job, through the forms as Program joins them.</summary>
    public class JobTests
    {
        /// <summary>
        /// Looked up from the registrar on every access.
        /// </summary>
        internal static IMovadianService Movadian => DependencyRegistrar.Resolve<IMovadianService>();
        internal static IAccountantService Accountant => DependencyRegistrar.Resolve<IAccountantService>();
        internal static IMovadianFactory Factory => DependencyRegistrar.Resolve<IMovadianFactory>();

        /// <summary>Starts the main form as Program does and waits for its Load.</summary>
        internal static FrmMain OpenMain()
        {
            // Show runs the form's Load handler, and Wait pumps until the async work it started
            // has ended, so the grid is filled before the test reads it.
            var main = new FrmMain(Movadian, Accountant, Factory, DependencyRegistrar.Resolve<IUpdateService>());
            Wait(() => main.Show());
            return main;
        }

        internal static T Open<T>(T form) where T : Form
        {
            Wait(() => form.Show());
            return form;
        }

        internal static GridView View(Form form) => (GridView)Field<GridControl>(form, "gridInvoices").MainView;

        /// <summary>
        /// Reads the key column of every row in display order, so Array.IndexOf on the result gives
        /// a row's grid index; the report passes "Id" because its rows are headers.
        /// </summary>
        internal static int[] Rows(Form form, string field = "InvoiceId") =>
            Enumerable.Range(0, View(form).RowCount).Select(r => Convert.ToInt32(View(form).GetRowCellValue(r, field))).ToArray();

        /// <summary>Sends the invoices from the main form, clicking send in the dialog that opens.</summary>
        internal static void Send(Form form, string handler, object item, params int[] invoiceIds)
        {
            // Rows are checked first because the handler sends the checked rows. The dialog's send
            // is clicked without waiting, and the outer Click waits until both handlers have
            // ended.
            Check(form, invoiceIds);
            OnDialog = f => Click(f, "btnSend_Click", wait: false);
            Click(form, handler, item);
            // Cleared so that later dialogs are not answered with a send.
            OnDialog = null;
        }

        internal static void SendAndInquire(FrmMain main, params int[] invoiceIds)
        {
            // Refreshes first, because invoices added after the form loaded are missing from its
            // list until then.
            Click(main, "btnRefreshData_ItemClick");
            Send(main, "btnSendToMovadian_ItemClick", null, invoiceIds);
            // Check toggles only unselected rows, so repeating it before the inquiry does no harm
            // if the send left them checked.
            Check(main, invoiceIds);
            Click(main, "btnInquery_ItemClick");
        }

        [Fact]
        public void Start_RunsScriptsCreatesTablesShowsDeveloperGroupAndLoadsInvoices()
        {
            // Turned on before the form opens so that it shows the developer group; the finally
            // turns it off for the following tests even when an assertion fails.
            Sql("UPDATE MovadianSettings SET DeveloperMode = 1");
            var id = AddInvoice();
            try
            {
                Run(() =>
                {
                    var main = OpenMain();
                    // The copied scripts are gone once the main form has loaded.
                    Assert.Empty(Directory.GetFiles(Path.Combine(Folder, "Scripts"), "*.sql"));
                    Assert.True(Field<RibbonPageGroup>(main, "ribbonPageGroup_GenerateCancelRow").Visible);
                    Assert.Contains(id, Rows(main));
                    main.Close();
                });
            }
            finally { Sql("UPDATE MovadianSettings SET DeveloperMode = 0"); }
            Assert.True(Get(() => Movadian.ExistTablesAsync()));

            // Before any settings are saved, the main form and the requests report still load their lists.
            var settings = Get(() => Movadian.GetMovadianSettingsAsync());
            // Removing the settings row makes the forms open with no settings; the finally inserts
            // the same values back from the object read above, whose property names match the
            // parameters.
            Sql("DELETE FROM MovadianSettings");
            try
            {
                Run(() =>
                {
                    var main = OpenMain();
                    Assert.Contains(id, Rows(main));
                    var report = Open(new FrmMovadianInquiry(Movadian, Accountant, Factory));
                    Assert.NotNull(Field<GridControl>(report, "gridInvoices").DataSource);
                    report.Close();
                    main.Close();
                });
            }
            finally { Sql("INSERT INTO MovadianSettings (BaseURL, ClientId, PrivateKey, DeveloperMode) VALUES (@BaseURL, @ClientId, @PrivateKey, @DeveloperMode)", settings); }
        }

        [Fact]
        public void Refresh_ShowsInvoicesAddedSinceTheListLoaded()
        {
            Run(() =>
            {
                var main = OpenMain();
                // Added after Load, so the list read during Load lacks it.
                var id = AddInvoice();
                Assert.DoesNotContain(id, Rows(main));
                Click(main, "btnRefreshData_ItemClick");
                Assert.Contains(id, Rows(main));
                main.Close();
            });
        }

        [Fact]
        public void Send_StoresHeaderLinesPaymentsAndResponse()
        {
            Run(() =>
            {
                var main = OpenMain();
                var first = AddInvoice();
                var second = AddInvoice();
                Click(main, "btnRefreshData_ItemClick");
                Send(main, "btnSendToMovadian_ItemClick", null, first, second);
                foreach (var id in new[] { first, second })
                {
                    // Each invoice gets its own header with status "sent", a tax server response
                    // holding a ReferenceNumber, and one body and one payment row, which match the
                    // single line and the cash payment that AddInvoice writes.
                    var header = Get(() => Movadian.GetMovadianHeaderAsync(LatestHeader(id)));
                    Assert.Equal("sent", header.status);
                    Assert.Contains("ReferenceNumber", header.responseModel);
                    Assert.Equal(1, Scalar<int>("SELECT COUNT(*) FROM TBL_MovadianBodies WHERE HeaderId = @Id", header));
                    Assert.Equal(1, Scalar<int>("SELECT COUNT(*) FROM TBL_MovadianPayments WHERE HeaderId = @Id", header));
                }
                // After the send, the grid row shows the id of the new header.
                Assert.Equal(LatestHeader(first), View(main).GetRowCellValue(Array.IndexOf(Rows(main), first), "MovadianHeaderId"));
                // Sent but not yet inquired, so no successful transaction is recorded.
                Assert.False(Get(() => ((MovadianService)Movadian).ExistSuccessfulTransactionAsync(LatestHeader(first))));
                main.Close();
            });
        }

        [Fact]
        public void Inquiry_StoresStatusLowerCaseAndFailedWhereNoResponse()
        {
            Run(() =>
            {
                var main = OpenMain();
                var sent = AddInvoice();
                var unsent = AddInvoice();
                var key = Get(() => Movadian.GetLastKey());
                var invoice = Get(() => Accountant.GetInvoiceAsync(unsent));
                // Inserts a header for the second invoice through the service without sending it,
                // so it has no response to inquire about. It runs off the UI thread for the same
                // reason as Get.
                Task.Run(() => Movadian.InsertAsync(Factory.PrepareInsertModel(key, unsent, Factory.PrepareInvoice(key, "A1B2C3", "10101010101", invoice)))).Wait();
                SendAndInquire(main, sent);
                Check(main, unsent);
                Click(main, "btnInquery_ItemClick");
                // The stored status is lower case, while the status model keeps the server's
                // upper-case SUCCESS.
                Assert.Equal("success", Status(LatestHeader(sent)));
                Assert.Contains("\"Status\":\"SUCCESS\"", Get(() => Movadian.GetMovadianHeaderAsync(LatestHeader(sent))).statusModel);
                // Inquiring a header that has no response marks it failed.
                Assert.Equal("failed", Status(LatestHeader(unsent)));
                Assert.True(Get(() => ((MovadianService)Movadian).ExistSuccessfulTransactionAsync(LatestHeader(sent))));
                Assert.False(Get(() => ((MovadianService)Movadian).ExistSuccessfulTransactionAsync(LatestHeader(unsent))));
                main.Close();
            });
        }

        [Fact]
        public void Cancel_SendsCancellationAndMarksTheOriginalCanceled()
        {
            Run(() =>
            {
                var main = OpenMain();
                var id = AddInvoice();
                SendAndInquire(main, id);
                var original = Get(() => Movadian.GetMovadianHeaderAsync(LatestHeader(id)));
                Check(main, id);
                Click(main, "btnCancelinvoice_ItemClick");
                // The cancellation is a new header with ins 3 and the original's tax id as
                // irtaxid; because it is newer, LatestHeader now finds it.
                var cancel = Get(() => Movadian.GetMovadianHeaderAsync(LatestHeader(id)));
                Assert.Equal(3, cancel.ins);
                Assert.Equal(original.taxid, cancel.irtaxid);
                Assert.NotNull(Get(() => Movadian.GetMovadianHeaderAsync(original.Id)).CanceledDate);
                Check(main, id);
                Click(main, "btnInquery_ItemClick");
                // The tax server accepts an ins 3 invoice without lines when its irtaxid is a tax
                // id it accepted, which the original's was when it was sent.
                Assert.Equal("success", Status(cancel.Id));
                main.Close();
            });
        }

        [Fact]
        public void DeveloperMode_SendsCancellationForATypedTaxId()
        {
            Run(() =>
            {
                var main = OpenMain();
                var id = AddInvoice();
                SendAndInquire(main, id);
                var taxId = Get(() => Movadian.GetMovadianHeaderAsync(LatestHeader(id))).taxid;
                Check(main, id);
                // The developer action asks for a tax id in a dialog, and the test types the sent
                // invoice's id there and clicks OK, waiting for that handler.
                OnDialog = f => { Field<TextEdit>(f, "txtTaxId").Text = taxId; Click(f, "btnOk_Click"); };
                // Invoked directly, so the developer group's visibility plays no part here.
                Click(main, "btnGenerateCencelRow_ItemClick");
                OnDialog = null;
                var cancel = Get(() => Movadian.GetMovadianHeaderAsync(LatestHeader(id)));
                Assert.Equal(3, cancel.ins);
                Assert.Equal(taxId, cancel.irtaxid);
                // Never inquired, so the cancellation stays "sent".
                Assert.Equal("sent", cancel.status);
                main.Close();
            });
        }

        [Fact]
        public void RequestsReport_ListsInquiresShowsResponsesAndCancels()
        {
            // Developer mode makes the report show its cancel group; the finally turns it off and
            // clears OnDialog.
            Sql("UPDATE MovadianSettings SET DeveloperMode = 1");
            try
            {
                Run(() =>
                {
                    var main = OpenMain();
                    var id = AddInvoice();
                    Click(main, "btnRefreshData_ItemClick");
                    Send(main, "btnSendToMovadian_ItemClick", null, id);
                    var headerId = LatestHeader(id);
                    var report = Open(new FrmMovadianInquiry(Movadian, Accountant, Factory));
                    Assert.True(Field<RibbonPageGroup>(report, "ribbonPageGroup_Cancelinvoice").Visible);
                    // The report lists headers, so rows are matched by header Id.
                    Assert.Contains(headerId, Rows(report, "Id"));
                    Check(report, headerId);
                    Click(report, "btnInquiry_ItemClick");
                    Assert.Equal("success", Status(headerId));

                    string shown = null;
                    // The responses dialog shows the send response and the inquiry status in two
                    // memos, and both are read before the dialog closes.
                    OnDialog = f => shown = Field<MemoEdit>(f, "memoResponse").Text + Field<MemoEdit>(f, "memoStatus").Text;
                    Check(report, headerId);
                    Click(report, "btnShowResponses_ItemClick");
                    Assert.Contains("ReferenceNumber", shown);
                    Assert.Contains("SUCCESS", shown);

                    Check(report, headerId);
                    Click(report, "btnCancelinvoice_ItemClick");
                    OnDialog = null;
                    // The newest header for the invoice is the cancellation, and the sent header
                    // receives a cancel date.
                    Assert.Equal(3, Get(() => Movadian.GetMovadianHeaderAsync(LatestHeader(id))).ins);
                    Assert.NotNull(Get(() => Movadian.GetMovadianHeaderAsync(headerId)).CanceledDate);
                    report.Close();
                    main.Close();
                });
            }
            finally { Sql("UPDATE MovadianSettings SET DeveloperMode = 0"); OnDialog = null; }
        }

        [Fact]
        public void GridSettings_AWidthSetInTheColumnEditorIsShownAndSaved()
        {
            Run(() =>
            {
                // The array is built in order, so all four forms are open before the first one is
                // tested.
                foreach (var form in new Form[] { OpenMain(), Open(new FrmMovadianInquiry(Movadian, Accountant, Factory)), Open(new FrmReturnSale(Movadian, Accountant, Factory)), Open(new FrmSetReference(Accountant, Movadian)) })
                {
                    object shown = null;
                    // The first visible column is the one whose width the dialog changes.
                    var column = View(form).Columns.First(c => c.Visible);
                    OnDialog = f =>
                    {
                        shown = Field<DevExpress.XtraVerticalGrid.PropertyGridControl>(f, "propertyGridControl1").SelectedObject;
                        // The column editor disables the settings window while it edits the columns in place.
                        f.Enabled = false;
                        column.Width = 222;
                        f.Enabled = true;
                    };
                    Click(form, "btnPropertyChanger_ItemClick");
                    // The settings dialog edits the form's own grid view.
                    Assert.Same(View(form), shown);
                    var layout = new MemoryStream();
                    View(form).SaveLayoutToStream(layout);
                    // Reads the saved layout as lines of tab-separated fields with the field name
                    // first and the width fourth, and requires the column's width to be 222.
                    Assert.Equal("222", Encoding.UTF8.GetString(layout.ToArray()).Split('\n').Select(l => l.Split('\t')).First(p => p[0] == column.FieldName)[3]);
                    form.Close();
                }
                OnDialog = null;
            });
        }

        [Fact]
        public void Layout_SavedComesBackOnTheNextOpen()
        {
            Run(() =>
            {
                var main = OpenMain();
                // Hidden, saved and then checked on a fresh main form; the second save makes the
                // column visible again for other tests.
                View(main).Columns.Single(c => c.FieldName == "TotalBill").Visible = false;
                Click(main, "btnSaveLayout_ItemClick");
                main.Close();
                var again = OpenMain();
                Assert.False(View(again).Columns.Single(c => c.FieldName == "TotalBill").Visible);
                View(again).Columns.Single(c => c.FieldName == "TotalBill").Visible = true;
                Click(again, "btnSaveLayout_ItemClick");
                again.Close();
            });

            // Where the layouts cannot be read or written, each form says so and opens with its list.
            Sql("ALTER TABLE TBL_MovadianReportLayout RENAME TO TBL_MovadianReportLayoutAway");
            // With the layout table renamed, every read and write of a layout fails; the finally
            // renames it back.
            try
            {
                Run(() =>
                {
                    foreach (var open in new Func<Form>[] { OpenMain, () => Open(new FrmMovadianInquiry(Movadian, Accountant, Factory)), () => Open(new FrmReturnSale(Movadian, Accountant, Factory)), () => Open(new FrmSetReference(Accountant, Movadian)) })
                    {
                        // Cleared before each form so that only its own messages are counted.
                        Messages.Clear();
                        var form = open();
                        Assert.NotNull(Field<GridControl>(form, "gridInvoices").DataSource);
                        Click(form, "btnSaveLayout_ItemClick");
                        // Two messages name the table: the failed read while the form opened and
                        // the failed write on save, both answered by AnswerDialogs.
                        Assert.Equal(2, Messages.Count(m => m.Contains("TBL_MovadianReportLayout")));
                        form.Close();
                    }
                });
            }
            finally { Sql("ALTER TABLE TBL_MovadianReportLayoutAway RENAME TO TBL_MovadianReportLayout"); }
        }

        /// <summary>A sale sent and accepted, a return not yet sent, and the returns form open.</summary>
        static (FrmMain, FrmReturnSale, int, int, string) OpenReturnsWithAcceptedSale()
        {
            // The sale is sent and inquired first, so its tax id is among those the tax server
            // accepted, which the server requires of irtaxid for a return (ins 4) and for a
            // cancellation (ins 3). The returns form opens after the return is added, so its list
            // already holds it.
            var main = OpenMain();
            var sale = AddInvoice();
            var ret = AddInvoice(isReturn: true);
            SendAndInquire(main, sale);
            var saleTaxId = Get(() => Movadian.GetMovadianHeaderAsync(LatestHeader(sale))).taxid;
            return (main, Open(new FrmReturnSale(Movadian, Accountant, Factory)), sale, ret, saleTaxId);
        }

        [Fact]
        public void Returns_ReferenceSendInquireAndCancel()
        {
            Run(() =>
            {
                var (main, returns, sale, ret, saleTaxId) = OpenReturnsWithAcceptedSale();
                Assert.Contains(ret, Rows(returns));
                // A new return starts with an empty reference.
                Assert.Equal("", Get(() => Accountant.GetReturnSaleInvoiceAsync(ret)).IrTaxId);
                Check(returns, ret);
                OnDialog = f =>
                {
                    while (!Rows(f).Contains(sale)) Application.DoEvents();
                    // The reference dialog fills its list by itself, so the loop above pumps until
                    // the sale appears. The grid's private Table property gives the DataGridView
                    // behind it, and setting its current cell selects the sale's row before the
                    // dialog's handler runs.
                    var table = (DataGridView)typeof(GridControl).GetProperty("Table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Field<GridControl>(f, "gridInvoices"));
                    table.CurrentCell = table.Rows[Array.IndexOf(Rows(f), sale)].Cells[0];
                    Click(f, "btnSetReferece_ItemClick");
                };
                Click(returns, "btnSetReferece_ItemClick");
                Assert.Equal(saleTaxId, Get(() => Accountant.GetReturnSaleInvoiceAsync(ret)).IrTaxId);

                // The bar item is passed so that the shared send handler knows which button was
                // pressed.
                Send(returns, "btnSendToMovadian_ItemClick", Field<BarButtonItem>(returns, "btnSendToMovadian"), ret);
                Check(returns, ret);
                Click(returns, "btnInquery_ItemClick");
                var header = Get(() => Movadian.GetMovadianHeaderAsync(LatestHeader(ret)));
                // The return is sent with ins 4 and with the sale's tax id as its reference.
                Assert.Equal(4, header.ins);
                Assert.Equal(saleTaxId, header.irtaxid);
                Assert.Equal("success", header.status);

                Check(returns, ret);
                Click(returns, "btnCancelinvoice_ItemClick");
                // Cancelling the return adds an ins 3 header and gives the return's header a
                // cancel date.
                Assert.Equal(3, Get(() => Movadian.GetMovadianHeaderAsync(LatestHeader(ret))).ins);
                Assert.NotNull(Get(() => Movadian.GetMovadianHeaderAsync(header.Id)).CanceledDate);
                returns.Close();
                main.Close();
            });
        }

        [Fact]
        public void Returns_SendWithATypedReference()
        {
            Run(() =>
            {
                var (main, returns, sale, ret, saleTaxId) = OpenReturnsWithAcceptedSale();
                Check(returns, ret);
                OnDialog = f =>
                {
                    // Two dialogs open in turn: the tax id dialog, answered with the sale's tax id
                    // and an OK click that is waited for, and then the send dialog, whose send is
                    // clicked without waiting.
                    if (f is FrmGetTaxId) { Field<TextEdit>(f, "txtTaxId").Text = saleTaxId; Click(f, "btnOk_Click"); }
                    else Click(f, "btnSend_Click", wait: false);
                };
                // The return's reference was never set in this test, so the tax id typed into the
                // dialog is the one it is sent with.
                Click(returns, "btnSendToMovadian_ItemClick", Field<BarButtonItem>(returns, "btnSendToMovadianWithRef"));
                OnDialog = null;
                Check(returns, ret);
                Click(returns, "btnInquery_ItemClick");
                var header = Get(() => Movadian.GetMovadianHeaderAsync(LatestHeader(ret)));
                Assert.Equal(saleTaxId, header.irtaxid);
                Assert.Equal("success", header.status);
                returns.Close();
                main.Close();
            });
        }

        [Fact]
        public void BuyerType_ShownByName()
        {
            Run(() =>
            {
                // Added before the main form opens, so the first load lists it.
                var id = AddInvoice(personType: 2);
                var main = OpenMain();
                // Reads the text the grid displays, where the PersonType cell of a type 2 buyer
                // shows a name and not the number.
                var table = (DataGridView)typeof(GridControl).GetProperty("Table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Field<GridControl>(main, "gridInvoices"));
                Assert.Equal("حقوقی", table.Rows[Array.IndexOf(Rows(main), id)].Cells["PersonType"].FormattedValue);
                main.Close();
            });
        }

        [Fact]
        public void Localizers_GiveGridAndEditorMenusInPersian()
        {
            // The localizers are static and set outside Run, so they stay active for every test
            // that runs after this one.
            GridLocalizer.Active = new PersianGridLocalizer();
            DevExpress.XtraEditors.Controls.Localizer.Active = new PersianEditorsLocalizer();
            Run(() =>
            {
                var main = OpenMain();
                // HeaderMenu is the view's private method that builds a column header's menu; its
                // three items are the sort entries.
                var menu = (ContextMenuStrip)typeof(GridView).GetMethod("HeaderMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(View(main), new object[] { View(main).Columns[0] });
                Assert.Equal(new[] { "مرتب سازی از کم به زیاد", "مرتب سازی از زیاد به کم", "حذف مرتب سازی" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                // This FrmGetTaxId is built only to reach its text box and is never shown.
                var edit = Field<TextEdit>(new FrmGetTaxId(), "txtTaxId");
                // OnPopup is invoked before the items are read, as it would be when the menu
                // opens.
                typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(edit.ContextMenu, new object[] { EventArgs.Empty });
                Assert.Contains("کپی", edit.ContextMenu.MenuItems.Cast<MenuItem>().Select(i => i.Text));
                main.Close();
            });
        }
    }
}
