/*
 * Compares a female and a male horoscope for marriage matching and gathers the outcome into
 * FinalResult. The constructor runs up to three checks chosen by MatchNeedFlags: a ten-part star
 * match, a papa-value and Kuja comparison, and a dasa period comparison. Each builder fills its
 * own field and appends one or two MatchArray entries to FinalResult.ResultList. The private
 * porutham methods each map a pair of star, rasi, yoni, ganam or king-planet values to a Results
 * grade, and BuildStarMatch sums those grades and sorts the total into a band. All display text
 * comes from GetSqlCeData, keyed by the female horoscope's Language, and the constructor finally
 * folds the section results into one grade and text.
 */
using System;
using System.Collections.Generic;

using AstrologyMe;

namespace Astrology
{
    /// <summary>
    /// All the work happens in the constructor. Once it returns, the public fields hold each
    /// section's details and FinalResult holds the combined grade and text.
    /// </summary>
    public class Match
    {
        public StarMatch StarMatch;
        public PapaSamya PapaSamya;
        public DasaMatch DasaMatch;
        /// <summary>
        /// Created by the field initializer, so it exists before the constructor body sets the
        /// names and before the builders append their entries to it.
        /// </summary>
        public MatchFinalResult FinalResult = new MatchFinalResult();
        /// <summary>
        /// Taken from the female horoscope only, so every heading and result word in this class is
        /// in her language. The dasa names are the exception: BuildDasaList gets them from each
        /// horoscope's own Language.
        /// </summary>
        private string Language;
        /// <summary>
        /// This constructor Builds the Matching and Returns the calculated Values  
        /// </summary>
        public Match(Horoscope HoroF, Horoscope HoroM, MatchNeedFlags mFlags)
        {
            Language = HoroF.Language;
            FinalResult.mName = HoroM.Name;
            FinalResult.fName = HoroF.Name;
            // A check that is switched off gets Good grades, so it cannot lower the final grade,
            // but it adds no entry to FinalResult.ResultList. When all checks run, the entries
            // appear in the order star, papa, Kuja, dasa overlap, equal dasa.
            if (mFlags.StarMatch)
            {
                BuildStarMatch(HoroF, HoroM);
            }
            else
            {
                StarMatch.Result = Results.Good;
            }
            if (mFlags.Papasamya)
            {
                BuidPapasamya(HoroF, HoroM, mFlags);
            }
            else
            {
                PapaSamya.ResultPapa = Results.Good;
                PapaSamya.ResultKuja = Results.Good;
            }
            if (mFlags.DasaMatch)
            {
                BuildDasaMatch(HoroF, HoroM);
            }
            else
            {
                DasaMatch.EqualDasaResult = Results.Good;
                DasaMatch.DasaOverlapResult = Results.Good;
            }

            // The final grade starts at Good, may drop to Average, then may drop to Bad. The Bad
            // test runs second, so it wins when both tests match; for example, a star Average with
            // a papa Bad gives Bad. A papa Average or Neutral, or a star VeryGood, leaves the
            // grade unchanged. A Bad dasa result only lowers it to Average.
            FinalResult.FinalResult = Results.Good;
            if (StarMatch.Result == Results.Average || PapaSamya.ResultKuja == Results.Average || DasaMatch.EqualDasaResult == Results.Bad || DasaMatch.DasaOverlapResult == Results.Bad)
            {
                FinalResult.FinalResult = Results.Average;
            }
            if (StarMatch.Result == Results.Bad || PapaSamya.ResultPapa == Results.Bad || PapaSamya.ResultKuja == Results.Bad)
            {
                FinalResult.FinalResult = Results.Bad;
            }

            // Only Good, Average and Bad can reach here, because the steps above set FinalResult
            // to nothing else. Each of the three grades gets its own fixed text.
            if (FinalResult.FinalResult == Results.Good)
            {
                FinalResult.FinalResultStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd139");
            }
            else if (FinalResult.FinalResult == Results.Bad)
            {
                FinalResult.FinalResultStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd140");
            }
            else 
            {
                FinalResult.FinalResultStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd141");
            }
        }
            
