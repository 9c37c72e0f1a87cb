/*
 * Shows one day of appointments in a grid whose column headers are employee names, and turns mouse
 * clicks into bookings, opening existing appointments, deleting the day, or edits to the employee
 * list. The constructor stores the host tables, sizes the form, creates the menu checkboxes, fills
 * the menu panel, sets up the SMS record and then loads the grid through
 * AppointmentDateTimePicker_CloseUp. That loader queries the host on worker threads for the day's
 * incoming and outgoing appointments and the store info, rebuilds the default grid, and paints
 * both tables onto it. Load attaches the grid, checkbox and picker events. Closing runs a cleanup
 * of older appointments and opens a new Main form.
 */
namespace BookKeeping
{
    using System;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Threading.Tasks;
    using System.IO;
    using System.Net.Mail;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;

    public partial class AppointmentMain : Form
    {
        /// <summary>
        /// Filled in the constructor from the main directory and date; supplies the appointment,
        /// employee-file and email directories used throughout.
        /// </summary>
        dirPathDef DirPath;
        /// <summary>
        /// Static appointment directory; it is the argument to SQL_dbConnectAndOpen on every grid
        /// click and to the cleanup on closing.
        /// </summary>
        static String AppDirPath;
        String MainDirPath;

        /// <summary>
        /// Both hold the constructor's date; the day shown in the grid comes from the picker
        /// instead.
        /// </summary>
        DateTime date;
        DateTime Date;
        /// <summary>
        /// Kept from the constructor; only STORE_info is used, by FillAppMenu_client. Each date
        /// load fetches its own tables and store info.
        /// </summary>
        DataTable FROMHostAppt_dt;
        DataTable TOHostAppt_dt;
        apptOnlineStoreInfoRecDef STORE_info;
        String custNameSave;
        String custPhoneSave;

        DateTimeUtility DateTimeUtility = new DateTimeUtility();
        /// <summary>
        /// Size of MenusChkB and bound of every checkbox loop; the constructor also subtracts it,
        /// as pixels, from the screen height.
        /// </summary>
        public const int MAX_MENU_ITEMS = 50;
        Appointment_Utilities Appointment_Utilities = new Appointment_Utilities();
        Global Global = new Global();
        Utilities Utilities = new Utilities();
        FileUtilities FileUtilities = new FileUtilities();
        Appointment_Handler Appointment_Handler = new Appointment_Handler();
        SQL_dbAppointment SQL_dbAppointment = new SQL_dbAppointment();
        BigCalendarPanel_dialog BigCalendarPanel_dialog = new BigCalendarPanel_dialog();
        Appointment_delete Appointment_delete = new Appointment_delete();

        /// <summary>
        /// Static, so shared by every instance; each constructor run replaces all 50 elements with
        /// new CheckBox objects before the menu panel is filled.
        /// </summary>
        public static CheckBox[] MenusChkB = new CheckBox[MAX_MENU_ITEMS];
        /// <summary>
        /// Cleared by MouseLeftClick on each left click that takes that path.
        /// </summary>
        public static String serviceRequest = "";
        /// <summary>
        /// Replaced in the constructor by setAppointmentSms; isTodayAppPage reads its
        /// dateTimePicker.
        /// </summary>
        public static appointmentSmsDef AppointmentSms = new appointmentSmsDef();
        /// <summary>
        /// Reset to no online appointment and empty name, phone and services in each constructor
        /// run.
        /// </summary>
        public static appointmentOnlineDef OnlineAptCustInfo = new appointmentOnlineDef();
        public static String[] satisfactionResponse = new String[] { "", "", "" };
        /// <summary>
        /// One element, filled with company information in the constructor; its tel field, stripped
        /// to digits, keys every host query in the date loader.
        /// </summary>
        public static salonRecDef[] SalonRec = new salonRecDef[1];
        static String[] testTran = new String[2];

        /// <summary>
        /// Used as the starting item width in AppointmentTimeCBx_MeasureItem.
        /// </summary>
        const int FAST_PERIOD = 100;
        /// <summary>
        /// In the constructor this is a pixel value: screens narrower than twice it get it added to
        /// the width.
        /// </summary>
        const int SLOW_PERIOD = 1000;
        public System.Data.DataTable EmailDataTable = new System.Data.DataTable("Email Appointment Receive");

        /// <summary>
        /// Index of the config line rewritten by the zoom buttons; also passed to the cleanup that
        /// runs on closing.
        /// </summary>
        const int NREAD_PERSEND = 10;
        static int _nReadPerSendCount;

        const int N_ROWS_BEFORE = 8;

        const int SUPPER_SLOW_PERIOD = 10000;

        const int DGV_ROW_HEIGH_POS = 11;

