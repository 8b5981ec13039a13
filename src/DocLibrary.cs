/*
 * Base window for browsing a document library: a project list, a folder tree filled on expand, a
 * file list and a search-result tree. It wires every menu and tree event and passes the selection,
 * plus the clicked menu item's numeric Tag, to abstract methods, so derived classes do all data
 * work. Image indexes set at load drive the folder icons. Menu handlers act on each tree's
 * SelectedNode, which a right-click sets first.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zallavo.udfiles;

namespace Zallavo
{
    /// <summary>
    /// The window of a document library in the manner of PAS: project list, project tree, file list,
    /// search, and the menus whose Tags the Affair methods read. PED, SFiles and GKT derive from it
    /// and hand each step to their own Affair.
    /// </summary>
    public abstract class DocLibrary : DevComponents.DotNetBar.Office2007Form
    {
        protected DocLibrary()
        {
            InitializeComponent();
        }

        protected abstract void TreeAndList(bool TF);
        protected abstract void ShowTree(string Nodename);
        protected abstract void ADD_TreeNode(TreeNode ANode);
        protected abstract void Show_AllFile(TreeNode ANode, int p);
        protected abstract void Proj_edit(int mark);
        protected abstract void FileEdit_form(int mark);
        protected abstract void GuideEdit_form(TreeView TV, int mark);
        protected abstract void Find_File(string FName);

        /// <summary>
        /// Opens a stored file: downloads it from the file service into the temp folder and hands
        /// it to the program the system associates with it.
        /// </summary>
        public static void OpenStored(string serverPath)
        {
            // Only the file name is kept, so a stored file downloaded earlier with the same name
            // is overwritten in the temp folder.
            string local = Path.Combine(Path.GetTempPath(), Path.GetFileName(serverPath));
            File.WriteAllBytes(local, new UpDownFile(Utility.udserviceurl).Down(serverPath));
            // Starting a document path lets the shell open it with its associated program; the
            // call returns without waiting for it.
            Process.Start(local);
        }

        /// <summary>
        /// Every menu item wired to the handlers below carries a Tag of "0", "1" or "2"; sender
        /// must be a ToolStripMenuItem or the cast throws.
        /// </summary>
        private static int Mark(object sender)
        {
            return int.Parse(((ToolStripMenuItem)sender).Tag.ToString());
        }

        private void DocLibrary_Load(object sender, EventArgs e)
        {
            string s = Application.StartupPath;
            // Images become indexes 0, 1 and 2 in the order added; TV_AfterCollapse uses 0 and
            // TV_Files_AfterExpand uses 1, so the order matters. A missing file makes
            // Image.FromFile throw.
            IL_Doc.Images.Add(Image.FromFile(s + "/Resource/00.png"));
            IL_Doc.Images.Add(Image.FromFile(s + "/Resource/01.png"));
            IL_Doc.Images.Add(Image.FromFile(s + "/Resource/03.png"));
            LV_AllFiles.Dock = DockStyle.Fill;
            TreeAndList(true);
        }

        //项目管理：新建、修改、删除
        private void TSM_Proj_Click(object sender, EventArgs e)
        {
            // New (0) needs no selection, while rename and delete need a selected project, and
            // nothing happens unless the project list is showing.
            if (LV_Proj.Visible && (Mark(sender) == 0 || LV_Proj.SelectedItems.Count > 0))
            {
                Proj_edit(Mark(sender));
            }
        }

        private void 返回ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            sideBar1.ExpandedPanel = SBPI_File;
            TreeAndList(true);
        }

        //项目选中进入文件树
        private void LV_Proj_DoubleClick(object sender, EventArgs e)
        {
            if (LV_Proj.SelectedItems.Count > 0)
            {
                ShowTree(LV_Proj.SelectedItems[0].Text.Trim());
                // The tree is filled for the chosen project before the view switches to it.
                TreeAndList(false);
            }
        }

        private void TV_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 0;
        }

        private void TV_Files_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Children are loaded every time a node expands, before its icon switches to index 1.
            ADD_TreeNode(e.Node);
            e.Node.ImageIndex = 1;
        }

        private void TV_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Right-clicking selects the node so the context-menu handlers, which read
            // SelectedNode, act on it.
            if (e.Button == MouseButtons.Right)
            {
                ((TreeView)sender).SelectedNode = e.Node;
            }
            // Keeps the selected icon equal to the current one so selecting a node does not change
            // its image.
            e.Node.SelectedImageIndex = e.Node.ImageIndex;
            // Single left clicks list files only in the folder tree, with mode 0; the search tree
            // lists with mode 2 on double-click.
            if (e.Button == MouseButtons.Left && sender == TV_Files)
            {
                Show_AllFile(e.Node, 0);
            }
        }

        private void TV_Files_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Top-level nodes are skipped; the node is selected first because GuideEdit_form reads
            // it, and mode 2 matches the export menu item.
            if (e.Node.Parent != null && MessageBox.Show("是否要导出该文件?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                TV_Files.SelectedNode = e.Node;
                GuideEdit_form(TV_Files, 2);
            }
        }

        //文件树：导入(0)、修改(1)、删除(2)
        private void TSMI_File_Click(object sender, EventArgs e)
        {
            if (TV_Files.SelectedNode == null) return;
            // Import (Tag 0) is allowed only on a top-level node; edit and delete accept any node.
            if (Mark(sender) == 0 && TV_Files.SelectedNode.Parent != null)
            {
                MessageBox.Show("请在上层文件夹使用右键进行操作。");
                return;
            }
            FileEdit_form(Mark(sender));
        }

        //文件树：导入文件夹(0)、导出(2)
        private void TSMI_Guide_Click(object sender, EventArgs e)
        {
            if (TV_Files.SelectedNode != null)
            {
                // These items reuse Tags 0 and 2 but go to GuideEdit_form, so here the numbers
                // mean folder import and export rather than file import and delete.
                GuideEdit_form(TV_Files, Mark(sender));
            }
        }

        private void BT_Sch_Click(object sender, EventArgs e)
        {
            Find_File(TB_SchFN.Text.Trim());
            // Results are shown by switching the side bar to the search panel after Find_File
            // runs.
            sideBar1.ExpandedPanel = SBPI_SrchView;
        }

        //查询结果：双击打开文件
        private void TV_SrchRslt_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Parent != null)
            {
                Show_AllFile(e.Node, 2);
            }
        }

        private void 导出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TV_SrchRslt.SelectedNode != null && TV_SrchRslt.SelectedNode.Parent != null)
            {
                GuideEdit_form(TV_SrchRslt, Mark(sender));
            }
            else
            {
                MessageBox.Show("请选择文件进行操作。");
            }
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Owns the image list and context menus created with it, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MS_Doc = new System.Windows.Forms.MenuStrip();
            this.项目管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TSM_Pnew = new System.Windows.Forms.ToolStripMenuItem();
            this.TSM_Prename = new System.Windows.Forms.ToolStripMenuItem();
            this.TSM_Pdelete = new System.Windows.Forms.ToolStripMenuItem();
            this.返回ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.P_Sch = new System.Windows.Forms.Panel();
            this.LB_SchFile = new System.Windows.Forms.Label();
            this.TB_SchFN = new System.Windows.Forms.TextBox();
            this.BT_Sch = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.sideBar1 = new DevComponents.DotNetBar.SideBar();
            this.SBPI_File = new DevComponents.DotNetBar.SideBarPanelItem();
            this.SBPI_SrchView = new DevComponents.DotNetBar.SideBarPanelItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem3 = new DevComponents.DotNetBar.ControlContainerItem();
            this.LV_Proj = new System.Windows.Forms.ListView();
            this.TV_Files = new System.Windows.Forms.TreeView();
            this.TV_SrchRslt = new System.Windows.Forms.TreeView();
            this.LV_AllFiles = new System.Windows.Forms.ListView();
            this.IL_Doc = new System.Windows.Forms.ImageList(this.components);
            this.CMS_LV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CMS_TV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CMS_Srch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MS_Doc
            // 
            this.MS_Doc.BackColor = System.Drawing.Color.Transparent;
            this.MS_Doc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.项目管理ToolStripMenuItem,
            this.返回ToolStripMenuItem});
            this.MS_Doc.Location = new System.Drawing.Point(0, 0);
            this.MS_Doc.Name = "MS_Doc";
            this.MS_Doc.Size = new System.Drawing.Size(598, 25);
            this.MS_Doc.TabIndex = 0;
            // 
            // 项目管理ToolStripMenuItem
            // 
            this.项目管理ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSM_Pnew,
            this.TSM_Prename,
            this.TSM_Pdelete});
            this.项目管理ToolStripMenuItem.Name = "项目管理ToolStripMenuItem";
            this.项目管理ToolStripMenuItem.Text = "项目管理";
            this.TSM_Pnew.Name = "TSM_Pnew";
            this.TSM_Pnew.Tag = "0";
            this.TSM_Pnew.Text = "新建";
            this.TSM_Pnew.Click += new System.EventHandler(this.TSM_Proj_Click);
            this.TSM_Prename.Name = "TSM_Prename";
            this.TSM_Prename.Tag = "1";
            this.TSM_Prename.Text = "修改";
            this.TSM_Prename.Click += new System.EventHandler(this.TSM_Proj_Click);
            this.TSM_Pdelete.Name = "TSM_Pdelete";
            this.TSM_Pdelete.Tag = "2";
            this.TSM_Pdelete.Text = "删除";
            this.TSM_Pdelete.Click += new System.EventHandler(this.TSM_Proj_Click);
            this.返回ToolStripMenuItem.Name = "返回ToolStripMenuItem";
            this.返回ToolStripMenuItem.Text = "返回";
            this.返回ToolStripMenuItem.Click += new System.EventHandler(this.返回ToolStripMenuItem_Click);
            // 
            // P_Sch
            // 
            this.P_Sch.Controls.Add(this.BT_Sch);
            this.P_Sch.Controls.Add(this.TB_SchFN);
            this.P_Sch.Controls.Add(this.LB_SchFile);
            this.P_Sch.Location = new System.Drawing.Point(337, 1);
            this.P_Sch.Name = "P_Sch";
            this.P_Sch.Size = new System.Drawing.Size(260, 23);
            this.P_Sch.TabIndex = 3;
            this.LB_SchFile.AutoSize = true;
            this.LB_SchFile.Location = new System.Drawing.Point(1, 4);
            this.LB_SchFile.Name = "LB_SchFile";
            this.LB_SchFile.Text = "文件名称：";
            this.TB_SchFN.Location = new System.Drawing.Point(64, 1);
            this.TB_SchFN.Name = "TB_SchFN";
            this.TB_SchFN.Size = new System.Drawing.Size(100, 21);
            this.TB_SchFN.TabIndex = 1;
            this.BT_Sch.Location = new System.Drawing.Point(184, -1);
            this.BT_Sch.Name = "BT_Sch";
            this.BT_Sch.Size = new System.Drawing.Size(75, 23);
            this.BT_Sch.TabIndex = 2;
            this.BT_Sch.Text = "查询";
            this.BT_Sch.UseVisualStyleBackColor = true;
            this.BT_Sch.Click += new System.EventHandler(this.BT_Sch_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.sideBar1);
            this.splitContainer1.Panel2.Controls.Add(this.LV_AllFiles);
            this.splitContainer1.Size = new System.Drawing.Size(598, 312);
            this.splitContainer1.SplitterDistance = 185;
            this.splitContainer1.TabIndex = 1;
            // 
            // sideBar1
            // 
            this.sideBar1.BorderStyle = DevComponents.DotNetBar.eBorderType.None;
            this.sideBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sideBar1.Name = "sideBar1";
            this.sideBar1.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SBPI_File,
            this.SBPI_SrchView});
            this.sideBar1.ExpandedPanel = this.SBPI_File;
            this.sideBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.SBPI_File.FontBold = true;
            this.SBPI_File.Name = "SBPI_File";
            this.SBPI_File.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem1,
            this.controlContainerItem2});
            this.SBPI_File.Text = "文档列表";
            this.SBPI_SrchView.FontBold = true;
            this.SBPI_SrchView.Name = "SBPI_SrchView";
            this.SBPI_SrchView.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem3});
            this.SBPI_SrchView.Text = "查询结果";
            this.controlContainerItem1.Control = this.LV_Proj;
            this.controlContainerItem1.Name = "controlContainerItem1";
            this.controlContainerItem2.Control = this.TV_Files;
            this.controlContainerItem2.Name = "controlContainerItem2";
            this.controlContainerItem3.Control = this.TV_SrchRslt;
            this.controlContainerItem3.Name = "controlContainerItem3";
            // 
            // LV_Proj
            // 
            this.LV_Proj.ContextMenuStrip = this.CMS_LV;
            this.LV_Proj.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LV_Proj.HideSelection = false;
            this.LV_Proj.Name = "LV_Proj";
            this.LV_Proj.UseCompatibleStateImageBehavior = false;
            this.LV_Proj.DoubleClick += new System.EventHandler(this.LV_Proj_DoubleClick);
            this.CMS_LV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripMenuItem("新建", null, this.TSM_Proj_Click) { Tag = "0" },
            new System.Windows.Forms.ToolStripMenuItem("修改", null, this.TSM_Proj_Click) { Tag = "1" },
            new System.Windows.Forms.ToolStripMenuItem("删除", null, this.TSM_Proj_Click) { Tag = "2" }});
            this.CMS_LV.Name = "CMS_LV";
            // 
            // TV_Files
            // 
            this.TV_Files.ContextMenuStrip = this.CMS_TV;
            this.TV_Files.HideSelection = false;
            this.TV_Files.ImageIndex = 0;
            this.TV_Files.ImageList = this.IL_Doc;
            this.TV_Files.Name = "TV_Files";
            this.TV_Files.SelectedImageIndex = 0;
            this.TV_Files.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.TV_AfterCollapse);
            this.TV_Files.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.TV_Files_AfterExpand);
            this.TV_Files.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TV_NodeMouseClick);
            this.TV_Files.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TV_Files_NodeMouseDoubleClick);
            this.CMS_TV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripMenuItem("导入", null, this.TSMI_File_Click) { Tag = "0" },
            new System.Windows.Forms.ToolStripMenuItem("修改", null, this.TSMI_File_Click) { Tag = "1" },
            new System.Windows.Forms.ToolStripMenuItem("删除", null, this.TSMI_File_Click) { Tag = "2" },
            new System.Windows.Forms.ToolStripMenuItem("导出", null, this.TSMI_Guide_Click) { Tag = "2" },
            new System.Windows.Forms.ToolStripMenuItem("导入文件夹", null, this.TSMI_Guide_Click) { Tag = "0" }});
            this.CMS_TV.Name = "CMS_TV";
            // 
            // TV_SrchRslt
            // 
            this.TV_SrchRslt.ContextMenuStrip = this.CMS_Srch;
            this.TV_SrchRslt.ImageIndex = 0;
            this.TV_SrchRslt.ImageList = this.IL_Doc;
            this.TV_SrchRslt.Name = "TV_SrchRslt";
            this.TV_SrchRslt.SelectedImageIndex = 0;
            this.TV_SrchRslt.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.TV_AfterCollapse);
            this.TV_SrchRslt.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TV_NodeMouseClick);
            this.TV_SrchRslt.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TV_SrchRslt_NodeMouseDoubleClick);
            this.CMS_Srch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripMenuItem("导出", null, this.导出ToolStripMenuItem_Click) { Tag = "2" }});
            this.CMS_Srch.Name = "CMS_Srch";
            // 
            // LV_AllFiles
            // 
            this.LV_AllFiles.LargeImageList = this.IL_Doc;
            this.LV_AllFiles.Name = "LV_AllFiles";
            this.LV_AllFiles.SmallImageList = this.IL_Doc;
            this.LV_AllFiles.UseCompatibleStateImageBehavior = false;
            // 
            // DocLibrary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 337);
            this.Controls.Add(this.P_Sch);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.MS_Doc);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.MS_Doc;
            this.Name = "DocLibrary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.DocLibrary_Load);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip MS_Doc;
        private System.Windows.Forms.ToolStripMenuItem 项目管理ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TSM_Pnew;
        private System.Windows.Forms.ToolStripMenuItem TSM_Prename;
        private System.Windows.Forms.ToolStripMenuItem TSM_Pdelete;
        private System.Windows.Forms.ToolStripMenuItem 返回ToolStripMenuItem;
        private System.Windows.Forms.Panel P_Sch;
        private System.Windows.Forms.Label LB_SchFile;
        private System.Windows.Forms.TextBox TB_SchFN;
        private System.Windows.Forms.Button BT_Sch;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevComponents.DotNetBar.SideBar sideBar1;
        private DevComponents.DotNetBar.SideBarPanelItem SBPI_File;
        private DevComponents.DotNetBar.SideBarPanelItem SBPI_SrchView;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem2;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem3;
        /// <summary>
        /// Protected so derived classes can fill and read these views.
        /// </summary>
        protected System.Windows.Forms.ListView LV_Proj;
        protected System.Windows.Forms.TreeView TV_Files;
        protected System.Windows.Forms.TreeView TV_SrchRslt;
        protected System.Windows.Forms.ListView LV_AllFiles;
        private System.Windows.Forms.ImageList IL_Doc;
        private System.Windows.Forms.ContextMenuStrip CMS_LV;
        private System.Windows.Forms.ContextMenuStrip CMS_TV;
        private System.Windows.Forms.ContextMenuStrip CMS_Srch;

        #endregion
    }
}
