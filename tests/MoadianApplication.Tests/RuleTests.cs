/*
 * Checks the rules behind the send and cancel paths. The UI tests drive the main form and the
 * returns form through helpers, then read database state to see what happened. Each UI test runs
 * inside Run, adds invoices, sends one through SendFirst, then rewrites that invoice's stored
 * header ins and status before reopening a form. The remaining tests call the Movadian repository
 * and Factory directly, and they restore any settings or header rows they change in finally
 * blocks.
 */
using MoadianApplication.Enums;
using MoadianApplication.Models;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static MoadianApplication.Tests.Desktop;
using static MoadianApplication.Tests.JobTests;

namespace MoadianApplication.Tests
{
    /// <summary>The rules, branches and error paths that the jobs rest on.</summary>
    public class RuleTests
    {
        /// <summary>Opens the main form or the returns form with the invoice's header set to ins and status.</summary>
        static Form OpenWithHeader(bool isReturn, int id, int ins, string status)
        {
            // Only the latest header of the invoice is rewritten, and the form is created after
            // the update, so whatever it loads on opening already carries the new ins and status.
            Sql("UPDATE TBL_MovadianHeaders SET ins = @ins, status = @status WHERE Id = @Id", new { ins, status, Id = LatestHeader(id) });
            return isReturn ? Open(new FrmReturnSale(Movadian, Accountant, Factory)) : (Form)OpenMain();
        }

        /// <summary>
        /// Returns are sent from a separate returns form that is closed again. The main form is
        /// refreshed first so the invoice just added can be sent from it.
        /// </summary>
        static void SendFirst(FrmMain main, bool isReturn, int id)
        {
            if (isReturn)
            {
                var returns = Open(new FrmReturnSale(Movadian, Accountant, Factory));
                Send(returns, "btnSendToMovadian_ItemClick", Field<DevExpress.XtraBars.BarButtonItem>(returns, "btnSendToMovadian"), id);
                returns.Close();
            }
            else
            {
                Click(main, "btnRefreshData_ItemClick");
                Send(main, "btnSendToMovadian_ItemClick", null, id);
            }
        }

        /// <summary>
        /// Main-form invoices are tested with ins 1 and returns with ins 4. For example, false, 1,
        /// "success" expects no new header for id, no header at all for fresh (0), and a message
        /// naming id.
        /// </summary>
        [Theory]
        [InlineData(false, 1, "failed", true)]
        [InlineData(false, 1, "success", false)]
        [InlineData(true, 4, "failed", true)]
        [InlineData(true, 4, "success", false)]
        public void Send_AgainOnlyForAllowedPairs_AndASentRowRefusesTheWholeBatch(bool isReturn, int ins, string status, bool allowed)
        {
            Run(() =>
            {
                var main = OpenMain();
                var id = AddInvoice(isReturn);
                var fresh = AddInvoice(isReturn);
                SendFirst(main, isReturn, id);
                // The latest header key is kept so that a resend can be detected as a different
                // latest key.
                var before = LatestHeader(id);
                var form = OpenWithHeader(isReturn, id, ins, status);
                Messages.Clear();
                // Both invoices go in one batch, so checking fresh as well shows that a refused id
                // stops the whole batch, not just its own row.
                Send(form, "btnSendToMovadian_ItemClick", isReturn ? Field<DevExpress.XtraBars.BarButtonItem>(form, "btnSendToMovadian") : null, id, fresh);
                Assert.Equal(allowed, LatestHeader(id) != before);
                Assert.Equal(allowed, LatestHeader(fresh) != 0);
                if (!allowed) Assert.Contains("سریال های " + id + " قبلا ارسال شده است ", Messages);
                form.Close();
                main.Close();
            });
        }

        /// <summary>
        /// Only a main-form invoice whose header is ins 1 with "success" is expected to cancel. A
        /// failed status, or a returns invoice with ins 4, leaves the header unchanged.
        /// </summary>
        [Theory]
        [InlineData(false, "success", true)]
        [InlineData(false, "failed", false)]
        [InlineData(true, "failed", false)]
        public void Cancel_OnlyForAllowedPairs(bool isReturn, string status, bool canceled)
        {
            Run(() =>
            {
                var main = OpenMain();
                var id = AddInvoice(isReturn);
                SendFirst(main, isReturn, id);
                var form = OpenWithHeader(isReturn, id, isReturn ? 4 : 1, status);
                var before = LatestHeader(id);
                // The invoice is checked on the form before the cancel button is clicked.
                Check(form, id);
                Click(form, "btnCancelinvoice_ItemClick");
                Assert.Equal(canceled, LatestHeader(id) != before);
                // A cancel must both add a newer header and set CanceledDate on the header that
                // was latest before it.
                Assert.Equal(canceled, Get(() => Movadian.GetMovadianHeaderAsync(before)).CanceledDate != null);
                form.Close();
                main.Close();
            });
        }

        [Fact]
        public void Send_WithIncompleteSettingsStopsBeforeTheDialog()
        {
            // The current BaseURL is kept so that finally can put it back even when an assertion
            // fails.
            var baseUrl = Scalar<string>("SELECT BaseURL FROM MovadianSettings");
            Sql("UPDATE MovadianSettings SET BaseURL = ''");
            try
            {
                Run(() =>
                {
                    var main = OpenMain();
                    var id = AddInvoice();
                    Click(main, "btnRefreshData_ItemClick");
                    Messages.Clear();
                    Send(main, "btnSendToMovadian_ItemClick", null, id);
                    // The settings message is the only message, and no header is written, which
                    // shows that sending stops before any dialog or insert.
                    Assert.Equal(new[] { "لطفا از طریق تنظیمات سامانه مودیان، آدرس پایه سامانه را تنظیم فرمایید" }, Messages);
                    Assert.Equal(0, LatestHeader(id));
                    main.Close();
                });
            }
            finally { Sql("UPDATE MovadianSettings SET BaseURL = @baseUrl", new { baseUrl }); }
        }

