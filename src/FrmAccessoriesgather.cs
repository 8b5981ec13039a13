/*
 * Statistics form that counts accessory features of the chosen layers by their accessory-name
 * field, with the length column turned off. ShowForm hands the globe, layer names and mode to the
 * generic Start helper with this type.
 */
using System.Collections.Generic;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 附属物分类统计：附属物图层的附属物按名称计数，全区域或绘制区域；统计表和柱状图。
    /// </summary>
    public class FrmAccessoriesgather : FrmStatisBase
    {
        public FrmAccessoriesgather()
        {
            this.Text = "附属物分类统计";
            classTitle = "附属物名称";
            field = "附属物名称";
            withLength = false;
        }

        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, int mode)
        {
            Start<FrmAccessoriesgather>(globeControl, layerNames, mode);
        }
    }
}
