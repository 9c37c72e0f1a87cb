/// <summary>
/// Holds a customer's full record, every field as text, including visit count and next service
/// date.
/// </summary>
public struct customerRecDef
{
    public string ID;
    public string Name; 
    public string Phone; 
    public string DOB;
    public string ServiceDate;
    public string ServiceTime;        
    public string ServiceType;
    public string ServiceName;
    public string HasAppointment;
    public string AgreePolicy;        
    public string Count;
    public string NextServiceDate;
    public string PhoneCarrier;
};

/// <summary>
/// The one-day view drops ID, DOB, NextServiceDate and PhoneCarrier and adds HasDiscountToday and
/// ServiceStatus.
/// </summary>
public struct singleDayCustomerRecDef
{
    public string Name;
    public string Phone;
    public string ServiceDate;
    public string ServiceTime;
    public string ServiceType;
    public string ServiceName;
    public string HasAppointment;
    public string AgreePolicy;
    public string Count;
    public string HasDiscountToday;
    public string ServiceStatus;
};
