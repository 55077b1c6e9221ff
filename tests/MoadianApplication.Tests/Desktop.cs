/*
 * Runs the application's forms on one background thread that serves as the UI thread, after
 * copying the SQL scripts into a fresh temporary folder, making it the working directory and
 * starting the database and tax server programs. Start runs once, from the first call to Run, Sql
 * or Scalar. Run queues each action to that thread and waits for it, and a Pump context counts
 * running async void handlers so Wait and Click can pump messages until they end. A timer answers
 * message boxes and hands each new modal dialog to OnDialog, closing it once the handlers started
 * inside it have ended.
 */
using Dapper;
using MoadianApplication.DataAccess;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MoadianApplication.Tests
{
    /// <summary>
    /// Starts the SQL Server and tax server stand-ins on a fresh database once, and runs every
    /// form on one UI thread, answering message boxes and handing each dialog to the test.
    /// </summary>
    static class Desktop
    {
        /// <summary>
        /// The single consumer started in Start runs these actions in order, so every form is
        /// created and used on one thread. While it waits on an empty queue it pumps no messages,
        /// so timer ticks and posted continuations run only inside Wait's DoEvents or a modal
        /// dialog's own loop.
        /// </summary>
        static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        static Pump _pump;
        /// <summary>
        /// Texts of the message boxes answered so far, in order; a test clears it before the step
        /// whose messages it counts.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult Answer = DialogResult.Yes;
        /// <summary>
        /// Called once for each new modal dialog, from the timer tick on the UI thread, while the
        /// dialog is still open; tests set it before the click that opens the dialog and clear it
        /// afterwards.
        /// </summary>
        public static Action<Form> OnDialog;
        /// <summary>
        /// A new name for each process, so the scripts and the database file of one run never mix
        /// with another's.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "moadian-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Set before Start's own Run call, whose nested call to Start must return at once instead
        /// of recursing.
        /// </summary>
        static bool _started;

        static void Start()
        {
            if (_started) return;
            _started = true;
            // Walks up from the test binaries to the folder that holds the solution file, which is
            // the root for the scripts and both server executables.
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "MoadianApplication.sln"))) root = Path.GetDirectoryName(root);
            // The scripts are copied because the application consumes them from its working
            // directory: the first test finds the Scripts folder empty once the main form has
            // loaded.
            Directory.CreateDirectory(Folder);
            Directory.CreateDirectory(Path.Combine(Folder, "Scripts"));
            foreach (var script in Directory.GetFiles(Path.Combine(root, "src", "Scripts"), "*.sql"))
                File.Copy(script, Path.Combine(Folder, "Scripts", Path.GetFileName(script)));
            // Each Launch blocks until its server prints its listening line, so port 14330 for the
            // database and port 18080 for the tax server are up before any query or form runs. The
            // tax server gets no state file, so its accepted tax ids and results last only for
            // this run.
            var servers = new[]
            {
                Launch(Path.Combine(root, "stubs/SqlServer/bin/Debug/net48/SqlServer.exe"), "14330 " + Path.Combine(Folder, "accounting.db")),
                Launch(Path.Combine(root, "stubs/TaxServer/bin/Debug/net48/TaxServer.exe"), "18080 " + Path.Combine(root, "stubs/TaxServer/taxpayers.json"))
            };
            // Kills whichever server is still running when the test process exits or its domain
            // unloads, so the servers do not outlive the run.
            EventHandler stop = (s, e) => { foreach (var server in servers.Where(p => !p.HasExited)) server.Kill(); };
            AppDomain.CurrentDomain.ProcessExit += stop;
            AppDomain.CurrentDomain.DomainUnload += stop;
            // Set before the UI thread starts, so relative paths the application uses resolve
            // inside Folder.
            Environment.CurrentDirectory = Folder;
            new Thread(() => { foreach (var action in Work.GetConsumingEnumerable()) action(); }) { IsBackground = true }.Start();
            Run(() =>
            {
                // Stops Windows Forms from installing its own context when the first control is
                // created; that would replace the Pump and end the counting, because async void
                // handlers report their start and end to whichever context is current when they
                // begin.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                _pump = new Pump();
                SynchronizationContext.SetSynchronizationContext(_pump);
                // This timer ticks on the UI thread only while messages are pumped, and every 50
                // ms it answers message boxes and handles modal dialogs.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerDialogs();
                timer.Start();
            });
        }

        static Process Launch(string exe, string arguments)
        {
            // Redirecting standard output requires UseShellExecute to be off. The assertion on the
            // first line makes the test fail if a server prints anything else first.
            var process = Process.Start(new ProcessStartInfo("mono", exe + " " + arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.Contains("listening", process.StandardOutput.ReadLine());
            return process;
        }

        /// <summary>Counts the async void handlers that are still running.</summary>
        class Pump : SynchronizationContext
        {
            /// <summary>
            /// Built on the UI thread, because the Pump is constructed inside Run, and given a
            /// handle at once so BeginInvoke and Invoke marshal to that thread.
            /// </summary>
            readonly Control _marshal = new Control();
            public Pump() { _marshal.CreateControl(); }
            /// <summary>
            /// Handlers begun and not yet ended; it is changed only on the UI thread.
            /// </summary>
            public int Pending;
            /// <summary>
            /// Continuations after an await are queued as window messages, so they run only while
            /// the UI thread pumps.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => _marshal.BeginInvoke(d, state);
            public override void Send(SendOrPostCallback d, object state) => _marshal.Invoke(d, state);
            /// <summary>
            /// An async void method calls these when it starts and when it finishes, which is how
            /// Wait and AnswerDialogs know that a clicked handler is done.
            /// </summary>
            public override void OperationStarted() => Pending++;
            public override void OperationCompleted() => Pending--;
            /// <summary>
            /// Returning itself lets every copy of the context share the one count.
            /// </summary>
            public override SynchronizationContext CreateCopy() => this;
        }

        /// <summary>Each dialog seen, with the count of running handlers when it opened.</summary>
        static readonly Dictionary<Form, int> Dialogs = new Dictionary<Form, int>();

        /// <summary>
        /// Loops over a copy of OpenForms, because closing a form changes the collection. Example:
        /// a send click raises Pending to 1 and opens a dialog, which is stored with 1. OnDialog
        /// clicks the dialog's send without waiting, so Pending becomes 2. When that handler ends,
        /// Pending is back to 1, and since 1 &lt;= 1 the next tick closes the dialog and the outer
        /// handler goes on.
        /// </summary>
        static void AnswerDialogs()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Message boxes are recognised by type name and read through a private field, so
                // this depends on the Windows Forms implementation in use; setting DialogResult
                // closes the modal box with Answer.
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.DialogResult = Answer;
                }
                else if (form.Modal && !Dialogs.ContainsKey(form))
                {
                    // Each dialog is registered once, with the count as it stood at its first
                    // tick, and entries are kept after the form closes.
                    Dialogs[form] = _pump.Pending;
                    OnDialog?.Invoke(form);
                }
                else if (form.Modal && _pump.Pending <= Dialogs[form])
                    form.Close();
            }
        }

        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        public static void Run(Action action)
        {
            Start();
            Exception error = null;
            var done = new ManualResetEventSlim();
            // The exception is caught on the UI thread and carried back, so the consuming loop
            // survives for later tests.
            Work.Add(() => { try { action(); } catch (Exception ex) { error = ex; } done.Set(); });
            Assert.True(done.Wait(TimeSpan.FromMinutes(3)), "the UI did not answer");
            // Wrapping the exception keeps the original, with its stack, as the inner exception.
            if (error != null) throw new TargetInvocationException(error);
        }

        public static T Run<T>(Func<T> function)
        {
            T result = default(T);
            Run(() => { result = function(); });
            return result;
        }

        /// <summary>Pumps messages until every handler started since the call has ended.</summary>
        public static void Wait(Action start)
        {
            // Must be called inside a Run action, because DoEvents pumps only the calling thread.
            // Using a baseline lets a nested Wait return once its own handlers have ended, even
            // while an outer handler is still pending.
            int before = _pump.Pending;
            start();
            // Gives up after 60 seconds and then fails through the assertion below.
            var deadline = DateTime.Now.AddSeconds(60);
            while (_pump.Pending > before && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Assert.True(_pump.Pending <= before, "a handler did not end");
        }

        /// <summary>Clicks a handler of a form, as its button would; waits for it unless it runs in a dialog.</summary>
        public static void Click(object form, string handler, object item = null, bool wait = true)
        {
            // The sender passed to the handler is always null.
            var method = form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            // The type of the second parameter decides the arguments: EventArgs handlers get
            // EventArgs.Empty, and bar item handlers get an ItemClickEventArgs for the given item,
            // which may be null, so a handler shared by several buttons is told which one was
            // pressed.
            var args = method.GetParameters()[1].ParameterType == typeof(EventArgs) ? EventArgs.Empty : (object)new DevExpress.XtraBars.ItemClickEventArgs(item as DevExpress.XtraBars.BarItem);
            // With wait false the call returns at the handler's first await; OnDialog uses this,
            // and AnswerDialogs then closes the dialog when the handler's end brings Pending back
            // down.
            if (wait) Wait(() => method.Invoke(form, new[] { null, args }));
            else method.Invoke(form, new[] { null, args });
        }

        /// <summary>Waits for a service call away from the UI thread, whose context it would need.</summary>
        public static T Get<T>(Func<Task<T>> call) => Task.Run(call).Result;

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Checks the given rows of a form's grid, as a click on their check boxes would.</summary>
        public static void Check(Form form, params int[] invoiceIds)
        {
            var grid = Field<DevExpress.XtraGrid.GridControl>(form, "gridInvoices");
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
            var toggle = view.GetType().GetMethod("ToggleCheck", BindingFlags.NonPublic | BindingFlags.Instance);
            // The requests report lists headers keyed by Id, and the other forms list invoices
            // keyed by InvoiceId. Only listed rows that are not yet selected are toggled, so
            // repeating Check keeps them checked and unlisted rows keep their state.
            for (int row = 0; row < view.RowCount; row++)
                if (invoiceIds.Contains(Convert.ToInt32(view.GetRowCellValue(row, form is FrmMovadianInquiry ? "Id" : "InvoiceId"))) && !view.GetSelectedRows().Contains(row))
                    toggle.Invoke(view, new object[] { row, 0 });
        }

        public static void Sql(string sql, object parameters = null)
        {
            // Start comes first so the database server is running even when a test touches the
            // database before opening any form.
            Start();
            using (var connection = new AccountantContext().GetConnection())
                connection.Execute(sql, parameters);
        }

        public static T Scalar<T>(string sql, object parameters = null)
        {
            Start();
            using (var connection = new AccountantContext().GetConnection())
                return connection.ExecuteScalar<T>(sql, parameters);
        }

        /// <summary>Adds a document with one item; gives its id.</summary>
        public static int AddInvoice(bool isReturn = false, int personType = 1)
        {
            // The totals agree with the single line: 2 × 500 = 1000 before and after discount, 9%
            // of 1000 = 90 value added, and 1090 in all, paid fully in cash.
            Sql("INSERT INTO Invoices (IsReturn, IssueDate, PersonType, BuyerEconomicNumber, TotalBeforeDiscount, TotalAfterDiscount, TotalValueAdded, TotalBill, Cash) VALUES (@isReturn, @date, @personType, '14000000001', 1000, 1000, 90, 1090, 1090)",
                new { isReturn, date = new DateTime(2026, 12, 1), personType });
            // The largest id is the new row's, which holds because the assembly attribute turns
            // off parallel tests.
            var id = Scalar<int>("SELECT MAX(InvoiceId) FROM Invoices");
            Sql("INSERT INTO InvoiceItems (FK_InvoiceId, ProductId, ProductName, UnitId, Count, Fee, TotalBeforeDiscount, TotalAfterDiscount, ValueAddedPercent, ValueAdded, Total) VALUES (@id, '2710000138624', 'item', '164', 2, 500, 1000, 1000, 9, 90, 1090)", new { id });
            return id;
        }

        /// <summary>
        /// After a cancellation this finds the cancellation's header, because it is inserted later
        /// and so has the larger Id.
        /// </summary>
        public static int LatestHeader(int invoiceId) => Scalar<int>("SELECT MAX(Id) FROM TBL_MovadianHeaders WHERE transactionId = @invoiceId", new { invoiceId });

        public static string Status(int headerId) => Scalar<string>("SELECT status FROM TBL_MovadianHeaders WHERE Id = @headerId", new { headerId });
    }
}
