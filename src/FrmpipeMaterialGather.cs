/*
 * Sets up the statistics form it inherits to group pipes by the values of the 材质 field. ShowForm
 * opens it through the generic Start with the globe, layer names and mode.
 */
using System.Collections.Generic;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 材质分类统计：管线按材质分类统计条数和长度（米），全区域或绘制区域；统计表和柱状图。
    /// </summary>
    public class FrmpipeMaterialGather : FrmStatisBase
    {
        public FrmpipeMaterialGather()
        {
            this.Text = "材质分类统计";
            classTitle = "材质";
            field = "材质";
        }

        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, int mode)
        {
            Start<FrmpipeMaterialGather>(globeControl, layerNames, mode);
        }
    }
}
