using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemTJ1_ALL_Click and MainFrm.globeControl1_TrackPolygonEndEvent (job T1, Q1); its behaviour comes with a later issue.
    /// </summary>
    public class FrmAllPipelineStatis : Office2007Form
    {
        public FrmAllPipelineStatis(int mode, Dictionary<string, double> lengths, List<GSOFeatures> features, DataGridViewX grid, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel, GSOGlobeControl globeControl, PanelEx tablePanel)
        {
        }

        public static void ShowForm(int mode, Dictionary<string, double> lengths, List<GSOFeatures> features, DataGridViewX grid, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel, GSOGlobeControl globeControl, PanelEx tablePanel)
        {
            new FrmAllPipelineStatis(mode, lengths, features, grid, countLabel, lengthLabel, globeControl, tablePanel).Show();
        }
    }
}
