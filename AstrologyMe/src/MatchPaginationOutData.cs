/*
 * Output records for a match report: display strings for the panchaga items, most paired with an
 * HD field, and a calendar date held both as numbers and as display strings.
 */
namespace AstrologyMe
{
    #region - Match Output Structures
    public struct PanchagaString
    {
        public string Star;
        public string SrarHD;
        public string StarMis1;
        public string StarMis1HD;
        public string StarMis2;
        public string StarMis2HD;
        public string StarPada;
        public string Thithi;
        public string ThithiHD;
        public string Karanam;
        public string KaranamHD;
        public string NithayYoga;
        public string NithayYogaHD;
        
    }
    public struct MalDateTime
    {
        public int Date;
        public int Month;
        public int Year;
        public bool Ayanam; // True: Uthrayanam, False: Dakshinayanam
        public int Rethu;
        public bool AfterSunSet; // True: After Sunset , False: Sunset
        public int Nazika;
        public int Vinazika;
        public int Week;
        public int Kalidhinam;
        
    }
    /// <summary>
    /// Mirrors MalDateTime as text, except that Time is a single field and there are no separate
    /// Month and Year fields.
    /// </summary>
    public struct MalDateTimeString
    {
        public string Date;
        public string Ayanam;
        public string Rethu;
        public string Time;
        public string Week;
        public string Kalidhinam;
        
    }

    #endregion
}
