/*
 * Builds a buffer polygon around an analysis line, draws it in a temporary layer and lists the
 * features of other visible layers that fall inside it. Analyse is the main path: it checks the
 * radius, gets the polygon from CreateBuffer, replaces the previous buffer feature and fills the
 * grid from Row. Subclasses change the shape by overriding CreateBuffer and the columns by
 * overriding Row. The protected constructor lets them start without a line. Closing the form
 * removes the last buffer from the temporary layer.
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
    /// 缓冲区分析：按输入的半径生成所选管线的缓冲区，画在临时图层中，并列出缓冲区内的要素。
    /// </summary>
    public class FrmBufferAnalysis : Office2007Form
    {
        private GSOGlobeControl globeControl1;
        private GSOLayer layerTemp;
        protected GSOGeoPolyline3D m_line;
        /// <summary>
        /// The buffer feature now in layerTemp, kept so that the next analysis or the close can
        /// remove it.
        /// </summary>
        private GSOFeature bufferFeature;

        /// <summary>
        /// Chains to the protected constructor so the controls and fields exist before m_line is
        /// set.
        /// </summary>
        public FrmBufferAnalysis(GSOGlobeControl globeControl, GSOGeoPolyline3D line, GSOLayer tempLayer)
            : this(globeControl, tempLayer)
        {
            m_line = line;
        }

        /// <summary>
        /// m_line stays null here; subclasses must set it before Analyse runs.
        /// </summary>
        protected FrmBufferAnalysis(GSOGlobeControl globeControl, GSOLayer tempLayer)
        {
            InitializeComponent();
            globeControl1 = globeControl;
            layerTemp = tempLayer;
        }

        /// <summary>距分析对象 radius 米以内的范围。</summary>
        protected virtual GSOGeoPolygon3D CreateBuffer(double radius)
        {
            return m_line.CreateBuffer(radius, true, 5, false, false);
        }

        private void buttonAnalysis_Click(object sender, EventArgs e)
        {
            // Because AllowUserToAddRows is false, the row count is exactly the number of listed
            // features.
            if (Analyse("请输入大于0的缓冲半径！"))
                labelCount.Text = "缓冲区内共" + dataGridViewX1.Rows.Count + "个要素";
        }

        /// <summary>缓冲区画到临时图层（换掉上一个），列出其中可见图层的要素；半径不对时提示 badRadius。</summary>
        protected bool Analyse(string badRadius)
        {
            double radius;
            // Example: "abc", "0" and "-3" show the message; " 2.5 " is trimmed and parsed as 2.5.
            if (!double.TryParse(textBoxRadius.Text.Trim(), out radius) || radius <= 0)
            {
                MessageBox.Show(badRadius, "提示");
                return false;
            }
            GSOGeoPolygon3D buffer = CreateBuffer(radius);
            // A null polygon ends the analysis and leaves the previous buffer and the grid
            // untouched.
            if (buffer == null)
                return false;
            // The old buffer is removed before the new one is added, so the layer holds only one
            // buffer.
            RemoveBuffer();
            bufferFeature = new GSOFeature();
            bufferFeature.Geometry = buffer;
            layerTemp.AddFeature(bufferFeature);

            dataGridViewX1.Rows.Clear();
            for (int i = 0; i < globeControl1.Globe.Layers.Count; i++)
            {
                GSOLayer layer = globeControl1.Globe.Layers[i];
                // Skipping layerTemp keeps the buffer polygon itself out of the list.
                if (layer == layerTemp || !layer.Visible)
                    continue;
                GSOFeatures features = layer.FindFeaturesInPolygon(buffer, false);
                for (int j = 0; j < features.Length; j++)
                {
                    // The feature whose geometry is m_line is left out, so the analysed pipe does
                    // not list itself.
                    object[] row = features[j].Geometry == m_line ? null : Row(layer, features[j]);
                    if (row != null)
                        dataGridViewX1.Rows.Add(row);
                }
            }
            // Redraws the globe so the new buffer shows.
            globeControl1.Refresh();
            return true;
        }

        /// <summary>列表中要素的一行；null 为不列出。</summary>
        protected virtual object[] Row(GSOLayer layer, GSOFeature feature)
        {
            return new object[] { layer.Caption, feature.Name };
        }

        private void RemoveBuffer()
        {
            if (bufferFeature != null)
                layerTemp.RemoveFeatureByID(bufferFeature.ID);
        }

        private void FrmBufferAnalysis_FormClosed(object sender, FormClosedEventArgs e)
        {
            RemoveBuffer();
            globeControl1.Refresh();
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.textBoxRadius = new TextBoxX();
            this.buttonAnalysis = new ButtonX();
            this.labelCount = new LabelX();
            this.dataGridViewX1 = new DataGridViewX();
            this.SuspendLayout();
            this.labelX1.Location = new System.Drawing.Point(12, 12);
            this.labelX1.Size = new System.Drawing.Size(85, 21);
            this.labelX1.Text = "缓冲半径(米)：";
            this.textBoxRadius.Location = new System.Drawing.Point(100, 12);
            this.textBoxRadius.Size = new System.Drawing.Size(80, 21);
            this.textBoxRadius.Text = "10";
            this.buttonAnalysis.Location = new System.Drawing.Point(190, 11);
            this.buttonAnalysis.Size = new System.Drawing.Size(60, 23);
            this.buttonAnalysis.Text = "分析";
            this.buttonAnalysis.Click += new System.EventHandler(this.buttonAnalysis_Click);
            this.labelCount.Location = new System.Drawing.Point(12, 40);
            this.labelCount.Size = new System.Drawing.Size(300, 21);
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewX1.Columns.Add("图层", "图层");
            this.dataGridViewX1.Columns.Add("名称", "名称");
            this.dataGridViewX1.Location = new System.Drawing.Point(12, 65);
            this.dataGridViewX1.ReadOnly = true;
            this.dataGridViewX1.RowHeadersVisible = false;
            this.dataGridViewX1.Size = new System.Drawing.Size(300, 240);
            this.ClientSize = new System.Drawing.Size(324, 317);
            this.Controls.AddRange(new Control[] { this.labelX1, this.textBoxRadius, this.buttonAnalysis, this.labelCount, this.dataGridViewX1 });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "缓冲区分析";
            this.FormClosed += new FormClosedEventHandler(this.FrmBufferAnalysis_FormClosed);
            this.ResumeLayout(false);
        }
        #endregion

        protected LabelX labelX1;
        protected TextBoxX textBoxRadius;
        protected ButtonX buttonAnalysis;
        protected LabelX labelCount;
        protected DataGridViewX dataGridViewX1;
    }
}
