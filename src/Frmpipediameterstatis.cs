/*
 * Sets up the statistics form it inherits to group pipes by 管径_毫米, using the boundary values 100,
 * 200, 300, 500 and 1000. ShowForm opens it through the generic Start with the globe, layer names
 * and mode.
 */
using System.Collections.Generic;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 管径分段统计：管线按管径_毫米分段统计条数和长度（米），全区域或绘制区域；统计表和柱状图。
    /// </summary>
    public class Frmpipediameterstatis : FrmStatisBase
    {
        public Frmpipediameterstatis()
        {
            this.Text = "管径分段统计";
            classTitle = "管径范围(毫米)";
            field = "管径_毫米";
            bounds = new double[] { 100, 200, 300, 500, 1000 };
        }

        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, int mode)
        {
            Start<Frmpipediameterstatis>(globeControl, layerNames, mode);
        }
    }
}
