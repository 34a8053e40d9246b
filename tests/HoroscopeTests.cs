/*
 * Checks AstrologyMe's Horoscope and GetSqlCeData against one fixed birth at Trivandrum and
 * against the Texts.sdf and Predictions.sdf data, read through the SqlServerCe classes over
 * SQLite. Horoscope takes a name, a flag, the time, the place, a language code and a last flag
 * that, when true, keeps an out-of-range time. The GetSqlCeData readers take a table, a value
 * column, a key column and a key, and give an empty string when no row matches.
 */
using System;
using System.Collections.Generic;
using AstrologyMe;
using Xunit;

namespace Tests
{
    public class HoroscopeTests
    {
        private static readonly LatLonLoc Trivandrum = new LatLonLoc("8:29 N", "76:57 E", "+5:30, IST", "KERALA", "TRIVANDRUM");
        /// <summary>
        /// Midnight local time lies inside the trial range, so even an unregistered Horoscope keeps
        /// it.
        /// </summary>
        private static readonly DateTime Birth = new DateTime(2008, 12, 31, 0, 0, 0);

        [Fact]
        public void HoroscopeHasTheNamesOfItsLanguage()
        {
            Horoscope horoscope = new Horoscope("xxx", true, Birth, Trivandrum, "ENG", false);
            // The reference puts the sidereal Moon at 290.9: Makaram (10), Thiruvonam (21), pada 4.
            Assert.Equal("Moon", horoscope.ThePlanet[2].LongName);
            Assert.Equal("Capricorn", horoscope.ThePlanet[2].RasiName);
            Assert.Equal("Shravana", horoscope.ThePlanet[2].RasiStar);
            Assert.Equal("4", horoscope.ThePlanet[2].RasiStarPada);
            Assert.Equal("Shravana", Horoscope.PanchangaStr(horoscope.Panchanga, "ENG").Star);
            Horoscope malayalam = new Horoscope("xxx", true, Birth, Trivandrum, "MAL", false);
            Assert.Equal("ചന്ദ്രൻ", malayalam.ThePlanet[2].LongName);
            Assert.Equal("മകരം", malayalam.ThePlanet[2].RasiName);
            Assert.Equal("തിരുവോണം", malayalam.ThePlanet[2].RasiStar);
            // SVargas[2, 0] equals the Moon's sign number above, and AshVarga has eight rows.
            Assert.Equal(10, horoscope.SVargas[2, 0]);
            Assert.Equal(8, horoscope.AshVarga.GetLength(0));
        }

        [Fact]
        public void TextsAreReadByKeyGroupAndFromThePredictions()
        {
            Assert.Equal("Sunrise", GetSqlCeData.GetSqlData("HEDS", "HEDENG", "IdStr", "Hd8"));
            Assert.Equal("", GetSqlCeData.GetSqlData("HEDS", "HEDENG", "IdStr", "NoSuchKey"));
            Assert.Equal("M1", GetSqlCeData.GetSqlData("RASIS", "MId", "IdStr", "RASI5"));
            // 0 to 4 gives five values and 0 to 2 gives three, so both ends of the range are
            // included.
            Assert.Equal(new List<string> { "Bad", "Average", "Good", "Neutral", "Very good" }, GetSqlCeData.GetSqlDataGroup("HEDS", "HEDENG", "IdStr", "Result", 0, 4));
            Assert.Equal(new List<string> { "Kethu", "Venus", "Sun" }, GetSqlCeData.GetSqlDataGroup("DHASA", "DHASAENG", "IdStr", "DP", 0, 2));
            Assert.StartsWith("The dasa of Venus", GetSqlCeData.GetSqlDataPrd("DhasaPhal20", "PhalENG", "DA_AP", "1__0"));
            // Prose is written once: the other languages read the English text.
            Assert.Equal(GetSqlCeData.GetSqlDataPrd("RasiPhalM", "DetlENG", "Pl_Di_Bh", "12_0_5"), GetSqlCeData.GetSqlDataPrd("RasiPhalM", "DetlTLG", "Pl_Di_Bh", "12_0_5"));
            Assert.Equal("", GetSqlCeData.GetSqlDataPrd("GenPhalM", "PhalENG", "KeyID", "Nak28"));
        }

