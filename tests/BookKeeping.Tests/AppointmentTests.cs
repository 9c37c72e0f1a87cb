/*
 * Drives the appointment book end to end through its real forms. Each test sets up a salon with
 * its online store and writes online bookings, then opens the book from Main's Appointment button.
 * It waits until the grid shows the intended day, then acts on the grid and checks the grid cells,
 * the online records and the local appointment table. Helpers turn a clock time into a grid row
 * through Appointment_Handler.computeDGVTimeColValue, so row positions follow the book's own
 * 48-slot layout rather than fixed indexes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BookKeeping.Tests
{
    public class AppointmentTests
    {
        /// <summary>
        /// Online bookings are keyed by yyyy-MM-dd. The local table's Date column and the book's
        /// date label use month/day/year with an unpadded day, so the two formats must not be
        /// swapped.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");
        static readonly string TodayLocal = DateTime.Today.ToString("MM/d/yyyy");

        AppointmentMain book;
        DataGridView dgv;

        /// <summary>
        /// The salon, its store and today's online bookings, then the book opened from Main.
        /// </summary>
        void OpenBook()
        {
            Ui.SalonWithStore();
            firebase_util online = new firebase_util();
            // Three bookings cover each case: one made at the salon for Cindy with a span of 3,
            // one Confirmed online booking for Ann today, and one Wait booking for Bob tomorrow,
            // which must not show today. Each Wait lets the write finish before the book reads it.
            online.set_online_client_appt(Ui.SalonPhone, "5552223333", "Kim", "Cindy", "02:00 PM", Today, "Pedicure", "3").Wait();
            online.set_online_ToHost_appt(Ui.SalonPhone, "Lotus Nails", "5554445555", "Lee", "Ann", "10:30 AM", Today, "Manicure", "Confirmed").Wait();
            online.set_online_ToHost_appt(Ui.SalonPhone, "Lotus Nails", "5556667777", "Tom", "Bob", "11:00 AM",
                DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"), "Manicure", "Wait").Wait();
            Ui.ShowMain().AppointmentBtn.PerformClick();
            book = Ui.Open<AppointmentMain>();
            dgv = Ui.Get<DataGridView>(book, "dataGridViewAppointment");
            // The cells are only read after the book shows today's date and its employee columns.
            WaitForDay(DateTime.Today);
        }

        void WaitForDay(DateTime day)
        {
            Label label = Ui.Get<Label>(book, "AppointmentDateLabel");
            // The label alone does not show that the columns are built; ColumnCount > 1 requires
            // at least one employee column besides Time.
            Ui.WaitFor(() => label.Text == day.ToString("MM/d/yyyy") && dgv.ColumnCount > 1, "the book of " + day.ToShortDateString());
            Ui.Settle();
        }

        static int Row(string time)
        {
            // Scans the 48 slots for the one whose text matches: "1:00" gives 20, because slot 0
            // is 8:00 and each slot adds 15 minutes. First throws for a text that is not a slot,
            // so callers write times without a leading zero or AM/PM.
            return Enumerable.Range(0, 48).First(i => new Appointment_Handler().computeDGVTimeColValue(i) == time);
        }

        string Cell(int col, string time)
        {
            // Convert.ToString turns a null cell into an empty string, so an untouched cell and a
            // cleared cell both compare equal to "".
            return Convert.ToString(dgv.Rows[Row(time)].Cells[col].Value);
        }

        Color Back(int col, string time)
        {
            return dgv.Rows[Row(time)].Cells[col].Style.BackColor;
        }

        /// <summary>
        /// Ticks the service, sets the start time, and sets up the name/phone answer and any
        /// further answers before the click that raises the dialogs. The clicked row, 30 (3:30), is
        /// not the booked time: the time comes from the combo box, as the 9:00 bookings in these
        /// tests show.
        /// </summary>
        void Book(int col, string service, string time, string name, string phone, params Action<Form>[] then)
        {
            AppointmentMain.MenusChkB.First(c => c.Text == service).Checked = true;
            Ui.Get<ComboBox>(book, "AppointmentTimeCBx").SelectedItem = time;
            Ui.Answer(Ui.Type(name, phone));
            Ui.Answer(then);
            Ui.ClickCell(dgv, col, 30, MouseButtons.Left);
            Ui.Settle();
        }

        static string LocalCell(string time, int employee)
        {
            // Reads one employee's stored cell for today's slot. Employee columns are numbered
            // from 0, so employee_0 is Ann. Single throws unless exactly one row matches, which
            // also checks that the slot is not stored twice.
            return Ui.Query(Ui.AppointmentFile, "SELECT employee_" + employee + " FROM " + Global.AppointmentTable +
                " WHERE Date = '" + TodayLocal + "' AND Time = '" + time + "'").Single()[0];
        }

        [Fact]
        public void Book_opens_with_the_employees_and_the_days_online_bookings()
        {
            Ui.Run(() =>
            {
                OpenBook();
                Assert.Equal(new[] { "Time", "Ann", "Bob", "Cindy" }, dgv.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                // 48 slots of 15 minutes span twelve hours, from 8:00 to 7:45. Times carry no
                // AM/PM, so 1:00 at row 20 is in the afternoon.
                Assert.Equal(48, dgv.RowCount);
                Assert.Equal("8:00", dgv.Rows[0].Cells["Time"].Value);
                Assert.Equal("1:00", dgv.Rows[20].Cells["Time"].Value);
                Assert.Equal("7:45", dgv.Rows[47].Cells["Time"].Value);
                Assert.Equal(new[] { "Manicure", "Pedicure" }, AppointmentMain.MenusChkB.Take(2).Select(c => c.Text));
                Assert.Equal("9:00", Ui.Get<ComboBox>(book, "AppointmentTimeCBx").Text);

                // Made here: as long as its BusySchedule, in its service's colour.
                Assert.Equal("Name:Kim;5552223333", Cell(3, "2:00"));
                Assert.Equal("Service:Pedicure", Cell(3, "2:15"));
                Color pedicure = AppointmentMain.MenusChkB[1].BackColor;
                // With a span of 3, the 2:00, 2:15 and 2:30 slots take the Pedicure colour and
                // 2:45 stays white; the first slot holds the name and phone, the second the
                // service.
                Assert.Equal(new[] { pedicure, pedicure, pedicure, Color.White }, new[] { "2:00", "2:15", "2:30", "2:45" }.Select(t => Back(3, t)));
                // Made online: coloured by its status; tomorrow's is not shown.
                Assert.Equal("Name:Lee;5554445555", Cell(1, "10:30"));
                Assert.Equal(Color.GreenYellow, Back(1, "10:45"));
                // Column 2 is Bob, whose only booking is tomorrow. Each of his 48 cells must be
                // the empty string exactly; a null would fail this assertion.
                Assert.All(Enumerable.Range(0, 48), i => Assert.Equal("", dgv.Rows[i].Cells[2].Value));
            });
        }

        [Fact]
        public void Changing_the_day_repaints_the_book()
        {
            Ui.Run(() =>
            {
                OpenBook();
                DateTimePicker picker = Ui.Get<DateTimePicker>(book, "AppointmentDateTimePicker");
                picker.Value = DateTime.Today.AddDays(1);
                WaitForDay(DateTime.Today.AddDays(1));
                Assert.Equal("Name:Tom;5556667777", Cell(2, "11:00"));
                Assert.Equal(Color.Yellow, Back(2, "11:15"));
                Assert.Equal("", Cell(1, "10:30"));
                Assert.Equal("", Cell(3, "2:00"));

                // Bigger picks the day on a month calendar, on a machine that writes the day before
                // the month; an answer runs in the test thread's culture, so it is set there too.
                DateTime other = DateTime.Today.Day == 1 ? DateTime.Today.AddDays(2) : new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                // other is the 1st of this month, or the 3rd when today is the 1st, so it is never
                // today or tomorrow and always lies in the current month. The button count checks
                // that the calendar draws one button per day of that month in its panel.
                Ui.Answer(f =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                    Assert.Equal(DateTime.DaysInMonth(other.Year, other.Month), Ui.All<Button>(f).Count(b => b.Parent is Panel));
                    Ui.Press(other.Day.ToString())(f);
                    Ui.Press("Ok")(f);
                });
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                Ui.Get<Button>(book, "bigBtn").PerformClick();
                WaitForDay(other);
                // Tom's 11:00 booking belongs to tomorrow, so it must be gone once the book shows
                // other.
                Assert.Equal("", Cell(2, "11:00"));

                // Refresh reads the day again.
                new firebase_util().set_online_client_appt(Ui.SalonPhone, "5550001111", "Sue", "Bob", "09:00 AM", other.ToString("yyyy-MM-dd"), "Manicure", "2").Wait();
                // Sue's booking is written after the day is already shown, so only the reread done
                // by Refresh can bring her into Bob's 9:00 cell.
                Ui.Get<ToolStripButton>(book, "Refresh").PerformClick();
                Ui.WaitFor(() => Cell(2, "9:00") == "Name:Sue;5550001111", "the refreshed booking");
            });
        }

        [Fact]
        public void Hidden_phones_paint_also_when_a_phone_is_short()
        {
            Ui.Run(() =>
            {
                string config = @"C:\TELREVEXCheckin\userCheckinConfig.txt";
                // Phone hiding is switched on before the book opens. If the file already says
                // true, the replace changes nothing and hiding is still on.
                File.WriteAllText(config, File.ReadAllText(config).Replace("hidePhoneNumber @ false", "hidePhoneNumber @ true"));
                Ui.SalonWithStore();
                // A three-digit phone is far shorter than a full number. The test needs the cell
                // to keep the raw text and the grid to draw without throwing.
                new firebase_util().set_online_client_appt(Ui.SalonPhone, "555", "Kim", "Cindy", "02:00 PM", Today, "Pedicure", "3").Wait();
                Ui.ShowMain().AppointmentBtn.PerformClick();
                book = Ui.Open<AppointmentMain>();
                dgv = Ui.Get<DataGridView>(book, "dataGridViewAppointment");
                WaitForDay(DateTime.Today);
                Assert.Equal("Name:Kim;555", Cell(3, "2:00"));
                // Scrolls the 2:00 row into view so that the short phone's cell is among those
                // DrawToBitmap paints.
                dgv.FirstDisplayedScrollingRowIndex = Row("2:00");
                using (Bitmap bitmap = new Bitmap(dgv.Width, dgv.Height))
                {
                    dgv.DrawToBitmap(bitmap, new Rectangle(0, 0, dgv.Width, dgv.Height));
                }
            });
        }

        [Fact]
        public void Booking_lands_in_the_grid_online_and_in_the_local_table()
        {
            Ui.Run(() =>
            {
                OpenBook();
                Book(1, "Manicure", "9:00", "Mary", "5551234567");
                Assert.Equal("Name:Mary;5551234567", Cell(1, "9:00"));
                Assert.Equal("Service:Manicure", Cell(1, "9:15"));
                Assert.Equal(AppointmentMain.MenusChkB[0].BackColor, Back(1, "9:15"));
                Assert.Equal(Color.White, Back(1, "9:30"));

                // Bookings made here are stored online under the salon phone, the yyyy-MM-dd day,
                // the client's phone and the employee's name. BusySchedule 2 matches Manicure
                // covering 9:00 and 9:15 in the grid.
                string node = "USA/OnlineAppt/FromHost/" + Ui.SalonPhone + "/" + Today + "/5551234567/Ann/";
                Assert.Equal("Mary", (string)Ui.Online(node + "ClientName"));
                Assert.Equal("09:00 AM", (string)Ui.Online(node + "ServicesTime"));
                Assert.Equal("Manicure", (string)Ui.Online(node + "Services"));
                Assert.Equal("2", (string)Ui.Online(node + "BusySchedule"));

                // Each local cell stores its text and its back colour joined by %, and an empty
                // slot is saved as Empty%White. The 10:30 check shows that the online booking is
                // stored locally too.
                Assert.Equal("Name:Mary;5551234567%LightPink", LocalCell("9:00", 0));
                Assert.Equal("Service:Manicure%LightPink", LocalCell("9:15", 0));
                Assert.Equal("Empty%White", LocalCell("9:30", 0));
                Assert.Equal("Name:Lee;5554445555%GreenYellow", LocalCell("10:30", 0));
                // One row per slot: the 48 rows of today, so saving the booking updated rows
                // instead of adding them.
                Assert.Equal(48, Ui.Query(Ui.AppointmentFile, "SELECT ID FROM " + Global.AppointmentTable).Count);

                // What the local table keeps reads back into a grid.
                DataGridView copy = new DataGridView();
                DateTimePicker picker = new DateTimePicker { Value = DateTime.Today };
                Label label = new Label();
                // Reads the saved day back into a fresh grid with the same employee names. This
                // proves the % colour suffix turns back into the cell colour and the label gets
                // the local date text.
                new SQL_dbAppointment().SQL_appointmentEntry(copy, picker, new[] { "Ann", "Bob", "Cindy" }, Ui.AppointmentDir, label);
                Assert.Equal("Name:Mary;5551234567", copy.Rows[Row("9:00")].Cells[1].Value);
                Assert.Equal(Color.LightPink, copy.Rows[Row("9:15")].Cells[1].Style.BackColor);
                Assert.Equal(Color.GreenYellow, copy.Rows[Row("10:45")].Cells[1].Style.BackColor);
                Assert.Equal(TodayLocal, label.Text);
            });
        }

        [Fact]
        public void Nothing_is_booked_without_a_service_a_name_a_valid_phone_or_a_free_slot()
        {
            Ui.Run(() =>
            {
                OpenBook();
                // Row 4 is 9:00. A click there with no service ticked must book nothing, which the
                // checks below confirm along with the next two attempts.
                Ui.ClickCell(dgv, 2, 4, MouseButtons.Left);
                Ui.Settle();

                // Dashes make this phone invalid, and in the next attempt a single space does not
                // count as a name; both end in the nothing-is-booked message.
                Book(2, "Manicure", "9:00", "Mary", "555-123-4567", Ui.Says("nothing is booked", "OK"));
                Book(2, "Manicure", "9:00", " ", "5551234567", Ui.Says("nothing is booked", "OK"));
                Assert.Equal("", Cell(2, "9:00"));
                Assert.Null(Ui.Online("USA/OnlineAppt/FromHost/" + Ui.SalonPhone + "/" + Today + "/5551234567"));
                // No local appointment file is created while nothing has been booked.
                Assert.False(File.Exists(Ui.AppointmentFile));

                AppointmentMain.MenusChkB[0].Checked = true;
                Ui.Get<ComboBox>(book, "AppointmentTimeCBx").SelectedItem = "10:15";
                // A Manicure at 10:15 runs into Lee's 10:30 booking for Ann. After the refusal,
                // Lee's service row at 10:45 must still be intact.
                Ui.Answer(Ui.Says("Ann is already booked at 10:15", "OK"));
                Ui.ClickCell(dgv, 1, 30, MouseButtons.Left);
                Ui.Settle();
                Assert.Equal("Service:Manicure", Cell(1, "10:45"));
            });
        }

        [Fact]
        public void A_deleted_booking_is_gone_from_the_grid_online_and_the_local_table()
        {
            Ui.Run(() =>
            {
                OpenBook();
                Book(1, "Manicure", "9:00", "Mary", "5551234567");
                AppointmentMain.MenusChkB[0].Checked = false;

                Ui.Answer(Ui.Says("Client: Mary", "No"));
                Ui.ClickCell(dgv, 1, Row("9:15"), MouseButtons.Right);
                Ui.Settle();
                Assert.Equal("Name:Mary;5551234567", Cell(1, "9:00"));

                // A right click on the 9:15 service row targets the booking that starts at 9:00.
                // No leaves it in place; Yes clears both slots, the colour, Mary's online entry
                // and the local cell, while Kim's online booking stays.
                Ui.Answer(Ui.Says("Service: Manicure", "Yes"));
                Ui.ClickCell(dgv, 1, Row("9:15"), MouseButtons.Right);
                Ui.Settle();
                Assert.Equal(new[] { "", "" }, new[] { Cell(1, "9:00"), Cell(1, "9:15") });
                Assert.Equal(Color.White, Back(1, "9:00"));
                Assert.Null(Ui.Online("USA/OnlineAppt/FromHost/" + Ui.SalonPhone + "/" + Today + "/5551234567"));
                Assert.NotNull(Ui.Online("USA/OnlineAppt/FromHost/" + Ui.SalonPhone + "/" + Today + "/5552223333"));
                Assert.Equal("Empty%White", LocalCell("9:00", 0));

                // An online client's booking is deleted online too, here with a left click.
                Ui.Answer(Ui.Says("Client: Lee", "Yes"));
                // Lee's booking came from online and lives under ToHost, keyed by phone and then
                // by day. Only today's entry goes; Tom's entry under his own phone remains.
                Ui.ClickCell(dgv, 1, Row("10:30"), MouseButtons.Left);
                Ui.Settle();
                Assert.Null(Ui.Online("USA/OnlineAppt/ToHost/" + Ui.SalonPhone + "/5554445555/" + Today));
                Assert.NotNull(Ui.Online("USA/OnlineAppt/ToHost/" + Ui.SalonPhone + "/5556667777"));
                Assert.Equal("Empty%White", LocalCell("10:30", 0));
            });
        }

        [Fact]
        public void Day_delete_removes_the_days_local_rows()
        {
            Ui.Run(() =>
            {
                OpenBook();
                // A local day before today, which the day delete must leave alone.
                Ui.LocalAppointments(DateTime.Today.AddDays(-1));
                Book(1, "Manicure", "9:00", "Mary", "5551234567");
                Ui.Answer(Ui.Says("Delete This Day", "Yes"));
                // The handler is called directly with null event args. The test expects it to
                // empty the grid and to keep only yesterday's local rows.
                book.MouseLeftIsDownWhileRigthClicked(dgv, null);
                Assert.Equal(0, dgv.RowCount);
                Assert.Equal(new[] { DateTime.Today.AddDays(-1).ToString("MM/d/yyyy") }, Ui.LocalDays());
            });
        }

        void ClickHeader(int col)
        {
            // OnColumnHeaderMouseClick is protected, so it cannot be reached like a button's
            // PerformClick; row index -1 stands for the header row in DataGridView event
            // arguments.
            Ui.Raise(dgv, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(col, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        }

        [Fact]
        public void Adding_renaming_and_removing_employees_change_the_list_file_and_online()
        {
            Ui.Run(() =>
            {
                OpenBook();
                string file = new Utilities().getCurrentDirPaths(Global.startDir, DateTime.Today).appointmentEmployeeFileDirPath + @"\ApptEmpRec.txt";
                string emps = "USA/OnlineAppt/Stores/" + Ui.SalonPhone + "/Emps";

                // The typed "Dan, Eve" leaves the employee file holding exactly Dan and Eve, one
                // per line, and the online Emps value joins them with a semicolon.
                Ui.Answer(Ui.Press("Add more names"), Ui.Type("Dan, Eve"), Ui.Says("Need close and open", "OK"));
                ClickHeader(1);
                Assert.Equal(new[] { "Dan", "Eve" }, File.ReadAllLines(file));
                Assert.Equal("Dan;Eve", (string)Ui.Online(emps));

                // Refresh rebuilds the columns from the new list: Time plus two employees makes
                // three.
                Ui.Get<ToolStripButton>(book, "Refresh").PerformClick();
                Ui.WaitFor(() => dgv.ColumnCount == 3, "the new employees' columns");
                Ui.Answer(Ui.Press("Change this name"), Ui.Type("Dave"), Ui.Says("Need close and open", "OK"));
                ClickHeader(1);
                Assert.Equal(new[] { "Dave", "Eve" }, File.ReadAllLines(file));

                Ui.Answer(Ui.Press("Remove this name"), Ui.Says("remove this employee", "Yes"), Ui.Says("Need close and open", "OK"));
                // After the refresh, header 2 is Eve. Removing her needs a Yes, and the Cancel on
                // header 1 below must leave the file unchanged.
                ClickHeader(2);
                Assert.Equal(new[] { "Dave" }, File.ReadAllLines(file));
                Assert.Equal("Dave", (string)Ui.Online(emps));

                Ui.Answer(Ui.Press("Cancel"));
                ClickHeader(1);
                Assert.Equal(new[] { "Dave" }, File.ReadAllLines(file));
            });
        }

        [Fact]
        public void Zoom_out_then_zoom_in_narrow_the_columns_and_back()
        {
            Ui.Run(() =>
            {
                OpenBook();
                int width = dgv.Columns[1].Width;
                Ui.Get<ToolStripButton>(book, "ZoomOut").PerformClick();
                // Zoom out narrows each column to 60% in integer arithmetic, so a 250-pixel column
                // becomes 150. Zoom in must restore the exact width, and the eleventh line of the
                // settings file records the zoom.
                Assert.Equal(width * 60 / 100, dgv.Columns[1].Width);
                Assert.StartsWith("appt zoom @40\t;", File.ReadAllLines(@"C:\TELREVEXCheckin\\userCheckinConfig.txt")[10]);
                Ui.Get<ToolStripButton>(book, "ZoomIn").PerformClick();
                Assert.Equal(width, dgv.Columns[1].Width);
            });
        }

        [Fact]
        public void Help_shows_how_to_use_the_book()
        {
            Ui.Run(() =>
            {
                OpenBook();
                Ui.Answer(Ui.Says("Cộng thêm công nhân", "OK"));
                Ui.Get<ToolStripButton>(book, "helpToolStripButton").PerformClick();
            });
        }

        [Fact]
        public void Closing_the_book_purges_rows_from_before_ten_days_ago_and_shows_Main()
        {
            Ui.Run(() =>
            {
                OpenBook();
                DateTime firstOfYear = new DateTime(DateTime.Today.Year, 1, 1);
                DateTime recent = DateTime.Today.AddDays(-5);
                Ui.LocalAppointments(firstOfYear, recent);
                book.Close();
                // The New Year rows are purged only if they lie at least a day before ten days
                // ago. Twenty days into the year the gap is over nine days, so they go; in the
                // first days of January both days stay. The rows from five days ago are always
                // kept.
                bool purges = (DateTime.Now.AddDays(-10) - firstOfYear).TotalDays >= 1;
                Assert.Equal((purges ? new[] { recent } : new[] { firstOfYear, recent }).Select(d => d.ToString("MM/d/yyyy")).OrderBy(d => d), Ui.LocalDays());
                // Main only hid itself when the book opened, so closing the book must show it
                // again.
                Assert.Contains(Application.OpenForms.OfType<Main>(), m => m.Visible);
            });
        }
    }
}
