/*
 * Holds one incoming call entry: date, time, phone and name.
 */
using System.Windows.Forms;


#region responseHistoryRec
public struct callIDDef
{
    public string Date;
    public string Time;
    public string Phone;
    public string Name;
};
#endregion responseHistoryRec
