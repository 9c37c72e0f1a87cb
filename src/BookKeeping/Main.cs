/*
 * Builds the start window, a column of buttons that each open one screen, and the entry point that
 * runs it. Every button goes through addButton, which places it one 60-pixel step below the
 * controls already added, so the window height can only be set once all five exist. The
 * Appointment button reads the salon's phone, fetches the store's employees, menu and online
 * bookings, and only then hides this window and opens the book. The other buttons open their
 * screen at once. Closing this window ends the whole application.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BookKeeping
{
    /// <summary>
    /// The main window: one button per screen. Closing it ends the program.
    /// </summary>
    public class Main : Form
    {
        Utilities Utilities = new Utilities();
        Global Global = new Global();

        public Button SalonBtn, AppointmentBtn, CheckinBtn, SettingsBtn, DeleteApptBtn;

        public Main()
        {
            Text = "Salon desk";
            StartPosition = FormStartPosition.CenterScreen;
            SalonBtn = addButton("Salon information", (s, e) => new salonInfoRec().Show());
            AppointmentBtn = addButton("Appointment", AppointmentBtn_Click);
            CheckinBtn = addButton("Today's check-ins", (s, e) =>
                new DailyCustomerForm(Utilities.getCurrentDirPaths(Global.startDir, DateTime.Today).customerFileDirPath, DateTime.Today).Show());
            SettingsBtn = addButton("Settings", (s, e) => new User_config_dialog().user_config_Dialog());
            DeleteApptBtn = addButton("Delete appointments", (s, e) =>
                new Appointment_delete().App_manualDeleteDiaglog(Utilities.getCurrentDirPaths(Global.startDir, DateTime.Today).appointmentFileDirPath,
                    new SQL_dbAppointment(), Global.AppointmentTable));
            // Five buttons give 20 + 5 * 60 = 320 pixels: the last button's top is at 260 and its
            // bottom at 305, which leaves a 15-pixel margin. This must run after the last
            // addButton.
            ClientSize = new Size(340, 20 + Controls.Count * 60);
            FormClosed += (s, e) => Application.Exit();
        }

        Button addButton(string text, EventHandler click)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Font = new Font("Arial", 12, FontStyle.Bold);
            // The top comes from Controls.Count before the Add below, so the first button sits at
            // y = 20, the second at 80, and so on.
            btn.SetBounds(20, 20 + Controls.Count * 60, 300, 45);
            btn.Click += click;
            Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// Opens today's book with the store and the day's online bookings read first, keyed by
        /// the salon record's phone.
        /// </summary>
        void AppointmentBtn_Click(object sender, EventArgs e)
        {
            Appointment_Handler handler = new Appointment_Handler();
            string salonPhone = handler.getSalonPhone();
            string dateStr = DateTime.Today.ToString("yyyy-MM-dd");

            // Result blocks the UI thread until the lookup ends. Running the call on a pool thread
            // means any await inside it does not need the blocked UI thread to resume.
            apptOnlineStoreInfoRecDef storeInfo = Task.Run(() => handler.get_storeApptEmpNameHrsAndMenuInfo(salonPhone)).Result;
            // If either part is missing, the method stops here, before the bookings are fetched,
            // and this window stays shown.
            if (storeInfo.Emp == null || storeInfo.Menu == null)
            {
                MessageBox.Show("No online store is set up for the salon phone \"" + salonPhone + "\". Check the phone in Salon information.");
                return;
            }
            DataTable fromHostAppt_dt = Task.Run(() => handler.get_online_fromHostAppt(salonPhone, dateStr)).Result;
            DataTable toHostAppt_dt = Task.Run(() => handler.get_online_toHostAppt(salonPhone)).Result;

            // Hidden rather than closed, because closing it would exit the application through the
            // FormClosed handler.
            Hide();
            new AppointmentMain(Global.startDir, DateTime.Today, fromHostAppt_dt, toHostAppt_dt, storeInfo, "", "").Show();
        }
    }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new BookKeeping.Main());
        }
    }
}
