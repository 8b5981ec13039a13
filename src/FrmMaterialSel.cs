/*
 * Material query form. It fixes the shared base's query field to the material column, so the field
 * box is locked and the value list fills with that column's distinct values.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 材质查询：按材质查询管线，材质列表从图层数据中读出。
    /// </summary>
    public class FrmMaterialSel : FrmQueryBase
    {
        public FrmMaterialSel()
        {
            this.Text = "材质查询";
            queryField = "材质";
        }

        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, DataGridViewX grid, PanelEx tablePanel, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel)
        {
            // Open first closes any earlier material query window that is still live.
            Open(new FrmMaterialSel(), globeControl, layerNames, grid, tablePanel, countLabel, lengthLabel);
        }
    }
}