        [Fact]
        public void EveryKeyTheFormsBuildHasARow()
        {
            // Each key of these forms, including one with a comma, must have a Malayalam row.
            foreach (string key in new[] { "Nak27,4", "TiTi30", "Kar11", "Yog27", "Day7", "Leg12", "PanPrd" })
                Assert.NotEqual("", GetSqlCeData.GetSqlDataPrd("GenPhalM", "PhalMAL", "KeyID", key));
            // For each of 30 tithis and both halves, the karana number in KAR1No or KAR2No,
            // appended to Kar, must name a GenPhalM row: 60 lookups.
            for (int t = 0; t < 30; t++)
                for (int half = 1; half <= 2; half++)
                    Assert.NotEqual("", GetSqlCeData.GetSqlDataPrd("GenPhalM", "PhalENG", "KeyID", "Kar" + GetSqlCeData.GetSqlData("TITHI", "KAR" + half + "No", "IdStr", "T" + t)));
            Assert.NotEqual("", GetSqlCeData.GetSqlDataPrd("DhasaPhal20", "PhalKAN", "DA_AP", "8_8"));
            Assert.NotEqual("", GetSqlCeData.GetSqlDataPrd("RasiPhalM", "DetlHIN", "Pl_Di_Bh", "0_0_12"));
            // Callers split these headings, so each language keeps 10 parts on '·', and 4 and 3
            // parts on ','.
            Assert.Equal(10, GetSqlCeData.GetSqlData("HEDS", "HEDTML", "IdStr", "HD51").Split('·').Length);
            Assert.Equal(4, GetSqlCeData.GetSqlData("HEDS", "HEDKAN", "IdStr", "Hd40").Split(',').Length);
            Assert.Equal(3, GetSqlCeData.GetSqlData("HEDS", "HEDHIN", "IdStr", "Hd59").Split(',').Length);
            Assert.Contains("xxx", GetSqlCeData.GetSqlData("HEDS", "HEDMAL", "IdStr", "Hd90"));
        }

        [Fact]
        public void TrialCheckHoldsOnlyForAnUnregisteredCopy()
        {
            DateTime outside = new DateTime(1985, 3, 10, 5, 45, 0);
            // One second of slack is allowed, since the replacement time is taken from the clock
            // inside the constructor.
            DateTime before = DateTime.Now.AddSeconds(-1);
            Horoscope unregistered = new Horoscope("xxx", true, outside, Trivandrum, "ENG", false);
            // When unregistered, an out-of-range time becomes the current time and Time2 lies 24
            // hours later; with the last flag true, the time is kept.
            Assert.True(unregistered.Time >= before);
            Assert.Equal(unregistered.Time.AddHours(24), unregistered.Time2);
            Assert.Equal(outside, new Horoscope("xxx", true, outside, Trivandrum, "ENG", true).Time);
            Assert.Equal(Birth, new Horoscope("xxx", true, Birth, Trivandrum, "ENG", false).Time);
        }

        [Fact]
        public void ChartStringsPutThePlanetsInTheirPlaces()
        {
            Horoscope horoscope = new Horoscope("xxx", true, Birth, Trivandrum, "ENG", false);
            int lagna;
            // The first argument picks the chart (0 gives Rasi, 4 Navamsa and 11 From Venus, as
            // the titles show). The result is a title, then twelve cells of planet abbreviations
            // joined by '.', and lagna receives the lagna's sign.
            string[] south = horoscope.BuildPlanetRasiStr(0, out lagna, RasiCharStyle.SouthIndian);
            // Sidereal lagna 160.3 in Kanni (6); Sun 255.6 in Dhanu (9), Moon and Jupiter in Makaram (10).
            Assert.Equal(6, lagna);
            Assert.Equal("Rasi", south[0]);
            Assert.Equal(13, south.Length);
            Assert.Contains("La", south[6].Split('.'));
            Assert.Contains("Su", south[9].Split('.'));
            Assert.Contains("Mo", south[10].Split('.'));
            Assert.Contains("Ju", south[10].Split('.'));
            string[] north = horoscope.BuildPlanetRasiStr(0, out lagna, RasiCharStyle.NorthIndian);
            // North Indian cells count from the lagna: sign 6 is cell 1, the Sun's sign 9 gives 9
            // - 6 + 1 = 4, and sign 10 gives 5, which holds the same text as south[10].
            Assert.Contains("La", north[1].Split('.'));
            Assert.Contains("Su", north[4].Split('.'));
            Assert.Equal(south[10], north[5]);
            Assert.Equal("Navamsa", horoscope.BuildPlanetRasiStr(4, out lagna, RasiCharStyle.SouthIndian)[0]);
            Assert.Equal("From Venus", horoscope.BuildPlanetRasiStr(11, out lagna, RasiCharStyle.SouthIndian)[0]);
        }

