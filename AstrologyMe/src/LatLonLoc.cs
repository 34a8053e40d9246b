using System;

namespace AstrologyMe
{
    /// <summary>
    /// Location with latitude, longitude and time zone as numeric values.
    /// </summary>
    public class LatLonLoc
    {
        private string DistName;
        private string StateName;
        private double Latitude;
        private double Longitude;
        private double TimeZone;
        private string TimeZoneStr;
        private string LatStr;
        private string LonStr;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="Lat">Latitude as "DD:MM N/S".</param>
        /// <param name="Lon">Longitude as "DD:MM E/W".</param>
        /// <param name="TZone">Time zone as "HH:MM" or "HH,MM".</param>
        /// <param name="StName">Name of the state.</param>
        /// <param name="DisName">Name of the district.</param>
        public LatLonLoc(string Lat, string Lon, string TZone, string StName, string DisName)
        {
            LatStr = Lat;
            Latitude = ParseDegrees(Lat, 'S');
            LonStr = Lon;
            Longitude = ParseDegrees(Lon, 'W');
            TimeZone = ParseTimeZone(TZone);
            TimeZoneStr = TZone;
            DistName = DisName;
            StateName = StName;
        }

        /// <summary>
        /// Class constructor from a location structure.
        /// </summary>
        /// <param name="LatLonString">Location as strings.</param>
        public LatLonLoc(LatLonStr LatLonString)
            : this(LatLonString.Latitude, LatLonString.Longitude, LatLonString.TimeZone, LatLonString.State, LatLonString.Place)
        {
        }

        /// <summary>
        /// The value must be "DD:MM X" with single separators. Extra spaces leave empty parts, and
        /// then the letter check or the conversion throws.
        /// </summary>
        private static double ParseDegrees(string value, char negativeSide)
        {
            string[] parts = value.Split(new char[] { ' ', ':' });
            // Both parts must be whole numbers within Int16 range. For example, "12:30 N" gives
            // 12.5.
            double degrees = Convert.ToInt16(parts[0]) + Convert.ToInt16(parts[1]) / 60d;
            // The sign comes only from the direction letter, compared case-insensitively. A
            // leading minus on the degrees is not counted again here.
            if (char.ToUpper(parts[2][0]) == negativeSide)
            {
                degrees *= -1d;
            }
            return degrees;
        }

        /// <summary>
        /// The value needs both an hours part and a minutes part. "5" alone throws because parts[1]
        /// is missing.
        /// </summary>
        private static double ParseTimeZone(string value)
        {
            string[] parts = value.Split(new char[] { ',', ':' });
            int hours = Convert.ToInt16(parts[0]);
            int minutes = Convert.ToInt16(parts[1]);
            // The minutes take the sign of the hours, so "-5:30" gives -5.5. A negative zone under
            // one hour, such as "-0:30", cannot be written this way because -0 is not negative and
            // gives +0.5.
            double zone = Math.Abs(hours) + minutes / 60d;
            if (hours < 0)
            {
                zone *= -1d;
            }
            // The zone is stored with 12 added, so "5:30" gives 17.5 and "-5:30" gives 6.5.
            // Anything reading TimeZoneValue must take off the same 12.
            return zone + 12d;
        }

        /// <summary>
        /// District name.
        /// </summary>
        public string District
        {
            get { return DistName; }
        }
        /// <summary>
        /// State name.
        /// </summary>
        public string State
        {
            get { return StateName; }
        }
        /// <summary>
        /// Latitude value.
        /// </summary>
        public double LatValue
        {
            get { return Latitude; }
        }
        /// <summary>
        /// Longitude value.
        /// </summary>
        public double LonValue
        {
            get { return Longitude; }
        }
        /// <summary>
        /// Time zone value.
        /// </summary>
        public double TimeZoneValue
        {
            // This returns the stored value, which is shifted up by 12 hours.
            get { return TimeZone; }
        }
        /// <summary>
        /// Time zone as given.
        /// </summary>
        public string TimeZoneString
        {
            get { return TimeZoneStr; }
        }
        /// <summary>
        /// Latitude as given.
        /// </summary>
        public string LatString
        {
            get { return LatStr; }
        }
        /// <summary>
        /// Longitude as given.
        /// </summary>
        public string LonString
        {
            get { return LonStr; }
        }
    }
}