        /// <summary>
        /// True once the constructor finishes, false from formClosing on.
        /// </summary>
        static bool isInAppFormFlag;
        /// <summary>
        /// True only while MouseLeft_NotForNewAppt_Click runs from a click.
        /// </summary>
        static bool isSubmenuProcess;
        static APP_OPSTATE_DEF opState = APP_OPSTATE_DEF.SEND_TEXT;

        public enum APP_OPSTATE_DEF { SEND_TEXT, READ_EMAIL, DECODE_REC, SEND_ASK_SATISFACTION, PROCESS_ONLINE_APPT };
        enum SENDTEXT_TIME { BEGIN_TIME = 8, BEGIN_SEND_SATIFACTION = 10, END_TIME = 20 };
        /// <summary>
        /// Shown at the start of the constructor and tied to this form's Shown event.
        /// </summary>
        status_form status_form = new status_form();

        /// <summary>
        /// Built in Load, and only when the picker shows today.
        /// </summary>
        static EmailDef senderEmail = new EmailDef();

        /// <summary>
        /// Reread from the fixed config file in Load and again at every date load; its
        /// hidePhoneNumber flag decides whether cell painting is hooked.
        /// </summary>
        public static userCheckinConfigRecDef userConfig_msg;

        /// <summary>
        /// The steps run in a fixed order: InitializeComponent must precede any control access, the
        /// checkboxes must exist before FillAppMenu_client and Load's handler loop, and the company
        /// record must be filled before the first date load reads its phone.
        /// </summary>
        public AppointmentMain(String mainDirPath, DateTime date, DataTable fromHostAppt_dt, DataTable toHostAppt_dt, apptOnlineStoreInfoRecDef store_info, String custName, String custPhone)
        {
                FROMHostAppt_dt = fromHostAppt_dt;
                TOHostAppt_dt = toHostAppt_dt;
                STORE_info = store_info;

                // The status window appears before the slow setup; its LoadingStatus_closed
                // handler is attached to this form's Shown event, so it runs when the form is
                // first displayed.
                status_form.Show();
                this.Shown += status_form.LoadingStatus_closed;

            custNameSave = custName;
            custPhoneSave = custPhone;
            MainDirPath = mainDirPath;
            Date = date;
            this.date = date;

            //----Bring main form to correct size base on Resolution
            int nWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            int nHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            // Example: a 1366-pixel-wide screen is below 2000, so nWidth becomes 2366 and the form
            // width later 2346.
            if (nWidth < SLOW_PERIOD * 2)
            {
                nWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width + SLOW_PERIOD;
            }

            // Creates every control from the designer code; nothing above may touch a control.
            InitializeComponent();

            isSubmenuProcess = false;
            _nReadPerSendCount = 0;

            OnlineAptCustInfo.onlineApptFlag = false;
            OnlineAptCustInfo.custName = "";
            OnlineAptCustInfo.custPhone = "";
            OnlineAptCustInfo.services = "";

            //-----------Build AppointmentMenus Info-

            for (int i = 0; i < MAX_MENU_ITEMS; i++)
            {
                // A fresh box per slot; the old static boxes from a previous instance are dropped.
                MenusChkB[i] = new CheckBox();
            }

            //---Get Company Infro
            Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, SalonRec);

            // Maximized here, while Width and Height are still assigned below.
            this.WindowState = FormWindowState.Maximized;
            // ValueChanged is only attached in Load, so setting Value here and again below
            // triggers no reload.
            AppointmentDateTimePicker.Value = date;

            //--Build Local Machine Path for all appoint form
            DirPath = Utilities.getCurrentDirPaths(mainDirPath, date);
            String[] strSplt = STORE_info.Emp.ToString().Split(new char[] { ';' });

            // The static path must be set before any click handler opens a connection.
            AppDirPath = DirPath.appointmentFileDirPath;

            // Width is the adjusted screen width less 20; height is the screen height less 50.
            this.Width = nWidth - 20;
            this.Height = nHeight - MAX_MENU_ITEMS ;

            this.StartPosition = FormStartPosition.CenterScreen;

            // The handler receives the form and group-box sizes for its own layout work.
            Appointment_Handler.thisWidth = this.Width;
            Appointment_Handler.thisGroupBoxWidth = AppointmentGroupBox.Width;
            Appointment_Handler.thisHeight = this.Height;

            // The group box sits 20 pixels below the tool strip, the date label shares its top,
            // and the grid starts 5 pixels below the label.
            int dTop = 5;
            AppointmentGroupBox.Top = toolStrip2.Bottom + 4 * dTop;
            AppointmentDateLabel.Top = AppointmentGroupBox.Top;
            dataGridViewAppointment.Top = AppointmentDateLabel.Bottom + dTop;

