/*
 * Runs SQL on the database named by OracleUtils.ConnectionString, with each call opening and
 * closing its own connection. getDataSet and getsqlcom share Command for positional binding.
 * QueryTable and ExecuteDataTable return getDataSet's first table, or null when the query threw.
 */
using System;
using System.Data;
using System.Data.OracleClient;

namespace Zallavo
{
    /// <summary>
    /// Plain SQL helper on the same database as OracleUtils; it returns null where a query fails.
    /// Values given after the SQL are bound in order to :p0, :p1, ...
    /// </summary>
    public static class OledbHelper
    {
        /// <summary>
        /// Fill opens and closes the connection itself. Any exception, such as bad SQL or a failed
        /// connection, becomes a null return, so callers must check before reading Tables.
        /// </summary>
        public static DataSet getDataSet(string sql, string dataTableName, params object[] values)
        {
            try
            {
                using (OracleConnection conn = new OracleConnection(OracleUtils.ConnectionString))
                {
                    DataSet ds = new DataSet();
                    new OracleDataAdapter(Command(sql, conn, values)).Fill(ds, dataTableName);
                    return ds;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike getDataSet, errors reach the caller; the result is the affected-row count.
        /// </summary>
        public static int getsqlcom(string sql, params object[] values)
        {
            using (OracleConnection conn = new OracleConnection(OracleUtils.ConnectionString))
            {
                conn.Open();
                return Command(sql, conn, values).ExecuteNonQuery();
            }
        }

        private static OracleCommand Command(string sql, OracleConnection conn, object[] values)
        {
            OracleCommand cmd = new OracleCommand(sql, conn);
            // For values {5, "a"} the command gets :p0 = 5 and :p1 = "a", so the SQL must use
            // those names.
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue(":p" + i, values[i]);
            }
            return cmd;
        }

        public static DataTable QueryTable(string sql)
        {
            DataSet ds = getDataSet(sql, "table");
            return ds == null ? null : ds.Tables[0];
        }

        public static DataTable ExecuteDataTable(string sql)
        {
            return QueryTable(sql);
        }
    }
}
