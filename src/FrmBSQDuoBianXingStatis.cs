/*
 * Counts the markers in the drawn polygon by their type field through CountBy. It shows the total
 * from the marker entry of counts, or 0 when that key is missing.
 */
using System.Collections.Generic;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 绘制区域标识器分类统计：多边形内的标识器按类型计数；统计表和柱状图。
    /// </summary>
    public class FrmBSQDuoBianXingStatis : FrmStatisBase
    {
        public FrmBSQDuoBianXingStatis(Dictionary<string, int> counts, GSOGlobeControl globeControl, List<GSOFeatures> features)
        {
            this.Text = "绘制区域标识器分类统计";
            CountBy(features, "类型", "类型");
            labelX1.Text = "标识器总数：" + (counts.ContainsKey("标识器") ? counts["标识器"] : 0);
        }
    }
}
