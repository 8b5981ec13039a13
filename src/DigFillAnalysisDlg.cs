/*
 * Computes cut and fill volumes inside a polygon on the globe against a design elevation typed by
 * the user. The caller must set m_globe and m_polygon3D before the button is clicked. The handler
 * samples terrain height at the vertices of the polygon's first ring and averages them. It then
 * multiplies the height difference by the polygon's area, so the ground is treated as flat at that
 * average.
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
    /// 挖方量分析：按输入的设计高程计算多边形范围内的挖方量和填方量。
    /// </summary>
    public class DigFillAnalysisDlg : Office2007Form
    {
        public GSOGlobe m_globe;
        public GSOGeoPolygon3D m_polygon3D;

        public DigFillAnalysisDlg()
        {
            InitializeComponent();
        }

        //地面高于设计高程的部分为挖方，低于设计高程的部分为填方
        private void buttonAnalysis_Click(object sender, EventArgs e)
        {
            double height;
            if (!double.TryParse(textBoxHeight.Text.Trim(), out height))
            {
                MessageBox.Show("请输入设计高程！", "提示");
                return;
            }
            GSOPoint3ds ring = m_polygon3D[0];
            double ground = 0;
            for (int i = 0; i < ring.Count; i++)
            {
                // Each sample is divided by the count as it is added, so the sum ends as the mean.
                // Vertices at 10, 12 and 14 give 12; a design height of 11 then yields dig = area
                // × 1 and fill 0.
                ground += m_globe.GetZ(ring[i].X, ring[i].Y) / ring.Count;
            }
            double area = m_polygon3D.Area;
            labelArea.Text = "面积(平方米)：" + area.ToString("F2");
            labelDig.Text = "挖方量(立方米)：" + (area * Math.Max(0, ground - height)).ToString("F2");
            labelFill.Text = "填方量(立方米)：" + (area * Math.Max(0, height - ground)).ToString("F2");
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.textBoxHeight = new TextBoxX();
            this.buttonAnalysis = new ButtonX();
            this.labelArea = new LabelX();
            this.labelDig = new LabelX();
            this.labelFill = new LabelX();
            this.SuspendLayout();
            this.labelX1.Location = new System.Drawing.Point(20, 20);
            this.labelX1.Size = new System.Drawing.Size(85, 21);
            this.labelX1.Text = "设计高程(米)：";
            this.textBoxHeight.Location = new System.Drawing.Point(110, 20);
            this.textBoxHeight.Size = new System.Drawing.Size(90, 21);
            this.textBoxHeight.Text = "0";
            this.buttonAnalysis.Location = new System.Drawing.Point(210, 19);
            this.buttonAnalysis.Size = new System.Drawing.Size(60, 23);
            this.buttonAnalysis.Text = "计算";
            this.buttonAnalysis.Click += new System.EventHandler(this.buttonAnalysis_Click);
            this.labelArea.Location = new System.Drawing.Point(20, 55);
            this.labelArea.Size = new System.Drawing.Size(250, 21);
            this.labelArea.Text = "面积(平方米)：";
            this.labelDig.Location = new System.Drawing.Point(20, 80);
            this.labelDig.Size = new System.Drawing.Size(250, 21);
            this.labelDig.Text = "挖方量(立方米)：";
            this.labelFill.Location = new System.Drawing.Point(20, 105);
            this.labelFill.Size = new System.Drawing.Size(250, 21);
            this.labelFill.Text = "填方量(立方米)：";
            this.ClientSize = new System.Drawing.Size(290, 140);
            this.Controls.AddRange(new Control[] { this.labelX1, this.textBoxHeight, this.buttonAnalysis, this.labelArea, this.labelDig, this.labelFill });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "挖方量分析";
            this.ResumeLayout(false);
        }
        #endregion

        private LabelX labelX1;
        private TextBoxX textBoxHeight;
        private ButtonX buttonAnalysis;
        private LabelX labelArea;
        private LabelX labelDig;
        private LabelX labelFill;
    }
}
