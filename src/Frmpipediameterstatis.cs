using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemTJ4_ALL_Click and MainFrm.buttonItemTJ4_DRAW_Click (job T4); its behaviour comes with a later issue.
    /// </summary>
    public class Frmpipediameterstatis : Office2007Form
    {
        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, int mode)
        {
            new Frmpipediameterstatis().Show();
        }
    }
}
