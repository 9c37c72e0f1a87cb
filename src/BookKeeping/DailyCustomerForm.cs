/*
 * Shows one day's check-in records from a local SQL table in a grid and lets staff change a
 * record's service name, service type or status. Each clicked row is written back to the table and
 * then to an online daily check-in list. The constructor reads the rows matching the given date.
 * When there are any, it loads the salon's details and fills and sizes the grid from a local async
 * function; when there are none, the grid is hidden. Load maximizes the form and attaches the
 * cell-click and closing handlers, and each click fetches the store's employee and menu lists
 * online before opening a dialog for the clicked column. The salon record, store info and
 * directory path are static fields, shared by every instance of the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Threading.Tasks;
using static BookKeeping.salonInfoRec;
using static BookKeeping.Global;

namespace BookKeeping
{
    public partial class DailyCustomerForm : Form
    {
        Global Global = new Global();
        Utilities Utilities = new Utilities();
        public static dirPathDef dirPath;
        SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
        status_form status_form = new status_form();
        SQL_dbCustomer SQL_dbCustomer = new SQL_dbCustomer();
        PathDirFuncs PathDirFuncs = new PathDirFuncs();
        Backup Backup = new Backup();
        AppointmentMain appointmentFrm;
        firebase_util firebase_util = new firebase_util();
        HardwareBoardIDFuncs HardwareBoardIDFuncs = new HardwareBoardIDFuncs();
        Appointment_Utilities Appointment_Utilities = new Appointment_Utilities();
        FileUtilities FileUtilities = new FileUtilities();
        jsonFileUtility jsonFileUtility = new jsonFileUtility();
        FTP_utility FTP_utility = new FTP_utility();
        DGV_utilities DGV_utilities = new DGV_utilities();
        Dialog_utilities Dialog_utilities = new Dialog_utilities();
        NumPad NumPad = new NumPad();
        Customer_CheckIn_Dialog Customer_CheckIn_Dialog = new Customer_CheckIn_Dialog();
        Customer_Checkin_DGV Customer_Checkin_DGV = new Customer_Checkin_DGV();
        DateTimeUtility DateTimeUtility = new DateTimeUtility();
        SQL_dbDailyCustomer SQL_dbDailyCustomer = new SQL_dbDailyCustomer();
        Appointment_Handler Appointment_Handler = new Appointment_Handler();

        private static DateTime SelectedDate = DateTime.Today;
        private static DataTable fromHostAppt_dt;
        private static DataTable toHostAppt_dt;
        /// <summary>
        /// Single-element array filled in place by the company lookup in the constructor. Element
        /// zero's name becomes the window title, and its tel, reduced to digits, is the key for the
        /// online lookup and the push. The click handler reads it again; it is set only when the
        /// constructor found rows, and otherwise the grid is hidden.
        /// </summary>
        public static salonRecDef[] SalonRec = new salonRecDef[1];
        /// <summary>
        /// Result of the online store lookup, overwritten by the constructor and again on every
        /// cell click. Its Emp and Menu texts are split on semicolons into the lists handed to the
        /// dialogs.
        /// </summary>
        private static apptOnlineStoreInfoRecDef store_info;
        /// <summary>
        /// Set from the clicked row only when the Name or Phone column is clicked.
        /// </summary>
        private static string custName;
        private static string custPhone;
        /// <summary>
        /// Directory passed to every database open. Because it is static, the value given to the
        /// newest form replaces it for all instances.
        /// </summary>
        private static string CurstDirPath;
        /// <summary>
        /// Day whose records are loaded; it is read only in the constructor.
        /// </summary>
        DateTime Date;

        /// <summary>
        /// The database read happens here, before the form is shown. The date is formatted as
        /// MM/dd/yyyy and matched against the check-in table, and the connection is closed before
        /// any grid work starts.
        /// </summary>
        public DailyCustomerForm(string custDirPath, DateTime date)
        {
            int screenTop;
            int screenLeft;
            int screenWidth;
            int screenHeight;

            int sGap;
            // Primary-screen bounds, captured by the local loader for placing the controls and
            // clamping the grid width.
            screenTop = Screen.PrimaryScreen.Bounds.Top;
            screenLeft = Screen.PrimaryScreen.Bounds.Left;
            screenWidth = Screen.PrimaryScreen.Bounds.Width;
            screenHeight = Screen.PrimaryScreen.Bounds.Height;

            // Spacing unit in pixels: the label sits 5 gaps down and 3 gaps in, and the grid sits
            // one gap under the label.
            sGap = 5;



            CurstDirPath = custDirPath;
            Date = date;
            // Must run before the grid and label are touched below, since it creates them.
            InitializeComponent();

            String dateStr = Date.ToString("MM/dd/yyyy");

            SqlConnection conn = SQL_dbDailyCustomer.SQL_dbConnectAndOpen(CurstDirPath);
            DataTable dt = SQL_dbDailyCustomer.SQL_getMatchDateDateFromSQL(conn, Global.CheckInSingleCustomerTable, dateStr);
            SQL_dbDailyCustomer.SQL_dbClose(conn);

            // If rows were found, the grid is filled and shown. If not, the grid is hidden and the
            // label keeps its designer text.
            if (dt.Rows.Count > 0)
            {
                // Fills SalonRec[0] from the company table under Global.startDir. The title and
                // the phone below both read it, so this call has to come first.
                Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, SalonRec);
                this.Text = SalonRec[0].name;
                String salonPhone = Utilities.keepOnlyNumeric(SalonRec[0].tel);

                // Runs synchronously up to the await, then returns to the constructor. The grid is
                // filled later on the UI thread, so it is still empty when the constructor
                // finishes. A failed online lookup is shown, and the day's rows still fill the grid.
                async void load_cust_daily_check_in()
                {
                    try
                    {
                        // The online lookup runs on a thread-pool thread. If it throws, store_info
                        // keeps its previous value and the grid loop below still runs.
                        store_info = await Task.Run(() => Appointment_Handler.get_storeApptEmpNameHrsAndMenuInfo(salonPhone));
                        String[] empOnlineArray = store_info.Emp.ToString().Split(';');
                    }
                    catch (Exception ex) { MessageBox.Show("Error: load_cust_daily_check_in " + ex.Message); }

                    // The grid has to be unbound before Rows.Clear and Rows.Add, because
                    // DataGridView rejects both on a data-bound grid.
                    CustomerDailyCheckinDGV.DataSource = null;
                    CustomerDailyCheckinDGV.Rows.Clear();
                    CustomerDailyCheckinDGV.AllowUserToAddRows = false;  // removes the last extra empty row
                    CustomerDailyCheckinDGV.BackgroundColor = Color.LightGray;

                    // The label shows the table's row count, which matches the grid because
                    // exactly one grid row is added per table row.
                    custCountLabel.Text = "Customer count: " + dt.Rows.Count.ToString(); ;
                    // Table row i fills grid row i. Each value goes through Convert.ToString,
                    // which turns a database null into an empty string, and is then trimmed.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CustomerDailyCheckinDGV.Rows.Add();
                        // The same Bisque and Beige alternating colors are set on every pass. A
                        // row's own style, set below for AgreePolicy, takes precedence over them.
                        CustomerDailyCheckinDGV.RowsDefaultCellStyle.BackColor = Color.Bisque;
                        CustomerDailyCheckinDGV.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;

                        String str = Convert.ToString(dt.Rows[i]["Name"]);
                        CustomerDailyCheckinDGV.Rows[i].Cells["Name"].Value = str.Trim();
                        str = Convert.ToString(dt.Rows[i]["Phone"]);
                        CustomerDailyCheckinDGV.Rows[i].Cells["Phone"].Value = str.Trim();
                        str = Convert.ToString(dt.Rows[i]["Count"]);
                        CustomerDailyCheckinDGV.Rows[i].Cells["Count"].Value = str.Trim();
                        str = Convert.ToString(dt.Rows[i]["hasDiscount"]);
                        CustomerDailyCheckinDGV.Rows[i].Cells["HasDiscount"].Value = str.Trim();
                        str = Convert.ToString(dt.Rows[i]["ServiceTime"]);
                        CustomerDailyCheckinDGV.Rows[i].Cells["ServiceTime"].Value = str.Trim();
                        str = Convert.ToString(dt.Rows[i]["ServiceDate"]);
                        CustomerDailyCheckinDGV.Rows[i].Cells["ServiceDate"].Value = str.Trim();
                        str = Convert.ToString(dt.Rows[i]["ServiceType"]);
                        CustomerDailyCheckinDGV.Rows[i].Cells["ServiceType"].Value = str.Trim();
                        str = Convert.ToString(dt.Rows[i]["ServiceName"]);
                        CustomerDailyCheckinDGV.Rows[i].Cells["ServiceName"].Value = str.Trim();
                        str = Convert.ToString(dt.Rows[i]["HasAppointment"]);
                        CustomerDailyCheckinDGV.Rows[i].Cells["HasAppointment"].Value = str.Trim();
                        str = Convert.ToString(dt.Rows[i]["AgreePolicy"]);
                        CustomerDailyCheckinDGV.Rows[i].Cells["AgreePolicy"].Value = str.Trim();
                        // A row whose trimmed AgreePolicy is exactly NO gets a red background
                        // across all its cells. Other values, such as lowercase no or an empty
                        // string, keep the alternating colors.
                        if (str.Trim() == "NO")
                        {
                            CustomerDailyCheckinDGV.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                        }
                        str = Convert.ToString(dt.Rows[i]["ServiceStatus"]);
                        CustomerDailyCheckinDGV.Rows[i].Cells["ServiceStatus"].Value = str.Trim();
                        // Status text colors are Waiting blue, Serving lime green and Done red.
                        // Any other text keeps the column's black.
                        if (CustomerDailyCheckinDGV.Rows[i].Cells["ServiceStatus"].Value.ToString().Trim() == "Waiting")
                        {
                            CustomerDailyCheckinDGV.Rows[i].Cells["ServiceStatus"].Style.ForeColor = Color.Blue;
                        }
                        if (CustomerDailyCheckinDGV.Rows[i].Cells["ServiceStatus"].Value.ToString().Trim() == "Serving")
                        {
                            CustomerDailyCheckinDGV.Rows[i].Cells["ServiceStatus"].Style.ForeColor = Color.LimeGreen;
                        }
                        if (CustomerDailyCheckinDGV.Rows[i].Cells["ServiceStatus"].Value.ToString().Trim() == "Done")
                        {
                            CustomerDailyCheckinDGV.Rows[i].Cells["ServiceStatus"].Style.ForeColor = Color.Red;
                        }
                    }

                    this.WindowState = FormWindowState.Maximized;

                    // The label is placed 25 pixels down and 15 pixels across from the screen's
                    // top-left corner. The grid goes one gap below it and lines up with its left
                    // edge.
                    custCountLabel.Top = screenTop + 5 * sGap;
                    custCountLabel.Left = screenLeft + 3 * sGap;

                    CustomerDailyCheckinDGV.Top = custCountLabel.Bottom + sGap;
                    CustomerDailyCheckinDGV.Left = custCountLabel.Left;

                    // The height fits ten rows plus the header and the horizontal scrollbar.
                    // Rows[0] exists because this branch runs only when the table had rows. For
                    // example, 50-pixel rows give 500 plus the header and scrollbar heights, and
                    // any rows beyond ten scroll.
                    int gridHeight = 10 * CustomerDailyCheckinDGV.Rows[0].Height;
                    CustomerDailyCheckinDGV.RowHeadersWidth = 50;
                    gridHeight = gridHeight + CustomerDailyCheckinDGV.ColumnHeadersHeight;
                    // The width is the 50-pixel row header plus the width of every column plus the
                    // vertical scrollbar.
                    int gridWidth = CustomerDailyCheckinDGV.RowHeadersWidth;
                    foreach (DataGridViewColumn column in CustomerDailyCheckinDGV.Columns)
                        gridWidth = gridWidth + column.Width;
                    // add the vertical and horizontal scrollbars to prevent them covering the cells
                    int sbgridWidth = SystemInformation.VerticalScrollBarWidth;
                    int gridHscroll = SystemInformation.HorizontalScrollBarHeight;

                    gridHeight = gridHeight + gridHscroll;
                    gridWidth = gridWidth + sbgridWidth;

                    // If that is wider than the screen, it is cut to the screen width minus the
                    // grid's left offset and the horizontal scrollbar height. For example, a 1920
                    // screen, a 15 offset and a 17 scrollbar give 1888, and the columns then
                    // scroll sideways.
                    if (gridWidth > screenWidth)
                        gridWidth = screenWidth - (CustomerDailyCheckinDGV.Left - screenLeft) - gridHscroll;
                    CustomerDailyCheckinDGV.Size = new Size(gridWidth, gridHeight);
                }

                load_cust_daily_check_in();


            }
            else
            {
                CustomerDailyCheckinDGV.Visible = false;
            }
        }

        /// <summary>
        /// Attaches the closing and click handlers here rather than in the designer, so cell clicks
        /// are handled only after Load has run.
        /// </summary>
        private void DailyCustomerForm_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formClosing);
            // The handler is wired to CellClick, so it fires for a click anywhere in a cell, not
            // only on link text.
            this.CustomerDailyCheckinDGV.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CustomerDailyCheckinDGV_CellContentClick);

        }

        /// <summary>
        /// The online lookup runs first on every click, header clicks included, and a failure stops
        /// everything after it. Each click on a data row then saves that whole row, whatever column
        /// was clicked. Only ServiceName, ServiceType, ServiceStatus, Name and Phone get extra
        /// handling before the save.
        /// </summary>
        private async void CustomerDailyCheckinDGV_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {        
            // Any failure in the lookup, dialog, save or push is shown. The online push comes
            // after the database update, so a failed update also skips the push.
            try
            {
                string salonPhone;
                salonPhone = Utilities.keepOnlyNumeric(SalonRec[0].tel);
                // The employee and menu texts from this lookup are split on semicolons for the
                // service-name and service-type dialogs.
                store_info = await Task.Run(() => Appointment_Handler.get_storeApptEmpNameHrsAndMenuInfo(salonPhone));
                String[] empOnlineArray = store_info.Emp.ToString().Split(';');
                String[] menuStrArray = store_info.Menu.ToString().Split(';');

                if (CustomerDailyCheckinDGV.Rows.Count > 0)
                {
                    // Header clicks carry RowIndex -1 and are ignored once the lookup is done.
                    if (e.RowIndex >= 0 )
                    {
                        int colIndx, rowIndx;
                        // The column and row are read from the grid's current cell, not from e.
                        colIndx = DGV_utilities.getCurrentCellColumnIndex(CustomerDailyCheckinDGV);
                        rowIndx = DGV_utilities.getCurrentCellRowIndex(CustomerDailyCheckinDGV);
                        if (colIndx == CustomerDailyCheckinDGV.Columns["ServiceName"].Index)
                        {
                            String serviceName = CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceName"].Value.ToString().Trim();
                            // The dialog receives the online employee list, the grid and the
                            // clicked ServiceName cell.
                            Dialog_utilities.employeeActiveRequestDialog(empOnlineArray, CustomerDailyCheckinDGV, CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceName"]);
                        }
                        else if (colIndx == CustomerDailyCheckinDGV.Columns["ServiceType"].Index)
                        {
                            String serviceType = CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceType"].Value.ToString().Trim();
                            // The dialog receives the online menu list, the grid and the clicked
                            // ServiceType cell.
                            Dialog_utilities.serviceTypeRequestDialog(menuStrArray, CustomerDailyCheckinDGV, CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceType"]);
                        }
                        else if (colIndx == CustomerDailyCheckinDGV.Columns["ServiceStatus"].Index)
                        {
                            String serviceStatus = CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceStatus"].Value.ToString().Trim();
                            Dialog_utilities.serviceStatusRequestDialog(CustomerDailyCheckinDGV, CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceStatus"]);
                            // After the status dialog, the cell is recolored with the same mapping
                            // as at load. A status outside the three keeps whatever color the cell
                            // already had.
                            if (CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceStatus"].Value.ToString().Trim() == "Waiting")
                            {
                                CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceStatus"].Style.ForeColor = Color.Blue;
                            }
                            if (CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceStatus"].Value.ToString().Trim() == "Serving")
                            {
                                CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceStatus"].Style.ForeColor = Color.LimeGreen;
                            }
                            if (CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceStatus"].Value.ToString().Trim() == "Done")
                            {
                                CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceStatus"].Style.ForeColor = Color.Red;
                            }
                        }
                        else if (colIndx == CustomerDailyCheckinDGV.Columns["Name"].Index ||
                                 colIndx == CustomerDailyCheckinDGV.Columns["Phone"].Index)
                        {
                            // Clicking Name or Phone copies the row's name and phone into the
                            // shared static fields.
                            custName = CustomerDailyCheckinDGV.Rows[rowIndx].Cells["Name"].Value.ToString().Trim();
                            custPhone = CustomerDailyCheckinDGV.Rows[rowIndx].Cells["Phone"].Value.ToString().Trim();
                        }

                        int scrollPosition = CustomerDailyCheckinDGV.FirstDisplayedScrollingRowIndex;
                        int currentRows = CustomerDailyCheckinDGV.Rows.Count;
                        Console.WriteLine("currentRows {0}", currentRows);
                        Console.WriteLine("scrollPosition {0}", scrollPosition);
                        int leaveRows = 2;
                        // With more than ten rows, the grid scrolls so the first displayed row is
                        // two from the end. For 15 rows that is index 13, which leaves the last
                        // two rows in view.
                        if (currentRows > 10)
                        {
                            CustomerDailyCheckinDGV.FirstDisplayedScrollingRowIndex = currentRows - leaveRows;
                        }

                        // Commits any cell still being edited, such as a typed phone or discount
                        // value, so the saved row includes it.
                        CustomerDailyCheckinDGV.EndEdit();
                        SqlConnection conn = SQL_dbDailyCustomer.SQL_dbConnectAndOpen(CurstDirPath);
                        // The connection is closed in finally. An update failure still reaches the
                        // outer catch, which shows it, and the online push is skipped.
                        try { SQL_dbDailyCustomer.SQL_updateSQL(conn, Global.CheckInSingleCustomerTable, CustomerDailyCheckinDGV.Rows[rowIndx]); }
                        finally { SQL_dbDailyCustomer.SQL_dbClose(conn); }

                        // ServiceDate is kept as the text loaded from the table, in the format the
                        // rows were selected by. The online list receives it as yyyy-MM-dd.
                        DateTime d1 = DateTime.ParseExact(CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceDate"].Value.ToString().Trim(), "MM/dd/yyyy", null);
                        // If the ServiceDate text does not match MM/dd/yyyy, ParseExact above
                        // throws after the database write, so only the online push is skipped.
                        string date = d1.ToString("yyyy-MM-dd");
                        //update the online daily check in when this Form is open
                        await firebase_util.set_online_DailyCheckin(salonPhone,
                            CustomerDailyCheckinDGV.Rows[rowIndx].Cells["Name"].Value.ToString().Trim(),
                            CustomerDailyCheckinDGV.Rows[rowIndx].Cells["Phone"].Value.ToString().Trim(),
                            date,
                            CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceTime"].Value.ToString().Trim(),
                            CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceType"].Value.ToString().Trim(),
                            CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceName"].Value.ToString().Trim(),
                            CustomerDailyCheckinDGV.Rows[rowIndx].Cells["Count"].Value.ToString().Trim(),
                            CustomerDailyCheckinDGV.Rows[rowIndx].Cells["HasDiscount"].Value.ToString().Trim(),
                            CustomerDailyCheckinDGV.Rows[rowIndx].Cells["HasAppointment"].Value.ToString().Trim(),
                            CustomerDailyCheckinDGV.Rows[rowIndx].Cells["AgreePolicy"].Value.ToString().Trim(),
                            CustomerDailyCheckinDGV.Rows[rowIndx].Cells["ServiceStatus"].Value.ToString().Trim());
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show("Error: dataGridViewWorkLog_CellContentClick " + ex.Message); }

        }



        /// <summary>
        /// Hides the form when closing starts. e.Cancel is left unchanged, so the close still goes
        /// ahead.
        /// </summary>
        private void formClosing(object sender, FormClosingEventArgs e)
        {
            this.Visible = false;
        }
    }
}
