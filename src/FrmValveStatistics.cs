/*
 * Shows the valve well count of each network by passing the counts, the matching feature lists,
 * the main window's result grid, count label and table panel to ShowCounts from the base class,
 * under the column title 阀门类型.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 阀门数量统计：每个管网的阀门井个数（键“给水阀门”等）；选中一行时把这些阀门井列到主窗口的结果表格中。
    /// </summary>
    public class FrmValveStatistics : FrmStatisBase
    {
        public FrmValveStatistics(Dictionary<string, int> counts, List<GSOFeatures> features, DataGridViewX grid, ToolStripStatusLabel countLabel, GSOGlobeControl globeControl, PanelEx tablePanel)
        {
            this.Text = "阀门数量统计";
            ShowCounts("阀门类型", counts, features, grid, countLabel, tablePanel);
        }
    }
}
