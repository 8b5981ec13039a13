/*
 * Builds a network dataset from a chosen pipe layer and a chosen valve layer. Load fills the two
 * lists with the names the caller passes, and picking a pipe layer preselects the valve layer of
 * the same kind. The create button resolves both names to globe layers by caption. It then asks
 * the pipe dataset's data source to create a network named after the pipe dataset with Network
 * appended, and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Engine;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 创建拓扑：由管线图层及其阀门图层建立网络数据集“数据集名+Network”，供上下游、关阀、连通、爆管分析使用
    /// </summary>
    public class FrmGenAndFaMenTopu : Office2007Form
    {
        private GSOGlobeControl globeControl;
        private List<string> pipeLayerNames;
        private List<string> valveLayerNames;

        /// <summary>
        /// The names must be layer captions, because btnOK_Click looks up the chosen texts with
        /// GetLayerByCaption.
        /// </summary>
        public FrmGenAndFaMenTopu(GSOGlobeControl globeControl, List<string> pipeLayerNames, List<string> valveLayerNames)
        {
            InitializeComponent();
            this.globeControl = globeControl;
            this.pipeLayerNames = pipeLayerNames;
            this.valveLayerNames = valveLayerNames;
        }

        /// <summary>
        /// Items are added once, when the form loads, in the order of the caller's lists.
        /// </summary>
        private void FrmGenAndFaMenTopu_Load(object sender, EventArgs e)
        {
            cboxPipeLayer.Items.AddRange(pipeLayerNames.ToArray());
            cboxValveLayer.Items.AddRange(valveLayerNames.ToArray());
        }

        //默认选同类的阀门图层，如 给水管线 → 给水阀门
        private void cboxPipeLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A name without 管线 is used whole, e.g. 燃气 gives 燃气阀门. When no matching item exists,
            // the valve selection is left as it was.
            string name = cboxPipeLayer.Text;
            int index = name.IndexOf("管线");
            int valve = cboxValveLayer.Items.IndexOf((index > -1 ? name.Substring(0, index) : name) + "阀门");
            if (valve > -1)
            {
                cboxValveLayer.SelectedIndex = valve;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both lists are drop-down only, so SelectedIndex stays -1 until the user picks an
            // entry.
            if (cboxPipeLayer.SelectedIndex == -1 || cboxValveLayer.SelectedIndex == -1)
            {
                MessageBox.Show("请选择管线图层和阀门图层！", "提示");
                return;
            }
            GSOLayer pipeLayer = globeControl.Globe.Layers.GetLayerByCaption(cboxPipeLayer.Text);
            GSOLayer valveLayer = globeControl.Globe.Layers.GetLayerByCaption(cboxValveLayer.Text);
            // Only the pipe layer must have a dataset with a data source, because the network is
            // created in that data source.
            if (pipeLayer == null || valveLayer == null || pipeLayer.Dataset == null || pipeLayer.Dataset.DataSource == null)
            {
                MessageBox.Show("所选图层不是数据库图层！", "提示");
                return;
            }
            GSODataset dataset = pipeLayer.Dataset;
            // E.g. a pipe dataset named 给水 yields 给水Network, created in the same data source as
            // the pipe dataset.
            dataset.DataSource.CreateNetworkDataset(dataset.Name + "Network", dataset, valveLayer.Dataset);
            MessageBox.Show("拓扑创建成功：" + dataset.Name + "Network", "提示");
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows 窗体设计器生成的代码
        private Label label1;
        private Label label2;
        private ComboBoxEx cboxPipeLayer;
        private ComboBoxEx cboxValveLayer;
        private ButtonX btnOK;
        private ButtonX btnCancel;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.cboxPipeLayer = new ComboBoxEx();
            this.cboxValveLayer = new ComboBoxEx();
            this.btnOK = new ButtonX();
            this.btnCancel = new ButtonX();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 20);
            this.label1.Text = "管线图层：";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(15, 55);
            this.label2.Text = "阀门图层：";
            this.cboxPipeLayer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboxPipeLayer.Location = new Point(85, 16);
            this.cboxPipeLayer.Name = "cboxPipeLayer";
            this.cboxPipeLayer.Size = new Size(160, 21);
            this.cboxPipeLayer.SelectedIndexChanged += new EventHandler(this.cboxPipeLayer_SelectedIndexChanged);
            this.cboxValveLayer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboxValveLayer.Location = new Point(85, 51);
            this.cboxValveLayer.Name = "cboxValveLayer";
            this.cboxValveLayer.Size = new Size(160, 21);
            this.btnOK.ColorTable = eButtonColor.Orange;
            this.btnOK.Location = new Point(95, 92);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(70, 23);
            this.btnOK.Text = "创建";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.ColorTable = eButtonColor.Orange;
            this.btnCancel.Location = new Point(175, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(70, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(265, 130);
            this.Controls.AddRange(new Control[] { this.label1, this.label2, this.cboxPipeLayer, this.cboxValveLayer, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FrmGenAndFaMenTopu";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "创建拓扑";
            this.Load += new EventHandler(this.FrmGenAndFaMenTopu_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
