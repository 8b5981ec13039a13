/*
 * Counts map features by class and shows the counts as a table, a bar chart and a summary line.
 * Start<T> keeps one window per subclass; Start either counts everything at once or arms polygon
 * tracking and counts inside the polygon when the globe's track-end event fires. Statis groups
 * each layer's features with ClassOf and orders classes with Compare before Fill draws table and
 * chart, while CountBy counts by one field. ShowResult and ShowCounts attach a feature set to each
 * row instead, and selecting a row pushes its features into the main window's grid and labels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;
using ZedGraph;

namespace Zallavo
{
    /// <summary>
    /// 统计窗体的公共部分：统计表、柱状图和说明。按分段或分类统计图层要素（全区域，或用户在三维场景中绘制的区域），
    /// 按类别计数；统计表的一行可以把它的要素列到主窗口的结果表格中。
    /// </summary>
    public class FrmStatisBase : Office2007Form
    {
        /// <summary>
        /// Bar colours cycle by series index, so a sixth series reuses the first colour.
        /// </summary>
        private static readonly Color[] colors = { Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed, Color.MediumPurple };
        /// <summary>
        /// The window waiting for the next finished polygon; shared by all statistics windows, so
        /// the latest one to start tracking claims it.
        /// </summary>
        private static FrmStatisBase tracking;
        /// <summary>
        /// One window per concrete type; a disposed entry is replaced on the next Start.
        /// </summary>
        private static readonly Dictionary<Type, FrmStatisBase> forms = new Dictionary<Type, FrmStatisBase>();
        private GSOGlobeControl globeControl;
        private List<string> layerNames;
        protected string field;
        /// <summary>
        /// Ascending class limits for range statistics; null means classes are the field's text.
        /// </summary>
        protected double[] bounds;
        protected string classTitle;
        /// <summary>
        /// True gives rows a summed line length with counts in 条; false gives only a count in 个.
        /// </summary>
        protected bool withLength = true;
        /// <summary>
        /// Parallel lists indexed by table row: row i shows rowFeatures[i] from layer rowLayers[i].
        /// </summary>
        private readonly List<string> rowLayers = new List<string>();
        private readonly List<GSOFeatures> rowFeatures = new List<GSOFeatures>();
        /// <summary>
        /// Main-window targets received through ShowResult; resultGrid stays null until then, which
        /// makes ShowRow do nothing.
        /// </summary>
        private string resultTitle;
        private DataGridViewX resultGrid;
        private ToolStripStatusLabel countLabel, lengthLabel;
        private PanelEx tablePanel;

        public FrmStatisBase()
        {
            InitializeComponent();
        }

        /// <summary>类型 T 的窗体（每类一个，关闭后新建）开始统计。</summary>
        protected static void Start<T>(GSOGlobeControl globe, List<string> names, int mode) where T : FrmStatisBase, new()
        {
            FrmStatisBase frm;
            if (!forms.TryGetValue(typeof(T), out frm) || frm.IsDisposed)
                forms[typeof(T)] = frm = new T();
            frm.Start(globe, names, mode);
        }

        /// <summary>全区域（mode 0）立即统计；绘制区域（mode 1）开始绘制多边形，绘制结束时统计并显示。</summary>
        protected void Start(GSOGlobeControl globe, List<string> names, int mode)
        {
            // The track-end handler moves when a different globe control is passed, so the window
            // listens to one control at a time.
            if (globeControl != globe)
            {
                if (globeControl != null)
                    globeControl.TrackPolygonEndEvent -= globeControl_TrackPolygonEndEvent;
                globe.TrackPolygonEndEvent += globeControl_TrackPolygonEndEvent;
                globeControl = globe;
            }
            layerNames = names;
            if (mode == 0)
            {
                // A null polygon means the whole area.
                Statis(null);
            }
            else
            {
                // Claims the next finished polygon; another window starting tracking takes the
                // claim away.
                tracking = this;
                globe.Globe.Action = EnumAction3D.TrackPolygon;
                globe.Globe.TrackPolygonTool.TrackMode = EnumTrackMode.geManualTrack;
            }
        }

        private void globeControl_TrackPolygonEndEvent(object sender, TrackPolygonEndEventArgs e)
        {
            // 主窗口先处理它自己的多边形任务并恢复默认动作，此时不属于本窗体。
            if (tracking != this || e.Polygon == null || globeControl.Globe.Action != EnumAction3D.TrackPolygon)
                return;
            // The claim is dropped before counting, so a later polygon reaches this window only
            // after Start runs again.
            tracking = null;
            Statis(e.Polygon);
            globeControl.Globe.Action = EnumAction3D.DefaultAction;
        }

        /// <summary>
        /// Dropping the claim and the subscription keeps a closed window from receiving polygons.
        /// </summary>
        private void FrmStatisBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (tracking == this)
                tracking = null;
            if (globeControl != null)
                globeControl.TrackPolygonEndEvent -= globeControl_TrackPolygonEndEvent;
        }

        private void Statis(GSOGeoPolygon3D polygon)
        {
            List<object[]> rows = new List<object[]>();
            int total = 0;
            foreach (string name in layerNames)
            {
                // Layers are found by caption; names without a layer are skipped and add no rows.
                GSOLayer layer = globeControl.Globe.Layers.GetLayerByCaption(name);
                if (layer == null)
                    continue;
                GSOFeatures feas = polygon == null ? layer.GetAllFeatures() : layer.FindFeaturesInPolygon(polygon, false);
                // Per class: [0] the feature count, [1] the summed length of polyline geometries;
                // other geometries add to the count only.
                Dictionary<string, double[]> sums = new Dictionary<string, double[]>();
                for (int i = 0; i < feas.Length; i++)
                {
                    string key = ClassOf(feas[i]);
                    double[] sum;
                    if (!sums.TryGetValue(key, out sum))
                        sums[key] = sum = new double[2];
                    sum[0]++;
                    GSOGeoPolyline3D line = feas[i].Geometry as GSOGeoPolyline3D;
                    if (line != null)
                        sum[1] += line.GetSpaceLength(true, FPubVar.g_dRadius);
                }
                // The summary total counts every feature of every found layer.
                total += feas.Length;
                List<string> keys = sums.Keys.ToList();
                // Classes are sorted within each layer, so the table runs layer by layer.
                keys.Sort(Compare);
                foreach (string key in keys)
                    rows.Add(withLength ? new object[] { name, key, (int)sums[key][0], Math.Round(sums[key][1], 2) } : new object[] { name, key, (int)sums[key][0] });
            }
            // Series column 0 and label column 1 give one bar series per layer with classes on the
            // x axis and length, or count when withLength is false, on the y axis.
            Fill(withLength ? new[] { "图层", classTitle, "数量(条)", "长度(米)" } : new[] { "图层", classTitle, "数量(个)" }, rows, 0, 1, withLength ? 3 : 2);
            labelX1.Text = (polygon == null ? "统计范围：全区域" : "统计范围：绘制区域") + "，共" + total + (withLength ? "条" : "个");
            // The first call shows the window owned by the globe's form; later calls just bring it
            // forward.
            if (!Visible)
                Show(globeControl.FindForm());
            Activate();
        }

        /// <summary>分段统计：下限含、上限不含，如 200 属于“200~300”；分类统计：字段值。</summary>
        private string ClassOf(GSOFeature feature)
        {
            // Category mode: the trimmed field text, with blank values grouped as 未知.
            if (bounds == null)
            {
                string value = feature.GetFieldAsString(field).Trim();
                return value == "" ? "未知" : value;
            }
            double d = feature.GetFieldAsDouble(field);
            int i = 0;
            // i ends as the number of limits d reaches: with bounds {100, 200, 300}, 250 gives i =
            // 2 and 200~300, 50 gives 0~100, and 300 runs past the end and gives 300以上.
            while (i < bounds.Length && d >= bounds[i])
                i++;
            if (i == bounds.Length)
                return Bound(i - 1) + "以上";
            return (i == 0 ? "0" : Bound(i - 1)) + "~" + Bound(i);
        }

        private string Bound(int i)
        {
            // Invariant culture keeps '.' as the decimal point, the form Lead and Compare parse.
            return bounds[i].ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>以数字开头的类别按数值排序，其余按字符排序。</summary>
        private static int Compare(string a, string b)
        {
            // Numeric prefixes compare as numbers, so 100~200 sorts after 20~100 although ordinal
            // text order puts it first; numeric classes precede text ones such as 未知, and two text
            // classes compare ordinally.
            double x, y;
            bool nx = double.TryParse(Lead(a), NumberStyles.Float, CultureInfo.InvariantCulture, out x);
            bool ny = double.TryParse(Lead(b), NumberStyles.Float, CultureInfo.InvariantCulture, out y);
            if (nx && ny)
                return x.CompareTo(y);
            return nx != ny ? (nx ? -1 : 1) : string.CompareOrdinal(a, b);
        }

        private static string Lead(string s)
        {
            // Leading digits and dots, so 12.5~20 gives 12.5; a class not starting with a digit
            // gives an empty string, which fails to parse.
            return new string(s.TakeWhile(c => char.IsDigit(c) || c == '.').ToArray());
        }

        /// <summary>按字段值给要素计数（标识器分类、街道）；返回要素总数。</summary>
        protected int CountBy(IEnumerable<GSOFeatures> sets, string countField, string title)
        {
            Dictionary<string, int> counts = new Dictionary<string, int>();
            int total = 0;
            foreach (GSOFeatures feas in sets)
            {
                // Null sets are skipped; each feature counts once under its untrimmed field text.
                for (int i = 0; feas != null && i < feas.Length; i++)
                {
                    string key = feas[i].GetFieldAsString(countField);
                    counts[key] = (counts.ContainsKey(key) ? counts[key] : 0) + 1;
                    total++;
                }
            }
            List<string> keys = counts.Keys.ToList();
            keys.Sort(Compare);
            // A series column of -1 puts every row in one series named after the value column.
            Fill(new[] { title, "数量(个)" }, keys.Select(k => new object[] { k, counts[k] }).ToList(), -1, 0, 1);
            return total;
        }

        /// <summary>填统计表和柱状图：每个 seriesCol 值一组柱，横轴为 labelCol，纵轴为 valueCol。</summary>
        protected void Fill(string[] columns, List<object[]> rows, int seriesCol, int labelCol, int valueCol)
        {
            // Columns are rebuilt each call, each named and headed by its title; rows must hold
            // one value per column in that order.
            dataGridViewX1.Rows.Clear();
            dataGridViewX1.Columns.Clear();
            foreach (string column in columns)
                dataGridViewX1.Columns.Add(column, column);
            foreach (object[] row in rows)
                dataGridViewX1.Rows.Add(row);

            GraphPane pane = zedGraphControl1.GraphPane;
            pane.CurveList.Clear();
            pane.Title.Text = Text;
            pane.XAxis.Title.Text = columns[labelCol];
            pane.YAxis.Title.Text = columns[valueCol];
            // Distinct labels sorted by Compare become the text axis; every series gets a slot per
            // label, and labels a series lacks stay 0.
            List<string> labels = rows.Select(r => r[labelCol].ToString()).Distinct().ToList();
            labels.Sort(Compare);
            pane.XAxis.Type = AxisType.Text;
            pane.XAxis.Scale.TextLabels = labels.ToArray();
            int n = 0;
            // Rows group by the series column's text, or all into one group when seriesCol is
            // negative.
            foreach (IGrouping<string, object[]> group in rows.GroupBy(r => seriesCol < 0 ? columns[valueCol] : r[seriesCol].ToString()))
            {
                double[] values = new double[labels.Count];
                foreach (object[] row in group)
                    values[labels.IndexOf(row[labelCol].ToString())] = Convert.ToDouble(row[valueCol]);
                pane.AddBar(group.Key, null, values, colors[n++ % colors.Length]);
            }
            // Scales are recomputed for the new data before the repaint.
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
        }

        /// <summary>一行一组要素的统计表（管线长度、阀门、井盖）：选中一行时把它的要素列到主窗口的结果表格中。</summary>
        protected void ShowResult(string title, string[] columns, List<object[]> rows, List<string> layers, List<GSOFeatures> features, DataGridViewX grid, ToolStripStatusLabel count, ToolStripStatusLabel length, PanelEx panel)
        {
            resultTitle = title;
            // layers and features must line up with rows by index, since ShowRow reads them by the
            // selected row number.
            rowLayers.AddRange(layers);
            rowFeatures.AddRange(features);
            resultGrid = grid;
            countLabel = count;
            lengthLabel = length;
            tablePanel = panel;
            Fill(columns, rows, -1, 0, columns.Length - 1);
            // The last column is both the chart value and the summed total: rows with 3 and 5 give
            // 合计数量(个)：8.
            labelX1.Text = "合计" + columns[columns.Length - 1] + "：" + rows.Sum(r => Convert.ToDouble(r[columns.Length - 1]));
            // The first row's features are shown at once, without waiting for a selection.
            if (rows.Count > 0)
                ShowRow(0);
        }

        /// <summary>阀门、井盖：counts 的键按顺序对应 features 中不为空的各组（没有图层时两者都不加）。</summary>
        protected void ShowCounts(string title, Dictionary<string, int> counts, List<GSOFeatures> features, DataGridViewX grid, ToolStripStatusLabel count, PanelEx panel)
        {
            List<object[]> rows = counts.Select(c => new object[] { c.Key, c.Value }).ToList();
            List<string> layers = counts.Keys.Select(AccessoryLayer).ToList();
            // Null groups are dropped so the remaining ones line up with counts' keys; no length
            // label is passed, so ShowRow writes none.
            ShowResult(title, new[] { title, "数量(个)" }, rows, layers, features.FindAll(f => f != null), grid, count, null, panel);
        }

        /// <summary>统计表的键（如“给水阀门”）所在的附属物图层。</summary>
        private static string AccessoryLayer(string key)
        {
            // Returns the first name in Utility.LayerNamesList that starts the key, plus 管线附属物; a
            // key with no match is returned unchanged as the layer name.
            foreach (string name in Utility.LayerNamesList)
            {
                if (key.StartsWith(name))
                    return name + "管线附属物";
            }
            return key;
        }

        private void dataGridViewX1_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewX1.CurrentRow != null)
                ShowRow(dataGridViewX1.CurrentRow.Index);
        }

        private void ShowRow(int index)
        {
            // Nothing happens before ShowResult or for a row past the stored feature sets.
            if (resultGrid == null || index >= rowFeatures.Count)
                return;
            string layer = rowLayers[index];
            GSOFeatures feas = rowFeatures[index];
            // A missing or non-string field list for the layer falls back to the single column 编号.
            string fields = Utility.Query_Fields[layer] as string ?? "编号";
            DataTable table = new DataTable();
            foreach (string name in fields.Split(','))
                table.Columns.Add(name);
            double len = 0;
            for (int i = 0; i < feas.Length; i++)
            {
                DataRow row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                    row[column] = feas[i].GetFieldAsString(column.ColumnName);
                table.Rows.Add(row);
                GSOGeoPolyline3D line = feas[i].Geometry as GSOGeoPolyline3D;
                if (line != null)
                    len += line.GetSpaceLength(true, FPubVar.g_dRadius);
            }
            // Tells the main window which layer the grid now holds.
            MainFrm.m_CurrentQueryLayer = layer;
            resultGrid.DataSource = table;
            tablePanel.Visible = true;
            // Shows the title, the row's first cell and the record count.
            countLabel.Text = " " + resultTitle + "：" + dataGridViewX1.Rows[index].Cells[0].Value + " | 共有：" + feas.Length + "条记录";
            // Set only when a length label was passed; ShowCounts passes none.
            if (lengthLabel != null)
                lengthLabel.Text = " 管线里程：" + len.ToString("0.00") + " 米";
        }

        #region Windows 窗体设计器生成的代码

        private DataGridViewX dataGridViewX1;
        private ZedGraphControl zedGraphControl1;
        protected LabelX labelX1;

        private void InitializeComponent()
        {
            this.dataGridViewX1 = new DataGridViewX();
            this.zedGraphControl1 = new ZedGraphControl();
            this.labelX1 = new LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.AllowUserToDeleteRows = false;
            this.dataGridViewX1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewX1.BackgroundColor = Color.White;
            this.dataGridViewX1.Dock = DockStyle.Top;
            this.dataGridViewX1.Name = "dataGridViewX1";
            this.dataGridViewX1.ReadOnly = true;
            this.dataGridViewX1.RowHeadersVisible = false;
            this.dataGridViewX1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewX1.Size = new Size(560, 160);
            this.dataGridViewX1.TabIndex = 0;
            this.dataGridViewX1.SelectionChanged += new EventHandler(this.dataGridViewX1_SelectionChanged);
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = DockStyle.Fill;
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.TabIndex = 1;
            // 
            // labelX1
            // 
            this.labelX1.Dock = DockStyle.Bottom;
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(560, 23);
            this.labelX1.TabIndex = 2;
            // 
            // FrmStatisBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(560, 440);
            this.Controls.Add(this.zedGraphControl1);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dataGridViewX1);
            this.EnableGlass = false;
            this.Name = "FrmStatisBase";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosed += new FormClosedEventHandler(this.FrmStatisBase_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
