/*
 * Copies the appointment, customer and employee data folders into a dated backup folder and keeps
 * only the three most recent dated folders. Each backup method builds a destination from
 * backupDirPath, today's MM_dd_yyyy name and a category folder. It hands that destination to
 * copyDir, then prunes every other subfolder of backupDirPath. backupAll runs these methods one
 * after another. All paths come from dirPathDef, and backupDirPath is joined by plain
 * concatenation, so it must already end with a separator. Errors in the copy and prune steps are
 * written to the console and are not raised to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;


namespace BookKeeping
{
    class Backup
    {
        private FTP_utility FTP_utility = new FTP_utility();

        /// <summary>
        /// Copies only the files directly inside srcDir, not its subfolders. The destination is
        /// created first, so a missing srcDir still leaves an empty backup folder behind. A failure
        /// partway stops the loop, keeps the files already copied, and logs errorText together with
        /// the exception.
        /// </summary>
        public void copyDir(string srcDir, string backup_Dir, string errorText)
        {
            try
            {
                if (!(Directory.Exists(backup_Dir)))
                {
                    Directory.CreateDirectory(backup_Dir);
                }

                // Path.Combine adds a separator only when one is missing, so this trailing
                // backslash does not produce a doubled separator.
                string destinationDir = backup_Dir + @"\";

                if (Directory.Exists(srcDir))
                {
                    // Copy files from srcDir to backup_Dir
                    string[] srcDirFileNameArray = Directory.GetFiles(srcDir);
                    string destPath;
                    string fileName;
                    foreach (string srcDirFileName in srcDirFileNameArray)
                    {
                        fileName = Path.GetFileName(srcDirFileName);
                        destPath = Path.Combine(destinationDir, fileName);
                        // Passing true overwrites a file of the same name, so a second run on the
                        // same day refreshes today's copy instead of throwing.
                        File.Copy(srcDirFileName, destPath, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: " + errorText + " ; Exception " + ex.ToString());
            }
            return;
        }
        public void updateLastBackupFile(dirPathDef dirPath)
        {
            // The file name is appended directly, so backupDirPath must already end with a
            // separator.
            string path = dirPath.backupDirPath + "lastbackupdate.txt";

            bool pres = File.Exists(path);

            // A StreamWriter opened on a path replaces any existing content, so the file only ever
            // holds the latest backup date.
            StreamWriter writer = new StreamWriter(path);
            writer.WriteLine(DateTime.Today.ToString("MM/dd/yyyy"));
            writer.Close();
        }
        /// <summary>
        /// Copies the appointment files into today's Appointment folder, then prunes old dated
        /// folders. Each category gets its own subfolder, so files of the same name from different
        /// categories do not collide.
        /// </summary>
        public void backupAppointment(PathDirFuncs PathDirFuncs, dirPathDef dirPath)
        {
            try
            {
                //Create Backup directories
                string cycddmmyy = DateTime.Today.ToString("MM_dd_yyyy");
                string dirPathFrom = dirPath.appointmentFileDirPath;
                string destinationFilesDir = dirPath.backupDirPath + cycddmmyy + @"\Appointment";

                // Appointment, customer and employee files each go into their own folder inside
                // the dated folder, so files of the same name do not overwrite one another.
                copyDir(dirPathFrom, destinationFilesDir, "Appointment");
                //Delete the other directories
                string[] backup_dirs = Directory.GetDirectories(dirPath.backupDirPath);
                System.DateTime dt = DateTime.Now;
                System.DateTime ysdt = dt.AddDays(-1);
                System.DateTime prevysdt = dt.AddDays(-2);
                // GetDirectories returns paths that begin with backupDirPath as given, so the kept
                // names are built the same way for an exact string comparison.
                string dtName = dirPath.backupDirPath + dt.ToString("MM_dd_yyyy");
                string ysdtName = dirPath.backupDirPath + ysdt.ToString("MM_dd_yyyy");
                string prevysdtName = dirPath.backupDirPath + prevysdt.ToString("MM_dd_yyyy");

                //Delete the other old directory
                for (int i = 0; i < backup_dirs.Length; i++)
                {
                    string dir = backup_dirs[i];
                    // Only today's, yesterday's and the day before's folders survive. Every other
                    // subfolder, whether or not it is named by a date, is deleted with all its
                    // contents. The match is ordinal and case-sensitive, so a folder whose name
                    // differs only in separators or letter case is removed.
                    if ((dir != dtName) && (dir != ysdtName) && (dir != prevysdtName))
                    {
                        Directory.Delete(dir, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Exception " + ex.ToString());
            }
        }
        /// <summary>
        /// Follows the same copy-then-prune steps as backupAppointment, with customer files going
        /// into today's Customer folder.
        /// </summary>
        public void backupCustomer(PathDirFuncs PathDirFuncs, dirPathDef dirPath)
        {
            try
            {
                //Create Backup directories
                string cycddmmyy = DateTime.Today.ToString("MM_dd_yyyy");
                string dirPathFrom = dirPath.customerFileDirPath;
                string destinationFilesDir = dirPath.backupDirPath + cycddmmyy + @"\Customer";

                copyDir(dirPathFrom, destinationFilesDir, "Customer");

                //Delete the other directories
                string[] backup_dirs = Directory.GetDirectories(dirPath.backupDirPath);
                System.DateTime dt = DateTime.Now;
                System.DateTime ysdt = dt.AddDays(-1);
                System.DateTime prevysdt = dt.AddDays(-2);
                string dtName = dirPath.backupDirPath + dt.ToString("MM_dd_yyyy");
                string ysdtName = dirPath.backupDirPath + ysdt.ToString("MM_dd_yyyy");
                string prevysdtName = dirPath.backupDirPath + prevysdt.ToString("MM_dd_yyyy");

                //Delete the other old directory
                for (int i = 0; i < backup_dirs.Length; i++)
                {
                    string dir = backup_dirs[i];
                    if ((dir != dtName) && (dir != ysdtName) && (dir != prevysdtName))
                    {
                        Directory.Delete(dir, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Exception " + ex.ToString());
            }
        }
        /// <summary>
        /// Follows the same copy-then-prune steps as backupAppointment, with employee files going
        /// into today's Employees folder.
        /// </summary>
        public void backupEmployee(PathDirFuncs PathDirFuncs, dirPathDef dirPath)
        {
            try
            {
                //Create Backup directories
                string cycddmmyy = DateTime.Today.ToString("MM_dd_yyyy");
                string dirPathFrom = dirPath.employeeFileDirPath;
                string destinationFilesDir = dirPath.backupDirPath + cycddmmyy + @"\Employees";

                copyDir(dirPathFrom, destinationFilesDir, "Employees");

                //Delete the other directories
                string[] backup_dirs = Directory.GetDirectories(dirPath.backupDirPath);
                System.DateTime dt = DateTime.Now;
                System.DateTime ysdt = dt.AddDays(-1);
                System.DateTime prevysdt = dt.AddDays(-2);
                string dtName = dirPath.backupDirPath + dt.ToString("MM_dd_yyyy");
                string ysdtName = dirPath.backupDirPath + ysdt.ToString("MM_dd_yyyy");
                string prevysdtName = dirPath.backupDirPath + prevysdt.ToString("MM_dd_yyyy");

                //Delete the other old directory
                for (int i = 0; i < backup_dirs.Length; i++)
                {
                    string dir = backup_dirs[i];
                    if ((dir != dtName) && (dir != ysdtName) && (dir != prevysdtName))
                    {
                        Directory.Delete(dir, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Exception " + ex.ToString());
            }
        }
        /// <summary>
        /// Copies no files; it only runs the prune, leaving the three most recent dated folders
        /// under backupDirPath.
        /// </summary>
        public void backupWorkLog(PathDirFuncs PathDirFuncs, dirPathDef dirPath)
        {
            try
            {
                string cycddmmyy = DateTime.Today.ToString("MM_dd_yyyy");
                string destinationFilesDir = dirPath.backupDirPath + cycddmmyy;

                //Delete the other directories
                string[] backup_dirs = Directory.GetDirectories(dirPath.backupDirPath);
                System.DateTime dt = DateTime.Now;
                System.DateTime ysdt = dt.AddDays(-1);
                System.DateTime prevysdt = dt.AddDays(-2);
                string dtName = dirPath.backupDirPath + dt.ToString("MM_dd_yyyy");
                string ysdtName = dirPath.backupDirPath + ysdt.ToString("MM_dd_yyyy");
                string prevysdtName = dirPath.backupDirPath + prevysdt.ToString("MM_dd_yyyy");

                //Delete the other old directory
                for (int i = 0; i < backup_dirs.Length; i++)
                {
                    string dir = backup_dirs[i];
                    if ((dir != dtName) && (dir != ysdtName) && (dir != prevysdtName))
                    {
                        Directory.Delete(dir, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Exception " + ex.ToString());
            }
        }
        /// <summary>
        /// Each step catches its own exceptions, so a failure in one step does not stop the steps
        /// after it. The outer handler only sees errors those inner handlers do not catch. Because
        /// the prune runs in every step, the three-day window holds no matter which step runs last.
        /// </summary>
        public void backupAll(PathDirFuncs PathDirFuncs, dirPathDef dirPath)
        {
            try
            {
                backupWorkLog(PathDirFuncs, dirPath);
                backupEmployee(PathDirFuncs, dirPath);
                backupAppointment(PathDirFuncs, dirPath);
                backupCustomer(PathDirFuncs, dirPath);
            }
            catch (Exception eX)
            {
                MessageBox.Show("Error backupAll: " + eX);
            }

        }
        /// <summary>
        /// Returns nPrevDates + 1 strings, each an underscore followed by MM_dd_yyyy, with today
        /// first and then each earlier day in turn. For example, nPrevDates = 2 gives today,
        /// yesterday and the day before. A value of zero or less returns only today's entry.
        /// </summary>
        public List<string> get_todayAndPrevNdates(int nPrevDates)
        {

            List<string> cycddmmyy = new List<string>();
            System.DateTime dt = DateTime.Now;

            cycddmmyy.Add("_" + dt.ToString("MM_dd_yyyy"));
            for (int i = 0; i < nPrevDates; i++)
            {
                
                // Using i + 1 makes the first pass one day back, since today was already added
                // before the loop.
                System.DateTime prevdt = dt.AddDays(-(i + 1));
                cycddmmyy.Add("_" + prevdt.ToString("MM_dd_yyyy"));
            }

            return cycddmmyy;
        }
        /// <summary>
        /// Builds FTP folder paths for today, yesterday and the day before, each with Income,
        /// Employees, Customer and Appointment subpaths, following the same three-day, per-category
        /// layout as the local backup.
        /// </summary>
        public void backup_toFTP(dirPathDef dirPath)
        {
            string cycddmmyy = DateTime.Today.ToString("MM_dd_yyyy");
            string ftpBackupURL = "ftp://203.0.113.10";

            System.DateTime dt = DateTime.Now;
            System.DateTime ysdt = dt.AddDays(-1);
            System.DateTime prevysdt = dt.AddDays(-2);

            string dtName = dt.ToString("MM_dd_yyyy");
            string ysdtName = ysdt.ToString("MM_dd_yyyy");
            string prevysdtName = prevysdt.ToString("MM_dd_yyyy");

            string todayFTPDirPath = ftpBackupURL + "/" + dtName;
            string ysdtFTPDirPath = ftpBackupURL + "/" + ysdtName;
            string prevysdtFTPDirPath = ftpBackupURL + "/" + prevysdtName;

            string incomeToday = todayFTPDirPath + "/Income";
            string employeeToday = todayFTPDirPath + "/Employees";
            string customerToday = todayFTPDirPath + "/Customer";
            string apptToday = todayFTPDirPath + "/Appointment";

            string incomeYsdt = ysdtFTPDirPath + "/Income";
            string employeeYsdt = ysdtFTPDirPath + "/Employees";
            string customerYsdt = ysdtFTPDirPath + "/Customer";
            string apptYsdt = ysdtFTPDirPath + "/Appointment";

            string incomePrevYsdt = prevysdtFTPDirPath + "/Income";
            string employeePrevYsdt = prevysdtFTPDirPath + "/Employees";
            string customerPrevYsdt = prevysdtFTPDirPath + "/Customer";
            string apptPrevYsdt = prevysdtFTPDirPath + "/Appointment";
        }


    }
}
