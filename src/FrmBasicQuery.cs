/*
 * Query form over every configured layer. ShowForm creates a new instance and passes it to Open
 * with the attribute labels of Utility.LayerChilds as layer choices, plus the main grid, panel and
 * status labels for the results.
 */
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 基本查询：在 Config.xml 配置的任一图层中，按所选字段和条件查询要素。
    /// </summary>
    public class FrmBasicQuery : FrmQueryBase
    {
        public FrmBasicQuery()
        {
            this.Text = "基本查询";
        }

        public static void ShowForm(GSOGlobeControl globeControl, DataGridViewX grid, PanelEx tablePanel, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel)
        {
            Open(new FrmBasicQuery(), globeControl, Utility.LayerChilds.Select(c => c.attriLabel), grid, tablePanel, countLabel, lengthLabel);
        }
    }
}
