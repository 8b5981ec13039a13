/*
 * The base dialog shared by the layer exporters. The user checks layer captions and picks a
 * target, then the subclass's Export writes the output. A null filter switches the form to
 * directory mode, which changes the label, the browse dialog and the validation. A non-null filter
 * picks a single file through a save dialog. After Export returns, its message is shown and the
 * dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 导出CAD、导出矢量的公共部分：勾选图层，选导出文件（filter 不为空）或导出目录，导出勾选的图层。
    /// </summary>
    public abstract class FrmExportLayers : Office2007Form
    {
        private GSOGlobeControl m_globeControl;
        private string filter;

        protected FrmExportLayers(GSOGlobeControl globeControl, List<string> layerNames, string title, string filter)
        {
            InitializeComponent();
            m_globeControl = globeControl;
            this.filter = filter;
            // The form's Name comes from the concrete type, so each subclass gets its own name.
            this.Name = GetType().Name;
            this.Text = title;
            this.label2.Text = filter == null ? "导出目录：" : "导出文件：";
            foreach (string name in layerNames)
            {
                listLayers.Items.Add(name);
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (filter == null)
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    textBoxFile.Text = dlg.SelectedPath;
                }
                return;
            }
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = filter;
            if (save.ShowDialog() == DialogResult.OK)
            {
                textBoxFile.Text = save.FileName;
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            string path = textBoxFile.Text.Trim();
            // In directory mode the directory must already exist; in file mode the path only has
            // to be non-empty. Either mode needs at least one checked layer.
            if (listLayers.CheckedItems.Count == 0 || (filter == null ? !Directory.Exists(path) : path == ""))
            {
                MessageBox.Show(filter == null ? "请选择要导出的图层和导出目录！" : "请选择要导出的图层和文件！", "提示");
                return;
            }
            List<GSOLayer> layers = new List<GSOLayer>();
            foreach (string layerName in listLayers.CheckedItems)
            {
                GSOLayer layer = m_globeControl.Globe.Layers.GetLayerByCaption(layerName);
                // Checked captions that no longer resolve to a globe layer are skipped silently.
                // Export can therefore receive fewer layers than were checked, or none at all.
                if (layer != null)
                {
                    layers.Add(layer);
                }
            }
            MessageBox.Show(Export(layers, path), "提示");
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>把图层导出到 path，返回完成的提示。</summary>
        protected abstract string Export(List<GSOLayer> layers, string path);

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
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.CheckedListBox listLayers;
        private System.Windows.Forms.Label label2;
        protected System.Windows.Forms.TextBox textBoxFile;
        private DevComponents.DotNetBar.ButtonX buttonBrowse;
        protected DevComponents.DotNetBar.ButtonX buttonExport;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        #endregion
    }
}