            //-----------Create Appointment Table Flow---------
            Appointment_Handler.FillAppMenu_client(dataGridViewAppointment, MenuPanel, MenusChkB, STORE_info);
            // The grid always opens on today, whatever date the constructor received.
            AppointmentDateTimePicker.Value = DateTime.Today;

            //-----------Create Appointment Tables Sequencial-------
            AppointmentSms = Appointment_Utilities.setAppointmentSms(dataGridViewAppointment, AppointmentDateTimePicker, MainDirPath);
            // The SMS record gets the date label so it can read or show the day it works on.
            AppointmentSms.AppointmentDateLabel = AppointmentDateLabel;

            // The loader is async void: the constructor continues while the host queries run, and
            // the grid becomes visible only when they finish.
            AppointmentDateTimePicker_CloseUp(null, null);
            // Fills the hour combo box; its drawing handlers are attached later in Load.
            Appointment_Handler.setComboBx(AppointmentTimeCBx);

            AppointmentMain.isInAppFormFlag = true;

            // Replaces the designer's calendar font with a 30-point one.
            AppointmentDateTimePicker.CalendarFont = new System.Drawing.Font("Tahoma", 30, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            string dirEmailPath = DirPath.emailDirPath;
            // The email directory is created on first use so later writes find it.
            if (!Directory.Exists(dirEmailPath)) { Directory.CreateDirectory(dirEmailPath); }
        }
        void Appointments_Load(object sender, System.EventArgs e)
        {
            // Read from a fixed absolute path, independent of the main directory.
            userConfig_msg = FileUtilities.getUserConfig("C:\\TELREVEXCheckin\\userCheckinConfig.txt");

            // In Vietnamese mode the Vietnamese text is appended to the existing English labels,
            // not substituted.
            if (Global.Language == "VIET")
            {
                helpToolStripButton.Text = helpToolStripButton.Text + "\n\rGiúp";
                HrLbl.Text = HrLbl.Text + "(Chọn giờ)";
                AppointmentGroupBox.Text = AppointmentGroupBox.Text + "(Sổ hẹn)";
            }

            //--------------------Set up format---------
            dataGridViewAppointment.CellClick += new DataGridViewCellEventHandler(dataGridViewAppointment_CellContentClick);
            // A click on a column header opens the employee-name dialog.
            dataGridViewAppointment.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridViewAppointment_ColumnHeaderLeftMouseClick);
            // Every change to the picker's date reloads the whole day from the host.
            AppointmentDateTimePicker.ValueChanged += new EventHandler(AppointmentDateTimePicker_CloseUp);

            // Hide telephone number
            if (userConfig_msg.hidePhoneNumber)
            { dataGridViewAppointment.CellPainting += this.dataGridView1_CellPainting; }

            // Each box gets the handler that keeps at most one menu item checked.
            for (int i = 0; i < MAX_MENU_ITEMS; i++)
            {
                MenusChkB[i].CheckedChanged += new EventHandler(MenusChkB_Clicked);
            }

            // All booking, opening and deleting goes through this click handler.
            dataGridViewAppointment.MouseClick += new MouseEventHandler(Appointment_MouseClick);
            dataGridViewAppointment.CurrentCellDirtyStateChanged += new EventHandler(CurrentCellDirtyStateChanged);

            // The sender email is set up only when the picker shows today; otherwise only a
            // console note is written.
            if (isTodayAppPage())
            {
                senderEmail = this.Appointment_Utilities.buildSenderEmail();
            }
            else
            {
                Console.WriteLine("Timer stop running(wasn't today, company info, hr out of expect range.)");
            }

            // Owner drawing with variable height lets the two handlers below set each item's size
            // and colors; DropDownList prevents typing a time.
            AppointmentTimeCBx.DrawMode = DrawMode.OwnerDrawVariable;
            AppointmentTimeCBx.DropDownStyle = ComboBoxStyle.DropDownList;
            AppointmentTimeCBx.DrawItem += new DrawItemEventHandler(AppointmentTimeCBx_DrawItem);
            AppointmentTimeCBx.MeasureItem += new MeasureItemEventHandler(AppointmentTimeCBx_MeasureItem);
            AppointmentTimeCBx.DropDownWidth = AppointmentTimeCBx.Width;
            AppointmentTimeCBx.DropDownHeight = 600;

            // Clears the call fields so no earlier value carries into this page.
            Appointment_Handler.callID.Date = "";
            Appointment_Handler.callID.Time = "";
            Appointment_Handler.callID.Phone = "";
            Appointment_Handler.callID.Name = "";

