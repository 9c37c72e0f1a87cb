/*
 * Deletes appointments from a SQL table one calendar day at a time. A runtime-built dialog offers
 * From and To date pickers, reset to yesterday when a later date is picked from the drop-down. Its
 * Delete button asks for confirmation and then deletes each day in the range. A second method
 * deletes, without asking, from the date DateTimeUtility.FirstDayOfYear gives up to a set number
 * of days before now. Both open one connection, call SQL_dbDeleteSelectedDateAppointmentFromSQL
 * with each day formatted as "MM/d/yyyy", and close the connection after the loop.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
 
namespace BookKeeping
{
	/// <summary>
	/// Description of Appointment_delete.
	/// </summary>
	/// 
	class Appointment_delete
	{

        /// <summary>
        /// Builds and shows a modal dialog. The Delete button's DialogResult closes the dialog once
        /// its Click handler returns, so it closes after either answer to the confirmation.
        /// </summary>
        public void App_manualDeleteDiaglog(string appDirPath, SQL_dbAppointment SQL_dbAppointment, string appointmentTable)
        {

            System.Windows.Forms.Form form = new System.Windows.Forms.Form();
            // Both pickers open on yesterday, the latest date the close-up handlers allow.
            DateTime dt = DateTime.Now.AddDays(-1);


            System.Windows.Forms.DateTimePicker fromDTP = new System.Windows.Forms.DateTimePicker();
            fromDTP.Value = dt;
            System.Windows.Forms.Label fromLabel = new Label();
            fromLabel.Text = "From Date";
            fromDTP.CloseUp += new EventHandler(App_manualFromDTP_Closeup);

            System.Windows.Forms.DateTimePicker toDTP = new System.Windows.Forms.DateTimePicker();
            toDTP.Value = dt;
            System.Windows.Forms.Label toDateLabel = new Label();
            toDateLabel.Text = "To Date";
            toDTP.CloseUp += new EventHandler(App_manualToDTP_Closeup);


            System.Windows.Forms.Button deleteBtn = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cancelBtn = new System.Windows.Forms.Button();
            form.Text = "Delete Appointment ";
            deleteBtn.Text = "Delete";
            cancelBtn.Text = "Cancel";


            // The lambda captures both pickers and the connection details, so the handler reads
            // the picker values at the moment of the click.
            deleteBtn.Click += (s, e) => { App_manualDeleteBtn_Click(s, e, fromDTP, toDTP, appDirPath, SQL_dbAppointment, appointmentTable); };
            deleteBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            form.ClientSize = new System.Drawing.Size(200, 300);
            int space = 2;
            int width = 100;
            fromLabel.SetBounds(30, 30, width, 30);
            fromLabel.Font = new Font("Arial", 9, FontStyle.Bold);
            fromLabel.ForeColor = Color.Green;
            fromDTP.SetBounds(fromLabel.Left, fromLabel.Bottom + space, 210, 30);
            fromDTP.Font = new Font("Arial", 9, FontStyle.Bold);
            fromDTP.ForeColor = Color.Green;


            // The To label sits at fromLabel.Right + width + 30 = 130 + 100 + 30 = 260, past the
            // 210-pixel From picker, which ends at 240.
            toDateLabel.SetBounds(fromLabel.Right+ fromLabel.Width + 30, fromLabel.Top, width, 30);
            toDateLabel.Font = new Font("Arial", 9, FontStyle.Bold);
            toDateLabel.ForeColor = Color.Green;
            toDTP.SetBounds(toDateLabel.Left, toDateLabel.Bottom + space, 210, 30);
            toDTP.Font = new Font("Arial", 9, FontStyle.Bold);
            toDTP.ForeColor = Color.Green;

            // deleteBtn.Width here is the button's default width, read before SetBounds sets it to
            // 60, so the Delete button's left edge depends on that default.
            deleteBtn.SetBounds(fromDTP.Right - deleteBtn.Width, fromDTP.Bottom + 25, 60, 30);
            deleteBtn.Font = new Font("Arial", 9, FontStyle.Bold);
            deleteBtn.ForeColor = Color.Green;
            cancelBtn.SetBounds(toDTP.Left, deleteBtn.Top, 60, 30);
            cancelBtn.Font = new Font("Arial", 9, FontStyle.Bold);
            cancelBtn.ForeColor = Color.Green;

            form.Controls.AddRange(new Control[] { fromLabel, toDateLabel, fromDTP, toDTP, deleteBtn, cancelBtn });

            // Math.Max(600, 500) is 600, so the dialog ends 600 wide and keeps the 300 height set
            // earlier.
            form.ClientSize = new System.Drawing.Size(Math.Max(600, 500), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;


            // Enter presses Delete, which still asks for confirmation, and Esc presses Cancel.
            form.AcceptButton = deleteBtn;
            form.CancelButton = cancelBtn;
            form.ShowDialog();
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here.
            form.Dispose();
        }

        /// <summary>
        /// CloseUp fires when the drop-down calendar closes, so only dates chosen there are
        /// checked. Any value later than this moment minus one day, time of day included, is reset
        /// to exactly that moment: on the 10th at 14:00, picking the 12th gives the 9th at 14:00.
        /// </summary>
        private void App_manualFromDTP_Closeup(object sender, EventArgs e)
        {
            DateTimePicker dt = sender as DateTimePicker;

            DateTime selectedDate = dt.Value;
            DateTime cmpDate = DateTime.Now.AddDays(-1);

            double days = (cmpDate - selectedDate).TotalDays;
            if (days < 0)
            {
                dt.Value = cmpDate;
            }
        }

        /// <summary>
        /// Same clamp as the From picker, applied to the To picker.
        /// </summary>
        private void App_manualToDTP_Closeup(object sender, EventArgs e)
        {
            DateTimePicker dt = sender as DateTimePicker;

            DateTime selectedDate = dt.Value;
            DateTime cmpDate = DateTime.Now.AddDays(-1);

            double days = (cmpDate - selectedDate).TotalDays;
            if (days < 0)
            {
                dt.Value = cmpDate;
            }
        }

        private void App_manualDeleteBtn_Click(object sender, EventArgs e, DateTimePicker fromDTP, DateTimePicker toDTP, string dir, SQL_dbAppointment SQL_dbAppointment, string appointmentTable)
        {
            SqlConnection conn;
            DateTime startDate;
            DateTime endDate;
            int diffDays;

            // Answering No deletes nothing.
            if (MessageBox.Show("Are you sure Delete?", "Delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                startDate = fromDTP.Value;
                endDate = toDTP.Value;
                // The count is in calendar days, whatever the times, and the loop covers From to
                // To. For example, From on the 1st and To on the 4th gives 3, so the 1st to the
                // 4th are deleted; the same day deletes that day. A To before From deletes nothing.
                diffDays = (endDate.Date - startDate.Date).Days;

                DateTime date = startDate;
                // One connection serves every day in the range and is closed after the loop.
                conn = SQL_dbAppointment.SQL_dbConnectAndOpen(dir);

                for (int i = 0; i <= diffDays; i++)
                {
                    // The month is padded to two digits and the day is not, so the 5th of March
                    // reads "03/5/" followed by the year; '/' in a custom format is the current
                    // culture's date separator.
                    string dateStr = date.ToString("MM/d/yyyy");
                    int readRow = SQL_dbAppointment.SQL_dbDeleteSelectedDateAppointmentFromSQL(conn, appointmentTable, dateStr);
                    date = date.AddDays(1);
                }

                SQL_dbAppointment.SQL_dbClose(conn);
            }
        }
        /// <summary>
        /// Deletes diffDays consecutive days starting at DateTimeUtility.FirstDayOfYear(now).
        /// diffDays is the span from that start to now minus Upto_NDAYS_before_Today, truncated to
        /// whole days. A span of 10.5 days deletes the start day and the nine after it; a span of
        /// zero or less deletes nothing.
        /// </summary>
        public void App_deleteFromBeginOfYearUpto_NDAYS_Today(string dir, SQL_dbAppointment SQL_dbAppointment, string appointmentTable, DateTimeUtility DateTimeUtility, int Upto_NDAYS_before_Today)
        {
            SqlConnection conn;
            DateTime endDate;
            DateTime startDate;
            
            endDate = DateTime.Now;
            DateTime specifyDate = DateTime.Now.AddDays(- Upto_NDAYS_before_Today); //Upto specify date from currentDateTime
            startDate = DateTimeUtility.FirstDayOfYear(endDate);


            TimeSpan ts = specifyDate - startDate;
            int diffDays = (int)ts.TotalDays;

            DateTime date = startDate;
            conn = SQL_dbAppointment.SQL_dbConnectAndOpen(dir);

            for (int i = 0; i < diffDays; i++)
            {
                string dateStr = date.ToString("MM/d/yyyy");

                int readRow = SQL_dbAppointment.SQL_dbDeleteSelectedDateAppointmentFromSQL(conn, appointmentTable, dateStr);
                date = date.AddDays(1);
            }

            SQL_dbAppointment.SQL_dbClose(conn);
			
        }
    }
}