        [Fact]
        public void GetLastKey_StartsAt10000ThenFollowsTheHighestId()
        {
            Run(() => OpenMain().Close());
            var id = AddInvoice();
            var model = Factory.PrepareInsertModel(10012, id, Factory.PrepareInvoice(10012, "A1B2C3", "10101010101", Get(() => Accountant.GetInvoiceAsync(id))));
            // Headers are copied into keys_backup and then deleted, so GetLastKey sees an empty
            // table. The finally block copies them back and drops the copy.
            Sql("CREATE TABLE keys_backup AS SELECT * FROM TBL_MovadianHeaders; DELETE FROM TBL_MovadianHeaders");
            try
            {
                // An empty table gives 10000. After inserting the model with Id 10012 the result
                // is 10013, one past the highest Id.
                Assert.Equal(10000L, Get(() => Movadian.GetLastKey()));
                Task.Run(() => Movadian.InsertAsync(model)).Wait();
                Assert.Equal(10013L, Get(() => Movadian.GetLastKey()));
            }
            finally { Sql("DELETE FROM TBL_MovadianHeaders; INSERT INTO TBL_MovadianHeaders SELECT * FROM keys_backup; DROP TABLE keys_backup"); }
        }

        [Fact]
        public void Insert_RollsBackTheWholeInvoiceWhenALineFails()
        {
            Run(() => OpenMain().Close());
            var id = AddInvoice();
            var key = Get(() => Movadian.GetLastKey());
            var model = Factory.PrepareInsertModel(key, id, Factory.PrepareInvoice(key, "A1B2C3", "10101010101", Get(() => Accountant.GetInvoiceAsync(id))));
            // This extra body has only HeaderId set, and the test expects the insert to throw. It
            // then expects neither the header nor any body rows under key.
            model.MovadianBodies.Add(new MovadianBody { HeaderId = (int)key });
            // Waiting on Task.Run wraps the failure in an AggregateException, so the repository's
            // message is read from InnerException.
            var error = Assert.Throws<AggregateException>(() => Task.Run(() => Movadian.InsertAsync(model)).Wait());
            Assert.StartsWith("خطا در ثبت فاکتور شماره: " + id, error.InnerException.Message);
            Assert.Null(Get(() => Movadian.GetMovadianHeaderAsync((int)key)));
            Assert.Equal(0, Scalar<int>("SELECT COUNT(*) FROM TBL_MovadianBodies WHERE HeaderId = @key", new { key }));
        }

        [Fact]
        public void Factory_MapsTheInvoiceAndItsStoredModel()
        {
            // With the person type and subject set here, the asserts below expect ins 4 and tob 2
            // in the header.
            var invoice = new Invoice { InvoiceId = 7, IssueDate = new DateTime(2026, 12, 1), PersonType = PersonType.حقوقی, InvoiceSubject = InvoiceSubjects.برگشت_از_فروش, IrTaxId = "A1B2C30513D00000027112", TotalBill = 1090, Cash = 1090 };
            invoice.InvoiceItems.Add(new InvoiceItem { ProductId = "2710000138624", Count = 2, Fee = 500, Total = 1090 });
            var dto = Factory.PrepareInvoice(10005, "A1B2C3", "10101010101", invoice);
            Assert.Equal(new object[] { 4, "A1B2C30513D00000027112", "10101010101", 2, 1090m }, new object[] { dto.Header.ins, dto.Header.irtaxid, dto.Header.tins, dto.Header.tob, dto.Header.tbill });
            Assert.Equal("2710000138624", dto.Body.Single().sstid);
            Assert.Equal(1090m, dto.Payments.Single().pv);

            // The stored model takes Id 10005 and transactionId 7, starts with an empty status and
            // response, and keeps the DTO's taxid. Every body and payment points to header 10005.
            var model = Factory.PrepareInsertModel(10005, 7, dto);
            Assert.Equal(new object[] { 10005, 7, "", "", dto.Header.taxid }, new object[] { model.MovadianHeader.Id, model.MovadianHeader.transactionId, model.MovadianHeader.status, model.MovadianHeader.responseModel, model.MovadianHeader.taxid });
            Assert.All(model.MovadianBodies.Select(b => b.HeaderId).Concat(model.MovadianPayments.Select(p => p.HeaderId)), h => Assert.Equal(10005, h));

            // A cancel keeps the first invoice's reference. From an ins 1 header it takes taxid,
            // and from an ins 3 header it carries over irtaxid.
            Assert.Equal("ORIGINAL", Factory.PrepareCancelInvoice(1, "A1B2C3", "1", new Invoice(), new MovadianHeader { ins = 1, taxid = "ORIGINAL" }).Header.irtaxid);
            Assert.Equal("ORIGINAL", Factory.PrepareCancelInvoice(1, "A1B2C3", "1", new Invoice(), new MovadianHeader { ins = 3, taxid = "CANCEL", irtaxid = "ORIGINAL" }).Header.irtaxid);
        }
    }
}
