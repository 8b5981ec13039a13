using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 导出矢量：把勾选的图层各存为导出目录下的一个矢量数据文件（图层名.lgd）。
    /// </summary>
    public class FrmExportVector : Office2007Form
    {
        private GSOGlobeControl m_globeControl;

        public FrmExportVector(GSOGlobeControl globeControl, List<string> layerNames)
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
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBoxFolder.Text = dlg.SelectedPath;
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (listLayers.CheckedItems.Count == 0 || !Directory.Exists(textBoxFolder.Text.Trim()))
            {
                MessageBox.Show("请选择要导出的图层和导出目录！", "提示");
                return;
            }
            int count = 0;
            foreach (string layerName in listLayers.CheckedItems)
            {
                GSOLayer layer = m_globeControl.Globe.Layers.GetLayerByCaption(layerName);
                if (layer != null && layer.SaveAs(Path.Combine(textBoxFolder.Text.Trim(), layerName + ".lgd")))
                {
                    count++;
                }
            }
            MessageBox.Show("导出完成，共导出" + count + "个图层！", "提示");
            this.DialogResult = DialogResult.OK;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listLayers = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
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
            this.label2.Text = "导出目录：";
            this.textBoxFolder.Location = new System.Drawing.Point(80, 208);
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.Size = new System.Drawing.Size(180, 21);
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
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.listLayers, this.label2, this.textBoxFolder, this.buttonBrowse, this.buttonExport, this.buttonCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExportVector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出矢量";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox listLayers;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxFolder;
        private DevComponents.DotNetBar.ButtonX buttonBrowse;
        private DevComponents.DotNetBar.ButtonX buttonExport;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        #endregion
    }
}
