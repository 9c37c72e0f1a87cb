/// <summary>
/// Pairs an extra checkout service name with its price, kept as text.
/// </summary>
public struct CheckOutOtherMenuDef
{
    public string serviceType;
    public string servicePrice;
};
