using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemTJ6_ALL_Click and MainFrm.buttonItemTJ6_DRAW_Click (job T6); its behaviour comes with a later issue.
    /// </summary>
    public class FrmpipeDiametergather : Office2007Form
    {
        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, int mode)
        {
            new FrmpipeDiametergather().Show();
        }
    }
}
