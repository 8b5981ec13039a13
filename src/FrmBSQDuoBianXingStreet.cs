/*
 * Counts the given marker features by their road field through CountBy and puts the value it
 * returns into the heading as the street total.
 */
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 绘制区域标识器街道统计：多边形内的标识器按所属道路计数（没有标识器时 markers 为空）；统计表和柱状图。
    /// </summary>
    public class FrmBSQDuoBianXingStreet : FrmStatisBase
    {
        public FrmBSQDuoBianXingStreet(GSOGlobeControl globeControl, GSOFeatures markers)
        {
            this.Text = "绘制区域标识器街道统计";
            labelX1.Text = "街道(总数:" + CountBy(new[] { markers }, "所属道路", "街道") + ")";
        }
    }
}