        /// <summary>
        /// This Function Creates the DasOverlap List for both male and Famale 
        /// Creates Two objects and store the list for each mathching this check for every dasa
        /// Match ovelap of the Dasa's Means 
        /// 
        /// </summary>
        private void BuildDasaMatch(Horoscope HoroF, Horoscope HoroM)
        {										
            // The result words are indexed by casting a Results value to int, so the list must
            // follow the order of the Results enum. The same lookup is repeated in the other two
            // builders.
            List<string> resultWords = GetSqlCeData.GetSqlDataGroup("HEDS", "HED" + Language, "IdStr", "Result", 0, 4);
            // Both lists are read at indexes 0 to 7 below, so each must hold at least eight
            // periods.
            DasaMatch.FemaleDasaList = Horoscope.BuildDasaList(HoroF.BalanceDasa, HoroF.Time, HoroF.Language);
            DasaMatch.MaleDasaList = Horoscope.BuildDasaList(HoroM.BalanceDasa, HoroM.Time, HoroM.Language);
            DasaMatch.DasaOverlapResult = Results.Good;
            DasaMatch.DasaOverlapStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd113");
            // The overlap test pairs every female period that has not ended with every male period
            // that has not ended, up to 64 pairs. A pair clashes when their start dates are fewer
            // than 180 whole days apart, in either direction. Example: a female start on 01-03 and
            // a male start on 01-07 of the same year are 122 days apart and clash; a gap of 200
            // days would not.
            for (int i = 0; i < 8; i++)
            {
                if (DasaMatch.FemaleDasaList[i].EndDT >= DateTime.Today)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if (DasaMatch.MaleDasaList[j].EndDT >= DateTime.Today)
                        {
                            // ts.Days gives whole days and is negative when the male period starts
                            // later, which is why Math.Abs is applied before the comparison.
                            TimeSpan ts = DasaMatch.FemaleDasaList[i].StartDT.Subtract(DasaMatch.MaleDasaList[j].StartDT);
                            if (Math.Abs(ts.Days) < 180)
                            {
                                // The Bad result word is added only once, on the first clash.
                                // Every clash after that just adds its pair of period names and
                                // start dates.
                                if (DasaMatch.DasaOverlapResult == Results.Good)
                                {
                                    DasaMatch.DasaOverlapResult = Results.Bad;
                                    DasaMatch.DasaOverlapStr += " " + resultWords[(int)Results.Bad] + ". ";
                                }
                                DasaMatch.DasaOverlapStr += DasaMatch.FemaleDasaList[i].DasaName + ":" + DasaMatch.FemaleDasaList[i].StartDT.ToString("dd-MM-yyyy") + ".." + DasaMatch.MaleDasaList[j].DasaName + ":" + DasaMatch.MaleDasaList[j].StartDT.ToString("dd-MM-yyyy") + ", ";
                            }
                        }
                    }
                }
            }
            // The Good result word is added only when no clash was found.
            if (DasaMatch.DasaOverlapResult == Results.Good)
            {
                DasaMatch.DasaOverlapStr += " " + resultWords[(int)Results.Good] + ".";
            }
            // The equal-dasa test starts fresh with its own heading and grade and does not depend
            // on the overlap result above.
            DasaMatch.EqualDasaResult = Results.Good;
            DasaMatch.EqualDasaStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd114");
            // Periods with the same DasaNo clash when their spans meet. This happens when the male
            // period starts inside the female one, when it ends inside the female one, or when it
            // holds the whole female one. Only the female period is filtered by today's date here.
            for (int i = 0; i < 8; i++)
            {
                if (DasaMatch.FemaleDasaList[i].EndDT >= DateTime.Today)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if (DasaMatch.FemaleDasaList[i].DasaNo == DasaMatch.MaleDasaList[j].DasaNo)
                        {
                            // The male period starts inside the female one, so the shared span
                            // written out runs from the male start to the female end.
                            if (DasaMatch.MaleDasaList[j].StartDT >= DasaMatch.FemaleDasaList[i].StartDT && DasaMatch.MaleDasaList[j].StartDT <= DasaMatch.FemaleDasaList[i].EndDT)
                            {
                                if (DasaMatch.EqualDasaResult == Results.Good)
                                {
                                    DasaMatch.EqualDasaResult = Results.Bad;
                                    DasaMatch.EqualDasaStr += " " + resultWords[(int)Results.Bad] + ". ";
                                }
                                DasaMatch.EqualDasaStr += DasaMatch.MaleDasaList[j].DasaName + ": " + DasaMatch.MaleDasaList[j].StartDT.ToString("dd-MM-yyyy") + "..." + DasaMatch.FemaleDasaList[i].EndDT.ToString("dd-MM-yyyy") + ", ";
                            }
                            else if (DasaMatch.MaleDasaList[j].EndDT >= DasaMatch.FemaleDasaList[i].StartDT && DasaMatch.MaleDasaList[j].EndDT <= DasaMatch.FemaleDasaList[i].EndDT)
                            {
                                if (DasaMatch.EqualDasaResult == Results.Good)
                                {
                                    DasaMatch.EqualDasaResult = Results.Bad;
                                    DasaMatch.EqualDasaStr += " " + resultWords[(int)Results.Bad] + ". ";
                                }

                                DasaMatch.EqualDasaStr += DasaMatch.MaleDasaList[j].DasaName + ": " + DasaMatch.FemaleDasaList[i].StartDT.ToString("dd-MM-yyyy") + "..." + DasaMatch.MaleDasaList[j].EndDT.ToString("dd-MM-yyyy") + ", ";
                            }
                            else if (DasaMatch.MaleDasaList[j].StartDT < DasaMatch.FemaleDasaList[i].StartDT && DasaMatch.MaleDasaList[j].EndDT > DasaMatch.FemaleDasaList[i].EndDT)
                            {
                                if (DasaMatch.EqualDasaResult == Results.Good)
                                {
                                    DasaMatch.EqualDasaResult = Results.Bad;
                                    DasaMatch.EqualDasaStr += " " + resultWords[(int)Results.Bad] + ". ";
                                }
                                DasaMatch.EqualDasaStr += DasaMatch.MaleDasaList[j].DasaName + ": " + DasaMatch.FemaleDasaList[i].StartDT.ToString("dd-MM-yyyy") + "..." + DasaMatch.FemaleDasaList[i].EndDT.ToString("dd-MM-yyyy") + ", ";
                            }
                        }
                    }
                }
            }
            if (DasaMatch.EqualDasaResult == Results.Good)
            {
                DasaMatch.EqualDasaStr += " " + resultWords[(int)Results.Good] + ".";
            }
            // MatchArray must be a struct, since its fields are assigned on a local that was never
            // initialised. Add therefore stores a copy, and reusing temp for the second entry
            // leaves the first entry unchanged.
            MatchArray temp;
            temp.Mach_Type = MatchType.DasaOverlap;
            temp.MatchResult = DasaMatch.DasaOverlapResult;
            temp.MatchResultString = DasaMatch.DasaOverlapStr;
            FinalResult.ResultList.Add(temp);
            temp.Mach_Type = MatchType.EqualDasa;
            temp.MatchResult = DasaMatch.EqualDasaResult;
            temp.MatchResultString = DasaMatch.EqualDasaStr;
            FinalResult.ResultList.Add(temp);
        }
        /// <summary>
        /// This Function Creates the Pappasamyam for mathcing and checks Kuja Posistion in respective part.  
        /// Creates an objects and store the Matching settings
        /// this check for every matching under papasamyam and kuja posistion
        /// </summary>
        private void BuidPapasamya(Horoscope HoroF, Horoscope HoroM, MatchNeedFlags mFlags)
        {
            List<string> resultWords = GetSqlCeData.GetSqlDataGroup("HEDS", "HED" + Language, "IdStr", "Result", 0, 4);
            if (mFlags.RasiBased)
            {
                // The difference is the male total minus the female total. RasiBased chooses
                // whether the rasi-based or the bhava-based papa values are used.
                PapaSamya.Difference = HoroM.PapaValuesRasi.Total - HoroF.PapaValuesRasi.Total;
            }
            else
            {
                PapaSamya.Difference = HoroM.PapaValuesBhava.Total - HoroF.PapaValuesBhava.Total;
            }
            PapaSamya.DifferenceStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd104");
            if (mFlags.RasiBased)
            {
                PapaSamya.DifferenceStr += HoroM.PapaValuesRasi.Total.ToString("0.00") + " - " + HoroF.PapaValuesRasi.Total.ToString("0.00") + " = " + PapaSamya.Difference.ToString("0.00");
            }
            else
            {
                PapaSamya.DifferenceStr += HoroM.PapaValuesBhava.Total.ToString("0.00") + " - " + HoroF.PapaValuesBhava.Total.ToString("0.00") + " = " + PapaSamya.Difference.ToString("0.00");
            }
            // The difference is graded as follows: below 0 is Bad, 0 to 2 is Good, above 2 up to 4
            // is Average, and above 4 is Neutral. Example: 12.50 - 10.00 = 2.50 gives Average. Of
            // these grades, only Bad affects the final grade in the constructor.
            if (PapaSamya.Difference < 0)
            {
                PapaSamya.ResultPapa = Results.Bad;
            }
            else if (PapaSamya.Difference <= 2)
            {
                PapaSamya.ResultPapa = Results.Good;
            }
            else if (PapaSamya.Difference <= 4)
            {
                PapaSamya.ResultPapa = Results.Average;
            }
            else
            {
                PapaSamya.ResultPapa = Results.Neutral;
            }
            // Good and Average share one text, while Bad and Neutral each get their own.
            if (PapaSamya.ResultPapa == Results.Bad)
            {
                PapaSamya.ResultPapaStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd106");
            }
            else if (PapaSamya.ResultPapa == Results.Good || PapaSamya.ResultPapa == Results.Average)
            {
                PapaSamya.ResultPapaStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd105");
            }
            else
            {
                PapaSamya.ResultPapaStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd107");
            }
            MatchArray temp;
            temp.Mach_Type = MatchType.PapaSamya;
            temp.MatchResult = PapaSamya.ResultPapa;
            temp.MatchResultString = PapaSamya.ResultPapaStr;
            FinalResult.ResultList.Add(temp);
            // The Kuja check always reads the rasi-based KujaPosition, whatever RasiBased says.
            // Both positions at zero is VeryGood, and equal nonzero positions are Good. When
            // exactly one side is zero, the other side at 7 or 8 is Bad and any other position is
            // Average. Two different nonzero positions are Average. Example: female 7 with male 0
            // gives Bad.
            if (HoroF.PapaValuesRasi.KujaPosition == 0 && HoroM.PapaValuesRasi.KujaPosition == 0)
            {
                PapaSamya.ResultKuja = Results.VeryGood;
            }
            else if (HoroF.PapaValuesRasi.KujaPosition == HoroM.PapaValuesRasi.KujaPosition)
            {
                PapaSamya.ResultKuja = Results.Good;
            }
            else if (HoroM.PapaValuesRasi.KujaPosition == 0)
            {
                if (HoroF.PapaValuesRasi.KujaPosition == 7 || HoroF.PapaValuesRasi.KujaPosition == 8)
                {
                    PapaSamya.ResultKuja = Results.Bad;
                }
                else
                {
                    PapaSamya.ResultKuja = Results.Average;
                }
            }
            else if (HoroF.PapaValuesRasi.KujaPosition == 0)
            {
                if (HoroM.PapaValuesRasi.KujaPosition == 7 || HoroM.PapaValuesRasi.KujaPosition == 8)
                {
                    PapaSamya.ResultKuja = Results.Bad;
                }
                else
                {
                    PapaSamya.ResultKuja = Results.Average;
                }
            }
            else
            {
                PapaSamya.ResultKuja = Results.Average;
            }
            // VeryGood uses its own complete text. Every other grade appends its result word to a
            // shared lead text.
            if (PapaSamya.ResultKuja == Results.VeryGood)
            {
                PapaSamya.ResultKujaStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd102");
            }
            else if (PapaSamya.ResultKuja == Results.Good)
            {
                PapaSamya.ResultKujaStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd103") + resultWords[(int)Results.Good];
            }
            else if (PapaSamya.ResultKuja == Results.Bad)
            {
                PapaSamya.ResultKujaStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd103") + resultWords[(int)Results.Bad];
            }
            else
            {
                PapaSamya.ResultKujaStr = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd103") + resultWords[(int)Results.Average];
            }
            // This reuses temp from the papa entry; the copy already stored in ResultList is not
            // affected.
            temp.Mach_Type = MatchType.KujaPapa;
            temp.MatchResult = PapaSamya.ResultKuja;
            temp.MatchResultString = PapaSamya.ResultKujaStr;
            FinalResult.ResultList.Add(temp);
        }
        /// <summary>
        /// This Function Creates the Star Match for mathcing and checks each STARS its contains.
        /// Creates an array of Objects and store the Matching settings
        /// this check for every matching under star match 
        /// </summary>
        private void BuildStarMatch(Horoscope HoroF, Horoscope HoroM)
        {										
            // There are ten entries, one per porutham. The same indexes 0 to 9 are used for the
            // names, the results and the totalling loop below.
            StarMatch.StarMatchList = new StarMatchEntries[10];
            List<string> resultWords = GetSqlCeData.GetSqlDataGroup("HEDS", "HED" + Language, "IdStr", "Result", 0, 4);
            StarMatch.StarMatchList[0].MatchName = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd143");
            // Entries 0 to 2 read ThePlanet[2] of each horoscope. Its Position goes to
            // GetRasiPorutham, which divides it by 30, and its RasiNumber feeds the king-planet
            // and Vasya checks.
            StarMatch.StarMatchList[0].MatchResult = GetRasiPorutham(HoroF.ThePlanet[2].Position, HoroM.ThePlanet[2].Position);
            StarMatch.StarMatchList[0].MatchValueStr = resultWords[(int)StarMatch.StarMatchList[0].MatchResult];
            StarMatch.StarMatchList[1].MatchName = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd150");
            StarMatch.StarMatchList[1].MatchResult = RasiAdhipaPorutham(Planets.GetKingPlanetofRasi(HoroF.ThePlanet[2].RasiNumber), Planets.GetKingPlanetofRasi(HoroM.ThePlanet[2].RasiNumber));
            StarMatch.StarMatchList[1].MatchValueStr = resultWords[(int)StarMatch.StarMatchList[1].MatchResult];
            StarMatch.StarMatchList[2].MatchName = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd151");
            StarMatch.StarMatchList[2].MatchResult = VasyaPorutham(HoroF.ThePlanet[2].RasiNumber, HoroM.ThePlanet[2].RasiNumber);
            StarMatch.StarMatchList[2].MatchValueStr = resultWords[(int)StarMatch.StarMatchList[2].MatchResult];
            StarMatch.StarMatchList[3].MatchName = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd152");
            // Entries 3 to 9 read Panchanga values: the ganam, the yoni and the star.
            // DhinaPorutham also uses the pada.
            StarMatch.StarMatchList[3].MatchResult = GanaPorutham(HoroF.Panchanga.Ganam, HoroM.Panchanga.Ganam);
            StarMatch.StarMatchList[3].MatchValueStr = resultWords[(int)StarMatch.StarMatchList[3].MatchResult];
            StarMatch.StarMatchList[4].MatchName = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd153");
            StarMatch.StarMatchList[4].MatchResult = YoniPorutham(HoroF.Panchanga.Yoni, HoroM.Panchanga.Yoni);
            StarMatch.StarMatchList[4].MatchValueStr = resultWords[(int)StarMatch.StarMatchList[4].MatchResult];
            StarMatch.StarMatchList[5].MatchName = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd155");
            StarMatch.StarMatchList[5].MatchResult = DhinaPorutham(HoroF.Panchanga, HoroM.Panchanga);
            StarMatch.StarMatchList[5].MatchValueStr = resultWords[(int)StarMatch.StarMatchList[5].MatchResult];
            StarMatch.StarMatchList[6].MatchName = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd156");
            StarMatch.StarMatchList[6].MatchResult = MahendhraPorutham(HoroF.Panchanga.Star, HoroM.Panchanga.Star);
            StarMatch.StarMatchList[6].MatchValueStr = resultWords[(int)StarMatch.StarMatchList[6].MatchResult];
            StarMatch.StarMatchList[7].MatchName = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd157");
            StarMatch.StarMatchList[7].MatchResult = SthreeDheerghaPorutham(HoroF.Panchanga.Star, HoroM.Panchanga.Star);
            StarMatch.StarMatchList[7].MatchValueStr = resultWords[(int)StarMatch.StarMatchList[7].MatchResult];
            StarMatch.StarMatchList[8].MatchName = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd158");
            StarMatch.StarMatchList[8].MatchResult = RejjuPorutham(HoroF.Panchanga.Star, HoroM.Panchanga.Star);
            StarMatch.StarMatchList[8].MatchValueStr = resultWords[(int)StarMatch.StarMatchList[8].MatchResult];
            StarMatch.StarMatchList[9].MatchName = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd159");
            StarMatch.StarMatchList[9].MatchResult = VedhaPorutham(HoroF.Panchanga.Star, HoroM.Panchanga.Star);
            StarMatch.StarMatchList[9].MatchValueStr = resultWords[(int)StarMatch.StarMatchList[9].MatchResult];
            // Each entry's Results value is added as an integer onto the value Total already
            // holds. The score therefore depends on how the Results enum is numbered, and the sum
            // is halved afterwards.
            for (int i = 0; i < 10; i++)
            {
                StarMatch.Total += (int)StarMatch.StarMatchList[i].MatchResult;
            }
            StarMatch.TotalHeading = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd160");
            StarMatch.Total = StarMatch.Total / 2;
            // The halved total is sorted into bands: below 4 is Bad, 4 to 5 is Average, above 5
            // and below 7 is Good, and 7 or more is VeryGood. If Total can hold a fraction, 5.5
            // falls in Good.
            if (StarMatch.Total < 4)
            {
                StarMatch.Result = Results.Bad;
            }
            else if (StarMatch.Total >= 4 && StarMatch.Total <= 5 )
            {
                StarMatch.Result = Results.Average;
            }
            else if (StarMatch.Total > 5 && StarMatch.Total < 7 )
            {
                StarMatch.Result = Results.Good;
            }
            else if (StarMatch.Total >= 7 )
            {
                StarMatch.Result = Results.VeryGood;
            }
            StarMatch.ResultHeading = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd161");
            StarMatch.ResultString = resultWords[(int)StarMatch.Result];
            MatchArray temp;
            temp.Mach_Type = MatchType.Star;
            temp.MatchResult = StarMatch.Result;
            // The shown text joins the total heading, the total value, the result heading and the
            // result word.
            temp.MatchResultString = StarMatch.TotalHeading + StarMatch.Total + ", " + StarMatch.ResultHeading + StarMatch.ResultString;
            FinalResult.ResultList.Add(temp);
        }
        /// <summary>
        /// Function check for Vedha Porutham
        /// </summary>
        private Results VedhaPorutham(int fStar, int mStar)
        {										
            // The table is indexed by the female star number, 0 to 26, so any other index throws.
            // Each entry is the male star that forms a Vedha pair with that female star.
            int[] vedham = new int[] { 17, 16, 15, 14, 13,
                21, 20, 19, 18, 26,
                25, 24, 23, 22, 3,
                2, 1, 0, 8, 7,
                6, 5, 4, 12, 11,
                10, 9 };
            if (vedham[fStar] == mStar)
            {
                return Results.Bad;
            }
            else
            {
                // Adding 1 to fStar turns it into a one-based case label, while mStar stays
                // zero-based. Stars 4, 13 and 22 each clash with the other two: the table covers
                // one partner and these cases add the second. Example: fStar 4 has table partner
                // 13, and case 5 also flags mStar 22.
                switch (fStar + 1)
                {
                    case 5: if (mStar == 13 || mStar == 22) { return Results.Bad; }
                        break;
                    case 14: if (mStar == 4 || mStar == 22) { return Results.Bad; }
                        break;
                    case 23: if (mStar == 4 || mStar == 13) { return Results.Bad; }
                        break;
                }
            }
            return Results.Good;
        }
        
        /// <summary>
        /// Function check for Rejju Porutham
        /// </summary>
        private Results RejjuPorutham(int fStar, int mStar)
        {
            // Each star gets a code from a repeating six-step pattern. Codes 10/11, 20/21 and
            // 30/31 form three groups; codes inside a group differ by 1, and codes from different
            // groups differ by at least 9.
            int[] rejju = new int[] { 10, 20, 30, 31, 21, 11,
                10, 20, 30, 31, 21, 11,
                10, 20, 30, 31, 21, 11,
                10, 20, 30, 31, 21, 11,
                10, 20, 30 };
            int difference = rejju[mStar] - rejju[fStar];
            if (difference < 0) 
            {
                difference *= -1;
            }
            // A difference above 1 means the stars are in different groups, which is Good. A
            // difference of exactly 1 means opposite codes in the same group: Bad for the 20/21
            // group, Average for 10/11 and 30/31. A difference of 0 means the same code, which is
            // Bad. Example: fStar 0 (code 10) with mStar 5 (code 11) gives Average, and fStar 1
            // (code 20) with mStar 4 (code 21) gives Bad.
            if (difference > 1) 
            {
                return Results.Good;
            }
            else if (difference == 1)
            { 
                if (rejju[mStar] == 20 || rejju[mStar] == 21 ) 
                {
                    return Results.Bad;
                }
                else 
                {
                    return Results.Average;
                }
            }
            else
            {
                return Results.Bad;
            }
        }
        
        /// <summary>
        /// Function check for SthreeDheergha Porutham
        /// </summary>
        private Results SthreeDheerghaPorutham(int fStar, int mStar)
        {
            // Counts the stars from the female star to the male star, both included, wrapping at
            // 27. Example: fStar 20 and mStar 3 give 3 - 20 + 1 = -16, plus 27 = 11, which is
            // Average. The bands are 1 to 7 Bad, 8 to 13 Average, and 14 or more Good.
            int starNo = mStar - fStar + 1;
            if (starNo < 1)
            {
                starNo += 27;
            }
            if (starNo > 13)
            {
                return Results.Good;
            }
            else if (starNo < 8) 
            {
                return Results.Bad;
            }
            else
            {
                return Results.Average;
            }
        }
        /// <summary>
        /// Function check for MahendhraPoroutham 
        /// 
        /// </summary>
        private Results MahendhraPorutham(int fStar, int mStar)
        {
            // Uses the same inclusive count as SthreeDheerghaPorutham, from 1 to 27. Only the
            // listed counts are Good, and every other count is Bad. Example: the same star on both
            // sides gives a count of 1, which is Bad.
            int starNo = mStar - fStar + 1;
            if (starNo < 1)
            {
                starNo += 27;
            }
            switch (starNo)
            {
                case 4:
                case 7:
                case 10:
                case 13:
                case 16:
                case 19:
                case 25:
                    return Results.Good;
                default:
                    return Results.Bad;
            }
        }
        /// <summary>
        /// Function check for Dhina Porutham 
        /// 
        /// </summary>
        private Results DhinaPorutham(Panchaga fPanchaga, Panchaga mPanchaga)
        {
            Results dhinaResult = Results.Good;
            // The first test uses the inclusive star count, wrapping at 27. Counts 3, 5 and 7 are
            // always Bad. Counts 12 and 21 are Bad when the male pada is 1, 14 and 23 when it is
            // 4, and 16 and 25 when it is 3. Every other count stays Good.
            int starDifference = mPanchaga.Star - fPanchaga.Star + 1;
            if (starDifference < 1) 
            {
                starDifference += 27;
            }
            switch (starDifference)
            {
                case 3:
                case 5:
                case 7:
                    dhinaResult = Results.Bad;
                    break;
                case 12:
                    if (mPanchaga.StarPada == 1)
                    {
                        dhinaResult = Results.Bad;
                    }
                    else 
                    { 
                        dhinaResult = Results.Good;
                    }
                    break;
                case 14:
                    if (mPanchaga.StarPada == 4)
                    {
                        dhinaResult = Results.Bad;
                    }
                    else 
                    { 
                        dhinaResult = Results.Good;
                    }
                    break;
                case 16:
                    if (mPanchaga.StarPada == 3)
                    {
                        dhinaResult = Results.Bad;
                    }
                    else 
                    { 
                        dhinaResult = Results.Good;
                    }
                    break;
                case 21:
                    if (mPanchaga.StarPada == 1)
                    {
                        dhinaResult = Results.Bad;
                    }
                    else 
                    { 
                        dhinaResult = Results.Good;
                    }
                    break;
                case 23:
                    if (mPanchaga.StarPada == 4)
                    {
                        dhinaResult = Results.Bad;
                    }
                    else 
                    { 
                        dhinaResult = Results.Good;
                    }
                    break;
                case 25:
                    if (mPanchaga.StarPada == 3)
                    {
                        dhinaResult = Results.Bad;
                    }
                    else 
                    { 
                        dhinaResult = Results.Good;
                    }
                    break;
            }
            // The second test counts padas. Each star spans four padas, so (Star + 1) * 4 +
            // StarPada gives a pada position, and the difference wraps at 108. A zero or negative
            // difference has 108 added, so the same star and pada gives 108. A result of 88 or 108
            // forces Bad whatever the first test gave. Example: female star 0 pada 1 (position 5)
            // and male star 22 pada 1 (position 93) give 88, so the result is Bad even though the
            // first test's count of 23 with pada 1 was Good.
            starDifference = (mPanchaga.Star + 1) * 4 + mPanchaga.StarPada - ((fPanchaga.Star + 1) * 4 + fPanchaga.StarPada);
            if (starDifference <= 0)
            {
                starDifference += 108;
            }
            if (starDifference == 88 || starDifference == 108)
            {
                dhinaResult = Results.Bad;
            }
            return dhinaResult;
        }
        /// <summary>
        /// Function check for Yoni Porutham 
        /// 
        /// </summary>
        private Results YoniPorutham(int FYoni, int MYoni)
        {
            // Only two yoni pairs score above Bad: female 0 with male 1 is Good, and both at 0 is
            // Average. Every other pair is Bad, including both at 1.
            if (FYoni == 0 && MYoni == 1)
            {
                return Results.Good;
            }
            else if ((FYoni == 0 && MYoni == 0))
            {
                return Results.Average;
            }
            return Results.Bad;
        }
        /// <summary>
        /// Function check for Gana Porutham 
        /// 
        /// </summary>
        private Results GanaPorutham(int FGanam, int MGanam)
        {
            // Equal ganam values are Good. Otherwise, female 1 with male 2 is Good and female 1
            // with male 0 is Average, and every other pair is Bad. The test works in one direction
            // only, so female 2 with male 1 is Bad.
            if (FGanam == MGanam)
            {
                return Results.Good;
            }
            else if (MGanam == 2 && FGanam == 1)
            {
                return Results.Good;
            }
            else if (MGanam == 0 && FGanam == 1)
            {
                return Results.Average;
            }
            return Results.Bad;
        }
        /// <summary>
        /// Function check for Vasya Porutham 
        /// 
        /// </summary>
        private Results VasyaPorutham(int Vrasi1, int Vrasi2)
        {
            // Vrasi1 is the female rasi number and Vrasi2 the male, both from 1 to 12. Each female
            // rasi lists the male rasis that count as Good, and the table works in one direction
            // only. A Vrasi1 outside 1 to 12 keeps the starting value of Bad. Example: 1 with 5 is
            // Good, but 5 with 1 is Bad.
            Results result = Results.Bad;
            switch (Vrasi1)
            {
                case 1: if (Vrasi2 == 5 || Vrasi2 == 8) { result = Results.Good; } else { result = Results.Bad; }
                    break;
                case 2: if (Vrasi2 == 4 || Vrasi2 == 7) { result = Results.Good; } else { result = Results.Bad; }
                    break;
                case 3: if (Vrasi2 == 6) { result = Results.Good; } else { result = Results.Bad; }
                    break;
                case 4: if (Vrasi2 == 9 || Vrasi2 == 8) { result = Results.Good; } else { result = Results.Bad; }
                    break;
                case 5: if (Vrasi2 == 7) { result = Results.Good; } else { result = Results.Bad; }
                    break;
                case 6: if (Vrasi2 == 3 || Vrasi2 == 12) { result = Results.Good; } else { result = Results.Bad; }
                    break;
                case 7: if (Vrasi2 == 6 || Vrasi2 == 10) { result = Results.Good; } else { result = Results.Bad; }
                    break;
                case 8: if (Vrasi2 == 4) { result = Results.Good; } else { result = Results.Bad; }
                    break;
                case 9: if (Vrasi2 == 12) { result = Results.Good; } else { result = Results.Bad; }
                    break;
                case 10: if (Vrasi2 == 11 || Vrasi2 == 1) { result = Results.Good; } else { result = Results.Bad; }
                    break;
                case 11: if (Vrasi2 == 1) { result = Results.Good; } else { result = Results.Bad; }
                    break;
                case 12: if (Vrasi2 == 10) { result = Results.Good; } else { result = Results.Bad; }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Function check for Rasi Adhipa Porutham 
        /// 
        /// </summary>
        private Results RasiAdhipaPorutham(int KingPlanetF, int KingPlanetM)
        {
            // The same king planet on both sides is Good straight away. Otherwise the female king
            // selects an inner table over the male kings 1 to 7. Any pair not listed, and any king
            // outside 1 to 7, keeps the starting value of Bad. Example: female 4 with male 2 is
            // Bad, while female 2 with male 4 is Good.
            if (KingPlanetF == KingPlanetM)
            {
                return Results.Good;
            }
            Results RasiAdhipaPorutham = Results.Bad;
            switch (KingPlanetF)
            {
                case 1:
                    switch (KingPlanetM)
                    {
                        case 2:
                        case 3:
                        case 5:
                            RasiAdhipaPorutham = Results.Good;
                            break;
                        case 6:
                        case 7:
                            RasiAdhipaPorutham = Results.Bad;
                            break;
                        case 4:
                            RasiAdhipaPorutham = Results.Average;
                            break;
                    }
                    break;
                case 2:
                    switch (KingPlanetM)
                    {
                        case 1:
                        case 4:
                            RasiAdhipaPorutham = Results.Good;
                            break;
                        case 3:
                        case 5:
                        case 6:
                        case 7:
                            RasiAdhipaPorutham = Results.Average;
                            break;
                    }
                    break;
                case 3:
                    switch (KingPlanetM)
                    {
                        case 1:
                        case 2:
                        case 5:
                            RasiAdhipaPorutham = Results.Good;
                            break;
                        case 4:
                            RasiAdhipaPorutham = Results.Bad;
                            break;
                        case 6:
                        case 7:
                            RasiAdhipaPorutham = Results.Average;
                            break;
                    }
                    break;
                case 4:
                    switch (KingPlanetM)
                    {
                        case 1:
                        case 6:
                            RasiAdhipaPorutham = Results.Good;
                            break;
                        case 2:
                            RasiAdhipaPorutham = Results.Bad;
                            break;
                        case 3:
                        case 5:
                        case 7:
                            RasiAdhipaPorutham = Results.Average;
                            break;
                    }
                    break;
                case 5:
                    switch (KingPlanetM)
                    {
                        case 1:
                        case 2:
                        case 3:
                            RasiAdhipaPorutham = Results.Good;
                            break;
                        case 4:
                        case 6:
                            RasiAdhipaPorutham = Results.Bad;
                            break;
                        case 7:
                            RasiAdhipaPorutham = Results.Average;
                            break;
                    }
                    break;
                case 6:
                    switch (KingPlanetM)
                    {
                        case 4:
                        case 7:
                            RasiAdhipaPorutham = Results.Good;
                            break;
                        case 1:
                        case 2:
                            RasiAdhipaPorutham = Results.Bad;
                            break;
                        case 3:
                        case 5:
                            RasiAdhipaPorutham = Results.Average;
                            break;
                    }
                    break;
                case 7:
                    switch (KingPlanetM)
                    {
                        case 4:
                        case 6:
                            RasiAdhipaPorutham = Results.Good;
                            break;
                        case 1:
                        case 2:
                        case 3:
                            RasiAdhipaPorutham = Results.Bad;
                            break;
                        case 5:
                            RasiAdhipaPorutham = Results.Average;
                            break;
                    }
                    break;
            }
            return RasiAdhipaPorutham;
        }
        /// <summary>
        /// Function check for Rasi(Rasi Kutas) Porutham 
        /// 
        /// </summary>
        private Results GetRasiPorutham(double PosMoonF, double PosMoonM)
        {
            Results rasiResult;
            // Each position is cut into 30-unit signs numbered 0 to 11. The sign count from female
            // to male is taken with both ends included, wrapping at 12. Counts 1, 7 and 9 to 12
            // are Good, 4 and 8 are Average, and the rest are Bad. Example: female 45.0 (sign 1)
            // and male 350.0 (sign 11) give 11, which is Good; female 200.0 (sign 6) and male 10.0
            // (sign 0) give -5 + 12 = 7, also Good.
            int count = (int)(PosMoonM / 30) - (int)(PosMoonF / 30) + 1;
            if (count < 1)
            {
                count += 12;
            }
            switch (count)
            {
                case 1:
                case 7:
                case 9:
                case 10:
                case 11:
                case 12:
                    rasiResult = Results.Good;
                    break;
                case 4:
                case 8:
                    rasiResult = Results.Average;
                    break;
                default:
                    rasiResult = Results.Bad;
                    break;
            }
            return rasiResult;
        }
        
        /// <summary>
        /// Returns default flags with all three checks switched on and rasi-based papa values,
        /// while the face page and both charts are off. MatchNeedFlags is a struct local here, so
        /// every one of its fields must be set before the return or the code will not compile.
        /// </summary>
        public static MatchNeedFlags GetNeededMatchFlags()
        {
            MatchNeedFlags matchNeedFlags;
            matchNeedFlags.FacePage = false;
            matchNeedFlags.RasiChart = false;
            matchNeedFlags.NavamsaChart = false;
            matchNeedFlags.StarMatch = true;
            matchNeedFlags.Papasamya = true;
            matchNeedFlags.RasiBased = true;
            matchNeedFlags.DasaMatch = true;
            matchNeedFlags.FinalResult = true;
            return matchNeedFlags;
        }
    }
}
