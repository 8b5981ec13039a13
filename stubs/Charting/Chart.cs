// Stand-in for the chart control of System.Windows.Forms.DataVisualization (Mono's build of it throws on adding a chart
// area or a series): a control that draws each series' points as columns, with the point labels, the axis labels and
// the axis titles. Only the members the program calls.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum GradientStyle { TopBottom }
    public enum SeriesChartType { Column }

    public class Grid { public bool Enabled { get; set; } = true; }

    public class Axis
    {
        public Grid MajorGrid { get; } = new Grid();
        public string Title { get; set; } = "";
        public double Interval { get; set; }
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public GradientStyle BackGradientStyle { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class ChartAreaCollection : List<ChartArea>
    {
        /// <summary>
        /// A name that no area has gives null here, whereas the library's collection throws an
        /// ArgumentException.
        /// </summary>
        public ChartArea this[string name] { get { return Find(a => a.Name == name); } }
    }

    public class DataPoint
    {
        internal string AxisLabel;
        public double[] YValues { get; set; }
        public string Label { get; set; }
    }

    public class DataPointCollection : List<DataPoint>
    {
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            // Only the first Y source is read, whereas the library gives each point one Y value
            // per source.
            List<object> ys = yValues[0].Cast<object>().ToList();
            int i = 0;
            foreach (object x in xValue)
                Add(new DataPoint { AxisLabel = Convert.ToString(x), YValues = new[] { Convert.ToDouble(ys[i++]) } });
        }
    }

    public class Series
    {
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
        public string this[string name] { get { string v; return attributes.TryGetValue(name, out v) ? v : null; } set { attributes[name] = value; } }
    }

    public class SeriesCollection : List<Series>
    {
        /// <summary>
        /// The name is dropped and nothing is returned, whereas the library's Add(string) names the
        /// new series and returns it.
        /// </summary>
        public void Add(string name) { Add(new Series()); }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart() { DoubleBuffered = true; }
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only the first chart area is drawn, and every series is drawn as columns; ChartType,
            // grids, Interval and the gradient are ignored, unlike the library, which draws all
            // areas as set.
            if (ChartAreas.Count == 0) return;
            ChartArea area = ChartAreas[0];
            Graphics g = e.Graphics;
            Rectangle plot = new Rectangle(60, 20, Math.Max(1, Width - 80), Math.Max(1, Height - 70));
            using (Brush back = new SolidBrush(area.BackColor)) g.FillRectangle(back, plot);
            g.DrawRectangle(Pens.Gray, plot);
            List<DataPoint> points = Series.SelectMany(s => s.Points).ToList();
            double max = Math.Max(1, points.Count == 0 ? 0 : points.Max(p => p.YValues[0]));
            int n = Series.Count == 0 ? 0 : Series.Max(s => s.Points.Count);
            for (int s = 0; s < Series.Count; s++)
                for (int i = 0; i < Series[s].Points.Count; i++)
                {
                    DataPoint p = Series[s].Points[i];
                    float slot = plot.Width / (float)n, w = slot * 0.6f / Series.Count, h = (float)(p.YValues[0] / max * (plot.Height - 20));
                    float x = plot.Left + slot * i + slot * 0.2f + w * s;
                    g.FillRectangle(Brushes.SteelBlue, x, plot.Bottom - h, w, h);
                    if (!string.IsNullOrEmpty(p.Label)) g.DrawString(p.Label, Font, Brushes.Black, x, plot.Bottom - h - Font.Height);
                    if (s == 0) g.DrawString(p.AxisLabel, Font, Brushes.Black, plot.Left + slot * i + 2, plot.Bottom + 4);
                }
            g.DrawString(area.AxisX.Title, Font, Brushes.Black, plot.Left + plot.Width / 2 - 40, plot.Bottom + 24);
            g.DrawString(area.AxisY.Title, Font, Brushes.Black, 2, 2);
        }
    }
}
