using System;

namespace AstrologyMe
{
    /// <summary>
    /// Class that calculates the age difference
    /// </summary>
    public class Age
    {
        /// <summary>
        /// Years member variable.
        /// </summary>
        private int _Years;
        /// <summary>
        /// Months member variable.
        /// </summary>
        private int _Months;
        /// <summary>
        /// Days member variable.
        /// </summary>
        private int _Days;
        /// <summary>
        /// Age string member variable.
        /// </summary>
        private string _AgeString;
        /// <summary>
        /// Age string long member variable.
        /// </summary>
        private string _AgeStringLong;

        /// <summary>
        /// Class cunstructor.
        /// </summary>
        /// <param name="TimSpn">Difference between datetimes as timespan.</param>
        /// <param name="AgeStringDDMMYY">String format for showing the time</param>
        public Age(TimeSpan TimSpn, string AgeStringDDMMYY)
        {
            // Whole years use 365.25 days, and the remainder is split into 30.5-day months and
            // leftover days, each truncated. For example, 400 days gives 1 year (400/365.25=1.09),
            // 1 month (34.75/30.5=1.14) and 4 days (4.25). Months stay within 0..11 and days
            // within 0..30. A negative span gives negative parts.
            _Years = (int)(TimSpn.Days / 365.25);
            _Months = (int)((TimSpn.Days - (_Years * 365.25)) / 30.5);
            _Days = (int)(TimSpn.Days - (_Years * 365.25) - (_Months * 30.5));

            // "0#:" pads each part to two digits and adds a colon, so 400 days gives "01:01:04".
            _AgeString = _Years.ToString("0#:") + _Months.ToString("0#:") + _Days.ToString("0#");
            _AgeStringLong = AgeStringDDMMYY;
            // Each part is written wherever its placeholder (YYY, MMM, DDD) appears in the
            // caller's pattern. The pattern must not be null.
            _AgeStringLong = _AgeStringLong.Replace("YYY" ,_Years.ToString() );
            _AgeStringLong = _AgeStringLong.Replace("MMM", _Months.ToString());
            _AgeStringLong = _AgeStringLong.Replace("DDD", _Days.ToString());
        }

        /// <summary>
        /// Years property.
        /// </summary>
        public int Years
        {
            get { return _Years; }
        }
        /// <summary>
        /// Months property.
        /// </summary>
        public int Months
        {
            get { return _Months; }
        }
        /// <summary>
        /// Days property.
        /// </summary>
        public int Days
        {
            get { return _Days; }
        }
        /// <summary>
        /// Age string property.
        /// </summary>
        public string AgeString
        {
            get { return _AgeString; }
        }
        /// <summary>
        /// Age string long property.
        /// </summary>
        public string AgeStringLong
        {
            get { return _AgeStringLong; }
        }
    }
}
