using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemSearch4_Click (job Q4); its behaviour comes with a later issue.
    /// </summary>
    public class FrmDiameterQuery : Office2007Form
    {
        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, DataGridViewX grid, PanelEx tablePanel, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel)
        {
            new FrmDiameterQuery().Show();
        }
    }
}
