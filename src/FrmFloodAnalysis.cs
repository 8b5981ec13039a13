/*
 * Computes flooding for one water level. The polygon's ground height is the mean of the globe's
 * GetZ values at the vertices of its first ring, and the whole polygon area counts as flooded when
 * the level is above that height. Pressing the button computes both figures and writes them into
 * the two labels.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 无源淹没分析：按输入的水位高程计算多边形范围内的淹没面积和淹没水量。
    /// </summary>
    public class FrmFloodAnalysis : Office2007Form
    {
        private GSOGlobe m_globe;
        private GSOGeoPolygon3D m_polygon3D;

        public FrmFloodAnalysis(GSOGlobe globe, GSOGeoPolygon3D polygon)
        {
            InitializeComponent();
            m_globe = globe;
            m_polygon3D = polygon;
        }

        private void buttonAnalysis_Click(object sender, EventArgs e)
        {
            double level;
            // The text is trimmed and parsed with the current culture; when parsing fails, both
            // labels keep their previous values.
            if (!double.TryParse(textBoxLevel.Text.Trim(), out level))
            {
                MessageBox.Show("请输入水位高程！", "提示");
                return;
            }
            GSOPoint3ds ring = m_polygon3D[0];
            double ground = 0;
            for (int i = 0; i < ring.Count; i++)
            {
                // Each vertex adds GetZ/Count, so the sum is the mean; e.g. heights 10, 12 and 14
                // give 12, and a level of 15 then yields the full Area and a volume of Area × 3.
                // An empty ring never runs the loop and leaves ground at 0.
                ground += m_globe.GetZ(ring[i].X, ring[i].Y) / ring.Count;
            }
            //地面低于水位时整个范围被淹没
            double area = level > ground ? m_polygon3D.Area : 0;
            labelArea.Text = "淹没面积(平方米)：" + area.ToString("F2");
            labelVolume.Text = "淹没水量(立方米)：" + (area * Math.Max(0, level - ground)).ToString("F2");
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.textBoxLevel = new TextBoxX();
            this.buttonAnalysis = new ButtonX();
            this.labelArea = new LabelX();
            this.labelVolume = new LabelX();
            this.SuspendLayout();
            this.labelX1.Location = new System.Drawing.Point(20, 20);
            this.labelX1.Size = new System.Drawing.Size(85, 21);
            this.labelX1.Text = "水位高程(米)：";
            this.textBoxLevel.Location = new System.Drawing.Point(110, 20);
            this.textBoxLevel.Size = new System.Drawing.Size(90, 21);
            this.textBoxLevel.Text = "1";
            this.buttonAnalysis.Location = new System.Drawing.Point(210, 19);
            this.buttonAnalysis.Size = new System.Drawing.Size(60, 23);
            this.buttonAnalysis.Text = "分析";
            this.buttonAnalysis.Click += new System.EventHandler(this.buttonAnalysis_Click);
            this.labelArea.Location = new System.Drawing.Point(20, 55);
            this.labelArea.Size = new System.Drawing.Size(250, 21);
            this.labelArea.Text = "淹没面积(平方米)：";
            this.labelVolume.Location = new System.Drawing.Point(20, 80);
            this.labelVolume.Size = new System.Drawing.Size(250, 21);
            this.labelVolume.Text = "淹没水量(立方米)：";
            this.ClientSize = new System.Drawing.Size(290, 115);
            this.Controls.AddRange(new Control[] { this.labelX1, this.textBoxLevel, this.buttonAnalysis, this.labelArea, this.labelVolume });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "无源淹没分析";
            this.ResumeLayout(false);
        }
        #endregion

        private LabelX labelX1;
        private TextBoxX textBoxLevel;
        private ButtonX buttonAnalysis;
        private LabelX labelArea;
        private LabelX labelVolume;
    }
}
