namespace BookKeeping
{
    // Types that the forms and helpers hold as fields or take as parameters, with no member called.
    class Customer_phone { }
    class PathDirFuncs { }
    class FTP_utility { }
    class SQL_dbCustomer { }
    class HardwareBoardIDFuncs { }
    class jsonFileUtility { }
    class NumPad { }
    class Customer_CheckIn_Dialog { }
    class Customer_Checkin_DGV { }
}
