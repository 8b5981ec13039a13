using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemTJ8_ALL_Click and MainFrm.buttonItemTJ8_DRAW_Click (job T8); its behaviour comes with a later issue.
    /// </summary>
    public class FrmAccessoriesgather : Office2007Form
    {
        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, int mode)
        {
            new FrmAccessoriesgather().Show();
        }
    }
}
