/*
 * Turns on animated flow arrows for every line feature in one globe layer that the user picks. The
 * constructor receives the globe control and a list of layer captions, and the Load handler fills
 * the drop-down from that list. Choosing an entry looks the layer up by caption and stores it in
 * the layer field. Confirming runs Flow on that stored layer, which restyles its features,
 * refreshes the globe once and closes the form.
 */
namespace Zallavo
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using GeoScene.Data;
    using GeoScene.Globe;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmFlow : Office2007Form
    {
        private GSOGlobeControl globeControl;
        /// <summary>
        /// Set only by the selection handler, so Flow depends on a selection having been made
        /// first.
        /// </summary>
        private GSOLayer layer;
        private List<string> pipelineLayerNames;
        private Label label1;
        private GroupBox groupBox1;
        private ComboBoxEx cboxLayer;
        private ButtonX buttonX1;
        private ButtonX buttonX2;
        private IContainer components = null;

        public FrmFlow(GSOGlobeControl ctl, List<string> pipeLayers)
        {
            this.InitializeComponent();
            this.globeControl = ctl;
            this.pipelineLayerNames = pipeLayers;
        }

        private void FrmFlow_Load(object sender, EventArgs e)
        {
            // Cleared first so that a repeated Load does not list the names twice.
            this.cboxLayer.Items.Clear();
            for (int i = 0; i < this.pipelineLayerNames.Count; i++)
            {
                this.cboxLayer.Items.Add(this.pipelineLayerNames[i]);
            }
        }

        private void Flow(object sender, string pipelineNameCN)
        {
            GSOFeatures allFeatures = this.layer.GetAllFeatures();
            if (allFeatures.Length != 0)
            {
                for (int i = 0; i < allFeatures.Length; i++)
                {
                    GSOFeature feature = allFeatures[i];
                    // Features whose style is not a 3D line style are passed over unchanged.
                    GSOLineStyle3D style = feature.Geometry.Style as GSOLineStyle3D;
                    if (style != null)
                    {
                        // An existing arrow style is reused, but every setting below overwrites
                        // it, so running Flow twice gives the same look.
                        if (style.ArrowStyle == null)
                        {
                            style.ArrowStyle = new GSOArrowStyle();
                        }
                        style.ArrowStyle.BodyWidth = 2f;
                        style.ArrowStyle.BodyLen = 6f;
                        style.ArrowStyle.HeadWidth = 8f;
                        style.ArrowStyle.HeadLen = 10f;
                        style.ArrowStyle.OutlineVisible = true;
                        style.ArrowStyle.OutlineColor = Color.Red;
                        style.ArrowStyle.Speed = 25f;
                        style.ArrowStyle.Play();
                        style.ArrowVisible = true;
                        // Marks the geometry as changed so the globe redraws it with the new
                        // style.
                        feature.Geometry.SetModified(true);
                    }
                }
                // One refresh after the loop covers all features, and it is skipped when the layer
                // has none.
                this.globeControl.Globe.Refresh();
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // With no selection the layer field may still be null, so Flow is not called.
            if (this.cboxLayer.SelectedIndex == -1)
            {
                MessageBox.Show("请选择管线图层");
            }
            else
            {
                this.Flow(sender, this.cboxLayer.SelectedItem.ToString());
                this.Close();
            }
        }

        private void cboxLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboxLayer.SelectedIndex != -1)
            {
                // The captions given to the constructor must match layer captions on the globe for
                // this lookup to find the layer.
                this.layer = this.globeControl.Globe.Layers.GetLayerByCaption(this.cboxLayer.SelectedItem.ToString());
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.cboxLayer = new ComboBoxEx();
            this.buttonX1 = new ButtonX();
            this.buttonX2 = new ButtonX();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 33);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请选择图层：";
            this.groupBox1.Controls.Add(this.cboxLayer);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x106, 0x44);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "管线流向";
            this.cboxLayer.DisplayMember = "Text";
            this.cboxLayer.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboxLayer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboxLayer.FormattingEnabled = true;
            this.cboxLayer.ItemHeight = 15;
            this.cboxLayer.Location = new Point(0x60, 0x1b);
            this.cboxLayer.Name = "cboxLayer";
            this.cboxLayer.Size = new Size(0x99, 0x15);
            this.cboxLayer.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cboxLayer.TabIndex = 3;
            this.cboxLayer.SelectedIndexChanged += new EventHandler(this.cboxLayer_SelectedIndexChanged);
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.Orange;
            this.buttonX1.Location = new Point(0x6c, 0x5b);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(0x3d, 0x17);
            this.buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 5;
            this.buttonX1.Text = "确定";
            this.buttonX1.Click += new EventHandler(this.btn_OK_Click);
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.ColorTable = eButtonColor.Orange;
            this.buttonX2.Location = new Point(0xd5, 0x5b);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new Size(0x3d, 0x17);
            this.buttonX2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.TabIndex = 6;
            this.buttonX2.Text = "取消";
            this.buttonX2.Click += new EventHandler(this.btn_Cancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x120, 0x79);
            base.Controls.Add(this.buttonX2);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.groupBox1);
            base.EnableGlass = false;
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.Name = "FrmFlow";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "流向显示";
            base.Load += new EventHandler(this.FrmFlow_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
