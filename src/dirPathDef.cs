/*
 * Holds the absolute folder paths that Utilities.getCurrentDirPaths fills from one main folder.
 */
using System.Windows.Forms;
using System.Data.SqlClient;


public struct dirPathDef
{
    public string mainFileDirPath;
    public string employeeFileDirPath;
    public string appointmentFileDirPath;
    public string customerFileDirPath;
    public string salonDirPath;
    public string appointmentEmployeeFileDirPath;
    /// <summary>
    /// The only path set with a trailing separator.
    /// </summary>
    public string backupDirPath;
    public string backupAppDirPath;
    public string backupIncomeDirPath;
    public string backupCustomerDirPath;
    public string backupEmployeeDirPath;
    public string emailDirPath;
};
