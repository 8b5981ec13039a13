/*
 * Keyword query form. It gives the shared query base an empty query field, so the field box is
 * locked to an all-fields entry and a feature matches when any of its fields contains the typed
 * text.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 关键字查询：查询任一字段中含有关键字的管线。
    /// </summary>
    public class FrmKeywordQuery : FrmQueryBase
    {
        public FrmKeywordQuery()
        {
            this.Text = "关键字查询";
            // An empty string, unlike null, makes Test search every field and offers only the
            // containment operator.
            queryField = "";
        }

        public static void ShowForm(GSOGlobeControl globeControl, List<string> layerNames, DataGridViewX grid, PanelEx tablePanel, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel)
        {
            Open(new FrmKeywordQuery(), globeControl, layerNames, grid, tablePanel, countLabel, lengthLabel);
        }
    }
}