        [Fact]
        public void BhavaAshtakavargaAndPapamStringsSplitAsTheirCallersRead()
        {
            Horoscope horoscope = new Horoscope("xxx", true, Birth, Trivandrum, "ENG", false);
            // Returns twelve strings of two '·' fields, the first a sign name; the first bhava is
            // Virgo, the lagna's sign.
            string[] bhava = horoscope.BuildPlanetsBhavaRasiString(9);
            Assert.Equal(12, bhava.Length);
            Assert.All(bhava, b => Assert.Equal(2, b.Split('·').Length));
            Assert.Equal("Virgo", bhava[0].Split('·')[0]);
            // AshVarga's eight rows come back as nine strings of 14 '·' fields, with the total
            // checked below in the last field of the last string.
            string[] ashtaka = horoscope.BuildAshtavargaString(horoscope.AshVarga);
            Assert.Equal(9, ashtaka.Length);
            Assert.All(ashtaka, a => Assert.Equal(14, a.Split('·').Length));
            // The seven ashtakavargas hold 337 points in all.
            Assert.Equal("337", ashtaka[8].Split('·')[13]);
            for (int i = 0; i < 3; i++) Assert.Equal(8, horoscope.PapaValuesRasi.PapaStr[i].Split('·').Length);
        }

        [Theory]
        [InlineData("MAL")]
        [InlineData("HIN")]
        [InlineData("TML")]
        [InlineData("KAN")]
        [InlineData("TLG")]
        [InlineData("ENG")]
        public void EveryNameAndHeadingIsWrittenInEachLanguage(string language)
        {
            string texts = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Horoscope).Assembly.Location), "Data");
            // Each row is a file, a table and a column stem; the language code completes the
            // column name.
            string[,] columns =
            {
                { "Texts.sdf", "HEDS", "HED" }, { "Texts.sdf", "PLANETS", "PLNT" }, { "Texts.sdf", "PLANETS", "SPLNT" }, { "Texts.sdf", "RASIS", "Rasi" },
                { "Texts.sdf", "NAKSHATRA", "NAK" }, { "Texts.sdf", "NAKSHATRA", "Mis1" }, { "Texts.sdf", "NAKSHATRA", "Mis2" }, { "Texts.sdf", "TITHI", "TIT" },
                { "Texts.sdf", "TITHI", "KAR1" }, { "Texts.sdf", "TITHI", "KAR2" }, { "Texts.sdf", "YOGA", "YOG" }, { "Texts.sdf", "DHASA", "DHASA" },
                { "Texts.sdf", "DAYS", "DAY" }, { "Predictions.sdf", "PredRefHed", "RWhat" }, { "Predictions.sdf", "DhasaPhal20", "Phal" }, { "Predictions.sdf", "RasiPhalM", "Detl" }
            };
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                // The stub's DataSource parser trims the spaces around '=' and the quotes round
                // the path.
                System.Data.SqlServerCe.SqlCeConnection connection = new System.Data.SqlServerCe.SqlCeConnection("Data Source = '" + System.IO.Path.Combine(texts, columns[i, 0]) + "'");
                connection.Open();
                // COALESCE turns NULL into '', so a missing text and an empty one are both
                // counted.
                System.Data.SqlServerCe.SqlCeDataReader reader = new System.Data.SqlServerCe.SqlCeCommand("SELECT COUNT(*) FROM " + columns[i, 1] + " WHERE COALESCE(" + columns[i, 2] + language + ", '') = ''", connection).ExecuteReader();
                reader.Read();
                // SQLite returns COUNT(*) as a long; the message names the column with gaps.
                Assert.True(0L == (long)reader.GetValue(0), columns[i, 1] + "." + columns[i, 2] + language);
                reader.Close();
                connection.Close();
            }
            Horoscope horoscope = new Horoscope("xxx", true, Birth, Trivandrum, language, false);
            // The Moon's star matches row S21 of NAKSHATRA in this language.
            Assert.Equal(GetSqlCeData.GetSqlData("NAKSHATRA", "NAK" + language, "IdStr", "S21"), horoscope.ThePlanet[2].RasiStar);
        }
    }
}
