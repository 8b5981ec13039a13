/*
 * Sets up the statistics form it inherits to group pipes by the distinct values of 管径_毫米 with no
 * bounds set. ShowForm opens it through the generic Start with the globe, layer names and mode.
 */
using System.Collections.Generic;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 管径分类统计：管线按管径_毫米分类统计条数和长度（米），全区域或绘制区域；统计表和柱状图。
    /// </summary>
    public class FrmpipeDiametergather : FrmStatisBase
    {
        public FrmpipeDiametergather()
        {
            this.Text = "管径分类统计";
            classTitle = "管径(毫米)";
            field = "管径_毫米";
        }

        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, int mode)
        {
            Start<FrmpipeDiametergather>(globeControl, layerNames, mode);
        }
    }
}
