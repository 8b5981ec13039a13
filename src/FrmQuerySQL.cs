using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemSearch7_Click (job Q7); its behaviour comes with a later issue.
    /// </summary>
    public class FrmQuerySQL : Office2007Form
    {
        public static void ShowForm(GSOGlobeControl globeControl, DataGridViewX grid, string user, List<string> layerNames)
        {
            new FrmQuerySQL().Show();
        }
    }
}
