using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemTJ5_ALL_Click and MainFrm.buttonItemTJ5_DRAW_Click (job T5); its behaviour comes with a later issue.
    /// </summary>
    public class FrmpipeDeepstatis : Office2007Form
    {
        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, int mode)
        {
            new FrmpipeDeepstatis().Show();
        }
    }
}
