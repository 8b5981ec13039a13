/*
 * Holds the connection string shared by OledbHelper and wraps OracleClient calls. Every Execute*
 * method builds its command through PrepareCommand, which opens the connection and attaches the
 * parameters. All but ExecuteReader dispose their connection before returning. ExecuteReader hands
 * the connection to the reader it returns.
 */
using System;
using System.Data;
using System.Data.OracleClient;

namespace Zallavo
{
    /// <summary>
    /// Data access to the user/resource database over System.Data.OracleClient.
    /// </summary>
    public static class OracleUtils
    {
        /// <summary>Set at login by Utility1.SetParams from Config.xml.</summary>
        public static string ConnectionString;

        /// <summary>
        /// For server "h", database "orcl", user "u" and password "p" the result is "Data
        /// Source=h/orcl;User Id=u;Password=p".
        /// </summary>
        public static string BuildConnectionString(string server, string database, string user, string password)
        {
            return "Data Source=" + server + "/" + database + ";User Id=" + user + ";Password=" + password;
        }

        private static OracleCommand PrepareCommand(OracleConnection conn, CommandType cmdType, string cmdText, OracleParameter[] commandParameters)
        {
            // The State check lets callers pass a fresh or an already open connection.
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            OracleCommand cmd = new OracleCommand(cmdText, conn);
            cmd.CommandType = cmdType;
            // A params call with no parameters gives an empty array, so nothing is added; an
            // explicit null array throws here.
            foreach (OracleParameter p in commandParameters)
            {
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        public static OracleDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params OracleParameter[] commandParameters)
        {
            OracleConnection conn = new OracleConnection(connectionString);
            try
            {
                // CloseConnection ties the connection's life to the reader, so the caller must
                // close or dispose it. The catch closes the connection only when preparing or
                // executing fails, then rethrows.
                return PrepareCommand(conn, cmdType, cmdText, commandParameters).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType cmdType, string cmdText, params OracleParameter[] commandParameters)
        {
            using (OracleConnection conn = new OracleConnection(connectionString))
            {
                DataSet ds = new DataSet();
                new OracleDataAdapter(PrepareCommand(conn, cmdType, cmdText, commandParameters)).Fill(ds);
                return ds;
            }
        }

        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params OracleParameter[] commandParameters)
        {
            using (OracleConnection conn = new OracleConnection(connectionString))
            {
                return PrepareCommand(conn, cmdType, cmdText, commandParameters).ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params OracleParameter[] commandParameters)
        {
            using (OracleConnection conn = new OracleConnection(connectionString))
            {
                // Returns the first column of the first row, or null when no row comes back.
                return PrepareCommand(conn, cmdType, cmdText, commandParameters).ExecuteScalar();
            }
        }
    }
}
