/*
 * Tests for the Planets astronomy and calendar routines, checked against a table of reference
 * charts and hand-worked values. A theory runs each reference row through every planet position,
 * the lunar nodes, the ascendant, sunrise and sunset. Computed longitudes are compared with the
 * tropical reference minus the ayanamsa, each within its own tolerance. Facts check the Malayalam
 * date, panchanga, Gulikan timing, vargas and bhava boundaries, mostly for one shared Trivandrum
 * location. Near compares angles around the circle, so values on either side of 0/360 still count
 * as close.
 */
using System;
using AstrologyMe;
using Xunit;

namespace Tests
{
    public class PlanetsTests
    {
        // Rows of the ephemeris reference: local time, zone, lat, lon, tropical Sun, Moon, Mars,
        // Mercury, Jupiter, Venus, Saturn, Uranus, Neptune, Pluto, mean node, ascendant, sunrise, sunset.
        public static readonly object[][] Reference =
        {
            new object[] { "2008-12-31T00:00", "5:30", "8:29 N", "76:57 E", new[] { 279.447, 314.855, 272.596, 297.852, 298.639, 325.899, 171.765, 349.203, 322.400, 271.212, 311.024, 184.113 }, "06:36", "18:14" },
            new object[] { "2009-06-15T10:30", "5:30", "9:58 N", "76:16 E", new[] { 84.240, 345.970, 40.621, 61.105, 327.016, 38.735, 165.633, 356.517, 326.406, 272.194, 302.211, 144.963 }, "06:04", "18:46" },
            new object[] { "2008-04-14T06:00", "5:30", "13:05 N", "80:17 E", new[] { 24.445, 130.066, 106.787, 21.916, 291.362, 9.611, 151.998, 350.624, 323.772, 271.113, 324.832, 24.360 }, "05:56", "18:21" },
            new object[] { "1985-03-10T05:45", "5:30", "13:05 N", "80:17 E", new[] { 349.373, 210.288, 26.208, 5.187, 306.829, 22.019, 238.121, 257.910, 273.425, 214.457, 51.550, 337.985 }, "06:19", "18:18" },
            new object[] { "2009-11-20T21:15", "-5:00", "40:43 N", "74:00 W", new[] { 238.900, 287.686, 134.756, 247.866, 319.595, 226.399, 182.194, 352.754, 323.771, 271.876, 293.797, 124.903 }, "06:48", "16:34" },
        };

        private static void Near(double expected, double actual, double tolerance)
        {
            // Adding 180 before normalizing and subtracting it after centres the difference on
            // zero. For example, expected 359.9 and actual 0.05 give 0.15 when the normalization
            // wraps into 0 to 360.
            double difference = Math.Abs(Planets.NormalizeDegree(actual - expected + 180.0) - 180.0);
            Assert.True(difference <= tolerance, "expected " + expected + " got " + actual);
        }

        [Theory]
        [MemberData(nameof(Reference))]
        public void PositionsAscendantAndSunriseMatchTheReference(string time, string zone, string lat, string lon, double[] tropical, string rise, string set)
        {
            DateTime t = DateTime.Parse(time);
            Planets planets = new Planets(new LatLonLoc(lat, lon, zone, "", ""));
            // The reference is tropical while the methods are expected to return sidereal
            // longitudes, so this ayanamsa is subtracted from every reference value below.
            double ayanamsa = planets.Aynamsa(t, 0);
            double rahu, kethu;
            // MoonRahuKethu returns the Moon and fills rahu and kethu through out parameters. Rahu
            // goes at index 10 to match the mean-node column.
            double[] got = { planets.Sun(t), planets.MoonRahuKethu(t, out rahu, out kethu), planets.Mars(t), planets.Mercury(t), planets.Jupitar(t), planets.Venus(t), planets.Saturn(t), planets.Uranas(t), planets.Neptune(t), planets.Pluto(t), rahu, planets.Lagnam(t) };
            // Pluto gets the loosest bound at 0.5 degrees; the Sun, Moon and node get the tightest
            // at 0.05.
            double[] tolerance = { 0.05, 0.05, 0.1, 0.1, 0.1, 0.1, 0.1, 0.1, 0.1, 0.5, 0.05, 0.1 };
            for (int i = 0; i < got.Length; i++)
            {
                Near(tropical[i] - ayanamsa, got[i], tolerance[i]);
            }
            // Kethu must sit exactly opposite Rahu. The wrap in Near lets Rahu 300 and Kethu 120
            // pass, since 480 folds back onto 120.
            Near(rahu + 180.0, kethu, 1e-9);
            // Reference clock times are added to the calendar date of t, and must agree within two
            // minutes.
            Assert.True(Math.Abs((planets.SunRise(t) - t.Date.Add(TimeSpan.Parse(rise))).TotalMinutes) <= 2);
            Assert.True(Math.Abs((planets.SunSet(t) - t.Date.Add(TimeSpan.Parse(set))).TotalMinutes) <= 2);
        }

        /// <summary>
        /// Shared by the facts below; it uses the same place and zone as the first reference row.
        /// </summary>
        private static readonly Planets Trivandrum = new Planets(new LatLonLoc("8:29 N", "76:57 E", "5:30", "", ""));

