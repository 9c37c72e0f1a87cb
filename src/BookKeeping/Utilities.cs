/*
 * Holds string helpers and folder-path building for the data and backup folders, plus two response
 * code enums.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using Newtonsoft.Json;


namespace BookKeeping
{    
    class Utilities
    {
        /// <summary>
        /// The digits of text alone, so "(555) 010-0123" gives "5550100123".
        /// </summary>
        public string keepOnlyNumeric(string text)
        {
            return new string((text ?? "").Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// The data folders under mainDirPath, which ends with a separator. Only backupDirPath
        /// ends with one, as the backup joins folder names to it directly.
        /// </summary>
        public dirPathDef getCurrentDirPaths(string mainDirPath, DateTime date)
        {
            dirPathDef dirPath;
            // With mainDirPath "C:\App\", this gives "C:\App\Data" and, below,
            // "C:\App\Data\Appointment\Employee" and "C:\App\Backup\Appointment".
            dirPath.mainFileDirPath = mainDirPath + "Data";
            dirPath.employeeFileDirPath = dirPath.mainFileDirPath + @"\Employee";
            dirPath.appointmentFileDirPath = dirPath.mainFileDirPath + @"\Appointment";
            dirPath.customerFileDirPath = dirPath.mainFileDirPath + @"\Customer";
            dirPath.salonDirPath = dirPath.mainFileDirPath + @"\Salon";
            dirPath.appointmentEmployeeFileDirPath = dirPath.appointmentFileDirPath + @"\Employee";
            dirPath.emailDirPath = dirPath.mainFileDirPath + @"\Email";
            dirPath.backupDirPath = mainDirPath + @"Backup\";
            dirPath.backupAppDirPath = dirPath.backupDirPath + "Appointment";
            dirPath.backupIncomeDirPath = dirPath.backupDirPath + "Income";
            dirPath.backupCustomerDirPath = dirPath.backupDirPath + "Customer";
            dirPath.backupEmployeeDirPath = dirPath.backupDirPath + "Employee";
            return dirPath;
        }
    }

    public enum ISL_RESP_TYPE
    {
        /// <summary>
        /// UNFINISHED is 0, then BAD is 2, OK 3 and NO 4, so no member has the value 1.
        /// </summary>
        UNFINISHED,
        BAD = 2,
        OK,
        NO        
    }
    public enum RESPONSE_CODE
    {
        CONFIRM = 1,
        CANCEL = 2,
        MESSAGE = 3
    }
}
