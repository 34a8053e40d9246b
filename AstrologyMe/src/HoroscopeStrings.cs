using System;
using System.Collections.Generic;

namespace AstrologyMe
{
	public partial class Horoscope
	{
		/// <summary>
		/// Strings of one chart, a column of SVargas. Element 0 is the chart's heading and elements
		/// 1 to 12 the short names of the bodies in each place, joined by '.'. In the South style
		/// place k is sign k; in the North style it is house k counted from the lagna's sign in
		/// that chart, which is returned through LagnaRasi.
		/// </summary>
		public string[] BuildPlanetRasiStr(int ChartNo, out int LagnaRasi, RasiCharStyle ChartStyle)
		{
			string[] result = new string[13];
			if (ChartNo <= 8)
			{
				// HD51 names the planet column and then SVargas columns 0 to 8.
				result[0] = GetSqlCeData.GetSqlData("HEDS", "HED" + this.Language, "IdStr", "HD51").Split('·')[ChartNo + 1];
			}
			else
			{
				// The house chart takes the bhava heading; the charts counted from the Moon and
				// from Venus take the papam rows counted from them.
				result[0] = GetSqlCeData.GetSqlData("HEDS", "HED" + this.Language, "IdStr", new string[] { "Hd39", "Hd88", "Hd89" }[ChartNo - 9]);
			}
			LagnaRasi = this.SVargas[0, ChartNo];
			for (int place = 1; place <= 12; place++)
			{
				result[place] = "";
			}
			// Lagna, the nine planets and Gulika.
			for (int i = 0; i <= 10; i++)
			{
				int place = this.SVargas[i, ChartNo];
				if (ChartStyle == RasiCharStyle.NorthIndian)
				{
					place = (place - LagnaRasi + 12) % 12 + 1;
				}
				result[place] += (result[place].Length == 0 ? "" : ".") + this.ThePlanet[i].ShortName;
			}
			return result;
		}

		/// <summary>
		/// For each bhava, "sign name·bodies in it", the bodies joined by '.'. VargaNo is the
		/// SVargas column holding the bhava of each body (9).
		/// </summary>
		public string[] BuildPlanetsBhavaRasiString(int VargaNo)
		{
			string[] result = new string[12];
			for (int i = 0; i < 12; i++)
			{
				int rasi = (this.SVargas[0, 0] + i - 1) % 12 + 1;
				List<string> names = new List<string>();
				for (int k = 0; k <= 10; k++)
				{
					if (this.SVargas[k, VargaNo] == rasi)
					{
						names.Add(this.ThePlanet[k].ShortName);
					}
				}
				result[i] = GetSqlCeData.GetSqlData("RASIS", "Rasi" + this.Language, "IdStr", "RASI" + rasi) + "·" + string.Join(".", names.ToArray());
			}
			return result;
		}

		/// <summary>
		/// Element 0 is the header (name, signs 1 to 12, total) and elements 1 to 8 the rows of
		/// AshVarga (name, points in signs 1 to 12, total), fields joined by '·'.
		/// </summary>
		public string[] BuildAshtavargaString(int[,] AshtaVarga)
		{
			string total = GetSqlCeData.GetSqlData("HEDS", "HED" + this.Language, "IdStr", "Hd86");
			List<string> header = new List<string>();
			header.Add(GetSqlCeData.GetSqlData("HEDS", "HED" + this.Language, "IdStr", "Hd28"));
			header.AddRange(GetSqlCeData.GetSqlDataGroup("RASIS", "Rasi" + this.Language, "IdStr", "RASI", 1, 12));
			header.Add(total);
			string[] result = new string[9];
			result[0] = string.Join("·", header.ToArray());
			for (int row = 0; row < 8; row++)
			{
				int sum = 0;
				string text = row < 7 ? this.ThePlanet[row + 1].LongName : total;
				for (int sign = 0; sign < 12; sign++)
				{
					text += "·" + AshtaVarga[row, sign];
					sum += AshtaVarga[row, sign];
				}
				result[row + 1] = text + "·" + sum;
			}
			return result;
		}
	}
}
