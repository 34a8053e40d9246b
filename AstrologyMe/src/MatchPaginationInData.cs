/*
 * Input records for a match: one horoscope input per partner, with location fields kept as raw
 * strings.
 */
using System;

namespace AstrologyMe
{
    #region - Match Input Structures
    public struct HoroscopeInData
    {
        public string Name;
        public bool Sex;
        public string Language;
        public DateTime BirTime;
        public LatLonStr Location;
    }
    public struct MatchInData
    {
        public HoroscopeInData FemaleHoroscopeInput;
        public HoroscopeInData MaleHoroscopeInput;
    }
    public struct LatLonStr
    {
        public string State;
        public string Place;
        /// <summary>
        /// Parsed by LatLonLoc as degrees, minutes and a side letter; an S side makes the value
        /// negative.
        /// </summary>
        public string Latitude;
        public string Longitude;
        public string TimeZone;
    }
    #endregion

}
