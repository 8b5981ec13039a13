using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemSearch2_Click (job Q2); its behaviour comes with a later issue.
    /// </summary>
    public class FrmCodingQuery : Office2007Form
    {
        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, DataGridViewX grid, PanelEx tablePanel, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel)
        {
            new FrmCodingQuery().Show();
        }
    }
}
