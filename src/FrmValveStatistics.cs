using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemTJ2_ALL_Click and MainFrm.globeControl1_TrackPolygonEndEvent (job T2); its behaviour comes with a later issue.
    /// </summary>
    public class FrmValveStatistics : Office2007Form
    {
        public FrmValveStatistics(Dictionary<string, int> counts, List<GSOFeatures> features, DataGridViewX grid, ToolStripStatusLabel countLabel, GSOGlobeControl globeControl, PanelEx tablePanel)
        {
        }
    }
}
