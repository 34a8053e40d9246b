using System;

namespace AstrologyMe
{
    /// <summary>
    /// One dasa period with its start and end.
    /// </summary>
    public struct DasaPeriod
    {
        /// <summary>
        /// Number of the dasa.
        /// </summary>
        public int DasaNo;
        /// <summary>
        /// Period index as string.
        /// </summary>
        public string DasaPrdIndxStr;
        /// <summary>
        /// Name of the dasa.
        /// </summary>
        public string DasaName;
        /// <summary>
        /// Start of the period.
        /// </summary>
        public DateTime StartDT;
        /// <summary>
        /// End of the period.
        /// </summary>
        public DateTime EndDT;
        /// <summary>
        /// Age at the period as string.
        /// </summary>
        public string AgeString;
    }
    /// <summary>
    /// Balance of the dasa at birth.
    /// </summary>
    public struct BalanceDasa
    {
        /// <summary>
        /// Number of the dasa.
        /// </summary>
        public int DasaNo;
        /// <summary>
        /// Balance in days.
        /// </summary>
        public int TotalDays;
        /// <summary>
        /// Balance years.
        /// </summary>
        public int Years;
        /// <summary>
        /// Balance months.
        /// </summary>
        public int Months;
        /// <summary>
        /// Balance days.
        /// </summary>
        public int Days;
        /// <summary>
        /// Name of the dasa.
        /// </summary>
        public string DasaName;
    }
}
