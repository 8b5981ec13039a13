/*
 * Lets a user browse projects, their file trees and a file list with an image preview, and passes
 * every data action to one PATM_Affair instance. Loading and the return menu list projects
 * filtered by operation; double-clicking a project stores its name in the static
 * PATM_Affair.BaseNode and fills TV_files; clicking a node records its text and Tag in
 * PATM_Affair.Redact_N and Redact_M and clears BaseNode. Menu handlers pass a letter code plus the
 * clicked item's Tag, parsed as an int, so one handler can serve several items. operation must be
 * assigned before the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zallavo.PATM_logicfile;//专题题图操作逻辑接口，下一接口命名空间


namespace Zallavo
{
    public partial class PATM : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Read on load and in the project, search and table-name calls; only "Route", "Fittings"
        /// and "Statistic" trigger the second, indexed Itemtoshow call.
        /// </summary>
        public string operation = ""; //专题题图需处理的 文档类型 调用方赋值给参数
        /// <summary>
        /// One instance is shared by every handler; selection state travels between handlers
        /// through its static fields, not through this form.
        /// </summary>
        PATM_Affair PATMAClass = new PATM_Affair(); //封装通用业务接口


        public PATM()
        {
            InitializeComponent();
        }

        //窗体加载：默认显示工程，右侧显示对应文件夹列表
        private void PATM_Load(object sender, EventArgs e)
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            // true here lists projects; LV_proj_DoubleClick passes false once a project is chosen.
            // The switch then maps Route to 0, Fittings to 1 and Statistic to 2, e.g. "Fittings"
            // calls Itemtoshow(..., true, 1).
            PATMAClass.Itemtoshow(LV_proj, TV_files, LV_PATMallfiles, operation, true);//显示工程项目
            switch (this.operation)
            {
                case "Route":
                    PATMAClass.Itemtoshow(LV_proj, TV_files, true, 0);
                    break;
                case "Fittings":
                    PATMAClass.Itemtoshow(LV_proj, TV_files, true, 1);
                    break;
                case "Statistic":
                    PATMAClass.Itemtoshow(LV_proj, TV_files, true, 2);
                    break;
                default:
                    break;
            }
        }


        #region 菜单-操作函数

        //1.菜单-操作：新建 调用公用新建接口
        private void TSM_Pnew_Click(object sender, EventArgs e)
        {


            // Also reached from the rename and delete handlers with their own sender, so the Tag
            // decides the action: designer Tags are "0" new, "1" modify, "2" delete. A hidden
            // LV_proj makes the click do nothing.
            if(LV_proj.Visible)// 无子工程文件
            {
                // The table name has to be set before Proj_edit runs.
                PATMAClass.Table_name(this.operation);//赋值当前选择的数据表名
                PATMAClass.Proj_edit("T", this.LV_proj, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
            }

        }

        //2.菜单--操作 ： 重命名，修改文件属性
        private void TSM_Prename_Click(object sender, EventArgs e)
        {
            // Forwards the original sender so Tag "1" reaches Proj_edit; with no selection nothing
            // happens.
            if (LV_proj.SelectedItems.Count > 0)
            {
                this.TSM_Pnew_Click(sender, e);
            }
        }

        //3.菜单--操作 ： 删除文件属性
        private void TSM_Pdelete_Click(object sender, EventArgs e)
        {
            // The image is detached from the PictureBox before Dispose, so the control never holds
            // a disposed image; this runs even when the delete itself is skipped.
            if (PB_Display.Image != null)
            {
                Image img = PB_Display.Image;
                PB_Display.Image = null;
                img.Dispose();
            }

            // Delete acts only while LV_proj has focus and a selected item.
            if (LV_proj.Focused)
            {
                if (LV_proj.SelectedItems.Count > 0)
                {
                    this.TSM_Pnew_Click(sender, e);
                }
            }
        }



        //4.菜单--操作 ： 导出到文件
        private void TSM_Pderive_Click(object sender, EventArgs e)
        {
            // Table name is set first even when no node is selected.
            PATMAClass.Table_name(this.operation);//赋值当前选择的数据表名
            if (TV_files.SelectedNode != null)//通用接口--左侧左侧treeview
            {
                PATMAClass.GuideEdit_form("G",TV_files, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));

            }
        }



        //4.菜单--操作：导入文件
        private void TSM_Fenter_Click(object sender, EventArgs e)
        {
            if (TV_files.SelectedNode != null)//通用接口--左侧左侧treeview
            {
                // Nothing happens without a selected node; the sender's Tag picks the action for
                // FileEdit_form.
                PATMAClass.FileEdit_form("W", TV_files, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));

            }

        }

        #endregion


        #region Click-事件

        //025.工程层操作 选择某个工程文件后 下级treeview显示对应文档到  右下
        private void LV_proj_DoubleClick(object sender, EventArgs e)
        {

            if (LV_proj.SelectedItems.Count > 0)//若选择后
            {

                // The first subitem's trimmed text becomes BaseNode, which ShowTree then uses to
                // build TV_files.
                PATM_Affair.BaseNode = LV_proj.SelectedItems[0].SubItems[0].Text.Trim(); //记录当前选中节点名称
                //显示该工程对应文件树--左侧
                PATMAClass.ShowTree(this.TV_files, PATM_Affair.BaseNode);

                //显示该工程文件下的所有文件列表--右侧(默认 进入ShowProj （故此处false）)
                PATMAClass.Itemtoshow(LV_proj, TV_files, LV_PATMallfiles,this.operation, false);
            }
        }

        //32.树形菜单- 点击 父节点前的减号后
        private void TV_files_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Index 0 marks a collapsed node and index 1 an expanded one, matching
            // TV_files_AfterExpand.
            e.Node.ImageIndex = 0;
        }

        //33.树形菜单- 点击 父节点前的加号后
        private void TV_files_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Child nodes are added on each expand, before the icon switches to 1.
            PATMAClass.ADD_TreeNode(TV_files, e.Node);//展开节点
            e.Node.ImageIndex = 1;
        }

        //28.树形菜单-单击选中一个节点后 - 左键 ：单击 显示文件 ；单击 右键： 选中节点
        private void TV_files_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //单击 右键： 选中节点
            if (e.Button == MouseButtons.Right)
            {
                ((TreeView)sender).SelectedNode = ((TreeView)sender).GetNodeAt(e.X, e.Y);
            }
            // Copying ImageIndex keeps the icon unchanged when the node becomes selected.
            e.Node.SelectedImageIndex = e.Node.ImageIndex;

            if (e.Button == MouseButtons.Left)
            {
                // Node Tags must be numeric strings, since int.Parse throws on null or other text.
                PATMAClass.Show_AllFile(int.Parse(e.Node.Tag.ToString()), e.Node.Text, LV_PATMallfiles, PB_Display, 0);
            }


            //记录当前节点名称
            PATM_Affair.Redact_N="";
            // Name and Tag are kept for later edit calls, and clearing BaseNode drops the project
            // chosen by double-click.
            PATM_Affair.Redact_N = e.Node.Text;
            PATM_Affair.Redact_M = e.Node.Tag.ToString();

            //单击清除上次保留缓存，使其重新记录
            PATM_Affair.BaseNode = "";
        }



        //30.树形菜单-当前单击点的节点双击
        private void TV_files_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only child nodes can be exported this way; root nodes and a missing selection are
            // ignored.
            if (TV_files.SelectedNode != null && TV_files.SelectedNode.Parent != null)
            {
                if (MessageBox.Show("是否要导出该文件?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {
                    // 2 matches the Tag of the export menu items.
                    PATMAClass.GuideEdit_form("G", TV_files, 2);
                }
            }
        }


        //5.菜单--操作：重命名 修改专题图
        private void TSM_Frename_Click(object sender, EventArgs e)
        {
            // Forwards with its own sender, so its Tag picks the action.
            TSM_Fenter_Click(sender, e);
        }

        //6.菜单--操作：删除专题图
        private void TSM_Fdelete_Click(object sender, EventArgs e)
        {
            TSM_Fenter_Click(sender, e);
        }

        //7.菜单--操作：导出专题图
        private void TSM_Fderive_Click(object sender, EventArgs e)
        {
            if (TV_files.SelectedNode != null)
            {
                PATMAClass.GuideEdit_form("G", TV_files, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
            }
        }



        //8菜单--操作：打印专题图---可选打印机
        private void TSM_Fprint_Click(object sender, EventArgs e)
        {
            if (TV_files.SelectedNode != null)
            {
                // The node's numeric Tag and text identify the file; both the printer dialog and
                // the document are handed over.
                PATMAClass.Print(int.Parse(TV_files.SelectedNode.Tag.ToString()), TV_files.SelectedNode.Text, PD_PATMPrtFile, PD_PATMPrtDoc);
            }
        }


        //查询文件名称，并在查询结果中显示
        private void BT_PATMSch_Click(object sender, EventArgs e)
        {
            // The search text is trimmed and filtered by operation; the results panel is expanded
            // afterwards so the results are shown.
            PATMAClass.Find_File(TV_PATMSrchRslt, null, TB_PATMSchFN.Text.Trim(), this.operation);
            this.sideBar1.ExpandedPanel = this.SBPI_PATMSrchView;
        }


        //9.打印文件打打印预览	
        private void PD_PATMPrtDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Nothing is drawn when PB_Display holds no image. With default page units, (5, 5) places the
            // image 0.05 inch from the top-left of the printable area.
            if (PB_Display.Image != null)
            {
                e.Graphics.DrawImage(PB_Display.Image, 5, 5);
            }
        }


        //10.打印预览
        private void TSM_PATMPreV_Click(object sender, EventArgs e)
        {
            // The preview's Document is PD_PATMPrtDoc, so it renders whatever image PB_Display
            // holds.
            PPD_PATMPreV.ShowDialog();
        }


        //11.页面设置	
        private void TSM_PATMPgSt_Click(object sender, EventArgs e)
        {
            // Changes here apply to PD_PATMPrtDoc and thus to later print and preview runs.
            PSD_PATMSetPage.ShowDialog();
        }
        #endregion


        private void LV_PATMSrchRslt_MouseClick(object sender, MouseEventArgs e)
        {
            if (LV_proj.SelectedItems != null)
            {
            }

        }

        private void LV_PATMSrchRslt_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }



        #region 右键菜单
        //1.右键菜单--新建
        private void 新建ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //只能子级 增删改，父级目录 不操作
            if (TV_files.SelectedNode != null && TV_files.SelectedNode.Parent == null)
            {
                // Import is allowed only on top-level nodes, and the item's Tag is "0".
                PATMAClass.FileEdit_form("W", TV_files, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
            }
            else
            {
                // Also shown when no node is selected.
                MessageBox.Show("请在上层文件夹使用右键进行操作。");
            }
        }

        //2.右键菜单--修改
        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Releases the preview image before the edit call, which receives Tag "1".
            if (PB_Display.Image != null)
            {
                Image img = PB_Display.Image;
                PB_Display.Image = null;
                img.Dispose();
            }
            TSM_Fenter_Click(sender, e);
        }
        //3.右键菜单--删除
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same release, then the edit call with Tag "2".
            if (PB_Display.Image != null)
            {
                Image img = PB_Display.Image;
                PB_Display.Image = null;
                img.Dispose();
            }
            TSM_Fenter_Click(sender, e);
        }

        //4.右键菜单--导出
        private void 导出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TV_files.SelectedNode != null)
            {
                // Export item Tag is "2".
                PATMAClass.GuideEdit_form("G", TV_files, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
            }
        }
        //5.右键菜单--打印
        private void 打印toolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TV_files.SelectedNode != null)
            {
                // This item has no Tag, so the selected node's Tag supplies the number.
                PATMAClass.Print(int.Parse(TV_files.SelectedNode.Tag.ToString()), TV_files.SelectedNode.Text, PD_PATMPrtFile, PD_PATMPrtDoc);
            }
        }
        //6.右键菜单--打印预览
        private void 打印预览toolStripMenuItem_Click(object sender, EventArgs e)
        {
            PPD_PATMPreV.ShowDialog();
        }
        //7.右键菜单--打印设置
        private void 打印设置toolStripMenuItem_Click(object sender, EventArgs e)
        {
            PSD_PATMSetPage.ShowDialog();
        }
        #endregion


        //9.查询结果树 单击一个节点 记录节点名称
        private void TV_PATMSrchRslt_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right click selects the node under the pointer, so the context menu acts on it.
            if (e.Button == MouseButtons.Right)
            {
                ((TreeView)sender).SelectedNode = ((TreeView)sender).GetNodeAt(e.X, e.Y);
            }
            e.Node.SelectedImageIndex = e.Node.ImageIndex;

            // Only Redact_N is updated here; Redact_M keeps the value from the last TV_files
            // click.
            this.LV_PATMallfiles.Visible = false;

            //保存当前点击的树形目录 的信息
            PATM_Affair.Redact_N="";
            PATM_Affair.Redact_N = e.Node.Text;

            //单击清除上次保留缓存，使其重新记录
            PATM_Affair.BaseNode = "";
           
        }

        /// <summary>
        /// Same collapsed/expanded icon scheme as TV_files.
        /// </summary>
        private void TV_PATMSrchRslt_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 0;
        }

        private void TV_PATMSrchRslt_AfterExpand(object sender, TreeViewEventArgs e)
        {
            PATMAClass.ADD_TreeNode(TV_files, e.Node);//展开节点
            e.Node.ImageIndex = 1;
        }

        private void 返回上级ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //默认显示工程，右侧显示对应文件夹列表
            this.StartPosition = FormStartPosition.CenterScreen;
            // Repeats the load sequence to return to the project list, e.g. "Route" again calls
            // Itemtoshow(..., true, 0).
            PATMAClass.Itemtoshow(LV_proj,TV_files, LV_PATMallfiles,operation, true);//显示工程项目
            switch (this.operation)
            {
                case "Route":
                    PATMAClass.Itemtoshow(LV_proj,TV_files,true,0);
                    break;
                case "Fittings":
                    PATMAClass.Itemtoshow(LV_proj,TV_files,true,1);
                    break;
                case "Statistic":
                    PATMAClass.Itemtoshow(LV_proj, TV_files, true, 2);
                    break;
                default:
                    break;
            }
        }

        //导出查询结果文件
        private void 导出ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Only child nodes in the search results can be exported, using the item's Tag "2".
            if (TV_PATMSrchRslt.SelectedNode != null && TV_PATMSrchRslt.SelectedNode.Parent != null)
            {
                PATMAClass.GuideEdit_form("G", TV_PATMSrchRslt, int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
            }
            else
            {
                // Also shown when nothing is selected.
                MessageBox.Show("请选择文件进行操作。"); 
            }
        }
    }
}
