/*
 * Stores one appointment grid per date in a LocalDB table and moves it between that table and a
 * DataGridView. SQL_appointmentEntry is the full read path: it makes sure the database file and
 * table exist, opens a connection, fills the grid for the picked date and closes the connection.
 * Each grid cell is stored as text and a color name joined by '%'. Writes are passed to
 * Appointment_Handler together with the shared cmd and sql fields. The check, create, read and
 * delete methods act only when the connection passed in is open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace BookKeeping 
{
    class SQL_dbAppointment
    {
        /// <summary>
        /// Helper instances created once per SQL_dbAppointment; the reads and writes below go
        /// through them for grid layout, colors and SQL text.
        /// </summary>
        private Appointment_Handler Appointment_Handler = new Appointment_Handler();
        private Utilities Utilities = new Utilities();
        private SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
        private Global Global = new Global();
        private Appointment_Utilities Appointment_Utilities = new Appointment_Utilities();

        /// <summary>
        /// Shared with Appointment_Handler.SQL_updateFromDGVToSQL through the save methods;
        /// SQL_dbCreateTable also overwrites both.
        /// </summary>
        public SqlCommand cmd;
        public string sql;

        /// <summary>
        /// With a closed connection nothing is checked or created and no error is raised. If the
        /// existence check fails with an error it reports false, so creation is then attempted.
        /// </summary>
        public void SQL_dbcheckAndCreateTable(SqlConnection CONN, string tableName)
        {
            try
            {
                if(CONN.State == ConnectionState.Open)
                {
                    if(SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN) == false)
                    {
                        SQL_dbCreateTable(CONN, tableName);                        
                    }
                } 
                
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Appends the separator because SQL_dbCommon joins the folder and file name directly into
        /// AttachDbFilename. The returned connection may be closed if opening failed.
        /// </summary>
        public SqlConnection SQL_dbConnectAndOpen(string dir)
        {
            dir = dir + @"\";
            SqlConnection conn;

            conn = SQL_dbCommon.SQL_dbConnectAndOpen(dir, Global.DailyAppointmentFileName);

            return conn;
        }
        public void SQL_dbClose(SqlConnection CONN)
        {
            SQL_dbCommon.SQL_dbClose(CONN);
        }

        /// <summary>
        /// Only SqlException is caught, shown and turned into false; any other exception reaches
        /// the caller.
        /// </summary>
        public bool SQL_dbCreateTable(SqlConnection CONN, string tableName)
        {
            bool flag = false;
            int i = 0;
            string columns = "";

            // Each row is one time slot: ID key, Date, Time, then one CHAR(250) column per
            // employee.
            sql =  "CREATE TABLE " + tableName + "(ID INTEGER CONSTRAINT PKeyMyId PRIMARY KEY, Date DATE, Time CHAR(25), ";
            try
            {
                // Builds employee_0 through employee_24, 25 columns; only i == 24 omits the
                // trailing comma, because the closing parenthesis follows it.
                for(i = 0; i < 25; i++)
                {
                    string field = "employee_"+i.ToString();    
                    if(i < 24)
                        columns = columns + field + " CHAR(250), ";                        
                    else                        
                        columns = columns + field + " CHAR(250) ";                        
                }

                sql = sql + columns + ")";

                cmd = new SqlCommand(sql, CONN);
                cmd.ExecuteNonQuery();
                flag = true;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
                flag = false;
            }

            return flag;
        }


        //read selected day
        public void SQL_readSelectedDateOfAppointmentSQLToDGV(SqlConnection CONN, DataGridView DGV, string tableName, DateTimePicker appointmentDateTimePicker, Label AppointmentDateLabel, string[] apptEmps)
        {
            // The same "MM/d/yyyy" form is used when saving through the prompt, so reads and
            // writes compare equal strings: the month is zero-padded, the day is not.
            string dayOfYear =  appointmentDateTimePicker.Value.ToString("MM/d/yyyy");   
            int i, j;
            int Dgvrowindex = 0;
            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    // The selected column list comes from apptEmps, so the result's column
                    // positions depend on that helper rather than the table layout.
                    string cmdStr = Appointment_Handler.makeSQLSelectOnlyFields(apptEmps);

                    DataTable dtbl = new DataTable();
                    SqlDataAdapter da = new SqlDataAdapter("select " + cmdStr + " from " + tableName + " WHERE Date = @date", CONN);
                    da.SelectCommand.Parameters.AddWithValue("@date", dayOfYear);
                    DataSet ds = new DataSet();
                    da.Fill(ds, tableName);
                    dtbl = ds.Tables[tableName];

                    if (dtbl.Rows.Count > 0)
                    {                     
                        Dgvrowindex = 0;

                        // The header is built with the stored row count; the loop below indexes
                        // DGV.Rows[i] up to that count, so the grid must have at least that many
                        // rows.
                        Appointment_Handler.makeAppointmentDGVHeader(DGV, apptEmps, AppointmentDateLabel, dayOfYear, dtbl.Rows.Count);

                        for (i = 0; i < dtbl.Rows.Count; i++)
                        {
                            DataGridViewRow Row = DGV.Rows[i];
                            // For grid row i, look for the stored row whose column 2, before any
                            // '%', equals the time label for i. If none matches, Dgvrowindex keeps
                            // the previous row's match, or 0 for the first row.
                            string time4Comp = Appointment_Handler.computeDGVTimeColValue(i);
                            for (j = 0; j < dtbl.Rows.Count; j++) 
                            {
                                string[] parms = Convert.ToString(dtbl.Rows[j][2]).Trim().Split('%');
                                if (time4Comp.Equals(parms[0]))
                                {
                                    Dgvrowindex = j;
                                    break;
                                }
                            }

                            for (j = 0; j < DGV.Columns.Count; j++)
                            {
                                // Grid column j reads result column j + 2, so grid column 0 shows
                                // the same column used for the time match; the result needs at
                                // least DGV.Columns.Count + 2 columns.
                                int k = j + 2;                               
                                string[] pars = Convert.ToString(dtbl.Rows[Dgvrowindex][k]).Trim().Split('%');
                                // "Empty" leaves the cell's value unset instead of writing the
                                // word.
                                if (pars[0] != "Empty")
                                {
                                    Row.Cells[j].Value = pars[0];                                   
                                }
                                if (pars.Length > 1)
                                {
                                    // White is the default, so it is skipped; otherwise the first
                                    // lookup is tried and, when it yields Cyan, the color is
                                    // looked up again through Appointment_Handler.
                                    if (pars[1] != "White")
                                    {
                                        Row.Cells[j].Style.BackColor = Appointment_Utilities.getDGVCellColorCodeByColorName(pars[1]);
                                        if (Row.Cells[j].Style.BackColor == Color.Cyan)
                                        {                                                                                    
                                            Row.Cells[j].Style.BackColor = Appointment_Handler.getColorCodeByColorName(pars[1]);
                                        }
                                    }
                                }

                            }
                        }
                                                
                    }
                    else
                    {
                        // A date with no stored rows gets a fresh default grid; both branches are
                        // then formatted the same way.
                        Appointment_Handler.makeDefaultAppointmentDGV(DGV, apptEmps, AppointmentDateLabel, dayOfYear);
                    }

                    Appointment_Handler.formatDisplaceAppointmentDGV(DGV);
                }

            }
            catch
            {
                throw;
            }            

        }

        public void SQL_updateFromDGVToAppointmentSQL(SqlConnection CONN, DataGridView DGV, string tableName, DateTimePicker appointmentDateTimePicker)
        {
            try
            {
                // Nothing is written unless the user answers Yes.
                if (MessageBox.Show("Do you want Save?", "Save", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {                    
                    string dayOfYear = appointmentDateTimePicker.Value.ToString("MM/d/yyyy");
                    Appointment_Handler.SQL_updateFromDGVToSQL(DGV, tableName, dayOfYear, CONN, cmd, sql);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves without a prompt and passes date through as given, without the "MM/d/yyyy"
        /// formatting the prompt version applies.
        /// </summary>
        public void SQL_saveDGV(SqlConnection CONN, DataGridView DGV, string tableName, string date)
        {
            try
            {
                Appointment_Handler.SQL_updateFromDGVToSQL(DGV, tableName, date, CONN, cmd, sql);
            }
            catch
            {
                throw;
            }
        }

        public void SQL_appointmentEntry(DataGridView DGV, DateTimePicker appointmentDateTimePicker, string[] apptEmps, string DirPath, Label AppointmentDateLabel)
        {
            try
            {
                string appDBPath = DirPath + @"\";

                // The file has to exist before opening, because the connection attaches it by
                // path; the table is then checked before the select that needs it.
                SQL_dbCommon.SQL_dbCheckAndCreateDatabaseFile(appDBPath, Global.DailyAppointmentFileName);
                SqlConnection CONN = SQL_dbCommon.SQL_dbConnectAndOpen(appDBPath, Global.DailyAppointmentFileName);
                try
                {
                    SQL_dbcheckAndCreateTable(CONN, Global.AppointmentTable);
                    // The finally block closes the connection even when the check or read throws.
                    SQL_readSelectedDateOfAppointmentSQLToDGV(CONN, DGV, Global.AppointmentTable, appointmentDateTimePicker, AppointmentDateLabel, apptEmps);
                }
                finally { SQL_dbClose(CONN); }
            }
            catch
            {
                throw;
            }
           
        }

        /// <summary>
        /// Removes every row for the given date and returns how many. A null date is sent as an
        /// empty string.
        /// </summary>
        public int SQL_dbDeleteSelectedDateAppointmentFromSQL(SqlConnection CONN, string tableName, string date)
        {
            // Stays 0 when the connection is not open; otherwise ExecuteNonQuery's count of
            // deleted rows is returned.
            int nRows = 0;
            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    SqlCommand myCommand = new SqlCommand("DELETE FROM " + tableName + " WHERE date = @date", CONN);
                    myCommand.Parameters.AddWithValue("@date", date ?? string.Empty);
                    nRows = myCommand.ExecuteNonQuery();
                }
            }
            catch 
            {
                throw;
            }
            return nRows;
        }
    }
}
