using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;

namespace GeoSoilDatabase.DB
{
    /// <summary>
    /// Reads the version date from the Version table of two SQLite files and compares them as
    /// dates, not as text.
    /// </summary>
    public static class GeoDBCompareVersion
    {
        /// <summary>
        /// Comparar versões das BDs
        /// </summary>
        /// <param name="existingDBPath">Caminho da BD existente</param>
        /// <param name="newDBPath">Caminho da nova BD</param>
        public static bool EqualDBVersions(string existingDBPath, string newDBPath)
        {
            // Both files are opened and read before comparing, so a missing Version table in
            // either throws here.
            string existingDBVersionDate = GetDBVersionDate(existingDBPath);
            string newVersionDate = GetDBVersionDate(newDBPath);

            //comparar versões
            return CompareDBDate(existingDBVersionDate, newVersionDate);
        }

        /// <summary>
        /// Obter a data da versão da BD.
        /// Devolver a data se existir
        /// </summary>
        public static string GetDBVersionDate(string dbPath)
        {
            // Stays empty when the table has no rows, and the comparison then reports the versions
            // as different.
            string dbVersionDate = string.Empty;

            using (SQLiteConnection connection = new SQLiteConnection("data source=" + dbPath))
            {
                connection.Open();  // ligar  a BD         

                SQLiteCommand command = new SQLiteCommand("SELECT * FROM Version;", connection);
                // CloseConnection closes the connection as soon as the reader is disposed, so the
                // Close call after it has nothing left to close.
                using (SQLiteDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    List<string> dates = new List<string>();

                    while (reader.Read())
                    {
                        // A null Date column gives an empty string, which also fails to parse
                        // later.
                        dates.Add(reader["Date"].ToString().Trim());
                    }

                    //caso contrario nao contem data ou nao existe dados na tabela
                    if (dates.Count > 0)
                        dbVersionDate = dates.Last();
                }
                connection.Close();//fechar a BD
            }

            return dbVersionDate;
        }

        /// <summary>
        /// De acordo com a BD e sua data comparar se é igual ou diferente
        /// </summary>
        /// <param name="existingDBVersionDate">Data da versão da BD existente</param>
        /// <param name="newVersionDate">Data da versão da nova BD</param>
        public static bool CompareDBDate(string existingDBVersionDate, string newVersionDate)
        {
            DateTime DB_Date_existingDB;
            DateTime DB_Date_newDB;

            if (string.IsNullOrEmpty(existingDBVersionDate) || string.IsNullOrEmpty(newVersionDate))
                return false;//sao diferentes

            // Parsing uses the current culture, so both files must store dates in a format that
            // culture reads.
            DB_Date_existingDB = DateTime.Parse(existingDBVersionDate);
            DB_Date_newDB = DateTime.Parse(newVersionDate);

            // Equal only if both parsed values match to the tick, so "2020-01-01" and "01/01/2020"
            // can count as the same.
            if (DB_Date_existingDB == DB_Date_newDB)
            {
                return true;//sao iguais
            }
            else
            {
                return false;//sao diferentes
            }
        }
    }
}
