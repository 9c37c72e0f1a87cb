using System;

namespace BookKeeping
{
    class DateTimeUtility
    {
        /// <summary>
        /// 1 for the first of January, up to 366.
        /// </summary>
        public int getDayOfYear(DateTime date)
        {
            return date.DayOfYear;
        }

        public DateTime FirstDayOfYear(DateTime date)
        {
            return new DateTime(date.Year, 1, 1);
        }
    }
}
