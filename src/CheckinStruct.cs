/*
 * Holds check-in display and discount settings, plus a license record with one check-in value.
 */
using System.Windows.Forms;

public struct userCheckinConfigRecDef
{
    public int discountEveryNServices;
    public string discount;
    public int dispNcolPerScreen;
    public bool hidePhoneNumber;
    public int adjustDispScreenWidth;
    public int apptRowGridHeight;

    public string Language;
};

public struct licenseRecDef
{
    public string Checkin;
}
