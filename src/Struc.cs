/*
 * Declares the operation mode and records for software version, manager, salon, employee and
 * advertisement, all fields held as strings.
 */
using System;

public enum OPERATIONMODE
{
    /// <summary>
    /// EMPLOYEE is 0, so a default OPERATIONMODE value is EMPLOYEE.
    /// </summary>
    EMPLOYEE,
    MANAGER
}

public struct softwareVersionDef
{
    public string BuildDate;
    public string Version;
};

public struct managerRecDef
{
    public string name;
    public string passWord;
    public string id;
};

public struct salonRecDef
{
    public string salonNum;
    public string name;
    public string passWord;
    public string tel;
    public string taxID;
    public string address;
    public string state;
    public string city;
    public string zipCode;
    public string smsID;
    public string salonEmail;
    public string country;
};

/// <summary>
/// Commission, guarantee pay, bonus and check-pay share are strings, so callers must parse them
/// before doing any arithmetic.
/// </summary>
public struct employeeRecDef
{
    public string id;
    public string name;
    public string passWord;
    public string tel;
    public string ss;
    public string address;
    public string city;
    public string state;
    public string zipCode;
    public string percentCommission;
    public string status;
    public string guaranteePay;
    public string yearlyBonus;
    public string percentPayByCheck;
};

public struct advertiseRecDef
{       
    public string Name;
    public string Offer;       
    public string Phone;        
    public string YouTubeLink;        
    public string Website;        
    public string Status;
    public string DisplayType;        
};
