/*
 * Groups the whole marker table by type in one query. It adds one row per type with its count and
 * sums those counts into a total. Fill receives the rows and the total appears in labelX1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;

namespace Zallavo
{
    /// <summary>
    /// 全区域标识器分类统计：标识器表按类型计数；统计表和柱状图。
    /// </summary>
    public class FrmBSQStatis : FrmStatisBase
    {
        public FrmBSQStatis()
        {
            this.Text = "全区域标识器分类统计";
            List<object[]> rows = new List<object[]>();
            int total = 0;
            string sql = "select t.类型 as 类型, count(*) as num from 标识器 t group by t.类型";
            // The using block disposes the reader even if a read throws.
            using (OracleDataReader dr = OracleUtils.ExecuteReader(OracleUtils.ConnectionString, CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    rows.Add(new object[] { Convert.ToString(dr["类型"]), Convert.ToInt32(dr["num"]) });
                    // Example: types with 5 and 7 markers give two rows and a total of 12.
                    total += Convert.ToInt32(dr["num"]);
                }
            }
            Fill(new[] { "类型", "数量(个)" }, rows, -1, 0, 1);
            labelX1.Text = "标识器总数：" + total;
        }
    }
}
