/*
 * Holds the appointment log and other-service record layouts, with durations counted in 15-minute
 * units.
 */
using System.Windows.Forms;

//data structure for Appointment Log
public struct appointmentLogDef
{
    public int n_customers;
    public string customer_name;
    public string customer_tel;
    public string service_types;
    public int n_15min;
};

public struct appOtherDef
{
    public string type;
    public int n15min;
};
