namespace BookKeeping
{
    /// <summary>
    /// Names shared by the program: the salon database's folder (ending with a separator, since
    /// the file name is joined to it directly), the database files and their tables.
    /// </summary>
    class Global
    {
        public static string startDir = @"C:\TELREVEXCheckin\";
        public static string SalonFileName = "Salon.mdf";
        public static string SalonTable = "SalonTable";
        public static string DailyAppointmentFileName = "Appointment.mdf";
        public static string AppointmentTable = "AppointmentTable";
        public static string CheckInSingleCustomerTable = "CheckInSingleCustomerTable";

        /// <summary>
        /// The language line of the config file, VIET or ENG.
        /// </summary>
        public static string Language
        {
            get { return new FileUtilities().getUserConfig(@"C:\TELREVEXCheckin\userCheckinConfig.txt").Language; }
        }
    }
}
