/*
 * Sets up the statistics form it inherits to group pipes by the 埋深 field, using the boundary
 * values 1, 1.5, 2 and 3 metres. ShowForm opens it through the generic Start, passing the globe,
 * layer names and mode.
 */
using System.Collections.Generic;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 埋深分段统计：管线按埋深分段统计条数和长度（米），全区域或绘制区域；统计表和柱状图。
    /// </summary>
    public class FrmpipeDeepstatis : FrmStatisBase
    {
        public FrmpipeDeepstatis()
        {
            this.Text = "埋深分段统计";
            classTitle = "埋深范围(米)";
            field = "埋深";
            bounds = new double[] { 1, 1.5, 2, 3 };
        }

        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, int mode)
        {
            Start<FrmpipeDeepstatis>(globeControl, layerNames, mode);
        }
    }
}
