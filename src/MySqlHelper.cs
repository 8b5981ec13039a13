using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace Zallavo
{
    /// <summary>
    /// Queries on the MySQL sensor database of sensorConfig.xml (Utility.sensorConnectString).
    /// </summary>
    public static class MySqlHelper
    {
        /// <summary>The rows of the query, or null when the database cannot be reached or the query fails.</summary>
        public static DataTable queryDataTable(string sql)
        {
            try
            {
                using (MySqlConnection conn = new MySqlConnection(Utility.sensorConnectString))
                {
                    DataTable table = new DataTable();
                    new MySqlDataAdapter(sql, conn).Fill(table);
                    return table;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
