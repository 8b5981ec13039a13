/*
 * Hosts a Windows Forms window for browsing projects and their file trees, searching files by name
 * and printing a selected picture, with the data work handed to one PAS_Affair instance. The
 * public operation string, set before the form loads, picks an integer for the load-time list
 * setup (PDF 1, DOC 0, CAD 2) and is also passed to Table_name, Itemtoshow and Find_File. Menu
 * handlers pass on the clicked item's Tag, parsed as an int, so one call such as Proj_edit or
 * FileEdit_form serves new, modify and delete alike. Tree clicks write the chosen node's text and
 * Tag into static fields of PAS_Affair, so that context is shared through the type rather than
 * this instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zallavo.PAS_logicfile;

namespace Zallavo
{
    public class PAS : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Must be set by the caller before Load; "PDF", "DOC" and "CAD" map to 1, 0 and 2 in
        /// PAS_Load, and any other value, including the empty default, skips the second Itemtoshow
        /// call.
        /// </summary>
        public string operation = "";
        /// <summary>
        /// One PAS_Affair serves every handler here; the node context it works on lives in its
        /// static fields Redact_N, Redact_M and BaseNode, which the click handlers below set.
        /// </summary>
        PAS_Affair PASAClass = new PAS_Affair();
        /// <summary>
        /// Reassigned and appended to IL_PAS again on each load and on each 返回 click.
        /// </summary>
        private System.Drawing.Image img1;
        private System.Drawing.Image img2;
        private System.Drawing.Image img3;

        public PAS()
        {
            InitializeComponent();
        }

        #region 菜单栏操作
        private void PAS_Load(object sender, EventArgs e)
        {
            string s = "";
            s = Application.StartupPath;
            // The paths come from the program's startup folder, so 00.png, 01.png and 03.png must
            // exist under its Resource subfolder or Image.FromFile throws and the rest of the load
            // is skipped.
            img1 = Image.FromFile(s + "/Resource/00.png");
            img2 = Image.FromFile(s + "/Resource/01.png");
            img3 = Image.FromFile(s + "/Resource/03.png");
            IL_PAS.Images.Add(img1);
            IL_PAS.Images.Add(img2);
            IL_PAS.Images.Add(img3);
            // The true flag here and in 返回 contrasts with the false passed once a project is
            // opened by double-click.
            PASAClass.Itemtoshow(LV_Proj, TV_Files, LV_PASAllFiles, operation,true);

            // Example: operation "CAD" leads to Itemtoshow(LV_Proj, TV_Files, true, 2); the
            // integer is the only thing that differs between the three cases.
            switch (operation)
            {
                case "PDF":
                    PASAClass.Itemtoshow(LV_Proj, TV_Files, true, 1);
                    break;
                case "DOC":
                    PASAClass.Itemtoshow(LV_Proj, TV_Files, true, 0);
                    break;
                case "CAD":
                    PASAClass.Itemtoshow(LV_Proj, TV_Files, true, 2);
                    break;
            }
        }

        /// <summary>
        /// 新建项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSM_Pnew_Click(object sender, EventArgs e)
        {
            // Shared by the new, modify and delete entries of both menus: each reaches here with
            // its own sender, so Proj_edit receives that item's Tag, 0, 1 or 2, as the action.
            // Nothing happens while the project list is hidden, and a Tag that is null or not an
            // integer throws.
            if (LV_Proj.Visible)
            {
                PASAClass.Proj_edit("T", LV_Proj, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
            }
        }

        /// <summary>
        /// 项目修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modify needs a selected project; passing sender on keeps this item's Tag for
            // Proj_edit.
            if (LV_Proj.SelectedItems.Count > 0)
            {
                TSM_Pnew_Click(sender, e);
            }
        }

        /// <summary>
        /// 项目删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSM_Pdelete_Click(object sender, EventArgs e)
        {
            // Delete requires both keyboard focus on the project list and a selection before the
            // shared handler runs.
            if (LV_Proj.Focused)
            {
                if (LV_Proj.SelectedItems.Count > 0)
                {
                    TSM_Pnew_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSM_Pderive_Click(object sender, EventArgs e)
        {
            // Table_name is called before the selection check, so it runs even when no tree node
            // is selected.
            PASAClass.Table_name(operation);
            if (TV_Files.SelectedNode != null)
            {
                PASAClass.GuideEdit_form("G", TV_Files, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
            } 
        }

        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSM_Fenter_Click(object sender, EventArgs e)
        {
            if (TV_Files.SelectedNode != null)
            {
                
                    // Rename and delete reuse this path with their own Tags, so FileEdit_form gets
                    // "W" each time and tells the actions apart by the int.
                    PASAClass.FileEdit_form("W", TV_Files, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));   //"W"文件存入 
            }
        }

        /// <summary>
        /// 文件树，文件修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSM_Frename_Click(object sender, EventArgs e)
        {
            TSM_Fenter_Click(sender, e);
        }

        /// <summary>
        /// 文件树，文件删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSM_Fdelete_Click(object sender, EventArgs e)
        {
            TSM_Fenter_Click(sender, e);
        }

        /// <summary>
        /// 文件树，文件导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSM_Fderive_Click(object sender, EventArgs e)
        {
            if (TV_Files.SelectedNode != null)
            { 
               PASAClass.GuideEdit_form("G", TV_Files, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
            }   
        }

        /// <summary>
        /// 文件打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSM_Fprint_Click(object sender, EventArgs e)
        {
            if (TV_Files.SelectedNode != null)
            {
                // The id comes from the node's Tag, not the menu item's, so it must be an integer
                // string; Print receives the dialog and the document that PD_PASPrtDoc_PrintPage
                // draws on.
                PASAClass.Print(int.Parse(TV_Files.SelectedNode.Tag.ToString()), TV_Files.SelectedNode.Text, PD_PASPrtFile, PD_PASPrtDoc);
            }

        }

        /// <summary>
        /// 页面设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSM_PASPgSt_Click(object sender, EventArgs e)
        {
            // The page setup, preview and print dialogs all point at PD_PASPrtDoc, so settings
            // made here apply to what preview and print draw.
            PSD_PASSetPage.ShowDialog();
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSM_PASPreV_Click(object sender, EventArgs e)
        {
            PPD_PASPreV.ShowDialog();
        }
        #endregion

        #region 文件树操作
        /// <summary>
        /// Icon 0 marks a collapsed node and 1 an expanded one; TV_PASSrchRslt uses the same pair.
        /// </summary>
        private void TV_Files_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 0;
        }

        private void TV_Files_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // ADD_TreeNode runs before the icon swap on every expansion, not only the first.
            PASAClass.ADD_TreeNode(TV_Files, e.Node);
            e.Node.ImageIndex = 1;
        }

        private void TV_Files_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right click does not change SelectedNode by itself, so the node under the cursor
            // is selected here; every command in CMS_PASTV reads TV_Files.SelectedNode.
            if (e.Button == MouseButtons.Right)
            {
                ((TreeView)sender).SelectedNode = ((TreeView)sender).GetNodeAt(e.X, e.Y);
            }
            // Copying the image index keeps a selected node showing its open or closed icon
            // instead of the tree's SelectedImageIndex of 0.
            e.Node.SelectedImageIndex = e.Node.ImageIndex;                 //树节点图片设置

            if (e.Button == MouseButtons.Left)
            {
                // Single clicks in both trees pass mode 0, while a double click in the search tree
                // passes 2; the Tag must parse as an integer.
                PASAClass.Show_AllFile(int.Parse(e.Node.Tag.ToString()), e.Node.Text, LV_PASAllFiles, 0);
            }
            // These static fields are written on every click, right or left, so they describe the
            // last clicked node; BaseNode is cleared here and set again only when a project is
            // opened from LV_Proj.
            PAS_Affair.Redact_N = "";
            PAS_Affair.Redact_N = e.Node.Text;      //将节点名称赋给局部变量，方便对功能块的操作
            PAS_Affair.Redact_M = e.Node.Tag.ToString(); //节点唯一识别码赋给Tag
            PAS_Affair.BaseNode = ""; //将基节点设置为空

        }
        #endregion

        #region list列表操作
              

        //listview项目选中进入文件树
        private void LV_Proj_DoubleClick(object sender, EventArgs e)
        {
            if (LV_Proj.SelectedItems != null && LV_Proj.SelectedItems.Count > 0)
            {
                // The first column of the first selected item, trimmed, becomes the base node;
                // e.g. an item reading " Road " yields "Road", which ShowTree receives together
                // with TV_Files.
                PAS_Affair.BaseNode = LV_Proj.SelectedItems[0].SubItems[0].Text.Trim();       //树节点显示
                PASAClass.ShowTree(TV_Files, PAS_Affair.BaseNode);
                PASAClass.Itemtoshow(LV_Proj, TV_Files, LV_PASAllFiles, operation, false);
                
            }
        }

        private void TV_Files_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only non-root nodes qualify, so double-clicking a top-level node does nothing; after
            // Yes the export runs with action 2, the same value TSMI_Fderive carries in its Tag.
            if (TV_Files.SelectedNode != null && TV_Files.SelectedNode.Parent != null)
            {
                if (MessageBox.Show("是否要导出该文件?", "提示", MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    PASAClass.GuideEdit_form("G", TV_Files, 2);
                }
            }
        }
        #endregion

        private void BT_PASSch_Click(object sender, EventArgs e)
        {
            // The box text is trimmed before the search, and the results panel is expanded
            // afterwards so TV_PASSrchRslt is in view.
            PASAClass.Find_File(TV_PASSrchRslt, null, TB_PASSchFN.Text.Trim(), operation);
            sideBar1.ExpandedPanel = SBPI_PASSrchView;
        }

        /// <summary>
        /// Attached to the project list's context menu and mirrors TSM_Pnew_Click; this item's Tag
        /// is 0.
        /// </summary>
        private void 新建ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LV_Proj.Visible)
            {
                PASAClass.Proj_edit("T", LV_Proj, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
            }
        }

        /// <summary>
        /// Also reached from the main menu through TSM_PRename_Click, where sender is
        /// toolStripMenuItemPRename, whose Tag is 1 as well.
        /// </summary>
        private void 修改ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (LV_Proj.SelectedItems.Count > 0)
            {
                TSM_Pnew_Click(sender, e);
            }
        }

        /// <summary>
        /// Example: clicking 删除 with the list focused and a project selected ends in Proj_edit("T",
        /// LV_Proj, 2).
        /// </summary>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LV_Proj.Focused)
            {
                if (LV_Proj.SelectedItems.Count > 0)
                {
                    TSM_Pnew_Click(sender, e);
                }
            }
        }

        private void 导出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PASAClass.Table_name(operation);
            if (TV_Files.SelectedNode != null)
            {
                PASAClass.GuideEdit_form("G", TV_Files, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
            }
        }

        private void 导入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Import is allowed only on a top-level node (Parent == null); any other selection, or
            // none, shows the message instead.
            if (TV_Files.SelectedNode != null && TV_Files.SelectedNode.Parent == null)
            {
                PASAClass.FileEdit_form("W", TV_Files, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));   //"W"文件存入 
            }
            else
            {
                MessageBox.Show("请在上层文件夹使用右键进行操作。");
            }
        }

        private void 修改ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // TSMI_Frename's Tag 1 reaches FileEdit_form as the action.
            TSM_Fenter_Click(sender, e);
        }

        private void 删除ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // TSMI_Fdelete's Tag 2 reaches FileEdit_form as the action.
            TSM_Fenter_Click(sender, e);
        }

        private void 导出ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (TV_Files.SelectedNode != null)
            {
                // TSMI_Fderive carries Tag 2, so this is GuideEdit_form("G", TV_Files, 2); unlike
                // the search-tree export, root nodes are accepted here.
                PASAClass.GuideEdit_form("G", TV_Files, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
            }
        }

        private void TSM_PRename_Click(object sender, EventArgs e)
        {
            修改ToolStripMenuItem_Click_1(sender, e);
        }

        private void TV_PASSrchRslt_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Same node handling as TV_Files_NodeMouseClick, so the static fields of PAS_Affair
            // follow whichever tree was clicked last.
            if (e.Button == MouseButtons.Right)
            {
                ((TreeView)sender).SelectedNode = ((TreeView)sender).GetNodeAt(e.X, e.Y);
            }
            e.Node.SelectedImageIndex = e.Node.ImageIndex;                 //树节点图片设置

            if (e.Button == MouseButtons.Left)
            {
                PASAClass.Show_AllFile(int.Parse(e.Node.Tag.ToString()), e.Node.Text, LV_PASAllFiles, 0);
            }
            PAS_Affair.Redact_N = "";
            PAS_Affair.Redact_N = e.Node.Text;      //将节点名称赋给局部变量，方便对功能块的操作
            PAS_Affair.Redact_M = e.Node.Tag.ToString(); //节点唯一识别码赋给Tag
            PAS_Affair.BaseNode = ""; //将基节点设置为空
        }

        private void 打印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TV_Files.SelectedNode != null)
            {
                // This menu item has no Tag; only the selected node's Tag is parsed.
                PASAClass.Print(int.Parse(TV_Files.SelectedNode.Tag.ToString()), TV_Files.SelectedNode.Text, PD_PASPrtFile, PD_PASPrtDoc);
            }

        }

        private void PD_PASPrtDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws the chosen file, a picture, which PAS_Affair.Print names in DocumentName.
            try
            {
                // Any exception, whether from the download or from decoding the bytes as an image,
                // ends in the prompt in the catch below.
                byte[] picture = new Zallavo.udfiles.UpDownFile(Utility.udserviceurl).Down(PD_PASPrtDoc.DocumentName);
                using (Image img = Image.FromStream(new System.IO.MemoryStream(picture)))
                {
                    // The picture is drawn once at the top-left corner of the margins at its own
                    // size; HasMorePages is not set, so each job prints one page.
                    e.Graphics.DrawImage(img, e.MarginBounds.Location);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("请选择图片进行打印");
            }
        }

        private void 返回ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Repeats PAS_Load step for step: the images are read and appended again, and the
            // project list is restored with Itemtoshow(..., true) plus the operation-specific
            // call.
            string s = "";
            s = Application.StartupPath;
            img1 = Image.FromFile(s + "/Resource/00.png");
            img2 = Image.FromFile(s + "/Resource/01.png");
            img3 = Image.FromFile(s + "/Resource/03.png");
            IL_PAS.Images.Add(img1);
            IL_PAS.Images.Add(img2);
            IL_PAS.Images.Add(img3);
            PASAClass.Itemtoshow(LV_Proj, TV_Files, LV_PASAllFiles, operation, true);

            switch (operation)
            {
                case "PDF":
                    PASAClass.Itemtoshow(LV_Proj, TV_Files, true, 1);
                    break;
                case "DOC":
                    PASAClass.Itemtoshow(LV_Proj, TV_Files, true, 0);
                    break;
                case "CAD":
                    PASAClass.Itemtoshow(LV_Proj, TV_Files, true, 2);
                    break;
            }
        }

        private void 导出ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Search-tree export requires a non-root node; a root node or no selection gets the
            // prompt instead.
            if (TV_PASSrchRslt.SelectedNode != null && TV_PASSrchRslt.SelectedNode.Parent != null)
            {
                PASAClass.GuideEdit_form("G", TV_PASSrchRslt, int.Parse( ((ToolStripMenuItem)sender).Tag.ToString()));
            }
            else
            {
                MessageBox.Show("请选择文件进行操作。");
            }
        }

        private void TV_PASSrchRslt_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Same icon swap as TV_Files: 0 when collapsed, 1 when expanded.
            e.Node.ImageIndex = 0;
        }

        private void TV_PASSrchRslt_AfterExpand(object sender, TreeViewEventArgs e)
        {

            PASAClass.ADD_TreeNode(TV_Files, e.Node);
            e.Node.ImageIndex = 1;
        }

        private void TV_PASSrchRslt_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // There is no selection or Tag check: the double-clicked node's Tag must be an integer
            // string, and mode 2 is passed instead of the 0 used for single clicks.
            PASAClass.Show_AllFile(int.Parse(e.Node.Tag.ToString()), e.Node.Text, LV_PASAllFiles, 2);
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components owns the image list and the three context menus created with it, so disposing
        /// it releases them; the controls are released by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Tag strings set below are the action codes the handlers parse: 0 for new or import,
        /// 1 for modify, 2 for delete or export, while 打印 and 返回 get none. sideBar1 starts with
        /// SBPI_PASSrchView expanded, and PD_PASPrtDoc is shared by the print, preview and page
        /// setup dialogs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PAS));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.sideBar1 = new DevComponents.DotNetBar.SideBar();
            this.LV_Proj = new System.Windows.Forms.ListView();
            this.CMS_PASLV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新建ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TV_Files = new System.Windows.Forms.TreeView();
            this.CMS_PASTV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TSMI_Fenter = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Frename = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Fdelete = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Fderive = new System.Windows.Forms.ToolStripMenuItem();
            this.打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IL_PAS = new System.Windows.Forms.ImageList(this.components);
            this.TV_PASSrchRslt = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.导出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SBPI_PASSrchView = new DevComponents.DotNetBar.SideBarPanelItem();
            this.controlContainerItem4 = new DevComponents.DotNetBar.ControlContainerItem();
            this.SBPI_PASFile = new DevComponents.DotNetBar.SideBarPanelItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            this.LV_PASAllFiles = new System.Windows.Forms.ListView();
            this.PD_PASPrtFile = new System.Windows.Forms.PrintDialog();
            this.PD_PASPrtDoc = new System.Drawing.Printing.PrintDocument();
            this.PPD_PASPreV = new System.Windows.Forms.PrintPreviewDialog();
            this.PSD_PASSetPage = new System.Windows.Forms.PageSetupDialog();
            this.P_PASSch = new System.Windows.Forms.Panel();
            this.BT_PASSch = new System.Windows.Forms.Button();
            this.TB_PASSchFN = new System.Windows.Forms.TextBox();
            this.LB_PASSchFile = new System.Windows.Forms.Label();
            this.MS_PAS = new System.Windows.Forms.MenuStrip();
            this.项目管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.返回ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.sideBar1.SuspendLayout();
            this.CMS_PASLV.SuspendLayout();
            this.CMS_PASTV.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.P_PASSch.SuspendLayout();
            this.MS_PAS.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.sideBar1);
            this.splitContainer1.Panel2.Controls.Add(this.LV_PASAllFiles);
            this.splitContainer1.Size = new System.Drawing.Size(598, 312);
            this.splitContainer1.SplitterDistance = 185;
            this.splitContainer1.TabIndex = 1;
            // 
            // sideBar1
            // 
            this.sideBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.sideBar1.BorderStyle = DevComponents.DotNetBar.eBorderType.None;
            this.sideBar1.Controls.Add(this.LV_Proj);
            this.sideBar1.Controls.Add(this.TV_Files);
            this.sideBar1.Controls.Add(this.TV_PASSrchRslt);
            this.sideBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sideBar1.ExpandedPanel = this.SBPI_PASSrchView;
            this.sideBar1.Location = new System.Drawing.Point(0, 0);
            this.sideBar1.Name = "sideBar1";
            this.sideBar1.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SBPI_PASFile,
            this.SBPI_PASSrchView});
            this.sideBar1.Size = new System.Drawing.Size(185, 312);
            this.sideBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.sideBar1.TabIndex = 0;
            this.sideBar1.Text = "sideBar1";
            // 
            // LV_Proj
            // 
            this.LV_Proj.ContextMenuStrip = this.CMS_PASLV;
            this.LV_Proj.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LV_Proj.Location = new System.Drawing.Point(25, 25);
            this.LV_Proj.Name = "LV_Proj";
            this.LV_Proj.Size = new System.Drawing.Size(134, 101);
            this.LV_Proj.TabIndex = 2;
            this.LV_Proj.UseCompatibleStateImageBehavior = false;
            this.LV_Proj.DoubleClick += new System.EventHandler(this.LV_Proj_DoubleClick);
            // 
            // CMS_PASLV
            // 
            this.CMS_PASLV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新建ToolStripMenuItem,
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem});
            this.CMS_PASLV.Name = "CMS_PASLV";
            this.CMS_PASLV.Size = new System.Drawing.Size(101, 70);
            // 
            // 新建ToolStripMenuItem
            // 
            this.新建ToolStripMenuItem.Name = "新建ToolStripMenuItem";
            this.新建ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.新建ToolStripMenuItem.Tag = "0";
            this.新建ToolStripMenuItem.Text = "新建";
            this.新建ToolStripMenuItem.Click += new System.EventHandler(this.新建ToolStripMenuItem_Click);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.修改ToolStripMenuItem.Tag = "1";
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click_1);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.删除ToolStripMenuItem.Tag = "2";
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // TV_Files
            // 
            this.TV_Files.ContextMenuStrip = this.CMS_PASTV;
            this.TV_Files.ImageIndex = 0;
            this.TV_Files.ImageList = this.IL_PAS;
            this.TV_Files.Location = new System.Drawing.Point(25, 128);
            this.TV_Files.Name = "TV_Files";
            this.TV_Files.SelectedImageIndex = 0;
            this.TV_Files.Size = new System.Drawing.Size(134, 104);
            this.TV_Files.TabIndex = 1;
            this.TV_Files.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.TV_Files_AfterCollapse);
            this.TV_Files.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.TV_Files_AfterExpand);
            this.TV_Files.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TV_Files_NodeMouseClick);
            this.TV_Files.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TV_Files_NodeMouseDoubleClick);
            // 
            // CMS_PASTV
            // 
            this.CMS_PASTV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_Fenter,
            this.TSMI_Frename,
            this.TSMI_Fdelete,
            this.TSMI_Fderive,
            this.打印ToolStripMenuItem});
            this.CMS_PASTV.Name = "CMS_PASTV";
            this.CMS_PASTV.Size = new System.Drawing.Size(101, 114);
            // 
            // TSMI_Fenter
            // 
            this.TSMI_Fenter.Name = "TSMI_Fenter";
            this.TSMI_Fenter.Size = new System.Drawing.Size(100, 22);
            this.TSMI_Fenter.Tag = "0";
            this.TSMI_Fenter.Text = "导入";
            this.TSMI_Fenter.Click += new System.EventHandler(this.导入ToolStripMenuItem_Click);
            // 
            // TSMI_Frename
            // 
            this.TSMI_Frename.Name = "TSMI_Frename";
            this.TSMI_Frename.Size = new System.Drawing.Size(100, 22);
            this.TSMI_Frename.Tag = "1";
            this.TSMI_Frename.Text = "修改";
            this.TSMI_Frename.Click += new System.EventHandler(this.修改ToolStripMenuItem1_Click);
            // 
            // TSMI_Fdelete
            // 
            this.TSMI_Fdelete.Name = "TSMI_Fdelete";
            this.TSMI_Fdelete.Size = new System.Drawing.Size(100, 22);
            this.TSMI_Fdelete.Tag = "2";
            this.TSMI_Fdelete.Text = "删除";
            this.TSMI_Fdelete.Click += new System.EventHandler(this.删除ToolStripMenuItem1_Click);
            // 
            // TSMI_Fderive
            // 
            this.TSMI_Fderive.Name = "TSMI_Fderive";
            this.TSMI_Fderive.Size = new System.Drawing.Size(100, 22);
            this.TSMI_Fderive.Tag = "2";
            this.TSMI_Fderive.Text = "导出";
            this.TSMI_Fderive.Click += new System.EventHandler(this.导出ToolStripMenuItem1_Click);
            // 
            // 打印ToolStripMenuItem
            // 
            this.打印ToolStripMenuItem.Name = "打印ToolStripMenuItem";
            this.打印ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.打印ToolStripMenuItem.Text = "打印";
            this.打印ToolStripMenuItem.Click += new System.EventHandler(this.打印ToolStripMenuItem_Click);
            // 
            // IL_PAS
            // 
            this.IL_PAS.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_PAS.ImageStream")));
            this.IL_PAS.TransparentColor = System.Drawing.Color.Transparent;
            this.IL_PAS.Images.SetKeyName(0, "00.png");
            this.IL_PAS.Images.SetKeyName(1, "01.png");
            this.IL_PAS.Images.SetKeyName(2, "03.png");
            // 
            // TV_PASSrchRslt
            // 
            this.TV_PASSrchRslt.ContextMenuStrip = this.contextMenuStrip1;
            this.TV_PASSrchRslt.ImageIndex = 0;
            this.TV_PASSrchRslt.ImageList = this.IL_PAS;
            this.TV_PASSrchRslt.Location = new System.Drawing.Point(3, 44);
            this.TV_PASSrchRslt.Name = "TV_PASSrchRslt";
            this.TV_PASSrchRslt.SelectedImageIndex = 0;
            this.TV_PASSrchRslt.Size = new System.Drawing.Size(179, 262);
            this.TV_PASSrchRslt.TabIndex = 5;
            this.TV_PASSrchRslt.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.TV_PASSrchRslt_AfterCollapse);
            this.TV_PASSrchRslt.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.TV_PASSrchRslt_AfterExpand);
            this.TV_PASSrchRslt.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TV_PASSrchRslt_NodeMouseClick);
            this.TV_PASSrchRslt.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TV_PASSrchRslt_NodeMouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.导出ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // 导出ToolStripMenuItem
            // 
            this.导出ToolStripMenuItem.Name = "导出ToolStripMenuItem";
            this.导出ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.导出ToolStripMenuItem.Tag = "2";
            this.导出ToolStripMenuItem.Text = "导出";
            this.导出ToolStripMenuItem.Click += new System.EventHandler(this.导出ToolStripMenuItem_Click_1);
            // 
            // SBPI_PASSrchView
            // 
            this.SBPI_PASSrchView.FontBold = true;
            this.SBPI_PASSrchView.Name = "SBPI_PASSrchView";
            this.SBPI_PASSrchView.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem4});
            this.SBPI_PASSrchView.Text = "查询结果";
            // 
            // controlContainerItem4
            // 
            this.controlContainerItem4.AllowItemResize = false;
            this.controlContainerItem4.Control = this.TV_PASSrchRslt;
            this.controlContainerItem4.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem4.Name = "controlContainerItem4";
            // 
            // SBPI_PASFile
            // 
            this.SBPI_PASFile.FontBold = true;
            this.SBPI_PASFile.Name = "SBPI_PASFile";
            this.SBPI_PASFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem1,
            this.controlContainerItem2});
            this.SBPI_PASFile.Text = "文档列表";
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.Control = this.LV_Proj;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // controlContainerItem2
            // 
            this.controlContainerItem2.AllowItemResize = false;
            this.controlContainerItem2.Control = this.TV_Files;
            this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem2.Name = "controlContainerItem2";
            // 
            // LV_PASAllFiles
            // 
            this.LV_PASAllFiles.LargeImageList = this.IL_PAS;
            this.LV_PASAllFiles.Location = new System.Drawing.Point(23, 230);
            this.LV_PASAllFiles.Name = "LV_PASAllFiles";
            this.LV_PASAllFiles.Size = new System.Drawing.Size(363, 57);
            this.LV_PASAllFiles.SmallImageList = this.IL_PAS;
            this.LV_PASAllFiles.TabIndex = 2;
            this.LV_PASAllFiles.UseCompatibleStateImageBehavior = false;
            // 
            // PD_PASPrtFile
            // 
            this.PD_PASPrtFile.Document = this.PD_PASPrtDoc;
            this.PD_PASPrtFile.UseEXDialog = true;
            // 
            // PD_PASPrtDoc
            // 
            this.PD_PASPrtDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PD_PASPrtDoc_PrintPage);
            // 
            // PPD_PASPreV
            // 
            this.PPD_PASPreV.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.PPD_PASPreV.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.PPD_PASPreV.ClientSize = new System.Drawing.Size(400, 300);
            this.PPD_PASPreV.Document = this.PD_PASPrtDoc;
            this.PPD_PASPreV.Enabled = true;
            this.PPD_PASPreV.Icon = ((System.Drawing.Icon)(resources.GetObject("PPD_PASPreV.Icon")));
            this.PPD_PASPreV.Name = "PPD_PASPreV";
            this.PPD_PASPreV.ShowIcon = false;
            this.PPD_PASPreV.Visible = false;
            // 
            // PSD_PASSetPage
            // 
            this.PSD_PASSetPage.Document = this.PD_PASPrtDoc;
            // 
            // P_PASSch
            // 
            this.P_PASSch.Controls.Add(this.BT_PASSch);
            this.P_PASSch.Controls.Add(this.TB_PASSchFN);
            this.P_PASSch.Controls.Add(this.LB_PASSchFile);
            this.P_PASSch.Location = new System.Drawing.Point(337, 1);
            this.P_PASSch.Name = "P_PASSch";
            this.P_PASSch.Size = new System.Drawing.Size(260, 23);
            this.P_PASSch.TabIndex = 3;
            // 
            // BT_PASSch
            // 
            this.BT_PASSch.Location = new System.Drawing.Point(184, -1);
            this.BT_PASSch.Name = "BT_PASSch";
            this.BT_PASSch.Size = new System.Drawing.Size(75, 23);
            this.BT_PASSch.TabIndex = 2;
            this.BT_PASSch.Text = "查询";
            this.BT_PASSch.UseVisualStyleBackColor = true;
            this.BT_PASSch.Click += new System.EventHandler(this.BT_PASSch_Click);
            // 
            // TB_PASSchFN
            // 
            this.TB_PASSchFN.Location = new System.Drawing.Point(64, 1);
            this.TB_PASSchFN.Name = "TB_PASSchFN";
            this.TB_PASSchFN.Size = new System.Drawing.Size(100, 21);
            this.TB_PASSchFN.TabIndex = 1;
            // 
            // LB_PASSchFile
            // 
            this.LB_PASSchFile.AutoSize = true;
            this.LB_PASSchFile.Location = new System.Drawing.Point(1, 4);
            this.LB_PASSchFile.Name = "LB_PASSchFile";
            this.LB_PASSchFile.Size = new System.Drawing.Size(65, 12);
            this.LB_PASSchFile.TabIndex = 0;
            this.LB_PASSchFile.Text = "文件名称：";
            // 
            // MS_PAS
            // 
            this.MS_PAS.BackColor = System.Drawing.Color.Transparent;
            this.MS_PAS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.项目管理ToolStripMenuItem,
            this.返回ToolStripMenuItem});
            this.MS_PAS.Location = new System.Drawing.Point(0, 0);
            this.MS_PAS.Name = "MS_PAS";
            this.MS_PAS.Size = new System.Drawing.Size(598, 25);
            this.MS_PAS.TabIndex = 0;
            // 
            // 项目管理ToolStripMenuItem
            // 
            this.项目管理ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemPNew,
            this.toolStripMenuItemPRename,
            this.toolStripMenuItemPDelete});
            this.项目管理ToolStripMenuItem.Name = "项目管理ToolStripMenuItem";
            this.项目管理ToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.项目管理ToolStripMenuItem.Text = "项目管理";
            // 
            // toolStripMenuItemPNew
            // 
            this.toolStripMenuItemPNew.Name = "toolStripMenuItemPNew";
            this.toolStripMenuItemPNew.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemPNew.Tag = "0";
            this.toolStripMenuItemPNew.Text = "新建";
            this.toolStripMenuItemPNew.Click += new System.EventHandler(this.TSM_Pnew_Click);
            // 
            // toolStripMenuItemPRename
            // 
            this.toolStripMenuItemPRename.Name = "toolStripMenuItemPRename";
            this.toolStripMenuItemPRename.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemPRename.Tag = "1";
            this.toolStripMenuItemPRename.Text = "修改";
            this.toolStripMenuItemPRename.Click += new System.EventHandler(this.TSM_PRename_Click);
            // 
            // toolStripMenuItemPDelete
            // 
            this.toolStripMenuItemPDelete.Name = "toolStripMenuItemPDelete";
            this.toolStripMenuItemPDelete.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemPDelete.Tag = "2";
            this.toolStripMenuItemPDelete.Text = "删除";
            this.toolStripMenuItemPDelete.Click += new System.EventHandler(this.TSM_Pdelete_Click);
            // 
            // 返回ToolStripMenuItem
            // 
            this.返回ToolStripMenuItem.Name = "返回ToolStripMenuItem";
            this.返回ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.返回ToolStripMenuItem.Text = "返回";
            this.返回ToolStripMenuItem.Click += new System.EventHandler(this.返回ToolStripMenuItem_Click);
            // 
            // PAS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 337);
            this.Controls.Add(this.P_PASSch);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.MS_PAS);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(200, 0);
            this.MainMenuStrip = this.MS_PAS;
            this.Name = "PAS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "管线规划标准规范库管理";
            this.Load += new System.EventHandler(this.PAS_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.sideBar1.ResumeLayout(false);
            this.CMS_PASLV.ResumeLayout(false);
            this.CMS_PASTV.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.P_PASSch.ResumeLayout(false);
            this.P_PASSch.PerformLayout();
            this.MS_PAS.ResumeLayout(false);
            this.MS_PAS.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView LV_Proj;
        private System.Windows.Forms.TreeView TV_Files;
        /// <summary>
        /// Filled by Show_AllFile from clicks in either tree.
        /// </summary>
        private System.Windows.Forms.ListView LV_PASAllFiles;
        private System.Windows.Forms.PrintDialog PD_PASPrtFile;
        /// <summary>
        /// Its PrintPage handler downloads and draws the picture whose key is held in DocumentName.
        /// </summary>
        private System.Drawing.Printing.PrintDocument PD_PASPrtDoc;
        private System.Windows.Forms.PrintPreviewDialog PPD_PASPreV;
        private System.Windows.Forms.PageSetupDialog PSD_PASSetPage;
        /// <summary>
        /// Indexes 0 and 1 serve as the collapsed and expanded node icons in both trees.
        /// </summary>
        private System.Windows.Forms.ImageList IL_PAS;
        private DevComponents.DotNetBar.SideBar sideBar1;
        /// <summary>
        /// Expanded at start-up and after each search.
        /// </summary>
        private DevComponents.DotNetBar.SideBarPanelItem SBPI_PASSrchView;
        private DevComponents.DotNetBar.SideBarPanelItem SBPI_PASFile;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem2;
        private System.Windows.Forms.Panel P_PASSch;
        private System.Windows.Forms.Button BT_PASSch;
        private System.Windows.Forms.TextBox TB_PASSchFN;
        private System.Windows.Forms.Label LB_PASSchFile;
        private System.Windows.Forms.ContextMenuStrip CMS_PASLV;
        private System.Windows.Forms.ToolStripMenuItem 新建ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip CMS_PASTV;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Fenter;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Frename;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Fdelete;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Fderive;
        private System.Windows.Forms.MenuStrip MS_PAS;
        private System.Windows.Forms.ToolStripMenuItem 项目管理ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPNew;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPRename;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPDelete;
        /// <summary>
        /// Filled by Find_File; its nodes need integer Tags too, since its click handlers parse
        /// them.
        /// </summary>
        private System.Windows.Forms.TreeView TV_PASSrchRslt;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem4;
        private System.Windows.Forms.ToolStripMenuItem 打印ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 返回ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 导出ToolStripMenuItem;

        #endregion
    }
}
