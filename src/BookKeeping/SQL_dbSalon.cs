/*
 * Keeps one salon-information table in SQL Server in step with a DataGridView and with an array of
 * salonRecDef records. The table layout is fixed: the first grid column becomes an integer primary
 * key and the next nine become CHAR(250) text columns, and the reader maps those ten columns in
 * that order onto record fields. CONN_salon is shared state. The display, count and create-check
 * methods expect it to be open already. The save method opens its own connection into CONN_salon
 * and closes it when done.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BookKeeping
{
    class SQL_dbSalon
    {
        /// <summary>
        /// Helper instances created with each object; table-existence checks, connection open/close
        /// and grid-cell reading all go through them.
        /// </summary>
        SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
        Global Global = new Global();
        DGV_utilities DGV_utilities = new DGV_utilities();

        /// <summary>
        /// Overwritten by each method before use; no method reads back a value left here by another
        /// call.
        /// </summary>
        private SqlCommand cmd;
        private string sql;
        /// <summary>
        /// Public so callers can assign an open connection before calling the display and count
        /// methods; SQL_saveSalonFromDGVToSQL replaces it with a new connection.
        /// </summary>
        public SqlConnection CONN_salon;
        /// <summary>
        /// Does nothing unless the connection is open and the table is missing, so calling it on
        /// every start leaves an existing table and its rows alone.
        /// </summary>
        public void SQL_dbSalonCheckAndCreateTable(string tableName, DataGridView DGV)
        {
            try
            {
                if (CONN_salon.State == ConnectionState.Open && 
                    !SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_salon))
                {
                    SQL_dbSalonCreateTable(tableName, DGV);
                }

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Grid columns 0 to 9 supply the column names. Extra grid columns are ignored. A grid with
        /// fewer than ten columns throws an index error, which is not caught here because only
        /// SqlException is handled.
        /// </summary>
        public bool SQL_dbSalonCreateTable(string tableName, DataGridView DGV)
        {
            bool results = false;
            try
            {
                int i = 0;

                // CHAR(250) pads stored values with trailing spaces, which is why every reader in
                // this class trims what it gets back.
                sql = "CREATE TABLE " + tableName + "(" + 
                    DGV.Columns[i++].Name + " INTEGER CONSTRAINT PKeyMyId PRIMARY KEY," +
                    DGV.Columns[i++].Name + " CHAR(250), " +
                    DGV.Columns[i++].Name + " CHAR(250), " +
                    DGV.Columns[i++].Name + " CHAR(250), " +
                    DGV.Columns[i++].Name + " CHAR(250), " +
                    DGV.Columns[i++].Name + " CHAR(250), " +
                    DGV.Columns[i++].Name + " CHAR(250), " +
                    DGV.Columns[i++].Name + " CHAR(250), " +
                    DGV.Columns[i++].Name + " CHAR(250), " +
                    DGV.Columns[i++].Name + " CHAR(250) )";
                cmd = new SqlCommand(sql, CONN_salon);
                cmd.ExecuteNonQuery();
                results = true;

            }
            catch (SqlException e)
            {
                // SQL errors are shown to the user and reported as false rather than thrown.
                MessageBox.Show(e.Message);
                results = false;
            }
            return results;

        }
        /// <summary>
        /// Returns false and shows the message when the drop fails, for example when the table does
        /// not exist.
        /// </summary>
        public bool SQL_dbSalonDropTable(string tableName)
        {
            bool results = false;
            sql = "DROP TABLE " + tableName;
            cmd = new SqlCommand(sql, CONN_salon);
            try
            {
                cmd.ExecuteNonQuery();
                results = true;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
                results = false;
            }
            return results;
        }

        public SqlConnection SQL_dbConnectAndOpen(string dir)
        {
            return SQL_dbCommon.SQL_dbConnectAndOpen(dir, Global.SalonFileName);
        }

        public void SQL_dbClose(SqlConnection CONN)
        {
            SQL_dbCommon.SQL_dbClose(CONN);
        }
        /// <summary>
        /// COUNT(*) comes back as an int, so the cast on ExecuteScalar's result holds; errors
        /// propagate to the caller.
        /// </summary>
        public int SQL_dbSalonGetTableRowCount(string tablename, SqlConnection CONN)
        {
            try
            {
                sql = string.Format("SELECT COUNT(*) FROM {0}", tablename);
                cmd = new SqlCommand(sql, CONN);
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Appends rows to whatever the grid already holds, and only when the connection is open
        /// and the table has at least one row. Cell j of each grid row takes table column j, so the
        /// grid needs at least as many columns as the table.
        /// </summary>
        public void SQL_dispaySalonFromSQLToDGV(DataGridView DGV, string tableName)
        {
            try
            {
                if (CONN_salon.State == ConnectionState.Open &&
                    SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_salon) &&
                    SQL_dbSalonGetTableRowCount(tableName, CONN_salon) > 0)
                {
                    DataTable table1 = new DataTable();
                    SqlDataAdapter adapter = new SqlDataAdapter("select * from " + tableName, CONN_salon);
                    DataSet ds = new DataSet();

                    adapter.Fill(ds, tableName);
                    table1 = ds.Tables[tableName];

                    for (int i = 0; i < table1.Rows.Count; i++)
                    {
                        int row = DGV.Rows.Add();

                        for (int j = 0; j < table1.Columns.Count; j++)
                        {
                            string temp = Convert.ToString(table1.Rows[i][j]);

                            // Column 0 is shown as two digits: 7 becomes "007" and then "07", 12
                            // becomes "0012" and then "12", and 123 becomes "00123" and then "23".
                            if (j == 0)
                            {
                                temp = "00" + temp;
                                temp = temp.Substring(temp.Length - 2, 2);
                            }
                            DGV.Rows[row].Cells[j].Value = temp.Trim();
                        }
                    } //end for i

                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Only acts when the table already exists: it drops the table, recreates it from the
        /// grid's column names, then inserts. The finally block closes the connection even when an
        /// exception escapes.
        /// </summary>
        public void SQL_saveSalonFromDGVToSQL(string dir, DataGridView DGV, string tableName)
        {
            try
            {
                CONN_salon = SQL_dbConnectAndOpen(dir);
                if (CONN_salon.State == ConnectionState.Open &&
                    SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_salon))
                {
                    SQL_dbSalonDropTable(tableName);
                    SQL_dbSalonCreateTable(tableName, DGV);

                    int rows = 1;
                    int cols = DGV.ColumnCount;
                    string str1 = "";

                    // Builds the comma-separated column list; with columns a, b, c the result is
                    // "a,b,c" and no trailing comma.
                    for (int j = 0; j < DGV.ColumnCount; j++)
                    {
                        string s = DGV.Columns[j].Name;
                        if (j < (DGV.ColumnCount - 1))
                            str1 = str1 + s + ",";
                         else
                            str1 += s;
                    }

                    string part1 = "INSERT INTO " + tableName + "(" + str1 + ")";

                    for (int i = 0; i < rows; i++)
                    {
                        string str = "";
                        // A fresh command for each row keeps the parameter names @p0 to @pN from
                        // colliding with those of an earlier row.
                        cmd = new SqlCommand("", CONN_salon);
                        for (int j = 0; j < cols; j++)
                        {
                            string s = DGV_utilities.getDVGFieldToString(DGV.Rows[i].Cells[j]);
                            // Cell values are sent as parameters; a null from the grid becomes an
                            // empty string.
                            cmd.Parameters.AddWithValue("@p" + j, s ?? "");
                            if (j < (cols - 1))
                                str = str + "@p" + j + ", ";
                            else
                                str = str + "@p" + j;
                        }
                        // For three columns this yields "INSERT INTO T(a,b,c)VALUES (@p0, @p1,
                        // @p2)".
                        sql = part1 + "VALUES (" + str + ")";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }

                }
            }
            finally
            {
                SQL_dbClose(CONN_salon);
            }

        }

        /// <summary>
        /// Returns 0 when the connection is not open or the table is missing, instead of throwing.
        /// </summary>
        public int SQL_getSalonCountFromSQL(string tableName)
        {
            try
            {
                int results = 0;
                if (CONN_salon.State == ConnectionState.Open &&
                    SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_salon))
                {
                        results = SQL_dbSalonGetTableRowCount(tableName, CONN_salon);
                }
                return results;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// salonRec must already hold at least as many entries as the table has rows. The return
        /// value is the COUNT(*) result, taken before the fill, and it is 0 when the table is
        /// missing or empty.
        /// </summary>
        public int SQL_dbReadFromSQLToSalonRec(SqlConnection CONN, string tableName, salonRecDef[] salonRec)
        {
            try
            {
                int results = 0;
                if (CONN.State == ConnectionState.Open &&
                    SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))
                {
                    int nRows = SQL_dbSalonGetTableRowCount(tableName, CONN);
                    results = 0;
                    if (nRows > 0)
                    {
                        DataTable table1 = new DataTable();
                        SqlDataAdapter adapter = new SqlDataAdapter("select * from " + tableName, CONN);
                        DataSet ds = new DataSet();

                        adapter.Fill(ds, tableName);
                        table1 = ds.Tables[tableName];
                        results = nRows;
                    

                    for (int i = 0; i < table1.Rows.Count; i++)
                        {
                            int j = 0;
                            // Fields are read in CREATE TABLE column order, so reordering either
                            // side shifts every field; Trim removes the CHAR padding.
                            salonRec[i].salonNum = Convert.ToString(table1.Rows[i][j++]).Trim();
                            salonRec[i].taxID = Convert.ToString(table1.Rows[i][j++]).Trim();
                            salonRec[i].name = Convert.ToString(table1.Rows[i][j++]).Trim();
                            salonRec[i].address = Convert.ToString(table1.Rows[i][j++]).Trim();
                            salonRec[i].city = Convert.ToString(table1.Rows[i][j++]).Trim();
                            salonRec[i].state = Convert.ToString(table1.Rows[i][j++]).Trim();
                            salonRec[i].zipCode = Convert.ToString(table1.Rows[i][j++]).Trim();
                            salonRec[i].country = Convert.ToString(table1.Rows[i][j++]).Trim();
                            salonRec[i].tel = Convert.ToString(table1.Rows[i][j++]).Trim();
                            salonRec[i].salonEmail = Convert.ToString(table1.Rows[i][j++]).Trim();
                        } //end for i
                    }
                }

                return results;
            }
            catch
            {
                throw;
            }
        }


}
}
