/*
 * Pairs appointment type names with display colors inside BookKeeping. appointmentSmsDef, outside
 * the namespace, bundles the folder, grid, date picker, label and employee list an appointment
 * message needs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BookKeeping
{
    //data structure for Appointment confirmation
    public struct AppointmentConfirmColorDef
    {
        public string type;
        public Color colorCode;
        public string colorName;
    };

    public struct MyColorStruct
    {
        public Color colorCode;
    };
}

public struct appointmentSmsDef
{
    public string mainDirPath;
    public DataGridView dgv;
    public DateTimePicker dateTimePicker;
    public Label AppointmentDateLabel;        
    public employeeRecDef[] EmployeeRec_4Appt;
    public int NumEmployees_4Appt;
};
