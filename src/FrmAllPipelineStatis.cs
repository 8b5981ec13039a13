/*
 * Builds one row per pipeline layer with its feature count and total length, then passes the rows,
 * layer names and features to ShowResult. ShowForm keeps one window at a time: any earlier window
 * still open is closed before a new one is shown, owned by the form that holds the globe control.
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
    /// 管线长度统计（mode 0，T1）和空间查询结果（mode 1，Q1）：每个管线图层的管线条数和长度；
    /// 选中一行时把该图层的管线列到主窗口的结果表格中，条数和里程写在状态栏。
    /// </summary>
    public class FrmAllPipelineStatis : FrmStatisBase
    {
        /// <summary>
        /// The window ShowForm showed last; used to close it before a new one opens.
        /// </summary>
        private static FrmAllPipelineStatis frm;

        public FrmAllPipelineStatis(int mode, Dictionary<string, double> lengths, List<GSOFeatures> features, DataGridViewX grid, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel, GSOGlobeControl globeControl, PanelEx tablePanel)
        {
            this.Text = mode == 0 ? "管线长度统计" : "空间查询";
            // lengths 与 features 按图层一一对应（同一循环中加入）。
            List<object[]> rows = new List<object[]>();
            List<string> layers = new List<string>(lengths.Keys);
            // Rows pair the i-th key of lengths with features[i]. Example: keys ["A","B"],
            // features[1].Length 12 and lengths["B"] 350.5 give the row {"B", 12, 350.5}.
            for (int i = 0; i < layers.Count; i++)
                rows.Add(new object[] { layers[i], features[i].Length, lengths[layers[i]] });
            ShowResult("管线类型", new[] { "管线类型", "管线数量(条)", "管线长度(米)" }, rows, layers, features, grid, countLabel, lengthLabel, tablePanel);
        }

        public static void ShowForm(int mode, Dictionary<string, double> lengths, List<GSOFeatures> features, DataGridViewX grid, ToolStripStatusLabel countLabel, ToolStripStatusLabel lengthLabel, GSOGlobeControl globeControl, PanelEx tablePanel)
        {
            // The IsDisposed check is needed because closing a modeless form disposes it while
            // this static field still refers to it.
            if (frm != null && !frm.IsDisposed)
                frm.Close();
            frm = new FrmAllPipelineStatis(mode, lengths, features, grid, countLabel, lengthLabel, globeControl, tablePanel);
            // Shown modeless with the globe's form as owner, so it stays above the main window.
            frm.Show(globeControl.FindForm());
        }
    }
}
