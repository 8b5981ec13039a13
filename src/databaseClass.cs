using System;

namespace Zallavo
{
    /// <summary>
    /// A database entry of databaseConfig.xml.
    /// </summary>
    public class databaseClass
    {
        public string title;
        public string dbip;
        public string database;
        public string dbuser;
        public string dbpassword;
    }
}