        [Fact]
        public void MalayalamDateBeforeSunriseBelongsToTheDayBefore()
        {
            // 31 December 2008, 00:00: the Sun is 15.6 degrees into Dhanu, which it entered on
            // 15 December; before sunrise the day is still Tuesday 30 December.
            DateTime t = new DateTime(2008, 12, 31, 0, 0, 0);
            MalDateTime date = Trivandrum.EngDateToMalayalam(t);
            Assert.Equal(1184, date.Year);
            Assert.Equal(5, date.Month);
            Assert.Equal(16, date.Date);
            Assert.False(date.Ayanam);
            Assert.Equal(5, date.Rethu);
            Assert.Equal(2, date.Week);
            Assert.True(date.AfterSunSet);
            // Seconds since the previous day's sunset, divided by 24, give vinazikas; 60 of them
            // make a nazika. For example, 6 hours after sunset is 21600 / 24 = 900 vinazikas,
            // which is nazika 15 and vinazika 0.
            double vinazikas = (t - Trivandrum.SunSet(t.AddDays(-1))).TotalSeconds / 24;
            Assert.Equal((int)vinazikas / 60, date.Nazika);
            Assert.Equal((int)vinazikas % 60, date.Vinazika);
            // The expected value is a difference of two half-day values, so it is a whole number.
            Assert.Equal(2454830.5 - 588465.5, date.Kalidhinam);
            // In April the year has not yet turned, and Medam is the ninth month of Uthrayanam.
            MalDateTime april = Trivandrum.EngDateToMalayalam(new DateTime(2009, 4, 20, 12, 0, 0));
            Assert.Equal(1184, april.Year);
            Assert.Equal(9, april.Month);
            Assert.True(april.Ayanam);
            Assert.False(april.AfterSunSet);
        }

        [Fact]
        public void PanchangaFromSunAndMoon()
        {
            // The expectations fit these steps: the Moon at 250 / 13.333 = 18.75 gives star 18,
            // three quarters through, so pada 4. The elongation 150 / 12 = 12.5 gives thithi 12,
            // and the sum 350 / 13.333 = 26.25 gives yoga 26.
            Panchaga p = Trivandrum.Panchanga(100.0, 250.0);
            Assert.Equal(18, p.Star);
            Assert.Equal(4, p.StarPada);
            Assert.Equal(12, p.Thithi);
            Assert.Equal(2, p.Karanam);
            Assert.Equal(26, p.NithayYoga);
            Assert.Equal(0, p.Ganam);
            Assert.Equal(1, p.Yoni);
            // The Moon has passed 0, so the elongation is 10 - 350 + 360 = 20, giving thithi 1.
            // The sum 360 wraps to yoga 0.
            p = Trivandrum.Panchanga(350.0, 10.0);
            Assert.Equal(1, p.Thithi);
            Assert.Equal(2, p.Karanam);
            Assert.Equal(0, p.NithayYoga);
            // Ashwini: Deva and male; Revati: Deva and female; Bharani: Manushya.
            Assert.Equal(2, Trivandrum.Panchanga(0, 5.0).Ganam);
            Assert.Equal(1, Trivandrum.Panchanga(0, 5.0).Yoni);
            Assert.Equal(0, Trivandrum.Panchanga(0, 355.0).Yoni);
            Assert.Equal(1, Trivandrum.Panchanga(0, 20.0).Ganam);
        }

        [Fact]
        public void GulikaStartsSaturnsPartOfTheDayOrNight()
        {
            // 4 January 2009 is a Sunday: Saturn rules the seventh part of its day, and the third
            // part of its night, whose first part is Thursday's.
            DateTime noon = new DateTime(2009, 1, 4, 12, 0, 0);
            DateTime rise = Trivandrum.SunRise(noon), set = Trivandrum.SunSet(noon);
            // Rise plus 6/8 of the daylight is the start of the seventh eighth. Ticks are divided
            // before multiplying, so the offset is truncated.
            Assert.Equal(Trivandrum.Lagnam(rise.AddTicks((set - rise).Ticks / 8 * 6)), Trivandrum.Gulikan(noon), 6);
            DateTime nextRise = Trivandrum.SunRise(noon.AddDays(1));
            double night = Trivandrum.Lagnam(set.AddTicks((nextRise - set).Ticks / 8 * 2));
            // Both 22:00 Sunday and 03:00 Monday, before sunrise, must give the night that began
            // at Sunday's sunset.
            Assert.Equal(night, Trivandrum.Gulikan(new DateTime(2009, 1, 4, 22, 0, 0)), 6);
            Assert.Equal(night, Trivandrum.Gulikan(new DateTime(2009, 1, 5, 3, 0, 0)), 6);
        }

        [Fact]
        public void VargasAndBhavas()
        {
            // 17 degrees of Idavam, an even sign: the Sun's hora, Kanni drekkana, Kumbham saptamsa
            // (counted from the seventh), Mithunam navamsa and dasamsa, Vrischikam dwadasamsa,
            // Idavam shodasamsa (fixed signs count from Chingam) and Jupiter's trimsamsa.
            Assert.Equal(new[] { 2, 1, 6, 11, 3, 3, 8, 2, 5 }, Planets.SpthaVargaOfAPlanet(47.0));
            // The range ends at 380, past a full turn, so 5 counts as inside (as 365) while 25
            // does not.
            Assert.True(Planets.IsInnerPosition(5.0, 350.0, 380.0));
            Assert.False(Planets.IsInnerPosition(25.0, 350.0, 380.0));
            // Each row holds a start, middle and end. The first middle is the ascendant, each end
            // must equal the next start with the twelfth wrapping to the first, and each middle
            // must lie within its own bounds.
            double[,] bhava = Trivandrum.Mid12Bhavas(new DateTime(2008, 12, 31, 0, 0, 0));
            Assert.Equal(Trivandrum.Lagnam(new DateTime(2008, 12, 31, 0, 0, 0)), bhava[0, 1], 6);
            for (int i = 0; i < 12; i++)
            {
                Assert.Equal(bhava[i, 2], bhava[(i + 1) % 12, 0], 6);
                Assert.True(Planets.IsInnerPosition(bhava[i, 1], bhava[i, 0], bhava[i, 2]));
            }
        }
    }
}
