/*
 * Small file helpers that join a directory and file name with a backslash, create the directory
 * when absent, and then append to, overwrite or read a text file. A rotating debug log and a
 * reader for a fixed-order settings file are included. Each writer opens and closes its own
 * StreamWriter per call, so nothing stays open between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace BookKeeping
{
    class FileUtilities
    {
        /// <summary>
        /// Appends lineStr to dir\fileNew, rotating first when that file already holds more than
        /// 999 lines: it is copied over dir\fileOld and deleted, so the append starts a new file.
        /// Traced: at 999 lines the append makes 1000; the next call sees 1000, rotates, and the
        /// new file begins with one line. The current log therefore tops out at 1000 lines, and
        /// fileOld keeps the previous batch.
        /// </summary>
        public void DebugSave(string dir, string fileNew, string fileOld, string lineStr)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            string debugfileNew = dir + @"\" + fileNew;
            if (File.Exists(debugfileNew))
            {
                StreamReader sr = new StreamReader(debugfileNew);
                // The whole file is read on each call to count its lines.
                if (File.ReadLines(debugfileNew).Count() > 999)
                {
                    sr.Close();
                    string debugfileOld = dir + @"\" + fileOld;
                    File.Copy(debugfileNew, debugfileOld, true);
                    File.Delete(debugfileNew);
                }
                else
                    sr.Close();
            }
            StreamWriter sw = new StreamWriter(debugfileNew, true);
            sw.WriteLine(lineStr);
            sw.Close();
        }
        public void writeToFile(string dir, string fileNew, string lineStr)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // Without the append flag the writer truncates an existing file, so the file ends up
            // holding only lineStr and a line break.
            StreamWriter sw = new StreamWriter(dir + @"\" + fileNew);
            //fichier existe, on écrit car overwrite
            sw.WriteLine(lineStr);
            sw.Close();
        }
        public void add_line_toFile(string dir, string fileName, string lineStr)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // Append mode creates the file when it is missing.
            StreamWriter sw = new StreamWriter(dir + @"\" + fileName, true);
            sw.WriteLine(lineStr);
            sw.Close();
        }
        public void replace_arrayString_toFile(string dir, string fileName, string[] arrayStr)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string file = dir + @"\" + fileName;
            // Deleting first and then opening in append mode yields a file with exactly the given
            // lines; an empty array leaves an empty file.
            if (File.Exists(file))
            {
                File.Delete(file);   // on le détruit
            }
            // on l'écrit comme nouveau file
            StreamWriter sw = new StreamWriter(file, true);
            for (int i = 0; i < arrayStr.Length; i++)
            {
                string lineStr = arrayStr[i];
                sw.WriteLine(lineStr);
            }
            sw.Close();
        }
        /// <summary>
        /// Same as the array version, taking the lines from a List.
        /// </summary>
        public void replace_listString_toFile(string dir, string fileName, List<string> listStr)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string file = dir + @"\" + fileName;
            if (File.Exists(file))
            {
                File.Delete(file);   // on le détruit
            }
            // on l'écrit comme nouveau file
            StreamWriter sw = new StreamWriter(file, true);
            for (int i=0; i< listStr.Count; i++)
            {
                string lineStr = listStr[i];
                sw.WriteLine(lineStr);
            }
            sw.Close();
        }
        /// <summary>
        /// Returns every line of dir\fileName, or null when the file is missing, so callers must
        /// check for null. It creates the directory even though it only reads.
        /// </summary>
        public string[] readFile(string dir, string fileName)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string file = dir + @"\" + fileName;
            if (File.Exists(file))
            {
                StreamReader sr = new StreamReader(file);
                string[] contents = File.ReadAllLines(file);
                sr.Close();
                return contents;

            } else
                return null;
        }

        /// <summary>
        /// Starts from defaults and overwrites them from the file. The first line is skipped; the
        /// next seven lines are read in fixed order, each value taken between the first '@' and the
        /// following ';', e.g. "discount @ 15% ; note" gives "15%". A missing file returns the
        /// defaults unchanged.
        /// </summary>
        public userCheckinConfigRecDef getUserConfig(string pathFileName)
        {
            userCheckinConfigRecDef userConfig = new userCheckinConfigRecDef { discountEveryNServices = 0, discount="10%", 
                dispNcolPerScreen=16,hidePhoneNumber=false, adjustDispScreenWidth=0, apptRowGridHeight=0};
            StreamReader sr = null;
            try
            {
                if (System.IO.File.Exists(pathFileName))
                {
                    sr = new StreamReader(pathFileName);
                    string line = sr.ReadLine();
                    string config = sr.ReadLine().Split('@')[1].Split(';')[0].Trim();
                    userConfig.discountEveryNServices = Convert.ToInt16(config);
                    config = sr.ReadLine().Split('@')[1].Split(';')[0].Trim();
                    userConfig.discount = config;
                    config = sr.ReadLine().Split('@')[1].Split(';')[0].Trim();
                    userConfig.dispNcolPerScreen = Convert.ToInt16(config);
                    config = sr.ReadLine().Split('@')[1].Split(';')[0].Trim();
                    userConfig.hidePhoneNumber = Boolean.Parse(config);
                    config = sr.ReadLine().Split('@')[1].Split(';')[0].Trim();
                    userConfig.adjustDispScreenWidth = Convert.ToInt16(config);
                    config = sr.ReadLine().Split('@')[1].Split(';')[0].Trim();
                    userConfig.apptRowGridHeight = Convert.ToInt16(config);
                    config = sr.ReadLine().Split('@')[1].Split(';')[0].Trim();
                    userConfig.Language = config;
                }
            }
            catch (Exception ex)
            {
                // A short file (ReadLine returns null), a line without '@', or a value that fails
                // to parse lands here. The message box shows the exception; fields read before the
                // failure keep their new values, and the rest keep their defaults.
                System.Windows.Forms.MessageBox.Show("Error " + ex);
            }
            finally
            {
                if (sr != null) { sr.Close(); }
            }
            return userConfig;
        }
    }
}
