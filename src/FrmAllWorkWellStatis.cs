/*
 * Shows the count of each well type for each network. The constructor sets the title and hands the
 * counts, their features, the main grid, the status label and the panel to ShowCounts.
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
    /// 井盖数量统计：每个管网每种井的个数（键“给水检查井”等）；选中一行时把这些井列到主窗口的结果表格中。
    /// </summary>
    public class FrmAllWorkWellStatis : FrmStatisBase
    {
        public FrmAllWorkWellStatis(Dictionary<string, int> counts, List<GSOFeatures> features, DataGridViewX grid, ToolStripStatusLabel countLabel, GSOGlobeControl globeControl, PanelEx tablePanel)
        {
            this.Text = "井盖数量统计";
            ShowCounts("井类型", counts, features, grid, countLabel, tablePanel);
        }
    }
}
