using System;
using System.Data;
using System.Data.OracleClient;

namespace Zallavo
{
    /// <summary>
    /// Plain SQL helper on the same database as OracleUtils; it returns null where a query fails.
    /// </summary>
    public static class OledbHelper
    {
        public static DataSet getDataSet(string sql, string dataTableName)
        {
            try
            {
                using (OracleConnection conn = new OracleConnection(OracleUtils.ConnectionString))
                {
                    DataSet ds = new DataSet();
                    new OracleDataAdapter(sql, conn).Fill(ds, dataTableName);
                    return ds;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static int getsqlcom(string sql)
        {
            using (OracleConnection conn = new OracleConnection(OracleUtils.ConnectionString))
            {
                conn.Open();
                return new OracleCommand(sql, conn).ExecuteNonQuery();
            }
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
