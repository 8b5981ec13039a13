using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemTJ7_ALL_Click and MainFrm.buttonItemTJ7_DRAW_Click (job T7); its behaviour comes with a later issue.
    /// </summary>
    public class FrmpipeMaterialGather : Office2007Form
    {
        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, int mode)
        {
            new FrmpipeMaterialGather().Show();
        }
    }
}
