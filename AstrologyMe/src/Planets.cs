using System;

namespace AstrologyMe
{
    /// <summary>
    /// Ephemeris, calendar and chart arithmetic for one place. Every longitude returned is
    /// sidereal (Lahiri), in degrees 0 to 360. Every DateTime passed in is the place's local
    /// civil time.
    /// </summary>
    public class Planets
    {
        private double Latitude;
        private double Longitude;
        private double TimeZone;
        private int LastWeek;
        /// <summary>
        /// Local sidereal time in hours, set by Lagnam.
        /// </summary>
        public double SidTime;

        private const double Rad = Math.PI / 180.0;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="Location">The place. Its time zone is stored 12 hours high.</param>
        public Planets(LatLonLoc Location)
        {
            Latitude = Location.LatValue;
            Longitude = Location.LonValue;
            TimeZone = Location.TimeZoneValue - 12.0;
        }

        #region Time
        /// <summary>
        /// Julian day (UT) of a local civil time.
        /// </summary>
        private double JulianDay(DateTime LocalTime)
        {
            return LocalTime.ToOADate() + 2415018.5 - TimeZone / 24.0;
        }

        /// <summary>
        /// Julian day in terrestrial time: UT plus an estimate of delta T.
        /// </summary>
        private static double JulianDayTT(double JD)
        {
            double t = (JD - 2451545.0) / 365.25;
            return JD + (63.8 + 0.33 * t + 0.005589 * t * t) / 86400.0;
        }

        private static double Centuries(double JD)
        {
            return (JulianDayTT(JD) - 2451545.0) / 36525.0;
        }

        private static double Sin(double Degree) { return Math.Sin(Degree * Rad); }
        private static double Cos(double Degree) { return Math.Cos(Degree * Rad); }
        private static double Atan2(double Y, double X) { return NormalizeDegree(Math.Atan2(Y, X) / Rad); }

        private static double Obliquity(double T)
        {
            return 23.439291 - 0.0130042 * T;
        }

        /// <summary>
        /// Nutation in longitude, degrees.
        /// </summary>
        private static double Nutation(double T)
        {
            double node = 125.04452 - 1934.136261 * T;
            double sun = 280.4665 + 36000.7698 * T;
            double moon = 218.3165 + 481267.8813 * T;
            return (-17.2 * Sin(node) - 1.32 * Sin(2 * sun) - 0.23 * Sin(2 * moon) + 0.21 * Sin(2 * node)) / 3600.0;
        }

        /// <summary>
        /// Local sidereal time in degrees.
        /// </summary>
        private double LocalSiderealTime(double JD)
        {
            double T = (JD - 2451545.0) / 36525.0;
            return NormalizeDegree(280.46061837 + 360.98564736629 * (JD - 2451545.0) + 0.000387933 * T * T + Longitude);
        }
        #endregion

        #region Ayanamsa and ascendant
        /// <summary>
        /// Lahiri ayanamsa in degrees.
        /// </summary>
        public double Aynamsa(DateTime Time, int AyanamsaType)
        {
            return AyanamsaAt(JulianDay(Time));
        }

        private static double AyanamsaAt(double JD)
        {
            return 23.853 + 1.3969 * (JD - 2451545.0) / 36525.0;
        }

        /// <summary>
        /// Tropical ascendant and midheaven for a Julian day (UT).
        /// </summary>
        private double TropicalAscendant(double JD, out double MidHeaven)
        {
            double ramc = LocalSiderealTime(JD);
            double e = Obliquity(Centuries(JD));
            MidHeaven = Atan2(Sin(ramc), Cos(ramc) * Cos(e));
            return Atan2(Cos(ramc), -(Sin(ramc) * Cos(e) + Math.Tan(Latitude * Rad) * Sin(e)));
        }

        /// <summary>
        /// The ascendant. Also sets SidTime, the local sidereal time in hours.
        /// </summary>
        public double Lagnam(DateTime Time)
        {
            double JD = JulianDay(Time);
            SidTime = LocalSiderealTime(JD) / 15.0;
            return SiderealAscendant(JD);
        }

