/*
 * Runs each xUnit test body on one shared STA UI thread, inside a fresh temporary working folder
 * whose online database file is named through BOOKKEEPING_ONLINE_DB. While the body runs, the
 * calling thread polls the open forms every 50 ms and hands each new modal dialog the next queued
 * answer, so a test must call Answer before the step that opens the dialog. The answers queue is
 * also the lock for the shared problem list and the set of dialogs already seen. Run fails the
 * test if the body threw, if a dialog was unexpected or failed its check, or if queued answers
 * were never used.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BookKeeping.Tests
{
    /// <summary>
    /// Runs a test on its own UI thread in a new working folder with the config file and an empty
    /// online database, answers the modal dialogs it opens in the order they were queued, and
    /// fails the test on a dialog nobody expected.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// The digits of the phone that SalonWithStore saves, passed as the key of its online store
        /// writes.
        /// </summary>
        public const string SalonPhone = "5550100123";
        public static string Folder;
        /// <summary>
        /// Doubles as the lock object for problems and seen, which both threads touch.
        /// </summary>
        static Queue<Action<Form>> answers;
        static List<string> problems;
        /// <summary>
        /// Dialogs already handed an answer, so a dialog still open on the next poll is not
        /// answered twice.
        /// </summary>
        static HashSet<Form> seen;

        /// <summary>
        /// Actions for the UI thread, run one at a time in the order added.
        /// </summary>
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        /// <summary>
        /// One UI thread serves every test, as toolkit state outlives a thread.
        /// </summary>
        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                // As Application.Run does on the program's own UI thread.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action action in work.GetConsumingEnumerable()) { action(); }
            });
            // A background thread does not keep the test process alive after the last test.
            thread.IsBackground = true;
            // Windows Forms needs a single-threaded apartment for its windows and dialogs.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            // The "N" format gives 32 hex digits without dashes, so every test gets a folder of
            // its own.
            Folder = Path.Combine(Path.GetTempPath(), "bookkeeping-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // Relative paths the program uses then resolve inside the new folder.
            Directory.SetCurrentDirectory(Folder);
            string config = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "userCheckinConfig.txt"));
            File.WriteAllText(@"C:\TELREVEXCheckin\userCheckinConfig.txt", config);
            File.WriteAllText(@"C:\TELREVEXCheckin\\userCheckinConfig.txt", config);
            // Set before the body runs so each client reads this test's file; until the first
            // update writes it, readers treat the missing file as an empty tree.
            Environment.SetEnvironmentVariable("BOOKKEEPING_ONLINE_DB", Path.Combine(Folder, "online.json"));
            answers = new Queue<Action<Form>>();
            problems = new List<string>();
            seen = new HashSet<Form>();

            Exception error = null;
            bool done = false;
            work.Add(() =>
            {
                // The thread is reused by later tests, so a culture the body changes is put back.
                System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // Catching keeps the shared UI thread alive; the exception is rethrown, wrapped,
                // on the test thread.
                try { body(); }
                catch (Exception ex) { error = ex; }
                Thread.CurrentThread.CurrentCulture = culture;
                // Dialogs first, while their owners live: a dialog left to the finalizer lays out
                // its disposed owner.
                Ui.Settle();
                Form[] dialogs;
                lock (answers) { dialogs = seen.ToArray(); }
                // A snapshot is taken because disposing a form changes OpenForms while it is
                // enumerated.
                foreach (Form form in dialogs.Concat(Application.OpenForms.Cast<Form>()).ToArray()) { form.Dispose(); }
                done = true;
            });
            // Dialogs can come from any thread, so they are answered on their own thread.
            while (!done)
            {
                // Runs on the test thread, as the UI thread may be blocked inside a dialog's
                // ShowDialog.
                answerDialogs();
                Thread.Sleep(50);
            }
            if (error != null) { throw new Exception("Test failed: " + error.Message + "; " + string.Join("; ", problems), error); }
            Assert.Empty(problems);
            // A leftover answer means a dialog the test expected never appeared.
            Assert.Empty(answers);
        }

        static void answerDialogs()
        {
            Form[] forms;
            // Enumerating OpenForms while the UI thread opens or closes a form can throw; that
            // round is skipped and retried 50 ms later.
            try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return; }
            foreach (Form form in forms)
            {
                // BeginInvoke needs a created handle, and only a shown modal dialog is waiting for
                // an answer.
                if (!form.Modal || !form.Visible || !form.IsHandleCreated) { continue; }
                Action<Form> answer = null;
                lock (answers)
                {
                    if (!seen.Add(form)) { continue; }
                    // With the queue empty, answer stays null and the dialog is reported as
                    // unexpected.
                    if (answers.Count > 0) { answer = answers.Dequeue(); }
                }
                // The answer runs on the dialog's own thread, where its controls may be touched;
                // the polling thread does not wait for it.
                form.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (answer == null) { throw new Exception("Unexpected dialog"); }
                        answer(form);
                    }
                    catch (Exception ex)
                    {
                        lock (answers) { problems.Add(ex.Message + ": " + Describe(form)); }
                        // Cancel closes the modal dialog so ShowDialog returns and the body can go
                        // on.
                        form.DialogResult = DialogResult.Cancel;
                    }
                }));
            }
        }

        /// <summary>
        /// The dialog's title, its controls' texts and, for a message box, its message.
        /// </summary>
        public static string Describe(Form form)
        {
            // Private string fields declared on the form's own class carry a message box's text,
            // which no control shows.
            IEnumerable<string> fields = form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form));
            // A form titled "Info" with a field "Saved" and a button "OK" gives "Info | Saved |
            // OK"; null and empty texts are dropped.
            return string.Join(" | ", new[] { form.Text }.Concat(fields).Concat(form.Controls.Cast<Control>().Select(c => c.Text)).Where(t => !string.IsNullOrEmpty(t)));
        }

        public static void Answer(params Action<Form>[] steps)
        {
            // Each step goes to the next dialog that appears, in the order given.
            lock (answers) { foreach (Action<Form> step in steps) { answers.Enqueue(step); } }
        }

        /// <summary>
        /// Checks that the dialog says text, then presses the button.
        /// </summary>
        public static Action<Form> Says(string text, string button)
        {
            return form =>
            {
                // A case-sensitive substring test on the whole description.
                if (!Describe(form).Contains(text)) { throw new Exception("Expected \"" + text + "\""); }
                Press(button)(form);
            };
        }

        /// <summary>
        /// Picks the item in the dialog's one combo box, and fails when the dialog stays open.
        /// </summary>
        public static Action<Form> Picks(string item)
        {
            return form =>
            {
                bool closing = false;
                // Hooked before the selection, so the dialog must start closing while SelectedItem
                // is being set.
                form.FormClosing += (s, e) => closing = true;
                // Single throws unless the dialog has exactly one combo box, which is reported as
                // a problem.
                All<ComboBox>(form).Single().SelectedItem = item;
                if (!closing) { throw new Exception("The dialog stayed open after " + item); }
            };
        }

        public static Action<Form> Press(string button)
        {
            // Ampersands are stripped on both sides, so "&OK" matches "OK"; First throws when no
            // button matches.
            return form => All<Button>(form).First(b => b.Text.Replace("&", "") == button.Replace("&", "")).PerformClick();
        }

        /// <summary>
        /// Types the texts into the dialog's text boxes in order, then presses OK.
        /// </summary>
        public static Action<Form> Type(params string[] texts)
        {
            return form =>
            {
                TextBox[] boxes = All<TextBox>(form).ToArray();
                // Text i goes to the i-th box in All's order; more texts than boxes throws, and
                // extra boxes keep their text.
                for (int i = 0; i < texts.Length; i++) { boxes[i].Text = texts[i]; }
                Press("OK")(form);
            };
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                // Depth-first, each control before its children, so boxes come in container order.
                if (c is T) { yield return (T)c; }
                foreach (T inner in All<T>(c)) { yield return inner; }
            }
        }

        public static void WaitFor(Func<bool> condition, string what)
        {
            // The message lists the dialog problems so far, which often explain why the condition
            // never held.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                if (DateTime.Now > end) { throw new TimeoutException("Waited for " + what + "; " + string.Join("; ", problems)); }
                // WaitFor runs on the UI thread, so messages must be pumped for the condition to
                // change.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Settle()
        {
            // Twenty rounds of pumping, about 200 ms in all.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        public static T Get<T>(object owner, string field)
        {
            // Throws NullReferenceException when the class declares no such field.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Raises a control's event through its protected On... method, as the toolkit does.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            // The lookup matches the exact runtime type of e, so a MouseEventArgs finds
            // OnMouseClick(MouseEventArgs).
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        public static void ClickCell(DataGridView dgv, int col, int row, MouseButtons button)
        {
            // Passing false gives the whole cell, not its clipped part, and the click lands at its
            // centre.
            System.Drawing.Rectangle cell = dgv.GetCellDisplayRectangle(col, row, false);
            Raise(dgv, "OnMouseClick", new MouseEventArgs(button, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0));
        }

        /// <summary>
        /// The program's main window, shown, as its buttons act only then.
        /// </summary>
        public static Main ShowMain()
        {
            Main main = new Main();
            main.Show();
            return main;
        }

        public static T Open<T>() where T : Form
        {
            WaitFor(() => Application.OpenForms.OfType<T>().Any(), "a " + typeof(T).Name);
            // With several open, Last takes the latest in OpenForms order.
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Saves the salon record through the salon screen with the sample's phone.
        /// </summary>
        public static void SaveSalon(string name, string phone)
        {
            salonInfoRec screen = new salonInfoRec();
            screen.Show();
            DataGridViewRow row = screen.SalonDGV.Rows[0];
            row.Cells["name"].Value = name;
            row.Cells["tel"].Value = phone;
            row.Cells["city"].Value = "Springfield";
            // Queued before the click, as the save shows the "Saved" message modally.
            Answer(Says("Saved", "OK"));
            screen.SaveBtn.PerformClick();
            screen.Close();
        }

        /// <summary>
        /// The salon record and its online store, made through the program's own writers.
        /// </summary>
        public static void SalonWithStore()
        {
            SaveSalon("Lotus Nails", "(555) 010-0123");
            firebase_util online = new firebase_util();
            // Wait makes both writes finish before the test goes on.
            online.set_onlineAptStoreInfo(SalonPhone, new[] { "Ann", "Bob", "Cindy" }, 3).Wait();
            online.set_onlineAptStoreMenu(SalonPhone, "Manicure, 20; Pedicure, 35").Wait();
        }

        public static JToken Online(string path)
        {
            string file = Environment.GetEnvironmentVariable("BOOKKEEPING_ONLINE_DB");
            JToken node = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
            // A missing key leaves null, so Online("a/b") on {"a":{}} returns null.
            foreach (string key in path.Split('/')) { node = node?[key]; }
            return node;
        }

        public static List<string[]> Query(string file, string sql)
        {
            List<string[]> rows = new List<string[]>();
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + file))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Every column is turned into text; a NULL column becomes an empty string.
                        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i))).ToArray());
                    }
                }
            }
            return rows;
        }

        public static string AppointmentDir
        {
            get { return new Utilities().getCurrentDirPaths(Global.startDir, DateTime.Today).appointmentFileDirPath; }
        }

        public static string AppointmentFile
        {
            get { return AppointmentDir + @"\" + Global.DailyAppointmentFileName; }
        }

        /// <summary>
        /// Local appointment rows for the given days, made in the appointment table the program
        /// creates.
        /// </summary>
        public static void LocalAppointments(params DateTime[] days)
        {
            new SQL_dbCommon().SQL_dbCheckAndCreateDatabaseFile(AppointmentDir + @"\", Global.DailyAppointmentFileName);
            SQL_dbAppointment table = new SQL_dbAppointment();
            var conn = table.SQL_dbConnectAndOpen(AppointmentDir);
            table.SQL_dbcheckAndCreateTable(conn, Global.AppointmentTable);
            table.SQL_dbClose(conn);
            // Rows get IDs 100, 101, and so on, one per day.
            int id = 100;
            foreach (DateTime day in days)
            {
                // "MM/d/yyyy" pads the month but not the day, so the 7th of March starts "03/7/".
                Query(AppointmentFile, "INSERT INTO " + Global.AppointmentTable + " (ID, Date, Time, employee_0) VALUES (" + (id++) +
                    ", '" + day.ToString("MM/d/yyyy") + "', '9:00', 'Empty%White')");
            }
        }

        public static List<string> LocalDays()
        {
            // Dates are compared as text, so the order is by month first, then the unpadded day.
            return Query(AppointmentFile, "SELECT DISTINCT Date FROM " + Global.AppointmentTable + " ORDER BY Date").Select(r => r[0]).ToList();
        }
    }
}
