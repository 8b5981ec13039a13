using System;

namespace Zallavo
{
    /// <summary>
    /// Second settings step at login: the database connection of the data helpers, from what Utility.SetParams read.
    /// </summary>
    public class Utility1
    {
        public static void SetParams()
        {
            OracleUtils.ConnectionString = OracleUtils.BuildConnectionString(Utility.DBServer, Utility.dbdatabase, Utility.userID, Utility.DBPassword);
        }
    }
}
