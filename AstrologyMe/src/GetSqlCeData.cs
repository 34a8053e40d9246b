using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;

namespace AstrologyMe
{
    /// <summary>
    /// Reads names, headings and predictions from the databases in the Data folder beside this
    /// assembly. A key without a row gives an empty string.
    /// </summary>
    public static class GetSqlCeData
    {
        private static string DataFile(string FileName)
        {
            return Path.Combine(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Data"), FileName);
        }

        private static string Read(string FileName, string Table, string Column, string KeyColumn, string Key)
        {
            SqlCeConnection connection = new SqlCeConnection("Data Source = '" + DataFile(FileName) + "'");
            SqlCeCommand command = new SqlCeCommand("SELECT [" + Column + "] FROM [" + Table + "] WHERE [" + KeyColumn + "] = @KEY", connection);
            command.Parameters.Add("@KEY", SqlDbType.NVarChar, 255).Value = Key;
            connection.Open();
            try
            {
                SqlCeDataReader reader = command.ExecuteReader();
                string result = reader.Read() ? reader.GetValue(0).ToString() : "";
                reader.Close();
                return result;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Column of the row whose KeyColumn equals Key, from the texts database.
        /// </summary>
        public static string GetSqlData(string Table, string Column, string KeyColumn, string Key)
        {
            return Read("Texts.sdf", Table, Column, KeyColumn, Key);
        }

        /// <summary>
        /// The values for the keys Prefix + From up to Prefix + To, in that order.
        /// </summary>
        public static List<string> GetSqlDataGroup(string Table, string Column, string KeyColumn, string Prefix, int From, int To)
        {
            List<string> result = new List<string>();
            for (int i = From; i <= To; i++)
            {
                result.Add(GetSqlData(Table, Column, KeyColumn, Prefix + i));
            }
            return result;
        }

        /// <summary>
        /// Column of the row whose KeyColumn equals Key, from the predictions database.
        /// </summary>
        public static string GetSqlDataPrd(string Table, string Column, string KeyColumn, string Key)
        {
            return Read("Predictions.sdf", Table, Column, KeyColumn, Key);
        }
    }
}
