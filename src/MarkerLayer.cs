using System;
using System.Collections.Generic;

namespace Zallavo
{
    /// <summary>
    /// A sensor layer of sensorConfig.xml: its table and its fields (column → alias).
    /// </summary>
    public class MarkerLayer
    {
        public string layerName;
        public string tableName;
        public Dictionary<string, string> fields;
        public double alarmValue;
    }
}