            // Attached last, so closing triggers the cleanup and reopens the Main form.
            FormClosing += formClosing;  
        }
        /// <summary>
        /// Called at construction, on every picker value change and by Refresh. The host is queried
        /// by the salon phone as digits only and by the date as year-month-day with dashes.
        /// </summary>
        private async void AppointmentDateTimePicker_CloseUp(object sender, EventArgs e)
        {
            //---Retrieve online appointment as application launch.
            userConfig_msg = FileUtilities.getUserConfig("C:\\TELREVEXCheckin\\userCheckinConfig.txt");
            String salonPhone = Utilities.keepOnlyNumeric(SalonRec[0].tel);
            String dateStr = AppointmentDateTimePicker.Value.ToString("yyyy-MM-dd");
            // The three queries run one after another, each on a thread-pool thread; the UI stays
            // responsive while waiting, and the code after each await continues on the UI thread.
            // Only the incoming query takes the date.
            var fromHostAppt_dt = await Task.Run(() =>
            {
                return Appointment_Handler.get_online_fromHostAppt(salonPhone, dateStr);
            });

            var toHostAppt_dt = await Task.Run(() =>
            {
                return Appointment_Handler.get_online_toHostAppt(salonPhone);
            });

            var store_info = await Task.Run(() =>
            {
                return Appointment_Handler.get_storeApptEmpNameHrsAndMenuInfo(salonPhone);
            });


            // The grid is shown only once all three results are in.
            dataGridViewAppointment.Visible = true;
            //---Build Default Appt Data Grid View Display base on Gobal Services----
            String[] strSplt = store_info.Emp.ToString().Split(new char[] { ';' });
            // The grid is rebuilt from the store's employee list, which is split on ';', before
            // any appointment is painted.
            Appointment_Handler.makeDefaultAppointmentDGV(dataGridViewAppointment, strSplt, AppointmentDateLabel, dateStr);
                        
            // Incoming host appointments are painted first and outgoing ones second, then the
            // display formatting is applied to the finished grid.
            Appointment_Handler.paintDGV_FromHostAppt_forSlaveMode(dataGridViewAppointment, fromHostAppt_dt);
            Appointment_Handler.paintDGV_ToHostAppt_forSlaveMode(dataGridViewAppointment, toHostAppt_dt, dateStr, this.MainDirPath);
            Appointment_Handler.formatDisplaceAppointmentDGV(dataGridViewAppointment);
        }
        /// <summary>
        /// The dialog returns one of three fixed strings; any other result leaves everything
        /// unchanged. Any exception is reported in a message box.
        /// </summary>
        void dataGridViewAppointment_ColumnHeaderLeftMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                String str = dataGridViewAppointment.Columns[e.ColumnIndex].HeaderText;

                String mySelect = Appointment_Handler.AppointmentEmpNameMainDialog();

