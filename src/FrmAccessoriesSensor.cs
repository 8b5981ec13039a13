using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSensor全区域查询_Click and buttonItemSensor绘制区域查询_Click compiles; reachable from no job.
    /// </summary>
    public class FrmAccessoriesSensor : Office2007Form
    {
        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, int mode)
        {
            new FrmAccessoriesSensor().Show();
        }
    }
}
