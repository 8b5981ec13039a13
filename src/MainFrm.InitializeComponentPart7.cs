/*
 * Configures ribbon buttons, the stretched title banner and main form properties, then resumes
 * suspended layouts.
 */
using System.Windows.Forms;
using Zallavo.Properties;

namespace Zallavo
{
    partial class MainFrm : DevComponents.DotNetBar.Office2007Form
    {

        /// <summary>
        /// Layout and EndInit calls come last, after every control is configured and added.
        /// </summary>
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            this.buttonItem86.Name = "buttonItem86";
            this.buttonItem86.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem94,
            this.buttonItem95,
            this.buttonItem99,
            this.buttonItem100});
            this.buttonItem86.SubItemsExpandWidth = 14;
            this.buttonItem86.Text = "拷贝申请";
            // 
            // buttonItem94
            // 
            this.buttonItem94.Name = "buttonItem94";
            this.buttonItem94.Text = "待审核申请";
            // 
            // buttonItem95
            // 
            this.buttonItem95.Name = "buttonItem95";
            this.buttonItem95.Text = "已审核申请";
            // 
            // buttonItem51
            // 
            this.buttonItem51.Name = "buttonItem51";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = global::Zallavo.Properties.Resources.title;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(1328, 82);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // buttonItem101
            // 
            this.buttonItem101.Image = global::Zallavo.Properties.Resources._24x24icon__2__12;
            this.buttonItem101.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem101.Name = "buttonItem101";
            this.buttonItem101.SubItemsExpandWidth = 14;
            this.buttonItem101.Text = "空间查询";
            // 
            // buttonItem90
            // 
            this.buttonItem90.Image = global::Zallavo.Properties.Resources._24x24icon__2__13;
            this.buttonItem90.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem90.Name = "buttonItem90";
            this.buttonItem90.SubItemsExpandWidth = 14;
            this.buttonItem90.Text = "关键字查询";
            // 
            // buttonItem149
            // 
            this.buttonItem149.Image = global::Zallavo.Properties.Resources._24x24icon__2__14;
            this.buttonItem149.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem149.Name = "buttonItem149";
            this.buttonItem149.SubItemsExpandWidth = 14;
            this.buttonItem149.Text = "编号查询";
            // 
            // buttonItem102
            // 
            this.buttonItem102.Image = global::Zallavo.Properties.Resources._24x24icon__2__15;
            this.buttonItem102.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem102.Name = "buttonItem102";
            this.buttonItem102.SubItemsExpandWidth = 14;
            this.buttonItem102.Text = "坐标查询";
            // 
            // buttonItem103
            // 
            this.buttonItem103.Image = global::Zallavo.Properties.Resources._24x24icon__2__16;
            this.buttonItem103.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem103.Name = "buttonItem103";
            this.buttonItem103.SubItemsExpandWidth = 14;
            this.buttonItem103.Text = "附属物查询";
            // 
            // buttonItem104
            // 
            this.buttonItem104.Image = global::Zallavo.Properties.Resources._24x24icon__2__17;
            this.buttonItem104.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem104.Name = "buttonItem104";
            this.buttonItem104.SubItemsExpandWidth = 14;
            this.buttonItem104.Text = "管径查询";
            // 
            // buttonItem105
            // 
            this.buttonItem105.Image = global::Zallavo.Properties.Resources._24x24icon__2__18;
            this.buttonItem105.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem105.Name = "buttonItem105";
            this.buttonItem105.SubItemsExpandWidth = 14;
            this.buttonItem105.Text = "材质查询";
            // 
            // buttonItem106
            // 
            this.buttonItem106.Image = global::Zallavo.Properties.Resources._24x24icon__2__19;
            this.buttonItem106.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem106.Name = "buttonItem106";
            this.buttonItem106.SubItemsExpandWidth = 14;
            this.buttonItem106.Text = "基本查询";
            // 
            // buttonItem107
            // 
            this.buttonItem107.Image = global::Zallavo.Properties.Resources._24x24icon__2__20;
            this.buttonItem107.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem107.Name = "buttonItem107";
            this.buttonItem107.SubItemsExpandWidth = 14;
            this.buttonItem107.Text = "复合查询";
            this.buttonItem107.Click += new System.EventHandler(this.buttonItem107_Click);
            // 
            // 关联查询buttonItem140
            // 
            this.关联查询buttonItem140.Image = global::Zallavo.Properties.Resources._24x24icon__2__21;
            this.关联查询buttonItem140.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.关联查询buttonItem140.Name = "关联查询buttonItem140";
            this.关联查询buttonItem140.SubItemsExpandWidth = 14;
            this.关联查询buttonItem140.Text = "关联查询";
            // 
            // buttonItem31
            // 
            this.buttonItem31.Image = global::Zallavo.Properties.Resources._24x24icon__2__22;
            this.buttonItem31.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem31.Name = "buttonItem31";
            this.buttonItem31.SubItemsExpandWidth = 14;
            this.buttonItem31.Text = "清除结果";
            this.buttonItem31.Click += new System.EventHandler(this.buttonItem47_Click);
            // 
            // buttonItem112
            // 
            this.buttonItem112.AutoExpandOnClick = true;
            this.buttonItem112.Image = global::Zallavo.Properties.Resources._24x24icon__2__108;
            this.buttonItem112.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem112.Name = "buttonItem112";
            this.buttonItem112.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem113,
            this.buttonItem114,
            this.buttonItem115,
            this.buttonItem116});
            this.buttonItem112.SubItemsExpandWidth = 14;
            this.buttonItem112.Text = "打印申请";
            // 
            // buttonItem113
            // 
            this.buttonItem113.Name = "buttonItem113";
            this.buttonItem113.Text = "待审核申请";
            // 
            // buttonItem114
            // 
            this.buttonItem114.Name = "buttonItem114";
            this.buttonItem114.Text = "已审核申请";
            // 
            // ribbonTabItem3
            // 
            this.ribbonTabItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItem3.Checked = true;
            this.ribbonTabItem3.HoverImage = global::Zallavo.Properties.Resources._24x24icon_03_hover;
            this.ribbonTabItem3.Image = global::Zallavo.Properties.Resources._24x24icon_03;
            this.ribbonTabItem3.Name = "ribbonTabItem3";
            this.ribbonTabItem3.Text = "统计";
            // 
            // shu
            // 
            this.shu.Image = global::Zallavo.Properties.Resources._24x24icon__2__09;
            this.shu.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.shu.Name = "shu";
            this.shu.SubItemsExpandWidth = 14;
            this.shu.Text = "属性标注";
            // 
            // buttonItem36
            // 
            this.buttonItem36.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem36.Image")));
            this.buttonItem36.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem36.Name = "buttonItem36";
            this.buttonItem36.SubItemsExpandWidth = 14;
            this.buttonItem36.Text = "红线工具";
            this.buttonItem36.Visible = false;
            this.buttonItem36.Click += new System.EventHandler(this.buttonItemBZ10_Click);
            // 
            // buttonItem77
            // 
            this.buttonItem77.Image = global::Zallavo.Properties.Resources._24x24icon__2__10;
            this.buttonItem77.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem77.Name = "buttonItem77";
            this.buttonItem77.SubItemsExpandWidth = 14;
            this.buttonItem77.Text = "标注管理";
            // 
            // buttonItem137
            // 
            this.buttonItem137.Image = global::Zallavo.Properties.Resources._24x24icon__2__11;
            this.buttonItem137.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem137.Name = "buttonItem137";
            this.buttonItem137.SubItemsExpandWidth = 14;
            this.buttonItem137.Text = "清除标注";
            // 
            // buttonItem81
            // 
            this.buttonItem81.Image = global::Zallavo.Properties.Resources._24x24icon__2__08;
            this.buttonItem81.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem81.Name = "buttonItem81";
            this.buttonItem81.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.扯旗标注buttonItem140});
            this.buttonItem81.SubItemsExpandWidth = 14;
            this.buttonItem81.Text = "坡度标注";
            // 
            // 扯旗标注buttonItem140
            // 
            this.扯旗标注buttonItem140.Image = global::Zallavo.Properties.Resources._24x24icon__2__07;
            this.扯旗标注buttonItem140.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.扯旗标注buttonItem140.Name = "扯旗标注buttonItem140";
            this.扯旗标注buttonItem140.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem84});
            this.扯旗标注buttonItem140.SubItemsExpandWidth = 14;
            this.扯旗标注buttonItem140.Text = "扯旗标注";
            // 
            // buttonItem84
            // 
            this.buttonItem84.Image = global::Zallavo.Properties.Resources._24x24icon__2__06;
            this.buttonItem84.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem84.Name = "buttonItem84";
            this.buttonItem84.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem75});
            this.buttonItem84.SubItemsExpandWidth = 14;
            this.buttonItem84.Text = "自定义标注";
            // 
            // buttonItem75
            // 
            this.buttonItem75.Image = global::Zallavo.Properties.Resources._24x24icon__2__05;
            this.buttonItem75.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem75.Name = "buttonItem75";
            this.buttonItem75.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem76});
            this.buttonItem75.SubItemsExpandWidth = 14;
            this.buttonItem75.Text = "距离标注";
            // 
            // buttonItem76
            // 
            this.buttonItem76.Image = global::Zallavo.Properties.Resources._24x24icon__2__04;
            this.buttonItem76.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            this.buttonItem76.Name = "buttonItem76";
            this.buttonItem76.SubItemsExpandWidth = 14;
            this.buttonItem76.Text = "坐标标注";
            // 
            // MainFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(205)))), ((int)(((byte)(214)))));
            this.ClientSize = new System.Drawing.Size(1328, 707);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.sideBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.dockSite8);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "MainFrm";
            this.Text = "智慧示例新城管网电子标识系统v1.90";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFrm_FormClosing);
            this.Load += new System.EventHandler(this.MainFrm_Load);
            this.KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainFrm_KeyDown);

            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.sideBar1.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX5)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX7)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX9)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelSpacingAnalysis.ResumeLayout(false);
            this.panelSpacingAnalysis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLineList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAnalysisResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX3)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            this.toolRightMenu.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelOfTable.ResumeLayout(false);
            this.panelOfTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.layerNodeContexMenu.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.contextMenuStripDeleteLayerNode.ResumeLayout(false);
            this.ribbonControl1.ResumeLayout(false);
            this.ribbonControl1.PerformLayout();
            this.ribbonPanel2.ResumeLayout(false);
            this.ribbonPanel3.ResumeLayout(false);
            this.ribbonPanel7.ResumeLayout(false);
            this.ribbonPanel1.ResumeLayout(false);
            this.ribbonPanel15.ResumeLayout(false);
            this.ribbonPanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