        private double SiderealAscendant(double JD)
        {
            double mc;
            return NormalizeDegree(TropicalAscendant(JD, out mc) - AyanamsaAt(JD));
        }
        #endregion

        #region Sun, Moon and planets
        /// <summary>
        /// Geocentric ecliptic longitude (tropical, geometric) and distance of the Sun.
        /// </summary>
        private static double SunTropical(double d, out double Distance)
        {
            double w = 282.9404 + 4.70935E-5 * d;
            double e = 0.016709 - 1.151E-9 * d;
            double M = 356.0470 + 0.9856002585 * d;
            double E = M + e / Rad * Sin(M) * (1.0 + e * Cos(M));
            double xv = Cos(E) - e;
            double yv = Math.Sqrt(1.0 - e * e) * Sin(E);
            Distance = Math.Sqrt(xv * xv + yv * yv);
            return NormalizeDegree(Atan2(yv, xv) + w);
        }

        /// <summary>
        /// Days from 2000 January 0.0 in terrestrial time, the count of the orbital elements.
        /// </summary>
        private static double DayNumber(double JD)
        {
            return JulianDayTT(JD) - 2451543.5;
        }

        private double Apparent(double Tropical, double JD)
        {
            return NormalizeDegree(Tropical + Nutation(Centuries(JD)) - AyanamsaAt(JD));
        }

        public double Sun(DateTime Time)
        {
            double JD = JulianDay(Time);
            double r;
            return Apparent(SunTropical(DayNumber(JD), out r) - 0.00569, JD);
        }

        // Orbital elements of date: N, i, w, a, e, M at day 0, and their daily rates.
        private static readonly double[,] Elements = new double[,]
        {
            // Mercury
            { 48.3313, 3.24587E-5, 7.0047, 5.00E-8, 29.1241, 1.01444E-5, 0.387098, 0, 0.205635, 5.59E-10, 168.6562, 4.0923344368 },
            // Venus
            { 76.6799, 2.46590E-5, 3.3946, 2.75E-8, 54.8910, 1.38374E-5, 0.723330, 0, 0.006773, -1.302E-9, 48.0052, 1.6021302244 },
            // Mars
            { 49.5574, 2.11081E-5, 1.8497, -1.78E-8, 286.5016, 2.92961E-5, 1.523688, 0, 0.093405, 2.516E-9, 18.6021, 0.5240207766 },
            // Jupiter
            { 100.4542, 2.76854E-5, 1.3030, -1.557E-7, 273.8777, 1.64505E-5, 5.20256, 0, 0.048498, 4.469E-9, 19.8950, 0.0830853001 },
            // Saturn
            { 113.6634, 2.38980E-5, 2.4886, -1.081E-7, 339.3939, 2.97661E-5, 9.55475, 0, 0.055546, -9.499E-9, 316.9670, 0.0334442282 },
            // Uranus
            { 74.0005, 1.3978E-5, 0.7733, 1.9E-8, 96.6612, 3.0565E-5, 19.18171, -1.55E-8, 0.047318, 7.45E-9, 142.5905, 0.011725806 },
            // Neptune
            { 131.7806, 3.0173E-5, 1.7700, -2.55E-7, 272.8461, -6.027E-6, 30.05826, 3.313E-8, 0.008606, 2.15E-9, 260.2471, 0.005995147 }
        };

        private static double Element(int Planet, int Index, double d)
        {
            return Elements[Planet, 2 * Index] + Elements[Planet, 2 * Index + 1] * d;
        }

        /// <summary>
        /// Geocentric tropical longitude of a planet from its heliocentric longitude, latitude and
        /// distance.
        /// </summary>
        private static double Geocentric(double Lon, double Lat, double R, double d)
        {
            double rs;
            double sun = SunTropical(d, out rs);
            double x = R * Cos(Lon) * Cos(Lat) + rs * Cos(sun);
            double y = R * Sin(Lon) * Cos(Lat) + rs * Sin(sun);
            return Atan2(y, x);
        }

