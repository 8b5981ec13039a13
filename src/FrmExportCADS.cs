using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 导出CAD：把勾选图层的要素写成 DXF 文本文件，每个图层一个 CAD 图层；
    /// 点为 POINT，线和面为三维 POLYLINE，坐标按 Utility.projectStr 投影。
    /// </summary>
    public class FrmExportCADS : Office2007Form
    {
        private GSOGlobeControl m_globeControl;

        public FrmExportCADS(GSOGlobeControl globeControl, List<string> layerNames)
        {
            InitializeComponent();
            m_globeControl = globeControl;
            foreach (string name in layerNames)
            {
                listLayers.Items.Add(name);
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "CAD文件(*.dxf)|*.dxf";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBoxFile.Text = dlg.FileName;
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (listLayers.CheckedItems.Count == 0 || textBoxFile.Text.Trim() == "")
            {
                MessageBox.Show("请选择要导出的图层和文件！", "提示");
                return;
            }
            int projIndex = GSOProjectManager.AddProject(Utility.projectStr);
            StringBuilder dxf = new StringBuilder();
            Group(dxf, 0, "SECTION");
            Group(dxf, 2, "ENTITIES");
            foreach (string layerName in listLayers.CheckedItems)
            {
                GSOLayer layer = m_globeControl.Globe.Layers.GetLayerByCaption(layerName);
                if (layer == null) continue;
                GSOFeatures features = layer.GetAllFeatures();
                for (int i = 0; i < features.Length; i++)
                {
                    GSOGeometry geometry = features[i].Geometry;
                    GSOGeoPolyline3D line = geometry as GSOGeoPolyline3D;
                    GSOGeoPolygon3D polygon = geometry as GSOGeoPolygon3D;
                    GSOGeoPoint3D point = geometry as GSOGeoPoint3D;
                    if (point != null)
                    {
                        Group(dxf, 0, "POINT");
                        Vertex(dxf, layerName, new GSOPoint3d(point.X, point.Y, point.Z), projIndex);
                    }
                    for (int j = 0; line != null && j < line.PartCount; j++)
                    {
                        Polyline(dxf, layerName, line[j], false, projIndex);
                    }
                    for (int j = 0; polygon != null && j < polygon.PartCount; j++)
                    {
                        Polyline(dxf, layerName, polygon[j], true, projIndex);
                    }
                }
            }
            Group(dxf, 0, "ENDSEC");
            Group(dxf, 0, "EOF");
            File.WriteAllText(textBoxFile.Text.Trim(), dxf.ToString(), new UTF8Encoding(false));
            MessageBox.Show("导出完成！", "提示");
            this.DialogResult = DialogResult.OK;
        }

        private static void Group(StringBuilder dxf, int code, string value)
        {
            dxf.Append(code).Append("\r\n").Append(value).Append("\r\n");
        }

        private static void Vertex(StringBuilder dxf, string layerName, GSOPoint3d pt, int projIndex)
        {
            GSOPoint2d xy = GSOProjectManager.Forward(new GSOPoint2d(pt.X, pt.Y), projIndex);
            Group(dxf, 8, layerName);
            Group(dxf, 10, xy.X.ToString("0.########", CultureInfo.InvariantCulture));
            Group(dxf, 20, xy.Y.ToString("0.########", CultureInfo.InvariantCulture));
            Group(dxf, 30, pt.Z.ToString("0.####", CultureInfo.InvariantCulture));
        }

        private static void Polyline(StringBuilder dxf, string layerName, GSOPoint3ds part, bool closed, int projIndex)
        {
            Group(dxf, 0, "POLYLINE");
            Group(dxf, 8, layerName);
            Group(dxf, 66, "1");
            Group(dxf, 10, "0");
            Group(dxf, 20, "0");
            Group(dxf, 30, "0");
            Group(dxf, 70, closed ? "9" : "8");
            for (int i = 0; i < part.Count; i++)
            {
                Group(dxf, 0, "VERTEX");
                Vertex(dxf, layerName, part[i], projIndex);
                Group(dxf, 70, "32");
            }
            Group(dxf, 0, "SEQEND");
            Group(dxf, 8, layerName);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listLayers = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new DevComponents.DotNetBar.ButtonX();
            this.buttonExport = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Text = "导出图层：";
            this.listLayers.CheckOnClick = true;
            this.listLayers.Location = new System.Drawing.Point(14, 32);
            this.listLayers.Name = "listLayers";
            this.listLayers.Size = new System.Drawing.Size(296, 164);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 211);
            this.label2.Text = "导出文件：";
            this.textBoxFile.Location = new System.Drawing.Point(80, 208);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(180, 21);
            this.buttonBrowse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonBrowse.Location = new System.Drawing.Point(266, 207);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(44, 23);
            this.buttonBrowse.Text = "浏览";
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            this.buttonExport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonExport.Location = new System.Drawing.Point(154, 242);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(75, 23);
            this.buttonExport.Text = "导出";
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(235, 242);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 277);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.listLayers, this.label2, this.textBoxFile, this.buttonBrowse, this.buttonExport, this.buttonCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExportCADS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出CAD";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox listLayers;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxFile;
        private DevComponents.DotNetBar.ButtonX buttonBrowse;
        private DevComponents.DotNetBar.ButtonX buttonExport;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        #endregion
    }
}
