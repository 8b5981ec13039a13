/*
 * Counts the records of an Oracle table grouped by road when the form is constructed. On load it
 * draws those counts as a cylinder-styled column chart with one column per road. Nonzero columns
 * are labelled with their count, and the total of all counts goes into the X axis title. The
 * static IS_OPEN is true from load until the form starts closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using System.Windows.Forms;
using Zallavo;
using DevComponents.DotNetBar;
using System.Windows.Forms.DataVisualization.Charting;

namespace Zallavo
{
    public partial class FrmBSQStreet : Office2007Form
    {
         public static bool IS_OPEN = false;        
         /// <summary>
         /// Maps each road name to its record count. Because the query groups by road, each key
         /// arrives once; a NULL road becomes an empty-string key through Convert.ToString.
         /// </summary>
         public Dictionary<string, int> bsq = new Dictionary<string, int>();
     

        public FrmBSQStreet()
        {
          
            InitializeComponent();
         
            string sql = "select count(t.所属道路) as num,t.所属道路 from 标识器 t group by t.所属道路";
            using (OracleDataReader dr = OracleUtils.ExecuteReader(OracleUtils.ConnectionString, CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    // Convert.ToInt16 throws OverflowException for a count above 32767, and the
                    // exception escapes the constructor.
                    bsq.Add(Convert.ToString(dr["所属道路"]),(int)Convert.ToInt16(dr["num"]));
                }
            }
        }

        //窗口打开
        private void FrmBSQStreet_Load(object sender, EventArgs e)
        {
             // Any exception while building the chart is swallowed, which can leave the chart
             // partly configured.
             try
             {
                 IS_OPEN = true;
                 int allNum = 0;
                 chartStatis.Series.Add("标识器");
                 this.chartStatis.ChartAreas["ChartArea1"].AxisY.Title = "标识器个数";
                 this.chartStatis.ChartAreas["ChartArea1"].AxisX.Interval = 1;
                 chartStatis.Series[0].ChartType = SeriesChartType.Column;
                 chartStatis.Series[0]["DrawingStyle"] = "Cylinder";
                 // Keys and values of one dictionary enumerate in matching order, so each road
                 // pairs with its own count.
                 this.chartStatis.Series[0].Points.DataBindXY(bsq.Keys, bsq.Values);
                 // Counts 3, 0 and 5 give labels on the first and third columns and an axis title
                 // total of 8.
                 for (int i = 0; i < bsq.Values.Count; i++)//标识个数
                 {
                     if (chartStatis.Series[0].Points[i].YValues[0].ToString().Trim() != "0")
                     {
                         allNum = allNum + Convert.ToInt16(chartStatis.Series[0].Points[i].YValues[0].ToString());
                         this.chartStatis.Series[0].Points[i].Label = chartStatis.Series[0].Points[i].YValues[0].ToString();                       
                     }

                 }
                 this.chartStatis.ChartAreas["ChartArea1"].AxisX.Title = "街道(总数:" + allNum + ")";
            }
                 catch (Exception)
             {

             }
        }

        //窗口关闭
        private void FrmBSQStreet_FormClosing(object sender, FormClosingEventArgs e)
        {
            IS_OPEN = false;          
        }

    }
}