        /// <summary>
        /// Geocentric longitude of planet 0 (Mercury) to 6 (Neptune), with the perturbations of
        /// Jupiter, Saturn and Uranus on each other.
        /// </summary>
        private double PlanetLongitude(int Planet, DateTime Time)
        {
            double JD = JulianDay(Time);
            double d = DayNumber(JD);
            double N = Element(Planet, 0, d), i = Element(Planet, 1, d), w = Element(Planet, 2, d);
            double a = Element(Planet, 3, d), e = Element(Planet, 4, d), M = NormalizeDegree(Element(Planet, 5, d));
            double E = M + e / Rad * Sin(M) * (1.0 + e * Cos(M));
            for (int k = 0; k < 10; k++)
            {
                E = E - (E - e / Rad * Sin(E) - M) / (1.0 - e * Cos(E));
            }
            double xv = a * (Cos(E) - e);
            double yv = a * Math.Sqrt(1.0 - e * e) * Sin(E);
            double v = Atan2(yv, xv);
            double r = Math.Sqrt(xv * xv + yv * yv);
            double xh = r * (Cos(N) * Cos(v + w) - Sin(N) * Sin(v + w) * Cos(i));
            double yh = r * (Sin(N) * Cos(v + w) + Cos(N) * Sin(v + w) * Cos(i));
            double zh = r * Sin(v + w) * Sin(i);
            double lon = Atan2(yh, xh);
            double lat = Math.Atan2(zh, Math.Sqrt(xh * xh + yh * yh)) / Rad;
            double Mj = Element(3, 5, d), Ms = Element(4, 5, d), Mu = Element(5, 5, d);
            if (Planet == 3)
            {
                lon += -0.332 * Sin(2 * Mj - 5 * Ms - 67.6) - 0.056 * Sin(2 * Mj - 2 * Ms + 21) + 0.042 * Sin(3 * Mj - 5 * Ms + 21)
                    - 0.036 * Sin(Mj - 2 * Ms) + 0.022 * Cos(Mj - Ms) + 0.023 * Sin(2 * Mj - 3 * Ms + 52) - 0.016 * Sin(Mj - 5 * Ms - 69);
            }
            else if (Planet == 4)
            {
                lon += 0.812 * Sin(2 * Mj - 5 * Ms - 67.6) - 0.229 * Cos(2 * Mj - 4 * Ms - 2) + 0.119 * Sin(Mj - 2 * Ms - 3)
                    + 0.046 * Sin(2 * Mj - 6 * Ms - 69) + 0.014 * Sin(Mj - 3 * Ms + 32);
                lat += -0.020 * Cos(2 * Mj - 4 * Ms - 2) + 0.018 * Sin(2 * Mj - 6 * Ms - 49);
            }
            else if (Planet == 5)
            {
                lon += 0.040 * Sin(Ms - 2 * Mu + 6) + 0.035 * Sin(Ms - 3 * Mu + 33) - 0.015 * Sin(Mj - Mu + 20);
            }
            return Apparent(Geocentric(lon, lat, r, d), JD);
        }

        public double Mercury(DateTime Time) { return PlanetLongitude(0, Time); }
        public double Venus(DateTime Time) { return PlanetLongitude(1, Time); }
        public double Mars(DateTime Time) { return PlanetLongitude(2, Time); }
        public double Jupitar(DateTime Time) { return PlanetLongitude(3, Time); }
        public double Saturn(DateTime Time) { return PlanetLongitude(4, Time); }
        public double Uranas(DateTime Time) { return PlanetLongitude(5, Time); }
        public double Neptune(DateTime Time) { return PlanetLongitude(6, Time); }

