/*
 * Builds a chart record for one moment and place, and turns it into localized text and chart
 * images. The constructor asks Planets for the longitudes of the first 14 slots of ThePlanet and
 * derives nine more slots from sums of those. It fills names, signs, stars and quarters through
 * GetSqlCeData lookups keyed by Language. It then fills sunrise, sunset, local date, panchanga,
 * dasa balance and house cusps, and from these the SVargas table that the papa scoring reads, so
 * these steps must stay in that order. The static methods format panchanga, date and dasa data and
 * expand a dasa balance into period lists, while the Draw methods write text cells onto a loaded
 * chart bitmap that the caller then owns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AstrologyMe
{
	public partial class Horoscope
	{
		public string Name;
		public string Sex;
		public string Language;
		public string AyanaStr;
		public string SidTimeStr;
		public DateTime Time;
		public DateTime Time2;
		public DateTime SunRise;
		public DateTime SunSet;
		public LatLonLoc Location;
		public MalDateTime MalDate;
		public Panchaga Panchanga;
		public BalanceDasa BalanceDasa;
		public PapaValues PapaValuesRasi;
		public PapaValues PapaValuesBhava;
		public int[,] AshVarga;
		public string RasiChart;

        /// <summary>
        /// Slots 0 to 13 come from Planets calls in the constructor: 0 from Lagnam, 1 Sun, 2 Moon,
        /// 8 and 9 from MoonRahuKethu's out values, 10 Gulikan, and 11 to 13 the outer planets.
        /// Slots 14 to 22 are weighted sums of those, passed through NormalizeDegree.
        /// </summary>
        public Planet[] ThePlanet = new Planet[23];
		/// <summary>
		/// One row per ThePlanet slot. Columns 0 to 8 hold SpthaVargaOfAPlanet results, and columns
		/// 9 to 11 hold the sign counted from house cusps, from slot 2 and from slot 6. Columns 9
		/// to 11 are filled only for rows 0 to 13, and columns 0 to 8 stay zero for rows 11 to 13.
		/// </summary>
		public int[,] SVargas = new int[23, 12];
        /// <summary>
        /// Replaced by Mid12Bhavas in the constructor; InitilizeSVarhas reads column 0 as a house
        /// start and column 2 as its end, for rows 0 to 11.
        /// </summary>
        public double[,] Bhava = new double[13, 3];
		/// <summary>
		/// HSex true gives Male and false gives Female. Every field is computed once here, so the
		/// public fields describe only the time and location given at construction.
		/// </summary>
		public Horoscope(string HName, bool HSex, DateTime HBirTime, LatLonLoc HLocation, string HLanguage , bool IR)
		{
			this.Name = HName;
			if (HSex)
			{
				this.Sex = "Male";
			}
			else
			{
				this.Sex = "Female";
				
			}
			// When IR is false, a birth time whose year is before 2008 or after 2010 is replaced
			// by the current local time, so everything below is computed for now.
			if (!IR)
			{
				if (HBirTime.Year < 2008 || HBirTime.Year > 2010)
				{
					HBirTime = DateTime.Now;
				}
			}
			this.Time = HBirTime;
			this.Time2 = this.Time.AddHours(24.0);
			this.Location = HLocation;
			this.Language = HLanguage;
			Planets planets = new Planets(this.Location);
			this.AyanaStr = Planets.DegreeToString(planets.Aynamsa(this.Time, 0), false);
			this.ThePlanet[0].Position = planets.Lagnam(this.Time);
			this.SidTimeStr = Planets.DegreeToString(planets.SidTime, false);
			this.ThePlanet[1].Position = planets.Sun(this.Time);
			// The Moon goes to slot 2, and the same call fills slots 8 and 9 through its out
			// values.
			this.ThePlanet[2].Position = planets.MoonRahuKethu(this.Time, out this.ThePlanet[8].Position, out this.ThePlanet[9].Position);
            this.ThePlanet[3].Position = planets.Mars(this.Time);
            this.ThePlanet[4].Position = planets.Mercury(this.Time);
            this.ThePlanet[5].Position = planets.Jupitar(this.Time);
            this.ThePlanet[6].Position = planets.Venus(this.Time);
            this.ThePlanet[7].Position = planets.Saturn(this.Time);
            this.ThePlanet[10].Position = planets.Gulikan(this.Time);
            this.ThePlanet[11].Position = planets.Uranas(this.Time);
            this.ThePlanet[12].Position = planets.Neptune(this.Time);
            this.ThePlanet[13].Position = planets.Pluto(this.Time);
			// Text fill for the 14 computed slots. RasiNumber is the 30-degree sign counting from
			// 1, and RasiDegree is the offset inside it. The star index is Position divided by 13
			// 1/3 degrees, and the quarter is that star's fraction split in four. Example: 75.5
			// degrees gives sign 3, 15.5 degrees inside it, star S5 (75.5*3/40 = 5.6625) and
			// quarter 3 (0.6625*4 = 2.65, plus 1).
			int i = 0;
            while (i < 14)
			{
				this.ThePlanet[i].ShortName = GetSqlCeData.GetSqlData("PLANETS", "SPLNT" + this.Language, "IdStr", "PL" + i);
				this.ThePlanet[i].LongName = GetSqlCeData.GetSqlData("PLANETS", "PLNT" + this.Language, "IdStr", "PL" + i);
				this.ThePlanet[i].RasiNumber = (int)(this.ThePlanet[i].Position / 30.0) + 1;
				this.ThePlanet[i].RasiName = GetSqlCeData.GetSqlData("RASIS", "Rasi" + this.Language, "IdStr", "RASI" + this.ThePlanet[i].RasiNumber.ToString());
				this.ThePlanet[i].RasiDegree = Planets.DegreeToString(this.ThePlanet[i].Position - (this.ThePlanet[i].RasiNumber - 1) * 30.0, true);
				this.ThePlanet[i].DegreeString = Planets.DegreeToString(this.ThePlanet[i].Position, false);
				this.ThePlanet[i].RasiStar = GetSqlCeData.GetSqlData("NAKSHATRA", "NAK" + this.Language, "IdStr", "S" + (int)(this.ThePlanet[i].Position * 3.0 / 40.0));
				this.ThePlanet[i].RasiStarPada = ((int)(Planets.InternalFunction.fract(this.ThePlanet[i].Position * 3.0 / 40.0) * 4.0) + 1).ToString();
				i++;
			}
			// Derived slots are sums of earlier longitudes, some multiplied (slot 17 is five times
			// the ascendant plus slot 10). They can pass 360 several times over, so they are
			// normalized in the next loop before any sign is computed. Slot 15 builds on 14, 16 on
			// 15, and 20 on 17 to 19, so this order matters.
			this.ThePlanet[14].Position = this.ThePlanet[0].Position + this.ThePlanet[2].Position + this.ThePlanet[10].Position;
			this.ThePlanet[15].Position = this.ThePlanet[14].Position + this.ThePlanet[1].Position;
			this.ThePlanet[16].Position = this.ThePlanet[15].Position + this.ThePlanet[8].Position;
			this.ThePlanet[17].Position = this.ThePlanet[0].Position * 5.0 + this.ThePlanet[10].Position;
			this.ThePlanet[18].Position = this.ThePlanet[2].Position * 8.0 + this.ThePlanet[10].Position;
			this.ThePlanet[19].Position = this.ThePlanet[10].Position * 7.0 + this.ThePlanet[1].Position;
			this.ThePlanet[20].Position = this.ThePlanet[17].Position + this.ThePlanet[18].Position + this.ThePlanet[19].Position;
			this.ThePlanet[21].Position = this.ThePlanet[0].Position + this.ThePlanet[1].Position;
			this.ThePlanet[22].Position = this.ThePlanet[0].Position + this.ThePlanet[2].Position + this.ThePlanet[7].Position;
			// Same text fill as for slots 0 to 13, but short names are fixed at -- and long names
			// come from the HEDS table.
			i = 14;
			while (i <= 22)
			{
				this.ThePlanet[i].Position = Planets.NormalizeDegree(this.ThePlanet[i].Position);
				this.ThePlanet[i].ShortName = "--";
				this.ThePlanet[i].LongName = GetSqlCeData.GetSqlData("HEDS", "HED" + this.Language, "IdStr", "P-Hd" + i);
				this.ThePlanet[i].RasiNumber = (int)(this.ThePlanet[i].Position / 30.0) + 1;
				this.ThePlanet[i].RasiName = GetSqlCeData.GetSqlData("RASIS", "Rasi" + this.Language, "IdStr", "RASI" + this.ThePlanet[i].RasiNumber.ToString());
				this.ThePlanet[i].RasiDegree = Planets.DegreeToString(this.ThePlanet[i].Position - (this.ThePlanet[i].RasiNumber - 1) * 30.0, true);
				this.ThePlanet[i].DegreeString = Planets.DegreeToString(this.ThePlanet[i].Position, false);
				this.ThePlanet[i].RasiStar = GetSqlCeData.GetSqlData("NAKSHATRA", "NAK" + this.Language, "IdStr", "S" + (int)(this.ThePlanet[i].Position * 3.0 / 40.0));
				this.ThePlanet[i].RasiStarPada = ((int)(Planets.InternalFunction.fract(this.ThePlanet[i].Position * 3.0 / 40.0) * 4.0) + 1).ToString();
				i++;
			}
			// Order matters from here on: SVargas needs Bhava from Mid12Bhavas, and
			// BuildPapaValueString reads SVargas.
			this.SunRise = planets.SunRise(this.Time);
			this.SunSet = planets.SunSet(this.Time);
			this.MalDate = planets.EngDateToMalayalam(this.Time);
			this.Panchanga = planets.Panchanga(this.ThePlanet[1].Position, this.ThePlanet[2].Position);
			this.BalanceDasa = Horoscope.GetBalanceDasaPeriod(this.ThePlanet[2].Position);
			this.Bhava = planets.Mid12Bhavas(this.Time);
			this.SVargas = this.InitilizeSVarhas();
			// Rasi-based, so every papa count below uses SVargas column 0.
			this.PapaValuesRasi = this.BuildPapaValueString(true);
			this.AshVarga = planets.AshtaVargam(this.Time);
		}

		/// <summary>
		/// The first pass copies columns 0 to 8 for every slot except 11 to 13. The second pass
		/// fills columns 9 to 11 for slots 0 to 13 and reads column 0 of rows 0, 2 and 6, so it
		/// depends on the first pass having run.
		/// </summary>
		private int[,] InitilizeSVarhas()
		{
			int[,] vargas = new int[23, 12];
			int[] planetVargas;
			for (int i = 0; i < 23; i++)
			{
				if (i != 11 && i != 12 && i != 13)
				{
					planetVargas = Planets.SpthaVargaOfAPlanet(this.ThePlanet[i].Position);
					for (int j = 0; j <= 8; j++)
					{
						vargas[i, j] = planetVargas[j];
					}
				}
			}
			
			int k = 0;
			do
			{
				// Column 9 finds the house whose cusp range holds the slot and counts from the
				// ascendant's sign (vargas[0,0]) using a 0-based house index, wrapping once past
				// 12. Example: ascendant sign 10 and house index 4 give 14, which is stored as 2.
				// If no range matches, the column keeps 0.
				for (int i = 0; i < 12; i++)
				{
                    double Start = this.Bhava[i,0];
                    double End = this.Bhava[i, 2];
                    if (Planets.IsInnerPosition(this.ThePlanet[k].Position, Start, End))
                    {
                        vargas[k, 9] = i + vargas[0, 0];
						if (vargas[k, 9] <= 12)
						{
							break;
						}
						vargas[k, 9] -= 12;
                        break;
                    }
				}
				// Column 10 uses 30-degree ranges that start 15 degrees before slot 2's longitude;
				// i runs to 12, one range past a full circle. The result is offset from slot 2's
				// sign and wrapped once past 12.
				for (int i = 0; i <= 12; i++)
				{
                    double Start = this.ThePlanet[2].Position + i * 30.0 - 15.0;
                    double End = Start + 30.0;
                    if (Planets.IsInnerPosition(this.ThePlanet[k].Position, Start, End))
                    {
                        vargas[k, 10] = i + vargas[2, 0];
						if (vargas[k, 10] <= 12)
						{
							break;
						}
						vargas[k, 10] -= 12;
                        break;
                    }
				}
				// Column 11 is counted the same way as column 10, but around slot 6's longitude
				// and sign.
				for (int i = 0; i <= 12; i++)
				{
                    double Start = this.ThePlanet[6].Position + i * 30.0 - 15.0;
                    double End = Start + 30.0;
                    if (Planets.IsInnerPosition(this.ThePlanet[k].Position, Start, End))
                    {
                        vargas[k, 11] = i + vargas[6, 0];
						if (vargas[k, 11] <= 12)
						{
							break;
						}
						vargas[k, 11] -= 12;
                        break;
                    }
				}
				k++;
			}
            while (k < 14);
			return vargas;
		}

		/// <summary>
		/// Builds three rows with weights 1, 0.75 and 0.5 from columns 9, 10 and 11, or from column
		/// 0 for all rows when RasiBased. Each row lists the matched planets at houses 1, 2, 4, 7,
		/// 8 and 12, then the row subtotal. total gathers the subtotals through ref, and the fourth
		/// string reports the Kuja house and the grand total to two decimals.
		/// </summary>
		private PapaValues BuildPapaValueString(bool RasiBased)
		{
			PapaValues result = default(PapaValues);
			result.PapaStr = new string[4];
			float total = 0f;
			// Hd87 to Hd89 head the rows; the '·' separators let a reader split each row into
			// cells.
			result.PapaStr[0] = GetSqlCeData.GetSqlData("HEDS", "HED" + this.Language, "IdStr", "Hd87") + "·";
			result.PapaStr[0] += this.GetPapaValu(9, 1f, ref total, RasiBased);
			result.PapaStr[1] = GetSqlCeData.GetSqlData("HEDS", "HED" + this.Language, "IdStr", "Hd88") + "·";
			result.PapaStr[1] += this.GetPapaValu(10, 0.75f, ref total, RasiBased);
			result.PapaStr[2] = GetSqlCeData.GetSqlData("HEDS", "HED" + this.Language, "IdStr", "Hd89") + "·";
			result.PapaStr[2] += this.GetPapaValu(11, 0.5f, ref total, RasiBased);
			result.KujaPosition = this.GetKujaPapaValue(RasiBased);
			result.Total = total;
			// A KujaPosition of 0 means slot 3 sits in none of the counted houses; otherwise the
			// xxx placeholder in Hd90 gets the house number.
			if (result.KujaPosition == 0)
			{
				result.PapaStr[3] = GetSqlCeData.GetSqlData("HEDS", "HED" + this.Language, "IdStr", "Hd91");
			}
			else
			{
				result.PapaStr[3] = GetSqlCeData.GetSqlData("HEDS", "HED" + this.Language, "IdStr", "Hd90").Replace("xxx", result.KujaPosition.ToString());
			}
			result.PapaStr[3] = result.PapaStr[3] + ", " + GetSqlCeData.GetSqlData("HEDS", "HED" + this.Language, "IdStr", "PapaTot") + "·" + result.Total.ToString("0.00");
			return result;
		}

		/// <summary>
		/// Counts slot 3's sign from slot 0's sign in column 0 (or column 9) and keeps only houses
		/// 2, 4, 7, 8 and 12. Example: ascendant 11 with slot 3 in sign 5 gives 5 - 11 + 1 = -5,
		/// plus 12 = 7, so 7 is returned. Slot 3 in sign 4 gives 6, so 0 is returned.
		/// </summary>
		private int GetKujaPapaValue(bool RasiBased)
		{
			int vargaNo;
			if (RasiBased)
			{
				vargaNo = 0;
			}
			else
			{
				vargaNo = 9;
			}
			int position = this.SVargas[3, vargaNo] - this.SVargas[0, vargaNo] + 1;
			if (position < 1)
			{
				position += 12;
			}
			int result;
			switch (position)
			{
			case 2:
			case 4:
			case 7:
			case 8:
			case 12:
				result = position;
				break;
			default:
				result = 0;
				break;
			}
			return result;
		}

		/// <summary>
		/// Calls GetPapaValueAt for houses 1, 2, 4, 7, 8 and 12 with one shared subtotal, so the
		/// text has six cells followed by the subtotal. The caller's TotalValue grows by that
		/// subtotal.
		/// </summary>
		private string GetPapaValu(int VargaNo, float PapaValuOfPlanet, ref float TotalValue, bool RasiBased)
		{
			float subTotal = 0f;
			string text = this.GetPapaValueAt(1, VargaNo, PapaValuOfPlanet, ref subTotal, RasiBased) + "·";
			text += this.GetPapaValueAt(2, VargaNo, PapaValuOfPlanet, ref subTotal, RasiBased) + "·";
			text += this.GetPapaValueAt(4, VargaNo, PapaValuOfPlanet, ref subTotal, RasiBased) + "·";
			text += this.GetPapaValueAt(7, VargaNo, PapaValuOfPlanet, ref subTotal, RasiBased) + "·";
			text += this.GetPapaValueAt(8, VargaNo, PapaValuOfPlanet, ref subTotal, RasiBased) + "·";
			text += this.GetPapaValueAt(12, VargaNo, PapaValuOfPlanet, ref subTotal, RasiBased) + "·";
			text += subTotal.ToString("0.00");
			TotalValue += subTotal;
			return text;
		}

		/// <summary>
		/// The weight selects the base slot: 1 counts from slot 0, 0.75 from slot 2 and 0.5 from
		/// slot 6, and any other weight falls back to slot 0. The exact float comparisons match
		/// because callers pass these same literals.
		/// </summary>
		private string GetPapaValueAt(int PapaPosition, int VargaNo, float PapaValuOfPlanet, ref float TotalValue, bool RasiBased)
		{
			int basePlanet = 0;
			if (PapaValuOfPlanet == 1f)
			{
				basePlanet = 0;
			}
			else if (PapaValuOfPlanet == 0.75f)
			{
				basePlanet = 2;
			}
			else if (PapaValuOfPlanet == 0.5f)
			{
				basePlanet = 6;
			}
			if (RasiBased)
			{
				VargaNo = 0;
			}
			// Each block counts a slot's sign from the base sign, where 1 means the same sign.
			// Example: base sign 3 with the slot in sign 2 gives 0, which wraps to 12. Slots 1, 3,
			// 7, 8 and 9 are checked, and each match adds the weight and that slot's short name.
			int position = this.SVargas[1, VargaNo] - this.SVargas[basePlanet, VargaNo] + 1;
			string text = "";
			if (position < 1)
			{
				position += 12;
			}
			if (position == PapaPosition)
			{
				TotalValue += PapaValuOfPlanet;
				text += this.ThePlanet[1].ShortName;
			}
			position = this.SVargas[3, VargaNo] - this.SVargas[basePlanet, VargaNo] + 1;
			if (position < 1)
			{
				position += 12;
			}
			if (position == PapaPosition)
			{
				TotalValue += PapaValuOfPlanet;
				text += this.ThePlanet[3].ShortName;
			}
			position = this.SVargas[7, VargaNo] - this.SVargas[basePlanet, VargaNo] + 1;
			if (position < 1)
			{
				position += 12;
			}
			if (position == PapaPosition)
			{
				TotalValue += PapaValuOfPlanet;
				text += this.ThePlanet[7].ShortName;
			}
			position = this.SVargas[8, VargaNo] - this.SVargas[basePlanet, VargaNo] + 1;
			if (position < 1)
			{
				position += 12;
			}
			if (position == PapaPosition)
			{
				TotalValue += PapaValuOfPlanet;
				text += this.ThePlanet[8].ShortName;
			}
			position = this.SVargas[9, VargaNo] - this.SVargas[basePlanet, VargaNo] + 1;
			if (position < 1)
			{
				position += 12;
			}
			if (position == PapaPosition)
			{
				TotalValue += PapaValuOfPlanet;
				text += this.ThePlanet[9].ShortName;
			}
			// A dash keeps an empty cell visible in the '·'-joined row.
			if (text.Length == 0)
			{
				return "-";
			}
			return text;
		}

        /// <summary>
        /// Loads the bitmap from SourceFile, or from the Rsml file when the requested width is
        /// under 200. It splits AstakStr on '·' and draws parts 1 to 12; part 0 is never drawn, so
        /// the string needs at least 13 parts. The returned bitmap belongs to the caller, while the
        /// graphics, brush and format are disposed here.
        /// </summary>
        public Bitmap DrawAshtakChart(string SourceFile, Size imgSize, string AstakStr, RasiCharStyle ChartStyle, Font drawFont)
        {
            if (imgSize.Width < 200)
            {
                SourceFile = SourceFile.Replace("Rasi", "Rsml");
            }
            Bitmap bitmap = new Bitmap(SourceFile);
            Graphics graphics = Graphics.FromImage(bitmap);
            StringFormat stringFormat = new StringFormat(StringFormatFlags.NoClip);
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            SolidBrush brush = new SolidBrush(Color.Black);
            string[] strArray = AstakStr.Split('·');
            if (ChartStyle == RasiCharStyle.SouthIndian)
            {
                // South Indian layout is a 4x4 grid walked clockwise around its border. Cell 12
                // sits at the top-left corner, 1 to 3 run along the top, 4 to 6 go down the right
                // side, and 7 and 8 come back along the bottom. Cell 9 sits at the bottom-left,
                // and 10 and 11 climb the left side. cellSize comes from the width alone and is
                // used for both steps.
                RectangleF rect = new RectangleF(0f, 0f, bitmap.Width / 4, bitmap.Height / 4);
                float cellSize = bitmap.Width / 4;
                graphics.DrawString(strArray[12], drawFont, brush, rect, stringFormat); rect.X += cellSize;
                graphics.DrawString(strArray[1], drawFont, brush, rect, stringFormat); rect.X += cellSize;
                graphics.DrawString(strArray[2], drawFont, brush, rect, stringFormat); rect.X += cellSize;
                graphics.DrawString(strArray[3], drawFont, brush, rect, stringFormat); rect.Y += cellSize;
                graphics.DrawString(strArray[4], drawFont, brush, rect, stringFormat); rect.Y += cellSize;
                graphics.DrawString(strArray[5], drawFont, brush, rect, stringFormat); rect.Y += cellSize;
                graphics.DrawString(strArray[6], drawFont, brush, rect, stringFormat); rect.X -= cellSize;
                graphics.DrawString(strArray[7], drawFont, brush, rect, stringFormat); rect.X -= cellSize;
                graphics.DrawString(strArray[8], drawFont, brush, rect, stringFormat); rect.X = 0f;
                graphics.DrawString(strArray[9], drawFont, brush, rect, stringFormat); rect.Y -= cellSize;
                graphics.DrawString(strArray[10], drawFont, brush, rect, stringFormat); rect.Y -= cellSize;
                graphics.DrawString(strArray[11], drawFont, brush, rect, stringFormat);
            }
            else
            {
                // North Indian layout centers each string on a point given in eighths of the image
                // size.
                graphics.DrawString(strArray[1], drawFont, brush, bitmap.Width / 2, bitmap.Height / 4, stringFormat);
                graphics.DrawString(strArray[2], drawFont, brush, bitmap.Width / 4, bitmap.Height / 8, stringFormat);
                graphics.DrawString(strArray[3], drawFont, brush, bitmap.Width / 8, bitmap.Height / 4, stringFormat);
                graphics.DrawString(strArray[4], drawFont, brush, bitmap.Width / 4, bitmap.Height / 2, stringFormat);
                graphics.DrawString(strArray[5], drawFont, brush, bitmap.Width / 8, bitmap.Height * 3 / 4, stringFormat);
                graphics.DrawString(strArray[6], drawFont, brush, bitmap.Width / 4, bitmap.Height * 7 / 8, stringFormat);
                graphics.DrawString(strArray[7], drawFont, brush, bitmap.Width / 2, bitmap.Height * 3 / 4, stringFormat);
                graphics.DrawString(strArray[8], drawFont, brush, bitmap.Width * 3 / 4, bitmap.Height * 7 / 8, stringFormat);
                graphics.DrawString(strArray[9], drawFont, brush, bitmap.Width * 7 / 8, bitmap.Height * 3 / 4, stringFormat);
                graphics.DrawString(strArray[10], drawFont, brush, bitmap.Width * 3 / 4, bitmap.Height / 2, stringFormat);
                graphics.DrawString(strArray[11], drawFont, brush, bitmap.Width * 7 / 8, bitmap.Height / 4, stringFormat);
                graphics.DrawString(strArray[12], drawFont, brush, bitmap.Width * 3 / 4, bitmap.Height / 8, stringFormat);
            }
            brush.Dispose();
            stringFormat.Dispose();
            graphics.Dispose();
            return bitmap;
        }

		/// <summary>
		/// Uses the Rbig file when the width is over 200. BuildPlanetRasiStr returns element 0 as
		/// the heading, passed back through RasiHD, and elements 1 to 12 as per-sign cell text.
		/// These cells are placed in the same positions as in DrawAshtakChart.
		/// </summary>
		public Bitmap DrawRasiChart(string SourceFile, Size imgSize, int ChartNo, RasiCharStyle ChartStyle, Font drawFont, out string RasiHD)
		{
			
			if (imgSize.Width > 200)
			{
				SourceFile = SourceFile.Replace("Rasi", "Rbig");
			}
			int rasiValue;
			Bitmap bitmap = new Bitmap(SourceFile);
			Graphics graphics = Graphics.FromImage(bitmap);
			StringFormat stringFormat = new StringFormat(StringFormatFlags.NoClip);
			SolidBrush drawBrush = new SolidBrush(Color.Black);
			if (ChartStyle == RasiCharStyle.SouthIndian)
			{
				// Far alignment puts each name at the bottom-right of its sub-box inside
				// DrawRasiPlanets.
				stringFormat.LineAlignment = StringAlignment.Far;
				stringFormat.Alignment = StringAlignment.Far;
				string[] rasiStrings = this.BuildPlanetRasiStr(ChartNo, out rasiValue, RasiCharStyle.SouthIndian);
				RasiHD = rasiStrings[0];
				RectangleF drawBox = new RectangleF(0f, 0f, bitmap.Width / 4, bitmap.Height / 4);
				float cellSize = bitmap.Width / 4;
				this.DrawRasiPlanets(graphics, rasiStrings[12], drawFont, drawBrush, drawBox, stringFormat); drawBox.X += cellSize;
				this.DrawRasiPlanets(graphics, rasiStrings[1], drawFont, drawBrush, drawBox, stringFormat); drawBox.X += cellSize;
				this.DrawRasiPlanets(graphics, rasiStrings[2], drawFont, drawBrush, drawBox, stringFormat); drawBox.X += cellSize;
				this.DrawRasiPlanets(graphics, rasiStrings[3], drawFont, drawBrush, drawBox, stringFormat); drawBox.Y += cellSize;
				this.DrawRasiPlanets(graphics, rasiStrings[4], drawFont, drawBrush, drawBox, stringFormat); drawBox.Y += cellSize;
				this.DrawRasiPlanets(graphics, rasiStrings[5], drawFont, drawBrush, drawBox, stringFormat); drawBox.Y += cellSize;
				this.DrawRasiPlanets(graphics, rasiStrings[6], drawFont, drawBrush, drawBox, stringFormat); drawBox.X -= cellSize;
				this.DrawRasiPlanets(graphics, rasiStrings[7], drawFont, drawBrush, drawBox, stringFormat); drawBox.X -= cellSize;
				this.DrawRasiPlanets(graphics, rasiStrings[8], drawFont, drawBrush, drawBox, stringFormat); drawBox.X = 0f;
				this.DrawRasiPlanets(graphics, rasiStrings[9], drawFont, drawBrush, drawBox, stringFormat); drawBox.Y -= cellSize;
				this.DrawRasiPlanets(graphics, rasiStrings[10], drawFont, drawBrush, drawBox, stringFormat); drawBox.Y -= cellSize;
				this.DrawRasiPlanets(graphics, rasiStrings[11], drawFont, drawBrush, drawBox, stringFormat);
			}
			else
			{
				string[] rasiStrings = this.BuildPlanetRasiStr(ChartNo, out rasiValue, RasiCharStyle.NorthIndian);
				stringFormat.LineAlignment = StringAlignment.Center;
				stringFormat.Alignment = StringAlignment.Center;
				RasiHD = rasiStrings[0];
				// Quarter-size rectangles hold signs 1, 7, 4 and 10 first; later cells use strips
				// a third of the width wide and an eighth of the height tall.
				Rectangle layoutRectangle = new Rectangle(bitmap.Width * 3 / 8, bitmap.Height / 8, bitmap.Width / 4, bitmap.Height / 4);
				layoutRectangle.Y = bitmap.Height / 8;
				graphics.DrawString(rasiStrings[1], drawFont, drawBrush, layoutRectangle, stringFormat);
				layoutRectangle.Y = bitmap.Height * 5 / 8;
				graphics.DrawString(rasiStrings[7], drawFont, drawBrush, layoutRectangle, stringFormat);
				layoutRectangle.Y = bitmap.Height * 3 / 8;
				layoutRectangle.X = bitmap.Width / 8;
				graphics.DrawString(rasiStrings[4], drawFont, drawBrush, layoutRectangle, stringFormat);
				layoutRectangle.X = bitmap.Width * 5 / 8;
				graphics.DrawString(rasiStrings[10], drawFont, drawBrush, layoutRectangle, stringFormat);
				layoutRectangle.Y = 0;
				layoutRectangle.X = bitmap.Width / 16;
				layoutRectangle.Size = new Size(bitmap.Width / 3, bitmap.Height / 8);
				graphics.DrawString(rasiStrings[2], drawFont, drawBrush, layoutRectangle, stringFormat);
				layoutRectangle.X = bitmap.Width * 9 / 16;
				graphics.DrawString(rasiStrings[12], drawFont, drawBrush, layoutRectangle, stringFormat);
				layoutRectangle.Y = bitmap.Height * 14 / 16;
				graphics.DrawString(rasiStrings[8], drawFont, drawBrush, layoutRectangle, stringFormat);
				layoutRectangle.X = bitmap.Width / 16;
				graphics.DrawString(rasiStrings[6], drawFont, drawBrush, layoutRectangle, stringFormat);
				layoutRectangle.X = bitmap.Width * 3 / 4;
				layoutRectangle.Y = bitmap.Height * 3 / 4;
				graphics.DrawString(rasiStrings[9], drawFont, drawBrush, layoutRectangle, stringFormat);
				layoutRectangle.Y = bitmap.Height / 4;
				graphics.DrawString(rasiStrings[11], drawFont, drawBrush, layoutRectangle, stringFormat);
				layoutRectangle.X = 0;
				layoutRectangle.Y = bitmap.Height / 4;
				graphics.DrawString(rasiStrings[3], drawFont, drawBrush, layoutRectangle, stringFormat);
				layoutRectangle.Y = bitmap.Height * 3 / 4;
				graphics.DrawString(rasiStrings[5], drawFont, drawBrush, layoutRectangle, stringFormat);
			}
			drawBrush.Dispose();
			stringFormat.Dispose();
			graphics.Dispose();
			return bitmap;
		}

		/// <summary>
		/// Splits a cell's text on '.' and draws the names in a two-column grid of sub-boxes, each
		/// half the cell wide and a third of it tall, wrapping after the 2nd, 4th and 6th names.
		/// drawBox is a RectangleF value, so changes here do not move the caller's box.
		/// </summary>
		private void DrawRasiPlanets(Graphics g, string Planets, Font drawFont, SolidBrush drawBrush, RectangleF drawBox, StringFormat format1)
		{
			string[] names = Planets.Split('.');
			int width = (int)drawBox.Width / 2;
			int height = (int)drawBox.Height / 3;
			drawBox.Width = width;
			drawBox.Height = height;
			for (int i = 0; i < names.Length; i++)
			{
				g.DrawString(names[i], drawFont, drawBrush, drawBox, format1);
				drawBox.X += width;
				if (i == 1 || i == 3 || i == 5)
				{
					drawBox.X -= width * 2;
					drawBox.Y += height;
				}
			}
		}

		/// <summary>
		/// Each field is a GetSqlCeData lookup in Lang. Karanam takes its column from PAN.Karanam
		/// and its row from PAN.Thithi.
		/// </summary>
		public static PanchagaString PanchangaStr(Panchaga PAN, string Lang)
		{
			return new PanchagaString
			{
				SrarHD = GetSqlCeData.GetSqlData("HEDS", "HED" + Lang, "IdStr", "Hd13"),
				Star = GetSqlCeData.GetSqlData("NAKSHATRA", "NAK" + Lang, "IdStr", "S" + PAN.Star),
				StarMis1HD = GetSqlCeData.GetSqlData("HEDS", "HED" + Lang, "IdStr", "Hd15"),
				StarMis1 = GetSqlCeData.GetSqlData("NAKSHATRA", "Mis1" + Lang, "IdStr", "S" + PAN.Star),
				StarMis2HD = GetSqlCeData.GetSqlData("HEDS", "HED" + Lang, "IdStr", "Hd16"),
				StarMis2 = GetSqlCeData.GetSqlData("NAKSHATRA", "Mis2" + Lang, "IdStr", "S" + PAN.Star),
				StarPada = PAN.StarPada.ToString() + (GetSqlCeData.GetSqlData("HEDS", "HED" + Lang, "IdStr", "HD14")),
				ThithiHD = GetSqlCeData.GetSqlData("HEDS", "HED" + Lang, "IdStr", "Hd11"),
				Thithi = GetSqlCeData.GetSqlData("TITHI", "TIT" + Lang, "IdStr", "T" + PAN.Thithi),
				KaranamHD = GetSqlCeData.GetSqlData("HEDS", "HED" + Lang, "IdStr", "Hd12"),
				Karanam = GetSqlCeData.GetSqlData("TITHI", "KAR" + PAN.Karanam + Lang, "IdStr", "T" + PAN.Thithi),
				NithayYogaHD = GetSqlCeData.GetSqlData("HEDS", "HED" + Lang, "IdStr", "Hd19"),
				NithayYoga = GetSqlCeData.GetSqlData("YOGA", "YOG" + Lang, "IdStr", "NitYog" + PAN.NithayYoga)
			};
		}

		/// <summary>
		/// Appends the YYMMDD template after the dasa name and fills its YYY, MMM and DDD
		/// placeholders with the balance's years, months and days.
		/// </summary>
		public static string BalanceDasaStr(BalanceDasa BD, string Lang)
		{
			string result = GetSqlCeData.GetSqlData("DHASA", "DHASA" + Lang, "IdStr", "DP" + BD.DasaNo) + " ";
			result += GetSqlCeData.GetSqlData("HEDS", "HED" + Lang, "IdStr", "YYMMDD");
			result = result.Replace("YYY", BD.Years.ToString());
			result = result.Replace("MMM", BD.Months.ToString());
			return result.Replace("DDD", BD.Days.ToString());
		}

		/// <summary>
		/// Time joins the S1 or S2 label (chosen by AfterSunSet), the nazika, label T1, the
		/// vinazika and label T2, with spaces between. Date is looked up through the MId column
		/// rather than IdStr.
		/// </summary>
		public static MalDateTimeString MalDateTimeStr(MalDateTime MDT, string Langu)
		{
			MalDateTimeString result = default(MalDateTimeString);
			result.Ayanam = GetSqlCeData.GetSqlData("HEDS", "HED" + Langu, "IdStr", MDT.Ayanam ? "Ayn2" : "Ayn1");
			result.Rethu = GetSqlCeData.GetSqlData("HEDS", "HED" + Langu, "IdStr", "R" + MDT.Rethu);
			result.Date = MDT.Year + " " + GetSqlCeData.GetSqlData("RASIS", "Rasi" + Langu, "MId", "M" + MDT.Month) + "  " + MDT.Date;
			result.Week = GetSqlCeData.GetSqlData("DAYS", "DAY" + Langu, "IdStr", "D" + MDT.Week);
			result.Time = GetSqlCeData.GetSqlData("HEDS", "HED" + Langu, "IdStr", MDT.AfterSunSet ? "S2" : "S1");
			result.Time = result.Time + " " + MDT.Nazika.ToString();
			result.Time = result.Time + " " + GetSqlCeData.GetSqlData("HEDS", "HED" + Langu, "IdStr", "T1");
			result.Time = result.Time + " " + MDT.Vinazika.ToString();
			result.Time = result.Time + " " + GetSqlCeData.GetSqlData("HEDS", "HED" + Langu, "IdStr", "T2");
			result.Kalidhinam = GetSqlCeData.GetSqlData("HEDS", "HED" + Langu, "IdStr", "KD") + MDT.Kalidhinam.ToString();
			return result;
		}

		/// <summary>
		/// Picks the first main period ending after now, scanning only the first eight of nine; 99
		/// marks no match and falls back to period 0. It then picks the first sub-period ending
		/// after now, or the first one, and joins names, dd-MM-yyyy dates and the age text.
		/// </summary>
		public static string NowDasaAntharDasa(BalanceDasa bDasa, DateTime StartTime, string Langu)
		{
			DasaPeriod[] dasaList = Horoscope.BuildDasaList(bDasa, StartTime, Langu);
			int current = 99;
			for (int i = 0; i < dasaList.Length - 1; i++)
			{
				if (dasaList[i].EndDT > DateTime.Now)
				{
					current = i;
					break;
				}
			}
			if (current == 99)
			{
				current = 0;
			}
			List<DasaPeriod> antardasaList = Horoscope.BuildAntardasaList(dasaList[current], StartTime, Langu);
			DasaPeriod dasaPeriod = antardasaList[0];
			foreach (DasaPeriod item in antardasaList)
			{
				if (item.EndDT > DateTime.Now)
				{
					dasaPeriod = item;
					break;
				}
			}
			return dasaList[current].DasaName + " -> " + dasaPeriod.DasaName + ": " + dasaPeriod.StartDT.ToString("dd-MM-yyyy") + " ... " + dasaPeriod.EndDT.ToString("dd-MM-yyyy") + ".  " + dasaPeriod.AgeString;
		}

		/// <summary>
		/// Sub-periods of one main period start with that period's own lord and cycle through all
		/// nine. Each lasts main years times sub years times 3.04375 days, which is 365.25/120.
		/// Example: 20 and 20 give 1217.5 days.
		/// </summary>
		public static List<DasaPeriod> BuildAntardasaList(DasaPeriod dasaPeriod, DateTime BirthTime, string Language)
		{
			int[] dasaYears = new int[]
			{
				7,
				20,
				6,
				10,
				7,
				18,
				16,
				19,
				17
			};
			List<string> dasaNames = GetSqlCeData.GetSqlDataGroup("DHASA", "DHASA" + Language, "IdStr", "DP", 0, 8);
			string ageFormat = GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "YYMMDD");
			List<DasaPeriod> result = new List<DasaPeriod>();
			// A period that starts after birth is split in full, beginning at its StartDT.
			if (dasaPeriod.StartDT > BirthTime)
			{
				DasaPeriod antardasa = dasaPeriod;
				int antarDasaNo = dasaPeriod.DasaNo;
				for (int i = 0; i <= 8; i++)
				{
					double days = dasaYears[dasaPeriod.DasaNo] * dasaYears[antarDasaNo] * 3.04375;
					antardasa.EndDT = antardasa.StartDT.AddDays(days);
					// AgeString measures each sub-period's end from BirthTime.
					antardasa.AgeString = new Age(antardasa.EndDT - BirthTime, ageFormat).AgeStringLong;
					antardasa.DasaName = dasaNames[antarDasaNo];
					antardasa.DasaNo = antarDasaNo;
					antardasa.DasaPrdIndxStr = dasaPeriod.DasaNo.ToString() + "_" + antarDasaNo.ToString();
					result.Add(antardasa);
					antardasa.StartDT = antardasa.EndDT;
					antarDasaNo++;
					if (antarDasaNo > 8)
					{
						antarDasaNo = 0;
					}
				}
			}
			else
			{
				// Otherwise this is the period running at birth. Its full start is rebuilt by
				// stepping the full years back from EndDT. Only sub-periods ending after birth are
				// kept, and the first kept one is clamped to start at BirthTime.
				dasaPeriod.StartDT = dasaPeriod.EndDT.AddYears(dasaYears[dasaPeriod.DasaNo] * -1);
				DasaPeriod antardasa = dasaPeriod;
				int antarDasaNo = dasaPeriod.DasaNo;
				for (int i = 0; i <= 8; i++)
				{
					double days = dasaYears[dasaPeriod.DasaNo] * dasaYears[antarDasaNo] * 3.04375;
					antardasa.EndDT = antardasa.StartDT.AddDays(days);
					antardasa.AgeString = new Age(antardasa.EndDT - BirthTime, ageFormat).AgeStringLong;
					antardasa.DasaName = dasaNames[antarDasaNo];
					antardasa.DasaNo = antarDasaNo;
					antardasa.DasaPrdIndxStr = dasaPeriod.DasaNo.ToString() + "_" + antarDasaNo.ToString();
					if (antardasa.EndDT > BirthTime)
					{
						if (antardasa.StartDT < BirthTime)
						{
							antardasa.StartDT = BirthTime;
						}
						result.Add(antardasa);
					}
					antardasa.StartDT = antardasa.EndDT;
					antarDasaNo++;
					if (antarDasaNo > 8)
					{
						antarDasaNo = 0;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Entry 0 runs from StartTime for the balance's years, months and days. Entries 1 to 8
		/// follow back to back at full length, with the lord number wrapping from 8 to 0. Age
		/// strings are measured from StartTime.
		/// </summary>
		public static DasaPeriod[] BuildDasaList(BalanceDasa bDasa, DateTime StartTime, string Langu)
		{
			int[] dasaYears = new int[]
			{
				7,
				20,
				6,
				10,
				7,
				18,
				16,
				19,
				17
			};
			List<string> dasaNames = GetSqlCeData.GetSqlDataGroup("DHASA", "DHASA" + Langu, "IdStr", "DP", 0, 8);
			string ageFormat = GetSqlCeData.GetSqlData("HEDS", "HED" + Langu, "IdStr", "YYMMDD");
			DasaPeriod[] dasaList = new DasaPeriod[9];
			dasaList[0].StartDT = StartTime;
			dasaList[0].DasaNo = bDasa.DasaNo;
			dasaList[0].DasaPrdIndxStr = bDasa.DasaNo.ToString() + "__0";
			dasaList[0].DasaName = dasaNames[bDasa.DasaNo];
			// Years, months and days are added in calendar steps, so the end date follows real
			// month lengths.
			dasaList[0].EndDT = dasaList[0].StartDT.AddYears(bDasa.Years);
			dasaList[0].EndDT = dasaList[0].EndDT.AddMonths(bDasa.Months);
			dasaList[0].EndDT = dasaList[0].EndDT.AddDays(bDasa.Days);
			dasaList[0].AgeString = new Age(dasaList[0].EndDT - StartTime, ageFormat).AgeStringLong;
			int dasaNo = dasaList[0].DasaNo;
			int index = 1;
			do
			{
				dasaNo++;
				if (dasaNo > 8)
				{
					dasaNo = 0;
				}
				dasaList[index].StartDT = dasaList[index - 1].EndDT;
				dasaList[index].DasaNo = dasaNo;
				dasaList[index].DasaPrdIndxStr = dasaNo.ToString() + "__0";
				dasaList[index].DasaName = dasaNames[dasaNo];
				dasaList[index].EndDT = dasaList[index].StartDT.AddYears(dasaYears[dasaNo]);
				dasaList[index].AgeString = new Age(dasaList[index].EndDT - StartTime, ageFormat).AgeStringLong;
				index++;
			}
			while (index <= 8);
			return dasaList;
		}

		/// <summary>
		/// The fraction of Moon/120 places the Moon within a 120-degree group of nine equal stars.
		/// Multiplying by 9 gives the lord index as the integer part and the share of that star
		/// already passed as the fraction. The remaining years are (1 - passed) times the lord's
		/// years. Example: 10 degrees gives 0.75, so lord 0 (7 years) with 1.75 years left:
		/// TotalDays 639, Years 1, Months 8 (0.75*365/30.5 = 8.975) and Days 29.
		/// </summary>
		public static BalanceDasa GetBalanceDasaPeriod(double Moon)
		{
			BalanceDasa result = default(BalanceDasa);
			int[] dasaYears = new int[]
			{
				7,
				20,
				6,
				10,
				7,
				18,
				16,
				19,
				17
			};
			double period = 9.0 * Planets.InternalFunction.fract(Moon / 120.0);
			double passedFraction = Planets.InternalFunction.fract(period);
			result.DasaNo = (int)period;
			result.DasaName = new string[]
			{
				"Ketu",
				"Venus",
				"Sun",
				"Moon",
				"Mars",
				"Rahu",
				"Jupiter",
				"Saturn",
				"Mercury"
			}[result.DasaNo];
			period = (1.0 - passedFraction) * dasaYears[result.DasaNo];
			result.TotalDays = (int)(period * 365.25);
			result.Years = (int)period;
			period = Planets.InternalFunction.fract(period) * 365.0 / 30.5;
			result.Months = (int)period;
			result.Days = (int)(Planets.InternalFunction.fract(period) * 30.5);
			return result;
		}

		/// <summary>
		/// Adds the house number to the ascendant sign, counting the ascendant as house 1, and
		/// wraps once past 12. The result is cast to RasiID and mapped to its lord. Example: sign
		/// 11 and house 4 give 14, which becomes 2. Values that match no case fall back to Mars.
		/// </summary>
		public static PlanetsID BhavaAdhipan(int LagnaRasi, int Bhava)
		{
			int rasiNumber = LagnaRasi + Bhava - 1;
			if (rasiNumber > 12)
			{
				rasiNumber -= 12;
			}
			RasiID rasi = (RasiID)rasiNumber;
			PlanetsID result;
			switch (rasi)
			{
			case RasiID.Medam:
				result = PlanetsID.Mars;
				break;
			case RasiID.Idavam:
				result = PlanetsID.Venus;
				break;
			case RasiID.Midhunam:
				result = PlanetsID.Mercury;
				break;
			case RasiID.Karkkidakam:
				result = PlanetsID.Moon;
				break;
			case RasiID.Chingam:
				result = PlanetsID.Sun;
				break;
			case RasiID.Kanni:
				result = PlanetsID.Mercury;
				break;
			case RasiID.Thulam:
				result = PlanetsID.Venus;
				break;
			case RasiID.Vrschikam:
				result = PlanetsID.Mars;
				break;
			case RasiID.Dhanu:
				result = PlanetsID.Jupiter;
				break;
			case RasiID.Makaram:
			case RasiID.Kumbham:
				result = PlanetsID.Saturn;
				break;
			case RasiID.Meenam:
				result = PlanetsID.Jupiter;
				break;
			default:
				result = PlanetsID.Mars;
				break;
			}
			return result;
		}
	}
}
