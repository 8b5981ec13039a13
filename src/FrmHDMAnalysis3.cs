/*
 * Draws and tabulates a cross-section through pipes. GetForm keeps one shared form and gives it
 * parallel lists of crossing points and pipe features, plus the section line and the globe.
 * LoadChartEvent then calls ShowSection, which measures each crossing along the line, sorts the
 * pipes by that distance, fills the grid and plots the sampled ground heights and pipe centres;
 * Redraw finally pads the Y axis. Derived forms reuse NewPane, SetTable, Redraw and the protected
 * controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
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
    /// 横断面分析：断面线穿过的管线按距断面线起点的距离排列，图中为地面线和各管线的高程，表中为距离、高程和埋深。
    /// 道路断面、基线剖面和纵断面窗体沿用本窗体的图表和表格。
    /// </summary>
    public class FrmHDMAnalysis3 : Office2007Form
    {
        /// <summary>
        /// One instance is shared by all GetForm calls; a new one is created only after the old one
        /// has been disposed, for example by closing it.
        /// </summary>
        private static FrmHDMAnalysis3 form;
        public bool isShowFirst;
        protected GSOGlobe globe;
        protected GSOGeoPolyline3D sectionLine;
        /// <summary>
        /// controlPoints[k] is where the section line meets features[k]. Its X and Y give the
        /// ground height, and its Z gives the pipe height.
        /// </summary>
        protected ArrayList controlPoints = new ArrayList();
        protected ArrayList features = new ArrayList();

        /// <summary>
        /// Radius comes from the 3D pipe style and is in the same units as Z, since the code adds
        /// it to Z and subtracts it from Z. Diameter is the 管径_毫米 field and is only shown in the
        /// table.
        /// </summary>
        protected class Pipe
        {
            public string Layer, Code;
            public double Diameter, Radius, Distance, Ground, Z;
        }

        public FrmHDMAnalysis3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the data on every call but does not redraw, so the caller must call
        /// LoadChartEvent afterwards.
        /// </summary>
        public static FrmHDMAnalysis3 GetForm(ArrayList controlPoints, ArrayList features, GSOGeoPolyline3D line, GSOGlobeControl globeControl)
        {
            if (form == null || form.IsDisposed) form = new FrmHDMAnalysis3();
            form.SetSection(controlPoints, features, line, globeControl.Globe);
            return form;
        }

        protected void SetSection(ArrayList points, ArrayList pipes, GSOGeoPolyline3D line, GSOGlobe g)
        {
            controlPoints = points;
            features = pipes;
            sectionLine = line;
            globe = g;
        }

        private void FrmHDMAnalysis3_Load(object sender, EventArgs e)
        {
            isShowFirst = true;
        }

        /// <summary>
        /// Virtual so that forms built on this one can draw their own view; here it shows the plain
        /// section without clearances.
        /// </summary>
        public virtual void LoadChartEvent()
        {
            ShowSection(false);
        }

        /// <summary>两点间的地面距离(米)</summary>
        internal static double Length(GSOPoint3d a, GSOPoint3d b)
        {
            GSOGeoPolyline3D line = new GSOGeoPolyline3D();
            GSOPoint3ds pts = new GSOPoint3ds();
            pts.Add(a);
            pts.Add(b);
            line.AddPart(pts);
            return line.GetSpaceLength(false, FPubVar.g_dRadius);
        }

        /// <summary>点沿线到线起点的距离(米)：点落在最贴近的一段上，加上此前各段的长度</summary>
        protected static double DistanceAlong(GSOGeoPolyline3D line, GSOPoint3d p)
        {
            GSOPoint3ds pts = line[0];
            double along = 0, best = double.MaxValue, result = 0;
            for (int i = 1; i < pts.Count; i++)
            {
                double ab = Length(pts[i - 1], pts[i]), ap = Length(pts[i - 1], p);
                // ap + pb − ab is zero when p lies on the segment and grows as p moves away from
                // it, so the segment with the smallest excess holds p. E.g. segments of 100 m and
                // 50 m, with p 20 m past the middle vertex, give 100 + 20 = 120. When two segments
                // have equal excess, the earlier one is kept, and a line with one vertex returns
                // 0.
                double excess = ap + Length(p, pts[i]) - ab;
                if (excess < best)
                {
                    best = excess;
                    result = along + ap;
                }
                along += ab;
            }
            return result;
        }

        protected GraphPane NewPane(string xTitle)
        {
            GraphPane pane = zedGraphControl1.GraphPane;
            // Clearing the curves and text objects lets each draw on the shared pane start empty.
            // The title follows the form's Text, so derived forms show their own title.
            pane.CurveList.Clear();
            pane.GraphObjList.Clear();
            pane.Title.Text = Text;
            pane.XAxis.Title.Text = xTitle;
            pane.YAxis.Title.Text = "高程(米)";
            return pane;
        }

        protected void SetTable(string[] heads, List<object[]> rows)
        {
            // Rows are cleared before columns, and each head serves as both the column name and
            // the header text. Each row's values must be given in head order.
            dataGridViewX1.Rows.Clear();
            dataGridViewX1.Columns.Clear();
            foreach (string head in heads) dataGridViewX1.Columns.Add(head, head);
            foreach (object[] row in rows) dataGridViewX1.Rows.Add(row);
        }

        /// <summary>按距起点的距离排序的断面管线；detailed 时画出管径范围，并列出与前一根管线的水平、垂直净距</summary>
        protected void ShowSection(bool detailed)
        {
            List<Pipe> pipes = new List<Pipe>();
            // Stops at the shorter of the two lists.
            for (int k = 0; k < controlPoints.Count && k < features.Count; k++)
            {
                GSOPoint3d p = (GSOPoint3d)controlPoints[k];
                GSOFeature f = (GSOFeature)features[k];
                GSOPipeLineStyle3D style = f.Geometry.Style as GSOPipeLineStyle3D;
                string code = f.GetFieldAsString("编号");
                pipes.Add(new Pipe
                {
                    Layer = f.Dataset == null ? "" : f.Dataset.Caption,
                    Code = code == "" ? f.Name : code,
                    Diameter = f.GetFieldAsDouble("管径_毫米"),
                    Radius = style == null ? 0 : style.Radius,
                    Distance = DistanceAlong(sectionLine, p),
                    Ground = globe.GetZ(p.X, p.Y),
                    Z = p.Z
                });
            }
            // OrderBy is stable, so pipes at the same distance keep their input order.
            pipes = pipes.OrderBy(o => o.Distance).ToList();

            List<string> heads = new List<string> { "序号", "管线", "编号", "管径(毫米)", "距起点(米)", "地面高程(米)", "管线高程(米)", "埋深(米)" };
            if (detailed) heads.AddRange(new[] { "水平净距(米)", "垂直净距(米)" });
            List<object[]> rows = new List<object[]>();
            for (int i = 0; i < pipes.Count; i++)
            {
                Pipe p = pipes[i];
                // Burial depth is ground height minus pipe height, so a pipe above the ground
                // shows a negative depth.
                List<object> row = new List<object> { i + 1, p.Layer, p.Code, p.Diameter.ToString("F0"), p.Distance.ToString("F2"), p.Ground.ToString("F2"), p.Z.ToString("F2"), (p.Ground - p.Z).ToString("F2") };
                if (detailed)
                {
                    Pipe q = i == 0 ? null : pipes[i - 1];
                    // Both clearances subtract the two radii from the gaps to the previous pipe.
                    // E.g. q at 10 m with Z 1.5 and radius 0.2, and p at 12 m with Z 1.0 and
                    // radius 0.3, give 1.50 and 0.00. Negative values mean the pipe outlines
                    // overlap, and the first row has no previous pipe.
                    row.Add(q == null ? "" : (p.Distance - q.Distance - p.Radius - q.Radius).ToString("F2"));
                    row.Add(q == null ? "" : (Math.Abs(p.Z - q.Z) - p.Radius - q.Radius).ToString("F2"));
                }
                rows.Add(row.ToArray());
            }
            SetTable(heads.ToArray(), rows);

            GraphPane pane = NewPane("距起点距离(米)");
            PointPairList ground = new PointPairList();
            GSOPoint3ds pts = sectionLine[0];
            double along = 0;
            for (int i = 1; i < pts.Count; i++)
            {
                double len = Length(pts[i - 1], pts[i]);
                // Each segment is sampled at t = 0, 0.1 … 1, with X and Y interpolated linearly.
                // Later segments skip t = 0 because it repeats the previous segment's end, so a
                // line with three vertices gives 21 points.
                for (int s = i == 1 ? 0 : 1; s <= 10; s++)
                {
                    double t = s / 10.0;
                    ground.Add(along + len * t, globe.GetZ(pts[i - 1].X + (pts[i].X - pts[i - 1].X) * t, pts[i - 1].Y + (pts[i].Y - pts[i - 1].Y) * t));
                }
                along += len;
            }
            pane.AddCurve("地面", ground, Color.SaddleBrown, SymbolType.None);
            Color[] colors = { Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal };
            int n = 0;
            foreach (IGrouping<string, Pipe> group in pipes.GroupBy(o => o.Layer))
            {
                // Layers get colours in the order in which they first appear, and the colours
                // repeat after six layers.
                Color color = colors[n++ % colors.Length];
                PointPairList centers = new PointPairList(), sizes = new PointPairList();
                foreach (Pipe p in group)
                {
                    centers.Add(p.Distance, p.Z, p.Code);
                    sizes.Add(p.Distance, p.Z + p.Radius, p.Z - p.Radius);
                    // Labels sit at the top of the pipe, Z + Radius, and are bottom-aligned so the
                    // text stays above the marker.
                    TextObj text = new TextObj(p.Code, p.Distance, p.Z + p.Radius, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
                    text.FontSpec.Border.IsVisible = false;
                    text.FontSpec.Fill.IsVisible = false;
                    pane.GraphObjList.Add(text);
                }
                // Each error bar spans Z − Radius to Z + Radius, showing the pipe's size.
                if (detailed) pane.AddErrorBar(group.Key + "管径", sizes, color);
                LineItem curve = pane.AddCurve(group.Key, centers, color, SymbolType.Circle);
                // Shows markers only, because a line would join the pipes of one layer across the
                // section.
                curve.Line.IsVisible = false;
                curve.Symbol.Fill = new Fill(color);
            }
            Redraw();
        }

        /// <summary>重算坐标轴，并在上方留出一成空白，使地面线不落在边框上</summary>
        protected void Redraw()
        {
            // In ZedGraph, setting Max turns MaxAuto off. It is therefore switched back on before
            // each AxisChange; otherwise the padded maximum from the previous draw would stay
            // fixed. E.g. an automatic range of 20 to 40 becomes 20 to 42.
            Scale y = zedGraphControl1.GraphPane.YAxis.Scale;
            y.MaxAuto = true;
            zedGraphControl1.AxisChange();
            y.Max += (y.Max - y.Min) / 10;
            zedGraphControl1.Invalidate();
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Protected so that derived section forms draw into the same chart and grid.
        /// </summary>
        protected ZedGraphControl zedGraphControl1;
        protected DataGridViewX dataGridViewX1;

        /// <summary>
        /// The chart is added first, so it docks last and fills the space that the bottom-docked
        /// grid leaves.
        /// </summary>
        private void InitializeComponent()
        {
            this.zedGraphControl1 = new ZedGraphControl();
            this.dataGridViewX1 = new DataGridViewX();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            this.SuspendLayout();
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = DockStyle.Fill;
            this.zedGraphControl1.Location = new Point(0, 0);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.Size = new Size(800, 380);
            this.zedGraphControl1.TabIndex = 0;
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.AllowUserToDeleteRows = false;
            this.dataGridViewX1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewX1.BackgroundColor = Color.White;
            this.dataGridViewX1.Dock = DockStyle.Bottom;
            this.dataGridViewX1.Location = new Point(0, 380);
            this.dataGridViewX1.Name = "dataGridViewX1";
            this.dataGridViewX1.ReadOnly = true;
            this.dataGridViewX1.RowHeadersVisible = false;
            this.dataGridViewX1.Size = new Size(800, 180);
            this.dataGridViewX1.TabIndex = 1;
            // 
            // FrmHDMAnalysis3
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 560);
            this.Controls.Add(this.zedGraphControl1);
            this.Controls.Add(this.dataGridViewX1);
            this.Name = "FrmHDMAnalysis3";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "横断面分析";
            this.Load += new EventHandler(this.FrmHDMAnalysis3_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