        /// <summary>
        /// Pluto from a periodic series in heliocentric coordinates of 2000.0, precessed to date.
        /// </summary>
        public double Pluto(DateTime Time)
        {
            double JD = JulianDay(Time);
            double d = DayNumber(JD);
            double S = 50.03 + 0.033459652 * d;
            double P = 238.95 + 0.003968789 * d;
            double lon = 238.9508 + 0.00400703 * d
                - 19.799 * Sin(P) + 19.848 * Cos(P) + 0.897 * Sin(2 * P) - 4.956 * Cos(2 * P)
                + 0.610 * Sin(3 * P) + 1.211 * Cos(3 * P) - 0.341 * Sin(4 * P) - 0.190 * Cos(4 * P)
                + 0.128 * Sin(5 * P) - 0.034 * Cos(5 * P) - 0.038 * Sin(6 * P) + 0.031 * Cos(6 * P)
                + 0.020 * Sin(S - P) - 0.010 * Cos(S - P);
            double lat = -3.9082
                - 5.453 * Sin(P) - 14.975 * Cos(P) + 3.527 * Sin(2 * P) + 1.673 * Cos(2 * P)
                - 1.051 * Sin(3 * P) + 0.328 * Cos(3 * P) + 0.179 * Sin(4 * P) - 0.292 * Cos(4 * P)
                + 0.019 * Sin(5 * P) + 0.100 * Cos(5 * P) - 0.031 * Sin(6 * P) - 0.026 * Cos(6 * P)
                + 0.011 * Cos(S - P);
            double r = 40.72 + 6.68 * Sin(P) + 6.90 * Cos(P) - 1.18 * Sin(2 * P) - 0.03 * Cos(2 * P)
                + 0.15 * Sin(3 * P) - 0.14 * Cos(3 * P);
            return Apparent(Geocentric(lon + 3.82394E-5 * d, lat, r, d), JD);
        }

        // Periodic terms of the Moon's longitude: multiples of D, M, M', F and the coefficient
        // in millionths of a degree.
        private static readonly int[,] MoonTerms = new int[,]
        {
            { 0, 0, 1, 0, 6288774 }, { 2, 0, -1, 0, 1274027 }, { 2, 0, 0, 0, 658314 }, { 0, 0, 2, 0, 213618 },
            { 0, 1, 0, 0, -185116 }, { 0, 0, 0, 2, -114332 }, { 2, 0, -2, 0, 58793 }, { 2, -1, -1, 0, 57066 },
            { 2, 0, 1, 0, 53322 }, { 2, -1, 0, 0, 45758 }, { 0, 1, -1, 0, -40923 }, { 1, 0, 0, 0, -34720 },
            { 0, 1, 1, 0, -30383 }, { 2, 0, 0, -2, 15327 }, { 0, 0, 1, 2, -12528 }, { 0, 0, 1, -2, 10980 },
            { 4, 0, -1, 0, 10675 }, { 0, 0, 3, 0, 10034 }, { 4, 0, -2, 0, 8548 }, { 2, 1, -1, 0, -7888 },
            { 2, 1, 0, 0, -6766 }, { 1, 0, -1, 0, -5163 }, { 1, 1, 0, 0, 4987 }, { 2, -1, 1, 0, 4036 },
            { 2, 0, 2, 0, 3994 }, { 4, 0, 0, 0, 3861 }, { 2, 0, -3, 0, 3665 }, { 0, 1, -2, 0, -2689 },
            { 2, 0, -1, 2, -2602 }, { 2, -1, -2, 0, 2390 }, { 1, 0, 1, 0, -2348 }, { 2, -2, 0, 0, 2236 },
            { 0, 1, 2, 0, -2120 }, { 0, 2, 0, 0, -2069 }, { 2, -2, -1, 0, 2048 }, { 2, 0, 1, -2, -1773 },
            { 2, 0, 0, 2, -1595 }, { 4, -1, -1, 0, 1215 }, { 0, 0, 2, 2, -1110 }, { 3, 0, -1, 0, -892 },
            { 2, 1, 1, 0, -810 }, { 4, -1, -2, 0, 759 }, { 0, 2, -1, 0, -713 }, { 2, 2, -1, 0, -700 },
            { 2, 1, -2, 0, 691 }, { 2, -1, 0, -2, 596 }, { 4, 0, 1, 0, 549 }, { 0, 0, 4, 0, 537 },
            { 4, -1, 0, 0, 520 }, { 1, 0, -2, 0, -487 }, { 2, 1, 0, -2, -399 }, { 0, 0, 2, -2, -381 },
            { 1, 1, 1, 0, 351 }, { 3, 0, -2, 0, -340 }, { 4, 0, -3, 0, 330 }, { 2, -1, 2, 0, 327 },
            { 0, 2, 1, 0, -323 }, { 1, 1, -1, 0, 299 }, { 2, 0, 3, 0, 294 }
        };

