/*
 * Sets up the shared query form to search pipeline layers on the 编号 field and gives callers a
 * one-call opener.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 编号查询：按编号查询管线图层中的管线，编号从图层数据中读出，可等于或包含。
    /// </summary>
    public class FrmCodingQuery : FrmQueryBase
    {
        public FrmCodingQuery()
        {
            this.Text = "编号查询";
            queryField = "编号";
        }

        /// <summary>
        /// Builds a new form on every call and hands it, with the globe, layer names, result grid,
        /// panel and both status labels, to Open.
        /// </summary>
        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, DataGridViewX grid, PanelEx tablePanel, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel)
        {
            Open(new FrmCodingQuery(), globeControl, layerNames, grid, tablePanel, countLabel, lengthLabel);
        }
    }
}
