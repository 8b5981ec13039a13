using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 附属物分析：在场景中点选管线，列出距管线一定距离以内的附属物（带“附属物名称”属性的要素）。
    /// 窗口打开期间 MainFrm.analysisBool 为 true（点选要素不弹气泡），关闭时恢复。
    /// </summary>
    public class FrmAccessoryAnalysis : Office2007Form
    {
        private GSOGlobeControl globeControl1;
        private GSOLayer layerTemp;
        private GSOFeature bufferFeature;

        public FrmAccessoryAnalysis(GSOGlobeControl globeControl, GSOLayer tempLayer)
        {
            InitializeComponent();
            globeControl1 = globeControl;
            layerTemp = tempLayer;
            globeControl1.FeatureMouseClickEvent += globeControl1_FeatureMouseClickEvent;
        }

        private void globeControl1_FeatureMouseClickEvent(object sender, FeatureMouseClickEventArgs e)
        {
            GSOGeoPolyline3D line = e.Feature.Geometry as GSOGeoPolyline3D;
            double distance;
            if (line == null)
                return;
            if (!double.TryParse(textBoxDistance.Text.Trim(), out distance) || distance <= 0)
            {
                MessageBox.Show("请输入大于0的距离！", "提示");
                return;
            }
            GSOGeoPolygon3D buffer = line.CreateBuffer(distance, true, 5, false, false);
            RemoveBuffer();
            bufferFeature = new GSOFeature();
            bufferFeature.Geometry = buffer;
            layerTemp.AddFeature(bufferFeature);

            labelPipe.Text = "管线：" + e.Feature.Name;
            dataGridViewX1.Rows.Clear();
            for (int i = 0; i < globeControl1.Globe.Layers.Count; i++)
            {
                GSOLayer layer = globeControl1.Globe.Layers[i];
                if (!layer.Visible)
                    continue;
                GSOFeatures features = layer.FindFeaturesInPolygon(buffer, false);
                for (int j = 0; j < features.Length; j++)
                {
                    if (features[j].GetFieldDefn("附属物名称") != null)
                        dataGridViewX1.Rows.Add(layer.Caption, features[j].Name, features[j].GetFieldAsString("附属物名称"));
                }
            }
            globeControl1.Refresh();
        }

        private void RemoveBuffer()
        {
            if (bufferFeature != null)
                layerTemp.RemoveFeatureByID(bufferFeature.ID);
        }

        private void FrmAccessoryAnalysis_FormClosed(object sender, FormClosedEventArgs e)
        {
            globeControl1.FeatureMouseClickEvent -= globeControl1_FeatureMouseClickEvent;
            RemoveBuffer();
            globeControl1.Refresh();
            MainFrm.analysisBool = false;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.textBoxDistance = new TextBoxX();
            this.labelPipe = new LabelX();
            this.dataGridViewX1 = new DataGridViewX();
            this.SuspendLayout();
            this.labelX1.Location = new System.Drawing.Point(12, 12);
            this.labelX1.Size = new System.Drawing.Size(100, 21);
            this.labelX1.Text = "距管线距离(米)：";
            this.textBoxDistance.Location = new System.Drawing.Point(115, 12);
            this.textBoxDistance.Size = new System.Drawing.Size(80, 21);
            this.textBoxDistance.Text = "1";
            this.labelPipe.Location = new System.Drawing.Point(12, 40);
            this.labelPipe.Size = new System.Drawing.Size(340, 21);
            this.labelPipe.Text = "请在场景中点选管线";
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewX1.Columns.Add("图层", "图层");
            this.dataGridViewX1.Columns.Add("编号", "编号");
            this.dataGridViewX1.Columns.Add("附属物名称", "附属物名称");
            this.dataGridViewX1.Location = new System.Drawing.Point(12, 65);
            this.dataGridViewX1.ReadOnly = true;
            this.dataGridViewX1.RowHeadersVisible = false;
            this.dataGridViewX1.Size = new System.Drawing.Size(340, 240);
            this.ClientSize = new System.Drawing.Size(364, 317);
            this.Controls.AddRange(new Control[] { this.labelX1, this.textBoxDistance, this.labelPipe, this.dataGridViewX1 });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "附属物分析";
            this.FormClosed += new FormClosedEventHandler(this.FrmAccessoryAnalysis_FormClosed);
            this.ResumeLayout(false);
        }
        #endregion

        private LabelX labelX1;
        private TextBoxX textBoxDistance;
        private LabelX labelPipe;
        private DataGridViewX dataGridViewX1;
    }
}