        /// <summary>
        /// The Moon, and through the out parameters Rahu (the mean ascending node) and Kethu
        /// (the point opposite).
        /// </summary>
        public double MoonRahuKethu(DateTime Time, out double Rahu, out double Kethu)
        {
            double JD = JulianDay(Time);
            double T = Centuries(JD);
            double L = 218.3164477 + 481267.88123421 * T - 0.0015786 * T * T + T * T * T / 538841.0;
            double D = 297.8501921 + 445267.1114034 * T - 0.0018819 * T * T + T * T * T / 545868.0;
            double M = 357.5291092 + 35999.0502909 * T - 0.0001536 * T * T;
            double Mm = 134.9633964 + 477198.8675055 * T + 0.0087414 * T * T + T * T * T / 69699.0;
            double F = 93.2720950 + 483202.0175233 * T - 0.0036539 * T * T - T * T * T / 3526000.0;
            double E = 1.0 - 0.002516 * T - 0.0000074 * T * T;
            double sum = 3958 * Sin(119.75 + 131.849 * T) + 1962 * Sin(L - F) + 318 * Sin(53.09 + 479264.290 * T);
            for (int k = 0; k < MoonTerms.GetLength(0); k++)
            {
                double term = MoonTerms[k, 4] * Sin(MoonTerms[k, 0] * D + MoonTerms[k, 1] * M + MoonTerms[k, 2] * Mm + MoonTerms[k, 3] * F);
                sum += term * Math.Pow(E, Math.Abs(MoonTerms[k, 1]));
            }
            double node = 125.0445479 - 1934.1362891 * T + 0.0020754 * T * T + T * T * T / 467441.0;
            Rahu = NormalizeDegree(node - AyanamsaAt(JD));
            Kethu = NormalizeDegree(Rahu + 180.0);
            return Apparent(L + sum / 1000000.0, JD);
        }
        #endregion

        #region Sunrise, sunset and Gulika
        /// <summary>
        /// The local time at which the Sun's upper limb crosses the horizon on the given date,
        /// rising (Sign -1) or setting (Sign 1).
        /// </summary>
        private DateTime SunHorizon(DateTime Date, int Sign)
        {
            double JD = JulianDay(Date.Date.AddHours(12.0 + Sign * 6.0));
            for (int k = 0; k < 5; k++)
            {
                double r;
                double lon = SunTropical(DayNumber(JD), out r);
                double e = Obliquity(Centuries(JD));
                double ra = Atan2(Cos(e) * Sin(lon), Cos(lon));
                double dec = Math.Asin(Sin(e) * Sin(lon)) / Rad;
                double cosH = (Sin(-0.8333) - Sin(Latitude) * Sin(dec)) / (Cos(Latitude) * Cos(dec));
                double H = Math.Acos(Math.Max(-1.0, Math.Min(1.0, cosH))) / Rad;
                double delta = NormalizeDegree(Sign * H - (LocalSiderealTime(JD) - ra) + 180.0) - 180.0;
                JD += delta / 360.98564736629;
            }
            return Date.Date.AddDays(JD - JulianDay(Date.Date));
        }

        public DateTime SunRise(DateTime Time) { return SunHorizon(Time, -1); }
        public DateTime SunSet(DateTime Time) { return SunHorizon(Time, 1); }

