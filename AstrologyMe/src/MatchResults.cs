/*
 * Result types for a match. MatchNeedFlags selects which report parts to produce. Each check
 * (star, papa samya, dasa) has its own result struct graded with Results. MatchFinalResult gathers
 * MatchArray entries, each tagged with a MatchType, under an overall verdict.
 */
using System.Collections.Generic;

namespace AstrologyMe
{
    public struct MatchNeedFlags
    {
        public bool FacePage;
        public bool RasiChart;
        public bool NavamsaChart;
        public bool StarMatch;
        public bool Papasamya;
        public bool RasiBased;
        public bool DasaMatch;
        public bool FinalResult;
    }
    public enum MatchType
    {
        Star = 1,
        PapaSamya = 2,
        KujaPapa = 3,
        EqualDasa = 4,
        DasaOverlap = 5
    }
    /// <summary>
    /// Values are not ordered by quality: VeryGood is 4 while Neutral is 3, so compare members by
    /// name rather than with less-than or greater-than.
    /// </summary>
    public enum Results
    {
        Bad = 0,
        Average = 1,
        Good = 2,
        Neutral = 3,
        VeryGood = 4,
        NotTested = 5,
        NotNeeded = 6
    }
    public struct StarMatch
    {
        public StarMatchEntries[] StarMatchList;
        public string TotalHeading;
        public float Total;
        public string ResultHeading;
        public Results Result;
        public string ResultString;
    }
    public struct StarMatchEntries
    {
        public string MatchName;
        public Results MatchResult;
        public string MatchValueStr;
    }
    /// <summary>
    /// Holds each partner's DasaPeriod list, with separate results and texts for the EqualDasa and
    /// DasaOverlap checks.
    /// </summary>
    public struct DasaMatch
    {
        // For Results
        public DasaPeriod[] FemaleDasaList;
        public DasaPeriod[] MaleDasaList;
        public Results EqualDasaResult;
        public string EqualDasaStr;
        public Results DasaOverlapResult;
        public string DasaOverlapStr;
    }
    public struct PapaValues
    {
        public string[] PapaStr;
        public float Total;
        public int KujaPosition;
    }
    public struct PapaSamya
    {
        public string DifferenceStr;
        public float Difference;
        public Results ResultPapa;
        public string ResultPapaStr;
        public Results ResultKuja;
        public string ResultKujaStr;
    }
    public class MatchFinalResult
    {
        public string fName;
        public string mName;
        public Results FinalResult;
        public string FinalResultStr;
        /// <summary>
        /// Created with each instance, so entries can be added right away; each MatchArray pairs a
        /// MatchType with its Results.
        /// </summary>
        public List<MatchArray> ResultList=new List<MatchArray>();

    }
    public struct MatchArray
    {
        public MatchType Mach_Type;
        public Results MatchResult;
        public string MatchResultString;
    }
    
}
