/*
 * Shows the salon record as an editable one-row grid and writes it back on Save. The constructor
 * builds the columns first, then opens a connection kept in SQL_dbSalon.CONN_salon, loads the
 * table into the grid and closes the connection again, all before the form is shown. If nothing
 * was loaded, a blank row numbered 01 is added, so the grid always holds exactly one row to edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BookKeeping
{
    /// <summary>
    /// The salon's record in one grid row. The columns are named in the table's order, which
    /// SQL_dbSalon reads back by position.
    /// </summary>
    public class salonInfoRec : Form
    {
        SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
        SQL_dbSalon SQL_dbSalon = new SQL_dbSalon();
        Global Global = new Global();

        public DataGridView SalonDGV = new DataGridView();
        public Button SaveBtn = new Button();

        /// <summary>
        /// headers[i] labels columnNames[i], so the two arrays must keep the same length and order;
        /// the loop indexes headers by the names' count.
        /// </summary>
        static readonly string[] columnNames = { "salonNum", "taxID", "name", "address", "city", "state", "zipCode", "country", "tel", "salonEmail" };
        static readonly string[] headers = { "Salon #", "Tax ID", "Name", "Address", "City", "State", "Zip code", "Country", "Phone", "E-mail" };

        public salonInfoRec()
        {
            Text = "Salon information";
            ClientSize = new Size(1300, 200);
            StartPosition = FormStartPosition.CenterScreen;

            // Without the blank new-row line, Rows.Count counts only loaded records, which the
            // empty check below depends on.
            SalonDGV.AllowUserToAddRows = false;
            SalonDGV.SetBounds(10, 10, 1280, 100);
            for (int i = 0; i < columnNames.Length; i++)
            {
                SalonDGV.Columns.Add(columnNames[i], headers[i]);
                SalonDGV.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            SalonDGV.Columns["salonNum"].Width = 70;

            SaveBtn.Text = "Save";
            SaveBtn.Font = new Font("Arial", 12, FontStyle.Bold);
            SaveBtn.BackColor = Color.Blue;
            SaveBtn.ForeColor = Color.White;
            SaveBtn.SetBounds(10, 130, 125, 40);
            SaveBtn.Click += new EventHandler(SaveBtn_Click);
            Controls.AddRange(new Control[] { SalonDGV, SaveBtn });

            SQL_dbCommon.SQL_dbCheckAndCreateDatabaseFile(Global.startDir, Global.SalonFileName);
            // The connection is stored on the SQL_dbSalon instance and the following calls receive
            // only the table, so the open must come first and the close last.
            SQL_dbSalon.CONN_salon = SQL_dbSalon.SQL_dbConnectAndOpen(Global.startDir);
            SQL_dbSalon.SQL_dbSalonCheckAndCreateTable(Global.SalonTable, SalonDGV);
            SQL_dbSalon.SQL_dispaySalonFromSQLToDGV(SalonDGV, Global.SalonTable);
            SQL_dbSalon.SQL_dbClose(SQL_dbSalon.CONN_salon);

            // A new salon starts with record number 01, the one record the table holds.
            if (SalonDGV.Rows.Count == 0)
            {
                SalonDGV.Rows.Add();
                SalonDGV.Rows[0].Cells["salonNum"].Value = "01";
            }
        }

        void SaveBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a cell that is still being edited; otherwise the last typed value would
                // not be in the cell when the grid is saved.
                SalonDGV.EndEdit();
                SQL_dbSalon.SQL_saveSalonFromDGVToSQL(Global.startDir, SalonDGV, Global.SalonTable);
                MessageBox.Show("Saved");
            }
            catch (Exception ex)
            {
                // Any failure, including a database one, is only reported, and the form stays open
                // with the edits intact.
                MessageBox.Show("Error " + ex.Message);
            }
        }
    }
}
