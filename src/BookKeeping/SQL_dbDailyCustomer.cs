using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BookKeeping
{
    /// <summary>
    /// Reads and writes the day's check-ins. Each row is one customer's visit; the check-in
    /// program adds the rows, and this list updates them.
    /// </summary>
    class SQL_dbDailyCustomer
    {
        private SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
        private Global Global = new Global();

        private const string DailyCustomerFileName = "DailyCustomer.mdf";

        /// <summary>
        /// The check-in table's columns, in the order of singleDayCustomerRecDef. Service date and
        /// time are kept as the text the check-in wrote.
        /// </summary>
        private const string CheckInTableHeader = "ID INTEGER CONSTRAINT PKeyCheckInId PRIMARY KEY, Name CHAR(250), Phone CHAR(250), " +
            "ServiceDate CHAR(25), ServiceTime CHAR(25), ServiceType CHAR(250), ServiceName CHAR(250), HasAppointment CHAR(25), " +
            "AgreePolicy CHAR(25), Count CHAR(25), HasDiscount CHAR(25), ServiceStatus CHAR(25)";

        /// <summary>
        /// Creates the database file and the check-in table when they are missing, like the
        /// appointment table, and returns the open connection.
        /// </summary>
        public SqlConnection SQL_dbConnectAndOpen(string dir)
        {
            dir = dir + @"\";
            SQL_dbCommon.SQL_dbCheckAndCreateDatabaseFile(dir, DailyCustomerFileName);
            SqlConnection conn = SQL_dbCommon.SQL_dbConnectAndOpen(dir, DailyCustomerFileName);
            if (conn.State == ConnectionState.Open && !SQL_dbCommon.SQL_dbCheckTableExist(Global.CheckInSingleCustomerTable, conn))
            {
                SQL_dbCommon.SQL_dbCreateTable(conn, Global.CheckInSingleCustomerTable, CheckInTableHeader);
            }
            return conn;
        }

        public void SQL_dbClose(SqlConnection conn)
        {
            SQL_dbCommon.SQL_dbClose(conn);
        }

        /// <summary>
        /// The rows whose ServiceDate text equals date, in check-in order. Empty when the
        /// connection is not open.
        /// </summary>
        public DataTable SQL_getMatchDateDateFromSQL(SqlConnection conn, string tableName, string date)
        {
            DataTable table = new DataTable(tableName);
            if (conn.State == ConnectionState.Open)
            {
                SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM " + tableName + " WHERE ServiceDate = @date ORDER BY ID", conn);
                adapter.SelectCommand.Parameters.AddWithValue("@date", date);
                DataSet ds = new DataSet();
                adapter.Fill(ds, tableName);
                table = ds.Tables[tableName];
            }
            return table;
        }

        /// <summary>
        /// Writes the grid row's values back to the table's row of the same customer, date and
        /// time. The grid's column names are the table's.
        /// </summary>
        public void SQL_updateSQL(SqlConnection conn, string tableName, DataGridViewRow row)
        {
            if (conn.State == ConnectionState.Open)
            {
                string[] fields = { "Name", "ServiceType", "ServiceName", "HasAppointment", "AgreePolicy", "Count", "HasDiscount", "ServiceStatus" };
                SqlCommand cmd = new SqlCommand("", conn);
                string set = "";
                foreach (string field in fields)
                {
                    set = set + (set == "" ? "" : ", ") + field + " = @" + field;
                    cmd.Parameters.AddWithValue("@" + field, Convert.ToString(row.Cells[field].Value).Trim());
                }
                foreach (string key in new string[] { "Phone", "ServiceDate", "ServiceTime" })
                {
                    cmd.Parameters.AddWithValue("@" + key, Convert.ToString(row.Cells[key].Value).Trim());
                }
                cmd.CommandText = "UPDATE " + tableName + " SET " + set + " WHERE Phone = @Phone AND ServiceDate = @ServiceDate AND ServiceTime = @ServiceTime";
                cmd.ExecuteNonQuery();
            }
        }
    }
}