        /// <summary>
        /// Gulika: the ascendant at the start of Saturn's eighth of the day (sunrise to sunset,
        /// the first eighth ruled by the weekday's lord) or of the night (sunset to the next
        /// sunrise, the first eighth ruled by the lord of the fifth weekday from it).
        /// </summary>
        public double Gulikan(DateTime Time)
        {
            DateTime rise = SunRise(Time);
            DateTime set = SunSet(Time);
            DateTime start;
            DateTime end;
            int firstLord;
            if (Time >= rise && Time < set)
            {
                start = rise;
                end = set;
                firstLord = (int)Time.DayOfWeek;
            }
            else
            {
                DateTime day = Time < rise ? Time.AddDays(-1.0) : Time;
                start = SunSet(day);
                end = SunRise(day.AddDays(1.0));
                firstLord = ((int)day.DayOfWeek + 4) % 7;
            }
            int part = (6 - firstLord + 7) % 7;
            return SiderealAscendant(JulianDay(start.AddTicks((end - start).Ticks / 8 * part)));
        }
        #endregion

        #region Calendar and panchanga
        /// <summary>
        /// The Malayalam era date, time of day in nazhikas, weekday and Kali day.
        /// </summary>
        public MalDateTime EngDateToMalayalam(DateTime Time)
        {
            MalDateTime result = default(MalDateTime);
            DateTime rise = SunRise(Time);
            DateTime set = SunSet(Time);
            // The day begins at sunrise, so a time before it belongs to the day before.
            DateTime day = Time < rise ? Time.Date.AddDays(-1.0) : Time.Date;
            TimeSpan since;
            if (Time >= rise && Time < set)
            {
                since = Time - rise;
            }
            else
            {
                result.AfterSunSet = true;
                since = Time - (Time < rise ? SunSet(day) : set);
            }
            int vinazika = (int)(since.TotalSeconds / 24.0);
            result.Nazika = vinazika / 60;
            result.Vinazika = vinazika % 60;
            result.Week = (int)day.DayOfWeek;
            LastWeek = result.Week;
            result.Kalidhinam = (int)(day.ToOADate() + 2415018.5 - 588465.5);

            double sun = Sun(Time);
            int sign = (int)(sun / 30.0) + 1;
            result.Month = (sign + 7) % 12 + 1;
            result.Ayanam = sign >= 10 || sign <= 3;
            result.Rethu = (sign % 12) / 2 + 1;
            // The Sun entered this sign on the first day of the month.
            DateTime ingress = Time;
            for (int k = 0; k < 4; k++)
            {
                double passed = NormalizeDegree(Sun(ingress) - (sign - 1) * 30.0 + 180.0) - 180.0;
                ingress = ingress.AddDays(-passed / 0.9856);
            }
            result.Date = (day - ingress.Date).Days + 1;
            result.Year = Time.Year - 825;
            if (Time.Month >= 8 && result.Month <= 5)
            {
                result.Year++;
            }
            return result;
        }

        // Gana of each star: 0 Rakshasa, 1 Manushya, 2 Deva.
        private static readonly int[] StarGanam = { 2, 1, 0, 1, 2, 1, 2, 2, 0, 0, 1, 1, 2, 0, 2, 0, 2, 0, 0, 1, 1, 2, 0, 0, 1, 1, 2 };
        // Yoni of each star: 0 female, 1 male.
        private static readonly int[] StarYoni = { 1, 1, 0, 1, 0, 0, 0, 1, 1, 1, 0, 1, 0, 0, 1, 1, 0, 1, 1, 1, 1, 0, 0, 0, 1, 0, 0 };

        public Panchaga Panchanga(double Sun, double Moon)
        {
            Panchaga result = default(Panchaga);
            double star = NormalizeDegree(Moon) * 3.0 / 40.0;
            result.Star = (int)star;
            result.StarPada = (int)(InternalFunction.fract(star) * 4.0) + 1;
            double thithi = NormalizeDegree(Moon - Sun) / 12.0;
            result.Thithi = (int)thithi;
            result.Karanam = InternalFunction.fract(thithi) < 0.5 ? 1 : 2;
            result.NithayYoga = (int)(NormalizeDegree(Sun + Moon) * 3.0 / 40.0);
            result.Day = LastWeek;
            result.Ganam = StarGanam[result.Star];
            result.Yoni = StarYoni[result.Star];
            return result;
        }
        #endregion