                if (mySelect == "Add_more_name")
                {
                    addMoreEmployees();
                }
                else if (mySelect == "Change_name")
                {
                    changeEmployeeName(e.ColumnIndex, str);
                }
                else if (mySelect == "Delete_name")
                {
                    removeEmployeeName(e.ColumnIndex);
                }
            }
            catch (Exception ne)
            {
                MessageBox.Show("dataGridViewAppointment_ColumnHeaderLeftMouseClick: " + ne);
            }
        }
        /// <summary>
        /// After a Yes, the employee file is rewritten without this header's name and without blank
        /// lines. When that name was the only one, the list is empty and the file is left as it
        /// was.
        /// </summary>
        void removeEmployeeName(int ColumnIndex)
        {
            string name = dataGridViewAppointment.Columns[ColumnIndex].HeaderText;
            String stringdata = "Are you sure you want to remove this employee?\r\nMuống xóa tên thợ?";
            if (MessageBox.Show(stringdata, "Please choose Yes/No", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                List<string> newNames = new List<string> { };
                string[] name_array = FileUtilities.readFile(DirPath.appointmentEmployeeFileDirPath, "ApptEmpRec.txt");
                foreach (String item in name_array)
                {
                    if ((name != item) && (!String.IsNullOrWhiteSpace(item)))//Ignore what want to delete
                    { newNames.Add(item); }
                }
                if (newNames.Count > 0) 
                { FileUtilities.replace_listString_toFile(DirPath.appointmentEmployeeFileDirPath, "ApptEmpRec.txt", newNames); }

                //--Update to data base
                string[] newNameArray = FileUtilities.readFile(DirPath.appointmentEmployeeFileDirPath, "ApptEmpRec.txt");
                Appointment_Handler.updateOnlineApptEmployeeNameDataBase(newNameArray);
                //--
                stringdata = "Need close and open this page for new change effect";
                // The grid is not rebuilt here; the new names appear only after the page is
                // reopened.
                if (Global.Language == "VIET") {stringdata = stringdata + "\n\rCần đóng và mở lại trang này rồi mới thấy những gì mình mới đổi";}
                MessageBox.Show(stringdata);
            }
        }
        /// <summary>
        /// The dialog edits headerText by reference and returns the new name or "Cancel". A new
        /// name already in the file makes the method return silently. Otherwise each line equal to
        /// the old name is replaced and blank lines are dropped: lines A, B and a blank line with B
        /// renamed to C become A and C.
        /// </summary>
        void changeEmployeeName(int ColumnIndex, String headerText)
        {
            string stringdata = "Do you want to change this employee name?\r\nMuống đổi tên thợ?";
            string name = dataGridViewAppointment.Columns[ColumnIndex].HeaderText;

            String mySelect = Appointment_Handler.AppointmentChangeEmpNameDialog(ref headerText);
            if (mySelect != "Cancel") 
            {
                List<string> operate_names = new List<string> { };
                string[] name_array = FileUtilities.readFile(DirPath.appointmentEmployeeFileDirPath, "ApptEmpRec.txt");
                Boolean chgFlag = true;
                for (int i = 0; i < name_array.Length; i++)
                {
                    if (mySelect == name_array[i]) { chgFlag = false; break; }
                }
                if (chgFlag)
                {
                    for (int i = 0; i < name_array.Length; i++)
                    {
                        String item = name_array[i];
                        if (name == item) { operate_names.Add(mySelect); }
                        else if (!String.IsNullOrWhiteSpace(item)) { operate_names.Add(item); }
                    }

                    if (operate_names.Count > 0)
                    { FileUtilities.replace_listString_toFile(DirPath.appointmentEmployeeFileDirPath, "ApptEmpRec.txt", operate_names); }

                    //--Update to data base
                    string[] newNames_array = FileUtilities.readFile(DirPath.appointmentEmployeeFileDirPath, "ApptEmpRec.txt");
                    Appointment_Handler.updateOnlineApptEmployeeNameDataBase(newNames_array);
                    //--
                    stringdata = "Need close and open this page for new change effect";
                    if (Global.Language == "VIET") { stringdata = stringdata + "\n\rCần đóng và mở lại trang này rồi mới thấy những gì mình mới đổi"; }
                    MessageBox.Show(stringdata);
                }
            }
        }
        /// <summary>
        /// An empty dialog result means nothing was entered. Input "A, B" becomes the names A and
        /// B; each is appended unless it is already a line in the file, and a missing file skips
        /// the check.
        /// </summary>
        void addMoreEmployees()
        {
            String stringdata;
            String mySelect = Appointment_Handler.AppointmentAddNewEmpDialog();
            if (mySelect != "") 
            {
                // Several names can be added at once, separated by commas; each is trimmed.
                String[] EmpArr = mySelect.Split(new char[] { ',' }).Select(name => name.Trim()).ToArray();
                String[] name_array = FileUtilities.readFile(DirPath.appointmentEmployeeFileDirPath, "ApptEmpRec.txt");
                for (int i = 0; i < EmpArr.Length; i++)
                {
                    Boolean chgFlag = true;
                    if (name_array != null)                    
                    { 
                        for (int j = 0; j < name_array.Length; j++)
                        {
                            // name_array is read once before the loop, so a name given twice in
                            // one input is appended twice.
                            if (EmpArr[i] == name_array[j]) { chgFlag = false; break; }
                        }
                    }
                    if (chgFlag) { FileUtilities.add_line_toFile(DirPath.appointmentEmployeeFileDirPath, "ApptEmpRec.txt", EmpArr[i]); }
                }

                //--Update to data base
                string[] newNames_array = FileUtilities.readFile(DirPath.appointmentEmployeeFileDirPath, "ApptEmpRec.txt");
                Appointment_Handler.updateOnlineApptEmployeeNameDataBase(newNames_array);
                //--
                stringdata = "Need close and open this page for new change effect";
                if (Global.Language == "VIET") { stringdata = stringdata + "\n\rCần đóng và mở lại trang này rồi mới thấy những gì mình mới đổi"; }
                MessageBox.Show(stringdata);
            }
        }
        void dataGridViewAppointment_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// Commits a checkbox or combo edit as soon as the cell becomes dirty, so the value reaches
        /// the cell without waiting for the user to leave it.
        /// </summary>
        void CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridViewAppointment.IsCurrentCellDirty)
            {
                dataGridViewAppointment.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        /// <summary>
        /// Example: A is checked and the user checks B, so two boxes are checked; every checked box
        /// whose text differs from B is cleared, leaving only B. Clearing A raises this handler
        /// again, but the count is then 1 and nothing changes. Boxes with the same text as the
        /// sender stay checked.
        /// </summary>
        void MenusChkB_Clicked(object sender, EventArgs e)
        {
            int chkFlag = 0;
            for (int i = 0; i < MAX_MENU_ITEMS; i++)
            {
                if (MenusChkB[i].Checked == true) { chkFlag++; }
            }
            if (chkFlag > 1)
            {
                for (int i = 0; i < MAX_MENU_ITEMS; i++)
                {
                    string BtnName = ((CheckBox)sender).Text;
                    if (MenusChkB[i].Checked == true)
                    {
                        if (BtnName != MenusChkB[i].Text) { MenusChkB[i].Checked = false; }
                    }
                }
            }
        }
        /// <summary>
        /// Only clicks on data rows act, header clicks are handled elsewhere. Left click books or
        /// opens; a right click opens an existing appointment; a right click while the left button
        /// is held deletes the whole day.
        /// </summary>
        void Appointment_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;

            int rowIndex = dataGridView.HitTest(e.X, e.Y).RowIndex;
            int colIndex = dataGridView.HitTest(e.X, e.Y).ColumnIndex;

            if (rowIndex >= 0)
            {
                //---------This MouseLeftClick create Appointment for make a new Appt
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // Holding the right button turns a left click into a yes/no prompt and ends
                    // the handler.
                    if ((Control.MouseButtons & MouseButtons.Right) == MouseButtons.Right)
                    {
                        Console.WriteLine("Right Hold Down Left Click");
                        MessageBox.Show("Do you want read email?", "Yes/No", MessageBoxButtons.YesNo);
                        return;
                    }

                    // With no service selected, the click is first handled as opening an existing
                    // appointment.
                    if (Appointment_Handler.getSeviceType(MenusChkB) == "")
                    {
                        MouseLeftClick(sender, e);
                    }

                    // Column 0 is excluded; the booking attempt runs whether or not the branch
                    // above ran, with a connection opened around it.
                    if ((colIndex > 0 & rowIndex >= 0))
                    {
                        String path = AppDirPath;
                        SqlConnection con = this.SQL_dbAppointment.SQL_dbConnectAndOpen(path);
                        Appointment_Handler.checkAndMakeAppointment_forSlave(dataGridViewAppointment, rowIndex, colIndex, MenusChkB, AppointmentTimeCBx, AppointmentDateTimePicker, this.MainDirPath);
                        this.SQL_dbAppointment.SQL_dbClose(con);
                    }
                    Console.WriteLine("Only Left Click");
                }
                //---------This MouseRightClick create or make a call for Appt
                else if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
                    {
                        Console.WriteLine("Left hold down, and Right Click");
                        MouseLeftIsDownWhileRigthClicked(sender, e);
                    }
                    else
                    {
                        isSubmenuProcess = true;

                        Console.WriteLine("Only Rigth Click");                        
                        String path = AppDirPath;
                        SqlConnection con = this.SQL_dbAppointment.SQL_dbConnectAndOpen(path);
                        // The open connection, the command and SQL text of the database helper,
                        // and the picker are handed to the handler, and the connection is closed
                        // after it returns.
                        Appointment_Handler.MouseLeft_NotForNewAppt_Click(sender, e, dataGridViewAppointment, Global.AppointmentTable, AppointmentDateTimePicker, con, this.SQL_dbAppointment.cmd, this.SQL_dbAppointment.sql, this.MainDirPath);
                        this.SQL_dbAppointment.SQL_dbClose(con);
                        isSubmenuProcess = false;
                    }

                }
            }

        }
        public void MouseLeftIsDownWhileRigthClicked(object sender, MouseEventArgs e)
        {
            // Nothing is deleted unless the user answers Yes.
            DialogResult result = MessageBox.Show("Are you sure Delete This Day Appointment?", "Delete", MessageBoxButtons.YesNo);

            if (result == DialogResult.Yes)
            {
                try
                {
                    String path = AppDirPath;
                    SqlConnection myCon = this.SQL_dbAppointment.SQL_dbConnectAndOpen(path);
                    // The label text is the date key for the delete. Rows are cleared only if the
                    // delete did not throw; an error is shown.
                    this.SQL_dbAppointment.SQL_dbDeleteSelectedDateAppointmentFromSQL(myCon, Global.AppointmentTable, AppointmentDateLabel.Text);
                    dataGridViewAppointment.Rows.Clear();
                    this.SQL_dbAppointment.SQL_dbClose(myCon);
                }
                catch (Exception ne)
                {
                    Console.WriteLine("ERROR:Appment Page Delete " + ne);
                    MessageBox.Show("Error: Delete This Day Appointment " + ne.Message);
                }
            }
        }

        /// <summary>
        /// Runs only when getSeviceType returned empty. If no checkbox is checked, the click
        /// follows the same path as a plain right click.
        /// </summary>
        public void MouseLeftClick(object sender, MouseEventArgs e)
        {
            Boolean flag = false;
            serviceRequest = "";
            for (int i = 0; i < MAX_MENU_ITEMS; i++)
            {
                if (MenusChkB[i].Checked == true)
                {
                    flag = true;
                }
            }

            if (flag == false)
            {
                isSubmenuProcess = true;

                Console.WriteLine("Only Rigth Click");
                String path = AppDirPath;
                SqlConnection myCon = this.SQL_dbAppointment.SQL_dbConnectAndOpen(path);
                Appointment_Handler.MouseLeft_NotForNewAppt_Click(sender, e, dataGridViewAppointment, Global.AppointmentTable, AppointmentDateTimePicker, myCon, this.SQL_dbAppointment.cmd, this.SQL_dbAppointment.sql, this.MainDirPath);
                this.SQL_dbAppointment.SQL_dbClose(myCon);
                isSubmenuProcess = false;
            }
        }

        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            // Shows fixed Vietnamese instructions for adding, renaming and deleting employees by
            // mouse actions on the name headers.
            MessageBox.Show("Cộng thêm công nhân - Chỉ muổi trên ở hàng tên thợ và bấm nút trái của chuộc" +
                            "\r\nĐổi tên của thợ - Chỉ muổi trên ở tên của thợ mà mình muống đổi và bấm nút mặt của chuộc" +
                            "\r\nXóa tên của thợ - Chỉ muổi trên ở tên của thợ mà mình muống xóa, bấm và giữ bấm nút mặt rồi bấm nút trái của chuộc" +
                            "\r\n");
        }
        /// <summary>
        /// Compares the getDayOfYear results for today and the SMS record's picker value; equal
        /// values mean today. Any exception while reading them returns false.
        /// </summary>
        bool isTodayAppPage()
        {
            try
            {
                DateTime Today = DateTime.Today;
                DateTime appointSelect = AppointmentSms.dateTimePicker.Value;

                int td = DateTimeUtility.getDayOfYear(Today);
                int ud = DateTimeUtility.getDayOfYear(appointSelect);

                if ((ud - td) == 0) { return true; }

            }
            catch { Console.WriteLine("Error: at isTodayAppPage()"); return false; }
            return false;
        }
        /// <summary>
        /// The height is fixed at 30 pixels; the width starts at FAST_PERIOD and is then replaced
        /// by the measured width of the item text in the combo font.
        /// </summary>
        void AppointmentTimeCBx_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            object item = this.AppointmentTimeCBx.Items[e.Index];
            e.ItemWidth = FAST_PERIOD;
            e.ItemHeight = 30;

            Size size = e.Graphics.MeasureString(item.ToString(),
                                this.AppointmentTimeCBx.Font).ToSize();
            e.ItemWidth = size.Width;
        }
        void AppointmentTimeCBx_DrawItem(object sender, DrawItemEventArgs e)
        {
            // A negative index means there is no item to draw.
            if (e.Index < 0) { return; }
            System.Drawing.Font itemFont = this.AppointmentTimeCBx.Font;

            // Unfocused items are black on white, the focused item white on blue; text is drawn
            // from the item's top-left corner.
            if ((e.State & DrawItemState.Focus) == 0)
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                e.Graphics.DrawString(this.AppointmentTimeCBx.Items[e.Index].ToString(), itemFont, Brushes.Black, new Point(e.Bounds.X, e.Bounds.Y));
            }
            else //When use mouse select this item(Dropdown)
            {
                e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
                e.Graphics.DrawString(this.AppointmentTimeCBx.Items[e.Index].ToString(), itemFont, Brushes.White, new Point(e.Bounds.X, e.Bounds.Y));
            }
        }
        /// <summary>
        /// The form is hidden first, so the user doesn't see it during the cleanup of older
        /// appointments; then a new Main form is shown.
        /// </summary>
        void formClosing(object sender, FormClosingEventArgs e)
        {
            AppointmentMain.isInAppFormFlag = false;

            this.Visible = false;
            this.Appointment_delete.App_deleteFromBeginOfYearUpto_NDAYS_Today(AppDirPath, this.SQL_dbAppointment, Global.AppointmentTable, DateTimeUtility, NREAD_PERSEND);
            Main pageMain = new Main();
            pageMain.Visible = true;
        }

        /// <summary>
        /// Hooked only when hidePhoneNumber is set. Header cells (negative indexes) paint normally;
        /// data cells paint their background, then a bar over the text from the first ';', then the
        /// content on top of it.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if ((e.RowIndex >= 0) & (e.ColumnIndex >= 0))
            {
                e.Handled = true;
                e.PaintBackground(e.CellBounds, true);

                string stringToFind = ";";//Hide info after key char
                if (!String.IsNullOrEmpty(stringToFind))
                {
                    var text = (string)e.FormattedValue;
                    var index = text.ToLower().IndexOf(stringToFind.ToLower());
                    if (index >= 0)
                    {
                        Rectangle highlightBounds = new Rectangle();
                        highlightBounds.Y = e.CellBounds.Y + 2;
                        highlightBounds.Height = e.CellBounds.Height - 5;

                        // Example: in text whose first ';' is at index 4, beforeText holds 4
                        // characters and the bar starts at its measured width minus 5 past the
                        // cell's left edge.
                        var beforeText = text.Substring(0, index);
                        // DGV_ROW_HEIGH_POS is used as a character count: up to 11 characters
                        // from the first ';', fewer when the text ends sooner.
                        var foundText = text.Substring(index, Math.Min(DGV_ROW_HEIGH_POS, text.Length - index));

                        Size beforeSize = TextRenderer.MeasureText(e.Graphics, beforeText, e.CellStyle.Font, e.CellBounds.Size);
                        Size foundSize = TextRenderer.MeasureText(e.Graphics, foundText, e.CellStyle.Font, e.CellBounds.Size);
                        // When the text before ';' measures 5 pixels or less, the bar starts 2
                        // pixels into the cell instead; in both cases it is 6 pixels narrower than
                        // foundText.
                        if (beforeSize.Width > 5)
                        {
                            highlightBounds.X = e.CellBounds.X + beforeSize.Width - 5;
                            highlightBounds.Width = foundSize.Width - 6;
                        }
                        else
                        {
                            highlightBounds.X = e.CellBounds.X + 2;
                            highlightBounds.Width = foundSize.Width - 6;
                        }
                            
                        SolidBrush highlightBrush = null;
                        // A selected cell gets a dark goldenrod bar, other cells a black one; the
                        // brush is disposed right after filling.
                        if ((e.State & DataGridViewElementStates.Selected) != 0)
                        { highlightBrush = new SolidBrush(Color.DarkGoldenrod); }
                        else
                        { highlightBrush = new SolidBrush(Color.Black); }

                        e.Graphics.FillRectangle(highlightBrush, highlightBounds);
                        highlightBrush.Dispose();
                    }
                }

                e.PaintContent(e.CellBounds);
            }
        }

        private void changeMenu_Click(object sender, EventArgs e)
        {
            // Starts a process on the fixed menu file path; the menu panel is not rebuilt here.
            System.Diagnostics.Process.Start("C:\\TELREVEXCheckin\\appMenusFile.txt");
        }
        /// <summary>
        /// Line NREAD_PERSEND of the config is split at ';' and its first part at '@'. Example:
        /// "X@40\t;Y" becomes "X@0\t;Y"; anything after a second ';' is dropped. The file is
        /// written back and the grid reformatted.
        /// </summary>
        private void ZoomIn_Click(object sender, EventArgs e)
        {
            String[] tmArr =  FileUtilities.readFile(Global.startDir, "userCheckinConfig.txt");
            String[] tmStr = tmArr[NREAD_PERSEND].Split(new char[] { ';' });
            String[] hStr = tmStr[0].Split(new char[] { '@' });
            tmArr[NREAD_PERSEND] = hStr[0] + "@0\t;" + tmStr[1]; //Convert to message sequence
            FileUtilities.replace_arrayString_toFile(Global.startDir, "userCheckinConfig.txt", tmArr);

            Appointment_Handler.formatDisplaceAppointmentDGV(dataGridViewAppointment);
        }
        private void ZoomOut_Click(object sender, EventArgs e)
        {
            // Same rewrite as ZoomIn but writes "@40": "X@0\t;Y" becomes "X@40\t;Y".
            String[] tmArr = FileUtilities.readFile(Global.startDir, "userCheckinConfig.txt");
            String[] tmStr = tmArr[NREAD_PERSEND].Split(new char[] { ';' });
            String[] hStr = tmStr[0].Split(new char[] { '@' });
            tmArr[NREAD_PERSEND] = hStr[0] + "@40\t;" + tmStr[1]; //Convert to message sequence
            FileUtilities.replace_arrayString_toFile(Global.startDir, "userCheckinConfig.txt", tmArr);

            Appointment_Handler.formatDisplaceAppointmentDGV(dataGridViewAppointment);
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            // Reloads the day currently in the picker from the host.
            AppointmentDateTimePicker_CloseUp(null, null);
        }
        private void bigBtn_Click(object sender, EventArgs e)
        {
            // The form is hidden while the monthly calendar dialog is open.
            this.Visible = false;
            // Setting Value raises ValueChanged, which reloads the grid, and Refresh_Click below
            // loads it again.
            this.AppointmentDateTimePicker.Value = BigCalendarPanel_dialog.createMonthlyCalendarPanel_dialog();
            Refresh_Click(sender, e);

            // The lambda has no await, so it runs synchronously on the UI thread: the thread
            // sleeps 150 ms and then shows the form, while the loads started above may still be
            // waiting on their queries.
            new Action(async () =>
            {
                Thread.Sleep(150); this.Visible = true;
            })();
        }
    }
}
