using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BookKeeping
{
    /// <summary>
    /// The appointment book's logic: the grid of one Time column and one column per employee in
    /// 15-minute rows from 8:00, the service check boxes, the bookings made here and online, and
    /// the local table that keeps a day's grid. A booking is a block in its employee's column:
    /// "Name:client;phone", then "Service:service", all its rows in one colour.
    /// </summary>
    class Appointment_Handler
    {
        public int thisWidth;
        public int thisGroupBoxWidth;
        public int thisHeight;
        public callIDDef callID;

        // No SQL_dbAppointment field: that class makes a handler of its own in a field.
        Appointment_Utilities Appointment_Utilities = new Appointment_Utilities();
        Utilities Utilities = new Utilities();
        FileUtilities FileUtilities = new FileUtilities();
        SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
        firebase_util firebase_util = new firebase_util();
        Global Global = new Global();

        const string START_TIME = "8:00";
        /// <summary>
        /// 8:00 to 7:45.
        /// </summary>
        const int N_ROWS = 48;
        /// <summary>
        /// A booking made here holds its Name row and its Service row.
        /// </summary>
        const int N15MIN_OF_APPT = 2;
        /// <summary>
        /// The table's employee_0 to employee_24.
        /// </summary>
        const int MAX_EMPLOYEES = 25;
        /// <summary>
        /// Line 11 of the config file holds the zoom, 0 or 40: the percentage taken off the
        /// employee columns' width.
        /// </summary>
        const int ZOOM_LINE = 10;
        const int TIME_COL_WIDTH = 80;

        static readonly Color[] serviceColors = { Color.LightPink, Color.LightSkyBlue, Color.PaleGreen, Color.Khaki,
            Color.Plum, Color.LightSalmon, Color.Aquamarine, Color.Wheat, Color.Thistle, Color.LightCoral, Color.PaleTurquoise, Color.NavajoWhite };

        CheckBox[] menuCheckBoxes = new CheckBox[0];

        //---------------- Online reads, called on pool threads ----------------
        public DataTable get_online_fromHostAppt(string salonPhone, string date)
        {
            return firebase_util.firebase_read_fromHostApt(salonPhone, date).Result;
        }

        public DataTable get_online_toHostAppt(string salonPhone)
        {
            return firebase_util.firebase_read_onlineAppt_ToHost(salonPhone).Result;
        }

        public apptOnlineStoreInfoRecDef get_storeApptEmpNameHrsAndMenuInfo(string salonPhone)
        {
            return firebase_util.firebase_get_storeApptEmpNameHrsAndMenuInfo(salonPhone).Result;
        }

        /// <summary>
        /// Runs an online write from the UI thread on a pool thread and waits for it, so that its
        /// continuations never wait for the UI thread.
        /// </summary>
        void runOnline(Func<Task> call)
        {
            Task.Run(call).Wait();
        }

        /// <summary>
        /// The salon record's phone digits, the key of its online data.
        /// </summary>
        public string getSalonPhone()
        {
            salonRecDef[] salonRec = new salonRecDef[1];
            Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, salonRec);
            return Utilities.keepOnlyNumeric(salonRec[0].tel);
        }

        //---------------- Grid ----------------
        /// <summary>
        /// The store's employee list split on ';', trimmed, empty parts left out; at most as many
        /// as the table has employee columns.
        /// </summary>
        string[] employeeNames(string[] emps)
        {
            return emps.Select(s => s.Trim()).Where(s => s != "").Take(MAX_EMPLOYEES).ToArray();
        }

        public string computeDGVTimeColValue(int rowIndex)
        {
            return Appointment_Utilities.computeAppointmentTimeFromDGVRowIndex(START_TIME, rowIndex);
        }

        public void makeDefaultAppointmentDGV(DataGridView DGV, string[] emps, Label dateLabel, string date)
        {
            makeAppointmentDGVHeader(DGV, emps, dateLabel, date, N_ROWS);
        }

        /// <summary>
        /// Rebuilds the grid with nRows empty White rows and shows the day, given as any date
        /// text, in the label as MM/d/yyyy, the text the local table keeps.
        /// </summary>
        public void makeAppointmentDGVHeader(DataGridView DGV, string[] emps, Label dateLabel, string day, int nRows)
        {
            string[] names = employeeNames(emps);
            DGV.Rows.Clear();
            DGV.Columns.Clear();
            DGV.AllowUserToAddRows = false;
            DGV.ReadOnly = true;
            DGV.Columns.Add("Time", "Time");
            foreach (string name in names)
            {
                DGV.Columns.Add(name, name);
            }
            foreach (DataGridViewColumn column in DGV.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            if (nRows > 0) { DGV.Rows.Add(nRows); }
            for (int i = 0; i < nRows; i++)
            {
                DGV.Rows[i].Cells[0].Value = computeDGVTimeColValue(i);
                for (int j = 1; j < DGV.ColumnCount; j++)
                {
                    DGV.Rows[i].Cells[j].Value = "";
                    DGV.Rows[i].Cells[j].Style.BackColor = Color.White;
                }
            }
            dateLabel.Text = DateTime.Parse(day).ToString("MM/d/yyyy");
        }

        public void setComboBx(ComboBox hourBox)
        {
            hourBox.Items.Clear();
            for (int i = 0; i < N_ROWS; i++)
            {
                hourBox.Items.Add(computeDGVTimeColValue(i));
            }
            hourBox.SelectedIndex = hourBox.Items.IndexOf("9:00");
        }

        /// <summary>
        /// Fits the grid beside the menu group box and inside the form, and its employee columns
        /// to the settings' number per screen less the zoom. A row height of 0 in the settings
        /// keeps the grid's own.
        /// </summary>
        public void formatDisplaceAppointmentDGV(DataGridView DGV)
        {
            userCheckinConfigRecDef config = FileUtilities.getUserConfig(@"C:\TELREVEXCheckin\userCheckinConfig.txt");
            int zoom = 0;
            string[] lines = FileUtilities.readFile(Global.startDir, "userCheckinConfig.txt");
            if (lines != null && lines.Length > ZOOM_LINE)
            {
                zoom = Convert.ToInt32(lines[ZOOM_LINE].Split(';')[0].Split('@')[1].Trim());
            }

            DGV.Left = thisGroupBoxWidth + 60;
            int gridWidth = Math.Max(TIME_COL_WIDTH * 2, thisWidth - config.adjustDispScreenWidth - DGV.Left - 40);
            int gridHeight = Math.Max(TIME_COL_WIDTH * 2, thisHeight - DGV.Top - 60);
            DGV.Size = new Size(gridWidth, gridHeight);

            int colWidth = (gridWidth - TIME_COL_WIDTH - DGV.RowHeadersWidth - SystemInformation.VerticalScrollBarWidth) / Math.Max(1, config.dispNcolPerScreen);
            colWidth = Math.Max(20, colWidth * (100 - zoom) / 100);
            for (int j = 0; j < DGV.ColumnCount; j++)
            {
                DGV.Columns[j].Width = (j == 0) ? TIME_COL_WIDTH : colWidth;
            }
            if (config.apptRowGridHeight > 0)
            {
                foreach (DataGridViewRow row in DGV.Rows)
                {
                    row.Height = config.apptRowGridHeight;
                }
            }
        }

        //---------------- Online bookings ----------------
        /// <summary>
        /// Paints a booking in the tech's column from the row whose time, with AM/PM, is
        /// servicesTime. Nothing is painted for a tech or time that the grid does not show.
        /// </summary>
        void paintAppt(DataGridView DGV, string techName, string servicesTime, string custName, string custPhone, string services, int n15min, Action<DataGridViewCell> paint)
        {
            int col = -1;
            for (int j = 1; j < DGV.ColumnCount; j++)
            {
                if (DGV.Columns[j].HeaderText == techName) { col = j; break; }
            }
            int row = -1;
            for (int i = 0; i < DGV.RowCount; i++)
            {
                if (Appointment_Utilities.addAMPMto_apptTime(computeDGVTimeColValue(i)) == servicesTime) { row = i; break; }
            }
            if (col < 0 || row < 0) { return; }
            paintBlock(DGV, row, col, custName, custPhone, services, n15min, paint);
        }

        /// <summary>
        /// A booking's block from row on: "Name:client;phone", then "Service:service", each of its
        /// rows painted, cut at the grid's end.
        /// </summary>
        void paintBlock(DataGridView DGV, int row, int col, string custName, string custPhone, string services, int n15min, Action<DataGridViewCell> paint)
        {
            for (int k = 0; k < n15min && row + k < DGV.RowCount; k++)
            {
                DataGridViewCell cell = DGV.Rows[row + k].Cells[col];
                paint(cell);
                if (k == 0) { cell.Value = "Name:" + custName + ";" + custPhone; }
                if (k == 1) { cell.Value = "Service:" + services; }
            }
        }

        /// <summary>
        /// Bookings made here, each as long as its BusySchedule and in its service's colour.
        /// </summary>
        public void paintDGV_FromHostAppt_forSlaveMode(DataGridView DGV, DataTable table)
        {
            foreach (DataRow r in table.Rows)
            {
                Color color = getColorCodeByCheckBoxName(r["Services"].ToString());
                paintAppt(DGV, r["TechName"].ToString(), r["ServicesTime"].ToString(), r["CustName"].ToString(), r["CustPhone"].ToString(),
                    r["Services"].ToString(), Convert.ToInt32(r["BusySchedule"]), cell => cell.Style.BackColor = color);
            }
        }

        /// <summary>
        /// Bookings made by clients online for the day date (yyyy-MM-dd), coloured by their
        /// status.
        /// </summary>
        public void paintDGV_ToHostAppt_forSlaveMode(DataGridView DGV, DataTable table, string date, string mainDirPath)
        {
            foreach (DataRow r in table.Rows)
            {
                if (r["ServicesDate"].ToString() != date) { continue; }
                string status = r["Status"].ToString();
                paintAppt(DGV, r["TechName"].ToString(), r["ServicesTime"].ToString(), r["CustName"].ToString(), r["CustPhone"].ToString(),
                    r["Services"].ToString(), N15MIN_OF_APPT, cell => Appointment_Utilities.colorNameTelRespDGVCellBaseOnResp(cell, status));
            }
        }

        //---------------- Menu ----------------
        /// <summary>
        /// One check box per item of the store's menu ("service, price" items split on ';'),
        /// named and labelled with the service, each service in its own colour.
        /// </summary>
        public void FillAppMenu_client(DataGridView DGV, Panel menuPanel, CheckBox[] checkBoxes, apptOnlineStoreInfoRecDef storeInfo)
        {
            string[] services = storeInfo.Menu.ToString().Split(';').Select(s => s.Split(',')[0].Trim()).Where(s => s != "").ToArray();
            menuCheckBoxes = checkBoxes.Take(Math.Min(services.Length, checkBoxes.Length)).ToArray();
            // Below the Hour box and its label.
            int top = 10;
            foreach (Control control in menuPanel.Controls)
            {
                top = Math.Max(top, control.Bottom + 10);
            }
            for (int i = 0; i < menuCheckBoxes.Length; i++)
            {
                menuCheckBoxes[i].Name = services[i];
                menuCheckBoxes[i].Text = services[i];
                menuCheckBoxes[i].BackColor = serviceColors[i % serviceColors.Length];
                menuCheckBoxes[i].Font = new Font("Tahoma", 9.9F, FontStyle.Bold);
                menuCheckBoxes[i].SetBounds(10, top + i * 50, menuPanel.ClientSize.Width - 30, 45);
                menuPanel.Controls.Add(menuCheckBoxes[i]);
            }
        }

        /// <summary>
        /// The checked service, or "" when none is checked.
        /// </summary>
        public string getSeviceType(CheckBox[] checkBoxes)
        {
            CheckBox box = checkBoxes.FirstOrDefault(b => b.Checked);
            return box == null ? "" : box.Text;
        }

        /// <summary>
        /// The colour of the service's check box; LightGray for a service the menu lacks.
        /// </summary>
        public Color getColorCodeByCheckBoxName(string name)
        {
            CheckBox box = menuCheckBoxes.FirstOrDefault(b => b.Name == name);
            return box == null ? Color.LightGray : box.BackColor;
        }

        /// <summary>
        /// The colour a stored colour name stands for, such as "LightPink".
        /// </summary>
        public Color getColorCodeByColorName(string colorName)
        {
            return Color.FromName(colorName.Trim());
        }

        //---------------- Booking and an existing booking ----------------
        /// <summary>
        /// Books the checked service at the Hour box's time in the clicked employee's column, when
        /// those rows are free: asks the client's name and phone, paints the block, writes it
        /// online and saves the day. With no service checked it does nothing.
        /// </summary>
        public void checkAndMakeAppointment_forSlave(DataGridView DGV, int rowIndex, int colIndex, CheckBox[] checkBoxes, ComboBox hourBox,
            DateTimePicker datePicker, string mainDirPath)
        {
            CheckBox service = checkBoxes.FirstOrDefault(b => b.Checked);
            if (service == null) { return; }

            int row = -1;
            for (int i = 0; i < DGV.RowCount; i++)
            {
                if (Convert.ToString(DGV.Rows[i].Cells[0].Value) == hourBox.Text) { row = i; break; }
            }
            if (row < 0 || row + N15MIN_OF_APPT > DGV.RowCount)
            {
                MessageBox.Show("Pick the hour of the appointment in the Hour box.");
                return;
            }
            for (int k = 0; k < N15MIN_OF_APPT; k++)
            {
                if (Convert.ToString(DGV.Rows[row + k].Cells[colIndex].Value) != "")
                {
                    MessageBox.Show(DGV.Columns[colIndex].HeaderText + " is already booked at " + hourBox.Text + ".");
                    return;
                }
            }

            string[] client = inputDialog("Appointment: " + service.Text + " at " + hourBox.Text + " with " + DGV.Columns[colIndex].HeaderText,
                new string[] { "Client name", "Client phone (digits only)" });
            if (client == null) { return; }
            string name = client[0].Trim();
            string phone = client[1].Trim();
            if (name == "" || !Appointment_Utilities.isValidPhoneNumber(phone))
            {
                MessageBox.Show("A name and a phone of digits only are needed: nothing is booked.");
                return;
            }

            Color color = getColorCodeByCheckBoxName(service.Name);
            paintBlock(DGV, row, colIndex, name, phone, service.Text, N15MIN_OF_APPT, cell => cell.Style.BackColor = color);

            string salonPhone = getSalonPhone();
            string techName = DGV.Columns[colIndex].HeaderText;
            string time = Appointment_Utilities.addAMPMto_apptTime(hourBox.Text);
            string date = datePicker.Value.ToString("yyyy-MM-dd");
            runOnline(() => firebase_util.set_online_client_appt(salonPhone, phone, name, techName, time, date, service.Text, N15MIN_OF_APPT.ToString()));

            string dir = Utilities.getCurrentDirPaths(mainDirPath, datePicker.Value).appointmentFileDirPath + @"\";
            SQL_dbCommon.SQL_dbCheckAndCreateDatabaseFile(dir, Global.DailyAppointmentFileName);
            SqlConnection conn = SQL_dbCommon.SQL_dbConnectAndOpen(dir, Global.DailyAppointmentFileName);
            SQL_updateFromDGVToSQL(DGV, Global.AppointmentTable, datePicker.Value.ToString("MM/d/yyyy"), conn, null, null);
            SQL_dbCommon.SQL_dbClose(conn);
        }

        /// <summary>
        /// On a cell of a booking, shows who, what and when, and offers to delete it from the grid,
        /// online and from the local table. An empty cell does nothing.
        /// </summary>
        public void MouseLeft_NotForNewAppt_Click(object sender, MouseEventArgs e, DataGridView DGV, string tableName, DateTimePicker datePicker,
            SqlConnection conn, SqlCommand cmd, string sql, string mainDirPath)
        {
            DataGridView.HitTestInfo hit = DGV.HitTest(e.X, e.Y);
            int col = hit.ColumnIndex;
            int nameRow = hit.RowIndex;
            if (nameRow < 0 || col < 1) { return; }

            while (nameRow >= 0 && !Convert.ToString(DGV.Rows[nameRow].Cells[col].Value).StartsWith("Name:"))
            {
                DataGridViewCell cell = DGV.Rows[nameRow].Cells[col];
                if (Convert.ToString(cell.Value) == "" && (cell.Style.BackColor.Name == "White" || cell.Style.BackColor.Name == "0")) { return; }
                nameRow--;
            }
            if (nameRow < 0) { return; }

            int n15min = Appointment_Utilities.computeN15minOfAppt(DGV, nameRow, col);
            string[] namePhone = DGV.Rows[nameRow].Cells[col].Value.ToString().Substring("Name:".Length).Split(';');
            string name = namePhone[0];
            string phone = namePhone.Length > 1 ? namePhone[1] : "";
            string services = n15min > 1 ? Convert.ToString(DGV.Rows[nameRow + 1].Cells[col].Value).Replace("Service:", "") : "";
            string techName = DGV.Columns[col].HeaderText;

            string message = "Client: " + name + "\r\nPhone: " + phone + "\r\nService: " + services + "\r\nWith: " + techName +
                "\r\nAt: " + DGV.Rows[nameRow].Cells[0].Value + " on " + datePicker.Value.ToString("MM/d/yyyy") + "\r\n\r\nDelete this appointment?";
            if (MessageBox.Show(message, "Appointment", MessageBoxButtons.YesNo) != DialogResult.Yes) { return; }

            for (int k = 0; k < n15min; k++)
            {
                DGV.Rows[nameRow + k].Cells[col].Value = "";
                DGV.Rows[nameRow + k].Cells[col].Style.BackColor = Color.White;
            }
            string salonPhone = getSalonPhone();
            string date = datePicker.Value.ToString("yyyy-MM-dd");
            runOnline(() => firebase_util.delete_onlineApt_fromHost_atTechNameNode(salonPhone, date, techName, phone));
            runOnline(() => firebase_util.delete_onlineApt_toHost_atTechNameNode(salonPhone, phone, name, date, techName));
            SQL_updateFromDGVToSQL(DGV, tableName, datePicker.Value.ToString("MM/d/yyyy"), conn, cmd, sql);
        }

        //---------------- Local table ----------------
        /// <summary>
        /// "ID, Date, Time, employee_0, ..." with one employee field per employee column.
        /// </summary>
        public string makeSQLSelectOnlyFields(string[] emps)
        {
            string fields = "ID, Date, Time";
            for (int i = 0; i < employeeNames(emps).Length; i++)
            {
                fields = fields + ", employee_" + i;
            }
            return fields;
        }

        /// <summary>
        /// Replaces the day's rows of the table with the grid's, one row per grid row. Employee
        /// cells are kept as value%colourName, "Empty" standing for an empty value. Does nothing
        /// on a connection that is not open.
        /// </summary>
        public void SQL_updateFromDGVToSQL(DataGridView DGV, string tableName, string day, SqlConnection conn, SqlCommand cmd, string sql)
        {
            if (conn == null || conn.State != ConnectionState.Open) { return; }

            new SQL_dbAppointment().SQL_dbcheckAndCreateTable(conn, tableName);
            cmd = new SqlCommand("DELETE FROM " + tableName + " WHERE Date = @date", conn);
            cmd.Parameters.AddWithValue("@date", day);
            cmd.ExecuteNonQuery();

            int id = Convert.ToInt32(new SqlCommand("SELECT COALESCE(MAX(ID), 0) FROM " + tableName, conn).ExecuteScalar());
            string fields = makeSQLSelectOnlyFields(DGV.Columns.Cast<DataGridViewColumn>().Skip(1).Select(c => c.HeaderText).ToArray());
            int nEmps = fields.Split(',').Length - 3;
            sql = "INSERT INTO " + tableName + " (" + fields + ") VALUES (@" + fields.Replace(", ", ", @") + ")";
            foreach (DataGridViewRow row in DGV.Rows)
            {
                cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@ID", ++id);
                cmd.Parameters.AddWithValue("@Date", day);
                cmd.Parameters.AddWithValue("@Time", Convert.ToString(row.Cells[0].Value));
                for (int j = 0; j < nEmps; j++)
                {
                    DataGridViewCell cell = row.Cells[j + 1];
                    string value = Convert.ToString(cell.Value);
                    cmd.Parameters.AddWithValue("@employee_" + j, (value == "" ? "Empty" : value) + "%" + cell.Style.BackColor.Name);
                }
                cmd.ExecuteNonQuery();
            }
        }

        //---------------- Employees ----------------
        /// <summary>
        /// "Add_more_name", "Change_name", "Delete_name" or "Cancel".
        /// </summary>
        public string AppointmentEmpNameMainDialog()
        {
            string result = "Cancel";
            Form dlg = new Form();
            string[] choices = { "Add_more_name", "Change_name", "Delete_name", "Cancel" };
            string[] texts = { "Add more names", "Change this name", "Remove this name", "Cancel" };
            for (int i = 0; i < choices.Length; i++)
            {
                string choice = choices[i];
                Button btn = new Button();
                btn.Text = texts[i];
                btn.Font = new Font("Arial", 12, FontStyle.Bold);
                btn.SetBounds(20, 20 + i * 50, 300, 40);
                btn.Click += (s, e) => { result = choice; dlg.Close(); };
                dlg.Controls.Add(btn);
            }
            dlg.Text = "Employee";
            dlg.ClientSize = new Size(340, 20 + choices.Length * 50);
            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
            dlg.StartPosition = FormStartPosition.CenterScreen;
            dlg.MinimizeBox = false;
            dlg.MaximizeBox = false;
            dlg.ShowDialog();
            return result;
        }

        /// <summary>
        /// The names typed, comma separated, or "" on Cancel.
        /// </summary>
        public string AppointmentAddNewEmpDialog()
        {
            string[] names = inputDialog("Add employees", new string[] { "Names, separated by commas" });
            return names == null ? "" : names[0];
        }

        /// <summary>
        /// The new name for name, or "Cancel".
        /// </summary>
        public string AppointmentChangeEmpNameDialog(ref string name)
        {
            string[] newName = inputDialog("Change the name of " + name, new string[] { "New name" });
            return newName == null ? "Cancel" : newName[0].Trim();
        }

        /// <summary>
        /// Writes the employee list online, joined with ';' as the readers split it.
        /// </summary>
        public void updateOnlineApptEmployeeNameDataBase(string[] names)
        {
            string empStr = String.Join(";", names.Where(n => !String.IsNullOrWhiteSpace(n)));
            string salonPhone = getSalonPhone();
            runOnline(() => firebase_util.set_onlineAptStoreEmployee(salonPhone, empStr));
        }

        /// <summary>
        /// A modal dialog with one text box per prompt; their texts on OK, null on Cancel.
        /// </summary>
        string[] inputDialog(string title, string[] prompts)
        {
            Form dlg = new Form();
            TextBox[] boxes = new TextBox[prompts.Length];
            for (int i = 0; i < prompts.Length; i++)
            {
                Label label = new Label();
                label.Text = prompts[i];
                label.Font = new Font("Arial", 10, FontStyle.Bold);
                label.SetBounds(12, 12 + i * 70, 372, 25);
                boxes[i] = new TextBox();
                boxes[i].Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);
                boxes[i].SetBounds(12, 40 + i * 70, 372, 30);
                dlg.Controls.AddRange(new Control[] { label, boxes[i] });
            }
            Button btnOK = new Button();
            Button btnCancel = new Button();
            btnOK.Text = "OK";
            btnCancel.Text = "Cancel";
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.SetBounds(12, 20 + prompts.Length * 70, 125, 40);
            btnCancel.SetBounds(150, btnOK.Top, 125, 40);
            dlg.Controls.AddRange(new Control[] { btnOK, btnCancel });

            dlg.Text = title;
            dlg.ClientSize = new Size(396, btnOK.Bottom + 12);
            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
            dlg.StartPosition = FormStartPosition.CenterScreen;
            dlg.MinimizeBox = false;
            dlg.MaximizeBox = false;
            dlg.AcceptButton = btnOK;
            dlg.CancelButton = btnCancel;
            if (dlg.ShowDialog() != DialogResult.OK) { return null; }
            return boxes.Select(b => b.Text).ToArray();
        }
    }
}
