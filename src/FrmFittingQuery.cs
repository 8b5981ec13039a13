/*
 * Sets up the shared query form to search on the 附属物名称 field and gives callers a one-call opener.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 附属物查询：在附属物图层（附属物、标识器）中按附属物名称查询，名称列表从图层数据中读出。
    /// </summary>
    public class FrmFittingQuery : FrmQueryBase
    {
        public FrmFittingQuery()
        {
            this.Text = "附属物查询";
            queryField = "附属物名称";
        }

        /// <summary>
        /// Builds a new form on every call and hands it, with the globe, layer names, result grid,
        /// panel and both status labels, to Open.
        /// </summary>
        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, DataGridViewX grid, PanelEx tablePanel, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel)
        {
            Open(new FrmFittingQuery(), globeControl, layerNames, grid, tablePanel, countLabel, lengthLabel);
        }
    }
}
