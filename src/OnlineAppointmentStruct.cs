/*
 * Holds online appointment requests and store information: employees and menu as untyped objects,
 * and weekly hours as date entries.
 */
using System.Windows.Forms;

public struct onlineAppt_fromClientName_def
{
    public string ClientName;
    public string ClientPhone;
    public string HostName;
    public string HostPhone;
    public string Services;
    public string ServicesDate;
    public string ServicesTime;
    public string Status;
};
public struct apptOnlineStoreInfoRecDef
{
    public object Emp;
    public object Menu;
    public storeHrRecDef[] WeekHrs;
};
public struct storeHrRecDef
{
    public string Date;
    public object DateHrs;
};
