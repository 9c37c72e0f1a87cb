/*
 * Drives Main's other screens end to end. Each test writes the local rows and online records it
 * needs, clicks a Main button, and reads back the grid, the local database, the online records or
 * the settings file. Check-ins are inserted straight into their table, so each screen is tested on
 * what it reads, not on how rows are written. Some tests switch the thread to a culture that
 * writes the day first, to check that dates stored month-first still match.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BookKeeping.Tests
{
    public class ScreensTests
    {
        [Fact]
        public void Main_opens_each_screen()
        {
            Ui.Run(() =>
            {
                Ui.SalonWithStore();
                Main main = Ui.ShowMain();
                // Controls keeps the order in which Main adds the buttons, and the test pins that
                // order.
                Assert.Equal(new[] { "Salon information", "Appointment", "Today's check-ins", "Settings", "Delete appointments" },
                    main.Controls.OfType<Button>().Select(b => b.Text));

                main.SalonBtn.PerformClick();
                Assert.NotNull(Ui.Open<salonInfoRec>());
                main.CheckinBtn.PerformClick();
                Assert.NotNull(Ui.Open<DailyCustomerForm>());
                // The settings and delete dialogs are cancelled, so those clicks change nothing
                // before the book opens.
                Ui.Answer(Ui.Says("special offer", "Cancel"));
                main.SettingsBtn.PerformClick();
                Ui.Answer(Ui.Says("Delete Appointment", "Cancel"));
                main.DeleteApptBtn.PerformClick();
                main.AppointmentBtn.PerformClick();
                DataGridView book = Ui.Get<DataGridView>(Ui.Open<AppointmentMain>(), "dataGridViewAppointment");
                // Four columns: Time plus the store's three employees. Main must be hidden once
                // the book is open.
                Ui.WaitFor(() => book.ColumnCount == 4, "the book's columns");
                Assert.False(main.Visible);
            });
        }

        [Fact]
        public void Appointment_button_says_so_when_the_salon_has_no_online_store()
        {
            Ui.Run(() =>
            {
                // This phone has no store online, so the click stops at the message and Main stays
                // visible. The digits-only phone expected in the message shows the salon phone is
                // stripped of punctuation before the lookup.
                Ui.SaveSalon("Lotus Nails", "(555) 999-0000");
                Main main = Ui.ShowMain();
                Ui.Answer(Ui.Says("Error", "OK"), Ui.Says("5559990000", "OK"));
                main.AppointmentBtn.PerformClick();
                Assert.Empty(Application.OpenForms.OfType<AppointmentMain>());
                Assert.True(main.Visible);
            });
        }

        [Fact]
        public void Salon_record_saved_through_the_screen_is_read_back()
        {
            Ui.Run(() =>
            {
                Ui.SaveSalon("Lotus Nails", "(555) 010-0123");
                // The reader fills a caller-supplied array and returns how many records it read;
                // one is expected.
                salonRecDef[] rec = new salonRecDef[1];
                Assert.Equal(1, new Appointment_Utilities().getCompanyInformationFromSQL(Global.startDir, rec));
                Assert.Equal("Lotus Nails", rec[0].name);
                Assert.Equal("(555) 010-0123", rec[0].tel);
                Assert.Equal("Springfield", rec[0].city);

                // Saving again replaces the record, and the screen shows the saved one.
                Ui.SaveSalon("Rose Spa", "(555) 010-0123");
                // A new form reloads the table in its constructor. It must show a single row,
                // numbered 01, holding the second save rather than two records.
                salonInfoRec screen = new salonInfoRec();
                Assert.Equal(1, screen.SalonDGV.Rows.Count);
                Assert.Equal("01", screen.SalonDGV.Rows[0].Cells["salonNum"].Value);
                Assert.Equal("Rose Spa", screen.SalonDGV.Rows[0].Cells["name"].Value);
            });
        }

        /// <summary>
        /// The path depends on today through getCurrentDirPaths, so it must be built the same way
        /// the check-in screen builds it.
        /// </summary>
        static string CheckinFile
        {
            get { return new Utilities().getCurrentDirPaths(Global.startDir, DateTime.Today).customerFileDirPath + @"\DailyCustomer.mdf"; }
        }

        static void CheckIn(string name, string phone, string date, string time)
        {
            // The open and close through SQL_dbDailyCustomer come first, so the file that the raw
            // INSERT targets exists. The values are pasted into the SQL text, so names must not
            // contain quotes.
            SQL_dbDailyCustomer table = new SQL_dbDailyCustomer();
            table.SQL_dbClose(table.SQL_dbConnectAndOpen(new Utilities().getCurrentDirPaths(Global.startDir, DateTime.Today).customerFileDirPath));
            Ui.Query(CheckinFile, "INSERT INTO " + Global.CheckInSingleCustomerTable +
                " (Name, Phone, ServiceDate, ServiceTime, ServiceType, ServiceName, HasAppointment, AgreePolicy, Count, HasDiscount, ServiceStatus) VALUES ('" +
                name + "', '" + phone + "', '" + date + "', '" + time + "', 'Manicure', 'Ann', 'NO', 'YES', '3', 'NO', 'Waiting')");
        }

        /// <summary>
        /// Makes the cell current and raises the grid's protected OnCellClick with a pick of item
        /// arranged beforehand. The wait ends when the cell holds the item, and the settle then
        /// lets the save run.
        /// </summary>
        static void Pick(DataGridView dgv, int row, string column, string item)
        {
            dgv.CurrentCell = dgv.Rows[row].Cells[column];
            Ui.Answer(Ui.Picks(item));
            Ui.Raise(dgv, "OnCellClick", new DataGridViewCellEventArgs(dgv.Columns[column].Index, row));
            Ui.WaitFor(() => Convert.ToString(dgv.Rows[row].Cells[column].Value) == item, item + " in " + column);
            Ui.Settle();
        }

        [Fact]
        public void Todays_checkins_show_and_a_picked_status_is_saved_locally_and_online()
        {
            Ui.Run(() =>
            {
                // A machine that writes the day before the month.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                Ui.SalonWithStore();
                // The stored dates are MM/dd/yyyy with a padded day, unlike the book's MM/d/yyyy,
                // while the thread culture writes the day first.
                string today = DateTime.Today.ToString("MM/dd/yyyy");
                CheckIn("Amy", "555-111-2222", today, "09:05 AM");
                CheckIn("Ben", "555-333-4444", today, "09:20 AM");
                // Yesterday's check-in must be filtered out, leaving the two from today.
                CheckIn("Old", "555-555-6666", DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy"), "09:00 AM");

                Ui.ShowMain().CheckinBtn.PerformClick();
                DailyCustomerForm form = Ui.Open<DailyCustomerForm>();
                DataGridView dgv = Ui.Get<DataGridView>(form, "CustomerDailyCheckinDGV");
                Ui.WaitFor(() => dgv.Rows.Count == 2, "today's two check-ins");
                Assert.Equal("Ben", dgv.Rows[1].Cells["Name"].Value);
                // The form's title is the salon's name from its record.
                Assert.Equal("Lotus Nails", form.Text);

                Pick(dgv, 1, "ServiceStatus", "Done");
                // The save can finish after the cell changes, so the test waits for the stored
                // value. Amy's unchanged row then shows that only Ben's row was written.
                Ui.WaitFor(() => Ui.Query(CheckinFile, "SELECT ServiceStatus FROM " + Global.CheckInSingleCustomerTable + " WHERE Name = 'Ben'")[0][0] == "Done", "the saved status");

                Assert.Equal("Waiting", Ui.Query(CheckinFile, "SELECT ServiceStatus FROM " + Global.CheckInSingleCustomerTable + " WHERE Name = 'Amy'")[0][0]);
                // Online check-ins sit under the day, the salon phone and the customer's phone
                // without dashes, so 555-333-4444 becomes 5553334444.
                Assert.Equal("Done", (string)Ui.Online("USA/DailyCheckin/" + DateTime.Today.ToString("yyyy-MM-dd") + "/" + Ui.SalonPhone + "/5553334444/ServiceStatus"));
                Assert.Equal("Ben", (string)Ui.Online("USA/DailyCheckin/" + DateTime.Today.ToString("yyyy-MM-dd") + "/" + Ui.SalonPhone + "/5553334444/CustName"));

                // The first entry of each list can be picked too.
                Pick(dgv, 1, "ServiceStatus", "Waiting");
                // Waiting was the value before Done, so this checks that picking back to the
                // earlier value is saved too.
                Assert.Equal("Waiting", Ui.Query(CheckinFile, "SELECT ServiceStatus FROM " + Global.CheckInSingleCustomerTable + " WHERE Name = 'Ben'")[0][0]);
                Pick(dgv, 1, "ServiceName", "Ann");
                Pick(dgv, 1, "ServiceType", "Manicure");
            });
        }

        [Fact]
        public void Todays_checkins_show_when_the_online_store_cannot_be_read()
        {
            Ui.Run(() =>
            {
                Ui.SaveSalon("Lotus Nails", "(555) 999-0000");
                CheckIn("Amy", "555-111-2222", DateTime.Today.ToString("MM/dd/yyyy"), "09:05 AM");
                // The salon has no store online, so two error messages are expected, yet today's
                // check-in still loads from the local file.
                Ui.Answer(Ui.Says("Error", "OK"), Ui.Says("load_cust_daily_check_in", "OK"));
                Ui.ShowMain().CheckinBtn.PerformClick();
                DataGridView dgv = Ui.Get<DataGridView>(Ui.Open<DailyCustomerForm>(), "CustomerDailyCheckinDGV");
                Ui.WaitFor(() => dgv.Rows.Count == 1 && (string)dgv.Rows[0].Cells["Name"].Value == "Amy", "today's check-in");
            });
        }

        [Fact]
        public void A_day_without_checkins_leaves_the_list_hidden()
        {
            Ui.Run(() =>
            {
                // The only check-in is from yesterday, so today has no rows and the list must stay
                // hidden.
                CheckIn("Old", "555-555-6666", DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy"), "09:00 AM");
                Ui.ShowMain().CheckinBtn.PerformClick();
                DailyCustomerForm form = Ui.Open<DailyCustomerForm>();
                Ui.Settle();
                Assert.False(Ui.Get<DataGridView>(form, "CustomerDailyCheckinDGV").Visible);
            });
        }

        [Fact]
        public void Settings_saves_what_was_chosen_and_cancel_saves_nothing()
        {
            Ui.Run(() =>
            {
                string file = @"C:\TELREVEXCheckin\userCheckinConfig.txt";
                Ui.Answer(f =>
                {
                    // Controls are found by position: the third combo box sets the columns per
                    // screen and the sixth the language, as the settings read back below show.
                    ComboBox[] boxes = Ui.All<ComboBox>(f).ToArray();
                    boxes[2].SelectedItem = "8";
                    boxes[5].SelectedItem = "VIET";
                    Ui.All<CheckBox>(f).First(c => c.Text == "true").Checked = true;
                    Ui.Press("Close & Save")(f);
                });
                Ui.ShowMain().SettingsBtn.PerformClick();
                userCheckinConfigRecDef config = new FileUtilities().getUserConfig(file);
                Assert.Equal(8, config.dispNcolPerScreen);
                Assert.Equal("VIET", config.Language);
                Assert.True(config.hidePhoneNumber);
                // The discount was not touched in the dialog and is still $10 after saving.
                Assert.Equal("$10", config.discount);

                string saved = File.ReadAllText(file);
                Ui.Answer(f =>
                {
                    Ui.All<ComboBox>(f).ToArray()[5].SelectedItem = "ENG";
                    Ui.Press("Cancel")(f);
                });
                Ui.ShowMain().SettingsBtn.PerformClick();
                // Cancel after a change must leave the file exactly as the first save wrote it.
                Assert.Equal(saved, File.ReadAllText(file));
            });
        }

        [Fact]
        public void Delete_appointments_removes_the_chosen_days_and_no_others()
        {
            Ui.Run(() =>
            {
                DateTime today = DateTime.Today;
                Ui.LocalAppointments(today.AddDays(-4), today.AddDays(-3), today.AddDays(-2), today.AddDays(-1));
                Ui.Answer(f =>
                {
                    DateTimePicker[] pickers = Ui.All<DateTimePicker>(f).ToArray();
                    // The range runs from three days ago to yesterday, so only the day four days
                    // back survives.
                    pickers[0].Value = DateTime.Now.AddDays(-3);
                    pickers[1].Value = DateTime.Now.AddDays(-1);
                    Ui.Press("Delete")(f);
                }, Ui.Says("Are you sure Delete?", "Yes"));
                // The range is set and Delete pressed first; the confirmation is then answered
                // Yes.
                Ui.ShowMain().DeleteApptBtn.PerformClick();
                Assert.Equal(new[] { today.AddDays(-4).ToString("MM/d/yyyy") }, Ui.LocalDays());
            });
        }
    }
}
