/*
 * Builds the diameter variant of FrmQueryBase: the constructor sets the title and the queried
 * column, and ShowForm passes a new instance, with the globe, layers, grid and status labels, to
 * the base Open.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 管径查询：按管径（毫米，数值比较：等于、大于、小于……）查询管线，管径列表从图层数据中读出。
    /// </summary>
    public class FrmDiameterQuery : FrmQueryBase
    {
        public FrmDiameterQuery()
        {
            this.Text = "管径查询";
            // Set in the constructor, so the column is in place before ShowForm hands the form to
            // Open.
            queryField = "管径_毫米";
        }

        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, DataGridViewX grid, PanelEx tablePanel, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel)
        {
            // Each call makes a new form rather than reusing an open one.
            Open(new FrmDiameterQuery(), globeControl, layerNames, grid, tablePanel, countLabel, lengthLabel);
        }
    }
}