        #region Bhavas, vargas and ashtakavarga
        /// <summary>
        /// Twelve bhavas by Sripati: start, middle and end in columns 0 to 2.
        /// </summary>
        public double[,] Mid12Bhavas(DateTime Time)
        {
            double JD = JulianDay(Time);
            double ayanamsa = AyanamsaAt(JD);
            double mc;
            double asc = TropicalAscendant(JD, out mc);
            double[] middle = new double[12];
            double[] cusps = { asc, mc + 180.0, asc + 180.0, mc, asc + 360.0 };
            for (int q = 0; q < 4; q++)
            {
                double arc = NormalizeDegree(cusps[q + 1] - cusps[q]);
                for (int k = 0; k < 3; k++)
                {
                    middle[q * 3 + k] = NormalizeDegree(cusps[q] + arc * k / 3.0 - ayanamsa);
                }
            }
            double[,] bhava = new double[13, 3];
            for (int i = 0; i < 12; i++)
            {
                double before = middle[(i + 11) % 12];
                double after = middle[(i + 1) % 12];
                bhava[i, 0] = NormalizeDegree(before + NormalizeDegree(middle[i] - before) / 2.0);
                bhava[i, 1] = middle[i];
                bhava[i, 2] = NormalizeDegree(middle[i] + NormalizeDegree(after - middle[i]) / 2.0);
            }
            return bhava;
        }

        /// <summary>
        /// The nine varga columns of a longitude: signs of D1, D3, D7, D9, D10, D12 and D16 in
        /// columns 0, 2, 3, 4, 5, 6 and 7, the hora's lord (1 Sun, 2 Moon) in column 1 and the
        /// trimsamsa's lord (3 Mars, 4 Mercury, 5 Jupiter, 6 Venus, 7 Saturn) in column 8.
        /// </summary>
        public static int[] SpthaVargaOfAPlanet(double Position)
        {
            Position = NormalizeDegree(Position);
            int rasi = (int)(Position / 30.0) + 1;
            double degree = Position - (rasi - 1) * 30.0;
            bool odd = rasi % 2 == 1;
            int[] varga = new int[9];
            varga[0] = rasi;
            varga[1] = (degree < 15.0) == odd ? 1 : 2;
            varga[2] = SignFrom(rasi, (int)(degree / 10.0) * 4);
            varga[3] = SignFrom(odd ? rasi : rasi + 6, (int)(degree * 7.0 / 30.0));
            varga[4] = (int)(Position * 0.3) % 12 + 1;
            varga[5] = SignFrom(odd ? rasi : rasi + 8, (int)(degree / 3.0));
            varga[6] = SignFrom(rasi, (int)(degree / 2.5));
            // Movable signs count from Medam, fixed from Chingam, dual from Dhanu.
            varga[7] = SignFrom(1 + ((rasi - 1) % 3) * 4, (int)(degree / 1.875));
            if (odd)
            {
                varga[8] = degree < 5 ? 3 : degree < 10 ? 7 : degree < 18 ? 5 : degree < 25 ? 4 : 6;
            }
            else
            {
                varga[8] = degree < 5 ? 6 : degree < 12 ? 4 : degree < 20 ? 5 : degree < 25 ? 7 : 3;
            }
            return varga;
        }

        private static int SignFrom(int Rasi, int Count)
        {
            return (Rasi - 1 + Count) % 12 + 1;
        }

        /// <summary>
        /// Whether the position lies from start up to end, going forward round the circle.
        /// </summary>
        public static bool IsInnerPosition(double Position, double Start, double End)
        {
            return NormalizeDegree(Position - Start) < NormalizeDegree(End - Start);
        }

