/*
 * Opens, inspects and maintains LocalDB database files attached by path. The create and open
 * methods build the same connection string from a folder that must end with a separator and a file
 * name joined to it. The remaining helpers run table-level SQL on a connection the caller owns,
 * and the availability checks combine a file test with a row count. Several methods show
 * SqlException messages in a MessageBox and return false; the others pass exceptions on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace BookKeeping
{
    class SQL_dbCommon
    {
        public void SQL_dbCheckAndCreateDatabaseFile(string Dir, string dbFileName)
        {
            try
            {
                string ConnStr = @"Data Source = (LocalDB)\MSSQLLocalDB";
                // Dir is joined directly to dbFileName, so it must end with a separator.
                string ConnStr2 = @"AttachDbFilename = " + Dir;
                string ConnString;

                ConnString = ConnStr + ";" + ConnStr2 + dbFileName + "; Integrated Security = SSPI; Connection Timeout = 100";

                if (Directory.Exists(Dir) == false)
                {
                    Directory.CreateDirectory(Dir); 
                }

                // Creates the database through the Entity Framework context only when no file
                // exists at Dir + dbFileName.
                if (File.Exists(Dir + dbFileName) == false)
                {                    
                    using (var dbContext = new EFSampleContext(ConnString))
                    {
                        dbContext.Database.Create();
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns an open connection, or the closed one when opening throws, since the exception
        /// is not passed on; callers check its State.
        /// </summary>
        public SqlConnection SQL_dbConnectAndOpen(string Dir, string dbFileName)
        {
            SqlConnection CONN = null;

            string ConnStr = @"Data Source = (LocalDB)\MSSQLLocalDB";
            string ConnStr2 = @"AttachDbFilename = " + Dir;

            string ConnString;

            // Must stay identical to the string in SQL_dbCheckAndCreateDatabaseFile so the file
            // created there is the one attached here; the timeout is in seconds.
            ConnString = ConnStr + ";" + ConnStr2 + dbFileName + "; Integrated Security = SSPI; Connection Timeout = 100";

            try
            {
                CONN = new SqlConnection(ConnString);

                if (CONN.State == ConnectionState.Closed)
                {
                    CONN.Open();
                }                    
                else
                {
                    CONN = null;
                }

            }
            catch (Exception)
            {
            }

            return CONN;
        }

        public bool SQL_dbCheckTableExist(string TableName, SqlConnection conn)
        {
            bool flag;
            string sql = "SELECT count(*) as IsExists FROM dbo.sysobjects where id = object_id(@name)";
            try
            {
                SqlCommand command = new SqlCommand(sql, conn);
                // object_id takes the schema-qualified name, so TableName is wrapped as
                // [dbo].[name]; a count of 1 means the table exists.
                command.Parameters.AddWithValue("@name", "[dbo].[" + TableName + "]");
                if ((int)command.ExecuteScalar() == 1)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception e)
            {
                // Any error is shown and reported as false, so a failed check reads the same as a
                // missing table.
                MessageBox.Show(e.Message);
                flag = false;
            }

            return flag;
        }

        public void SQL_dbClose(SqlConnection conn)
        {
            try
            {
                // A connection that is not open is left alone; a null connection throws on the
                // State access.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        public bool SQL_dbDropTable(string tableName, SqlConnection CONN)
        {
            SqlCommand myCommand;
            bool flag = false;
            myCommand = new SqlCommand("DROP TABLE " +  tableName, CONN);

            try
            { 
                myCommand.ExecuteNonQuery();
                flag = true;
            }
            catch(SqlException e)
            {
                MessageBox.Show(e.Message);
                flag = false;
            }

            return flag;
        }

        public int SQL_dbTableAllRowCount(string tableName, SqlConnection CONN)
        {
            // Runs without a state check, so a closed connection makes ExecuteScalar throw to the
            // caller.
            int count =(int)new SqlCommand(string.Format("SELECT COUNT(*) FROM {0}", tableName), CONN).ExecuteScalar();
            return count;
        }

        public int SQL_dbTableRowCountBaseOnField(string tableName, SqlConnection CONN, string date)
        {
            SqlCommand command = new SqlCommand(string.Format("SELECT COUNT(*) FROM {0}", (tableName + " WHERE date = @date")), CONN);
            // A null date is sent as an empty string, matching the delete methods.
            command.Parameters.AddWithValue("@date", date ?? string.Empty);
            int count = (int)command.ExecuteScalar();
            return count;
        }

        public void SQL_deleteAllRowsInTableOfSQL(SqlConnection CONN, string tableName)
        {
            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    SqlCommand command = new SqlCommand("DELETE FROM " + tableName, CONN);
                    command.ExecuteNonQuery();
                }
            }
            catch
            {
                throw;
            }
            
        }

        public void SQL_deleteRowsOfSelectColumnOfSQL(SqlConnection CONN, string tableName, string date)
        {
            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    // Same delete as SQL_dbDeleteSelectedDateAppointmentFromSQL, but the
                    // affected-row count is discarded.
                    SqlCommand myCommand = new SqlCommand("DELETE FROM " + tableName + " WHERE date = @date", CONN);
                    myCommand.Parameters.AddWithValue("@date", date ?? string.Empty);
                    myCommand.ExecuteNonQuery();
                }
            }
            catch 
            {
                throw;
            }            
        }

        public bool SQL_dbCreateTable(SqlConnection CONN, string tableName, string tableHeader)
        {
            bool flag = false;            

            // tableHeader is the column list placed inside the parentheses, so "ID INT, Name
            // CHAR(50)" gives "CREATE TABLE T(ID INT, Name CHAR(50))".
            string sql = "CREATE TABLE " + tableName + "(";

            sql = sql + tableHeader + ")";            

            try
            {
                SqlCommand cmd = new SqlCommand(sql, CONN);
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
        
        public string[] GetAllTables(SqlConnection connection)
        {
            try
            {
                var tables = new List<string>();

                // Names of the database's user tables, in the order the reader returns them.
                var command = new SqlCommand("SELECT name FROM sys.Tables", connection);
                var tablesReader = command.ExecuteReader();

                while (tablesReader.Read())
                {
                    tables.Add(tablesReader["name"].ToString());
                }
                tablesReader.Close();

                return tables.ToArray();
            }
            catch
            {
                throw;
            }           

        }

        public bool IfFileExist(string pathAndFileName)
        {
            bool flag = false;
            if(File.Exists(pathAndFileName))
            {
                flag = true;
            }
               
            return flag;
        }

        public bool isDBFileAvailable(string dir, string fileName)
        {
            bool flag = false;

            // dir must end with a separator, as the name is joined directly.
            string pathStr = dir + fileName;          
            if (IfFileExist(pathStr)){
                  flag = true;
            }
            
            return flag;
        }

        public bool isDatabaseEmpty(string dir, string fileName, string tableName)
        {
            // Returns false only when the table has zero rows and true otherwise. The connection
            // is closed in finally, so a failed count still closes before the exception
            // propagates.
            bool flag = true;

            SqlConnection CONN = SQL_dbConnectAndOpen(dir, fileName);

            int rowCount;
            try { rowCount = SQL_dbTableAllRowCount(tableName, CONN); }
            finally { SQL_dbClose(CONN); }
            
            if (rowCount == 0)
            {
                flag = false;
            }
            
            return flag;
        }

        /// <summary>
        /// True when the file exists and its table holds at least one row.
        /// </summary>
        public bool isDBFileAvailableAndIsNotEmpty(string dir, string tableName, string fileName)
        {
            bool flag = false;

            if (isDBFileAvailable(dir, fileName))
            {
                if (isDatabaseEmpty(dir, fileName, tableName)) 
                { 
                    flag = true;
                }
            }

            return flag;
        }

        public bool isDGVEmpty(DataGridView DGV)
        {
            bool flag = false;
            // Returns true when the grid has any rows.
            if (DGV.RowCount > 0) { 
                flag = true;
            }
            return flag;
        }
    }
}
