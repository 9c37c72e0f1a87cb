/// <summary>
/// Holds a checkout validation result and the chosen employee.
/// </summary>
public struct empCheckOutDef
{
    public bool validateFlag;
    public string employeeSelected;
};
