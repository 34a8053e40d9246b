using System;

namespace AstrologyMe
{
    /// <summary>
    /// Planets ID
    /// </summary>
    public enum PlanetsID
    {
        /// <summary>
        /// Lagna. 
        /// </summary>
        Lagna = 0,
        /// <summary>
        /// Sun.
        /// </summary>
        Sun = 1,
        /// <summary>
        /// Moon.
        /// </summary>
        Moon = 2,
        /// <summary>
        /// Mars.
        /// </summary>
        Mars = 3,
        /// <summary>
        /// Mercury.
        /// </summary>
        Mercury = 4,
        /// <summary>
        /// Jupiter.
        /// </summary>
        Jupiter = 5,
        /// <summary>
        /// Venus.
        /// </summary>
        Venus = 6,
        /// <summary>
        /// Saturn.
        /// </summary>
        Saturn = 7,
        /// <summary>
        /// Rahu.
        /// </summary>
        Rahu = 8,
        /// <summary>
        /// Kethu.
        /// </summary>
        Kethu = 9

    }
    /// <summary>
    /// All Planets.
    /// </summary>
    public struct Planet
    {
        /// <summary>
        /// Name of the planet.
        /// </summary>
        public string LongName;
        /// <summary>
        /// Three letter name of the planet.
        /// </summary>
        public string ShortName;
        /// <summary>
        /// Total distance of the planet from Aries 0 degree.
        /// </summary>
        public double Position;
        /// <summary>
        /// Position of the other end of Rahu and Ketu.
        /// </summary>
        public double Position2;
        /// <summary>
        /// Rasi number between 1 to 12;
        /// </summary>
        public int RasiNumber;
        /// <summary>
        /// Name of the rasi.
        /// </summary>
        public string RasiName;
        /// <summary>
        /// Degree (string) inside the rasi.
        /// </summary>
        public string RasiDegree;
        /// <summary>
        /// Star of the planet.
        /// </summary>
        public string RasiStar;
        /// <summary>
        /// Star pada of the planet.
        /// </summary>
        public string RasiStarPada;
        /// <summary>
        /// String representation of the motion of the planet. 
        /// </summary>
        public string Direction;
        /// <summary>
        /// Degree (string) inside the rasi.
        /// </summary>
        public string DegreeString;
    }
}