        // Houses, counted from each giver (Sun, Moon, Mars, Mercury, Jupiter, Venus, Saturn,
        // Lagna), in which each planet's ashtakavarga gets a point.
        private static readonly string[,] AshtakaTable = new string[,]
        {
            { "1 2 4 7 8 9 10 11", "3 6 10 11", "1 2 4 7 8 9 10 11", "3 5 6 9 10 11 12", "5 6 9 11", "6 7 12", "1 2 4 7 8 9 10 11", "3 4 6 10 11 12" },
            { "3 6 7 8 10 11", "1 3 6 7 10 11", "2 3 5 6 9 10 11", "1 3 4 5 7 8 10 11", "1 4 7 8 10 11 12", "3 4 5 7 9 10 11", "3 5 6 11", "3 6 10 11" },
            { "3 5 6 10 11", "3 6 11", "1 2 4 7 8 10 11", "3 5 6 11", "6 10 11 12", "6 8 11 12", "1 4 7 8 9 10 11", "1 3 6 10 11" },
            { "5 6 9 11 12", "2 4 6 8 10 11", "1 2 4 7 8 9 10 11", "1 3 5 6 9 10 11 12", "6 8 11 12", "1 2 3 4 5 8 9 11", "1 2 4 7 8 9 10 11", "1 2 4 6 8 10 11" },
            { "1 2 3 4 7 8 9 10 11", "2 5 7 9 11", "1 2 4 7 8 10 11", "1 2 4 5 6 9 10 11", "1 2 3 4 7 8 10 11", "2 5 6 9 10 11", "3 5 6 12", "1 2 4 5 6 7 9 10 11" },
            { "8 11 12", "1 2 3 4 5 8 9 11 12", "3 5 6 9 11 12", "3 5 6 9 11", "5 8 9 10 11", "1 2 3 4 5 8 9 10 11", "3 4 5 8 9 10 11", "1 2 3 4 5 8 9 11" },
            { "1 2 4 7 8 10 11", "3 6 11", "3 5 6 10 11 12", "6 8 9 10 11 12", "5 6 11 12", "6 11 12", "3 5 6 11", "1 3 4 6 10 11" }
        };

        /// <summary>
        /// Points of the seven planets' ashtakavargas in signs 1 to 12 (columns 0 to 11), rows 0
        /// to 6 for Sun to Saturn and row 7 their sum.
        /// </summary>
        public int[,] AshtaVargam(DateTime Time)
        {
            double rahu, kethu;
            double[] givers = { Sun(Time), MoonRahuKethu(Time, out rahu, out kethu), Mars(Time), Mercury(Time), Jupitar(Time), Venus(Time), Saturn(Time), SiderealAscendant(JulianDay(Time)) };
            int[,] points = new int[8, 12];
            for (int p = 0; p < 7; p++)
            {
                for (int g = 0; g < 8; g++)
                {
                    int giverSign = (int)(givers[g] / 30.0);
                    foreach (string house in AshtakaTable[p, g].Split(' '))
                    {
                        int sign = (giverSign + int.Parse(house) - 1) % 12;
                        points[p, sign]++;
                        points[7, sign]++;
                    }
                }
            }
            return points;
        }

        /// <summary>
        /// The lord of sign 1 to 12 as a row of Horoscope.ThePlanet.
        /// </summary>
        public static int GetKingPlanetofRasi(int Rasi)
        {
            return (int)Horoscope.BhavaAdhipan(Rasi, 1);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Degrees as "D:MM:SS", or "D:MM" when Short is set.
        /// </summary>
        public static string DegreeToString(double Degree, bool Short)
        {
            int seconds = (int)Math.Round(Math.Abs(Degree) * 3600.0);
            string text = (Degree < 0 ? "-" : "") + (seconds / 3600) + ":" + (seconds / 60 % 60).ToString("00");
            if (!Short)
            {
                text += ":" + (seconds % 60).ToString("00");
            }
            return text;
        }

        /// <summary>
        /// The angle brought into 0 to 360.
        /// </summary>
        public static double NormalizeDegree(double Degree)
        {
            double result = Degree % 360.0;
            if (result < 0)
            {
                result += 360.0;
            }
            return result;
        }

        public static class InternalFunction
        {
            /// <summary>
            /// Fractional part.
            /// </summary>
            public static double fract(double Value)
            {
                return Value - Math.Floor(Value);
            }
        }
        #endregion
    }
}
