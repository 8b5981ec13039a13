using System;
using System.Data.OracleClient;

namespace Zallavo
{
    /// <summary>
    /// The operation log: one row of raldeza_log (user, operation, time) for each function a user starts.
    /// </summary>
    public static class LogManager
    {
        /// <summary>Writes the row; a failure is swallowed so that logging never stops the function itself.</summary>
        public static void saveLog(string userName, string operation)
        {
            try
            {
                using (OracleConnection conn = new OracleConnection(OracleUtils.ConnectionString))
                {
                    conn.Open();
                    OracleCommand cmd = new OracleCommand("insert into raldeza_log(id, username, operation, logtime) select coalesce(max(id), 0) + 1, :username, :operation, :logtime from raldeza_log", conn);
                    cmd.Parameters.AddWithValue(":username", userName);
                    cmd.Parameters.AddWithValue(":operation", operation);
                    cmd.Parameters.AddWithValue(":logtime", DateTime.Now);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
