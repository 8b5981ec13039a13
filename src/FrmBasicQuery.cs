using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemSearch6_Click (job Q6); its behaviour comes with a later issue.
    /// </summary>
    public class FrmBasicQuery : Office2007Form
    {
        public static void ShowForm(GSOGlobeControl globeControl, DataGridViewX grid, PanelEx tablePanel, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel)
        {
            new FrmBasicQuery().Show();
        }
    }
}
