/*
 * Browses and edits a document library kept as node rows in one of three tables: projects
 * (NODETYPE 2), folders and files (NODETYPE 0), linked by NODEID and NODEPID. The static tablename
 * is set by Table_name, Itemtoshow or Find_File, and every later query uses it, so a table must be
 * chosen before listing, building trees, editing or printing. Trees load lazily: ShowTree adds the
 * project root, ADD_NullTreeNode hangs an empty placeholder under nodes that have rows below them,
 * and ADD_TreeNode swaps a placeholder for the real children. The edit methods put the selected
 * node's name, id and path in the static Redact_* fields and open a dialog. After OK they read
 * those fields again to update the view, and Folder_Handle and DFiles_CleanUp use the same fields
 * for disk and table changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;

namespace Zallavo.PAS_logicfile
{
    class PAS_Affair
    {
        //tablename 表和方法名与PAS_Affair同名的，需要区分三个功能模块的表用的。
        //UserSign 用户标识
        //BaseNode 记录BaseNode的变量
        public static string tablename = "raldeza_pas_designdoc";
        /// <summary>
        /// Per-instance record of the BaseNode value the tree was last built for; ShowTree compares
        /// the two, and ShowResultTree resets this to "" so the next ShowTree rebuilds.
        /// </summary>
        public string TempNode = "";
        /// <summary>
        /// Shared by all instances; ShowResultTree overwrites it with each group label it meets, so
        /// after a search it holds the last group's label.
        /// </summary>
        public static string BaseNode = "";
        /// <summary>
        /// Written into the NODESIGN column of every row Files_List inserts.
        /// </summary>
        public static int UserSign = 0;//用户标识
        public static string IfSign = "";//项目库管理标识要与静态数据库交互

        //方法名
        //FrmSetUp:窗体对象，格式设定
        //Table_name:表名设定
        //Data_List:显示所有的项目信息
        //Itemtoshow：listview和TreeView之间的显示转换
        //ShowTree：树结构显示
        //ADD_TreeNode：加载子节点
        //Show_AllFile：显示所有文件。

        //SqlText：转义SQL字符串中的单引号
        private static string SqlText(object value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil; null becomes "".
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        //Show_AllFile:显示所有文件。
        public void Show_AllFile(int MainID, string MainName, ListView LV, int p)//p是标识，根据不同的情况，采取不同的方法
        {
            // The list is always docked and shown, even when the node turns out to be a file that
            // is only opened.
            LV.Dock = DockStyle.Fill;
            LV.Visible = true;
            DataSet DSfiles = new DataSet();
            string MDir = "";
            int n = -1;
            //再查询显示列表
            DSfiles = OledbHelper.getDataSet("select NODEID,NODEPID,NODEPATH,NODETYPE,NODENAME from " + tablename + " where NODEID=" + MainID, tablename);
            n = int.Parse(DSfiles.Tables[0].Rows[0][3].ToString());
            MDir = DSfiles.Tables[0].Rows[0][2].ToString();
            // The stored file is uploadpath\<table>\<NODEPATH>\<NODENAME> on the file service, e.g.
            // NODEPATH "A" and NODENAME "b.doc" give ...\raldeza_pas_designdoc\A\b.doc.
            MDir = Utility.uploadpath + "\\" + tablename + "\\" + DSfiles.Tables[0].Rows[0][2].ToString() + "\\" + DSfiles.Tables[0].Rows[0][4].ToString();

            // Only a file with p equal to 2 is fetched and opened in its associated program;
            // anything else lists the node's children.
            if (n == 0 && p == 2)
            {
                // Any failure to fetch or open the stored file becomes one message, and the list
                // is left as it was.
                try
                {
                    DocLibrary.OpenStored(MDir);
                }
                catch (Exception)
                {
                    MessageBox.Show("文件无法打开。");
                }
            }
            else
            {
                // Child query with columns NODEID, NODEPID, NODENAME, NODETYPE: index 2 is the
                // caption, 0 the id and 3 the type.
                DSfiles = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from " + tablename + " where NODEPID=" + MainID, tablename);
                // Cleared before the row check, so a node without children shows an empty list.
                LV.Items.Clear();
                if (DSfiles.Tables[0].Rows.Count > 0)
                {
                    //文件申请的时候所打开的窗体做的操作

                    for (int i = 0; i < DSfiles.Tables[0].Rows.Count; i++)
                    {
                        ListViewItem LVitem = new ListViewItem(DSfiles.Tables[0].Rows[i][2].ToString());
                        // The Tag holds the NODEID as an int; Proj_edit reads it back through
                        // Tag.ToString() to query the row.
                        LVitem.Tag = int.Parse(DSfiles.Tables[0].Rows[i][0].ToString());
                        // Files (type 0) get image 2; folders and projects get image 0, the same
                        // rule ADD_TreeNode uses.
                        if (int.Parse(DSfiles.Tables[0].Rows[i][3].ToString()) == 0) LVitem.ImageIndex = 2;
                        else LVitem.ImageIndex = 0;
                        LV.Items.Add(LVitem);
                    }
                }
            }
        }

        //ADD_NullTreeNode：众多节点查询方式
        //输入： ANode:父节点；n:节点标识 0添加，1：加载。
        public void ADD_NullTreeNode(System.Windows.Forms.TreeView TV, System.Windows.Forms.TreeNode ANode, int n)
        {
            DataSet DStree = new DataSet();
            // With 0 the lookup is the node's own row by name, so a placeholder is added whenever
            // such a row exists. With 1 it is the node's child rows by parent id. Any other n
            // leaves the DataSet without tables, and Tables[0] throws.
            if (n == 0) DStree = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from " + tablename + " where NODENAME='" + SqlText(ANode.Text) + "'", tablename);
            if (n == 1) DStree = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from " + tablename + " where NODEPID='" + SqlText(ANode.Tag) + "'", "tb_NodesName");
            if (DStree.Tables[0].Rows.Count > 0)
            {
                //若有子节点，就给它添加一个假节点
                TreeNode LNNode = new TreeNode("");
                // The empty child only makes the node expandable; ADD_TreeNode clears it before
                // adding real children.
                ANode.Nodes.Add(LNNode);
            }
            else
            {
                // No matching rows means no expand glyph.
                ANode.Nodes.Clear();
            }
        }

        //FrmSetUp:窗体设定
        public void FrmSetUp(Form Frm)//输入参数Frm为窗体类
        {
            Frm.StartPosition = FormStartPosition.CenterScreen;//窗体局中启动
        }

        //Table_name:通过输入类型后缀获取需要查询的表单名称
        public void Table_name(string TSL)
        {
            // An unknown suffix leaves tablename as it was, and since it is static the previous
            // table stays in use for every instance.
            switch (TSL)
            {
                //案卷库可以根格式分PDF,WORD,CAD三个数据库
                case "PDF": tablename = "raldeza_pas_designpdf"; break;
                case "DOC": tablename = "raldeza_pas_designdoc"; break;
                case "CAD": tablename = "raldeza_pas_designcad"; break;
            }
        }

        //DataList函数用于将查询得到的一维数据填充到listview中
        public void Data_List(ListView LV, DataSet DS)
        {
            // Rebuilds the list from scratch as a single-column detail view.
            LV.Items.Clear();
            LV.Columns.Clear();
            LV.GridLines = true;
            LV.View = View.Details;
            LV.FullRowSelect = true;
            // Column width follows the parent control, so LV must already be placed in a
            // container.
            LV.Columns.Add("项目名称", LV.Parent.Width - 3, HorizontalAlignment.Center);
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Expects column 0 to be the name and column 1 the id, as the Itemtoshow queries
                // select NODENAME, NODEID, NODETYPE; the Tag keeps the raw cell value, not an int.
                ListViewItem LVitem = new ListViewItem(DS.Tables[0].Rows[i][0].ToString());
                LVitem.Tag = DS.Tables[0].Rows[i][1];
                LV.Items.Add(LVitem);
            }
        }

        /// <summary>
        /// TF true shows the project list (NODETYPE 2) of the table named by the suffix; TF false
        /// shows the tree and leaves its content untouched. LV_AF is shown in both cases.
        /// </summary>
        public void Itemtoshow(ListView LV, TreeView TV, ListView LV_AF, string TSL, bool TF)
        {
            LV.Dock = DockStyle.Fill;
            TV.Dock = DockStyle.Fill;
            LV.Visible = TF;
            TV.Visible = !TF;
            LV_AF.Dock = DockStyle.Fill;
            LV_AF.Visible = true;
            if (TF)
            {
                this.Table_name(TSL);
                Data_List(LV, OledbHelper.getDataSet("select NODENAME,NODEID,NODETYPE from " + tablename + "  where NODETYPE=2", tablename));
            }
        }

        /// <summary>
        /// Same switch as the other overload, keyed by number; a mark outside 0 to 2 keeps the
        /// previous table.
        /// </summary>
        public void Itemtoshow(ListView LV, TreeView TV, bool TF, int mark)
        {
            LV.Dock = DockStyle.Fill;
            TV.Dock = DockStyle.Fill;
            LV.Visible = TF;
            TV.Visible = !TF;
            if (TF)
            {
                switch (mark)
                {
                    //类型判断，0，DOC；1，PDF；2，CAD。
                    case 0: tablename = "raldeza_pas_designdoc"; break;
                    case 1: tablename = "raldeza_pas_designpdf"; break;
                    case 2: tablename = "raldeza_pas_designcad"; break;
                }
                Data_List(LV, OledbHelper.getDataSet("select NODENAME,NODEID,NODETYPE from " + tablename + " where NODETYPE=2", tablename));
            }
        }

        //ShowTree：显示所有树形结构的函数
        public void ShowTree(TreeView TV, string Nodename)//输入参数TV是树形结构对象，Nodename是根节点名称
        {
            TreeNode LNTVNodes = new TreeNode();
            // The tree is rebuilt only when BaseNode has changed since the last build; Nodename
            // must be a project of the table.
            if (BaseNode.Trim() != TempNode.Trim())
            {
                TV.Nodes.Clear();
                LNTVNodes = TV.Nodes.Add(Nodename);

                // Finds the project row by name; Nodename must match a type-2 row, because Rows[0]
                // throws on an empty result.
                DataSet DSfiles = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from " + tablename + " where NODENAME='" + SqlText(Nodename) + "' and NODETYPE=2", tablename);
                LNTVNodes.Tag = DSfiles.Tables[0].Rows[0][0];//NODEID
                LNTVNodes.ImageIndex = 0;
                // TempNode is taken from BaseNode, not from Nodename, so while BaseNode stays the
                // same a later call with another project name does nothing.
                TempNode = BaseNode.Trim();
                //先添加一个假节点
                ADD_NullTreeNode(TV, LNTVNodes, 0);
            }
        }

        //ADD_TreeNode函数是用来给Tree添加树结构的，
        public void ADD_TreeNode(TreeView TV, TreeNode ANode)//输入参数TV是树形结构对象，ANode是下一层树节点的父节点
        {
            // ANode.Tag is placed in the SQL without quotes, so it must hold a numeric NODEID as
            // set by ShowTree or this method.
            DataSet DSfiles = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from " + tablename + " where NODEPID=" + ANode.Tag, tablename);//查询所有的子节点以ANode为父节点，添加到ANode中
            if (DSfiles.Tables[0].Rows.Count > 0)
            {
                // Removes the placeholder before the real children are added.
                ANode.Nodes.Clear();
                int nodetype = 0;
                for (int i = 0; i < DSfiles.Tables[0].Rows.Count; i++)
                {
                    TreeNode LNNode = new TreeNode(DSfiles.Tables[0].Rows[i][2].ToString());
                    LNNode.Tag = DSfiles.Tables[0].Rows[i][0];
                    nodetype = int.Parse(DSfiles.Tables[0].Rows[i][3].ToString());
                    if (nodetype == 0) LNNode.ImageIndex = 2; else LNNode.ImageIndex = 0;// 节点类型;
                    ANode.Nodes.Add(LNNode);
                    // Each child is probed with mode 1, which gets a placeholder only if rows have
                    // it as parent, so leaves show no expand glyph.
                    ADD_NullTreeNode(TV, LNNode, 1);//节点为1
                }
            }
            else
            {
                ANode.Nodes.Clear();
            }
        }

        //Print：给类型为0的文件节点添加打印功能
        public void Print(int MainID, string MainName, PrintDialog printdialog, PrintDocument printdocument)
        {
            DataSet DSfiles = new DataSet();
            string MDir = "";
            int n = -1;
            // Same row lookup and path building as Show_AllFile; MainID must match a row.
            DSfiles = OledbHelper.getDataSet("select NODEID,NODEPID,NODEPATH,NODETYPE,NODENAME from " + tablename + " where NODEID=" + MainID, tablename);

            n = int.Parse(DSfiles.Tables[0].Rows[0][3].ToString());
            MDir = DSfiles.Tables[0].Rows[0][2].ToString();
            MDir = Utility.uploadpath + "\\" + tablename + "\\" + DSfiles.Tables[0].Rows[0][2].ToString() + "\\" + DSfiles.Tables[0].Rows[0][4].ToString();
            // Only file nodes (type 0) reach the print dialog; the PrintPage handler draws the
            // stored file named in DocumentName.
            if (n == 0)
            {
                // The document name carries the stored file path to the print handler, and
                // printing starts only when the dialog returns OK.
                printdocument.DocumentName = MDir;
                if (printdialog.ShowDialog() == DialogResult.OK)
                {
                    printdocument.Print();
                }
            }
            else
            {
                MessageBox.Show("请选择图片进行打印");
            }
        }

        #region "文件树节点处理机制"
        //Proj_edit：项目编辑功能，查询项目
        public void Proj_edit(string nob, Object sender, int mark)
        {
            // All Redact_* fields are reset first, so values left by an earlier edit cannot leak
            // into this one.
            Redact_T = nob;
            Redact_N = "";
            Redact_M = "";
            Redact_D = "";
            ListViewItem Litem = new ListViewItem();
            TreeNode Tnode = new TreeNode();
            DataSet DSfiles = new DataSet();

            // The check uses the exact runtime type name, so a control derived from ListView or
            // TreeView matches neither branch and the dialog opens with empty Redact_N and
            // Redact_M.
            if (sender.GetType().Name == "ListView")
            {
                if (((ListView)sender).SelectedItems.Count > 0)
                {
                    Litem = ((ListView)sender).SelectedItems[0];
                    Redact_N = ((ListView)sender).SelectedItems[0].Text;
                    // The selected item's Tag must be non-null; it holds the NODEID used in the
                    // next query.
                    Redact_M = ((ListView)sender).SelectedItems[0].Tag.ToString();
                    // Here the row is expected to exist; the tree branch below returns early when
                    // it does not.
                    DSfiles = OledbHelper.getDataSet("select NODEID,NODEPATH from " + tablename + " where NODEID=" + Redact_M, tablename);
                    Redact_D = DSfiles.Tables[0].Rows[0][1].ToString();
                }
            }
            if (sender.GetType().Name == "TreeView")
            {
                if (((TreeView)sender).SelectedNode != null)
                {
                    Tnode = ((TreeView)sender).SelectedNode;
                    Redact_N = ((TreeView)sender).SelectedNode.Text;
                    Redact_M = ((TreeView)sender).SelectedNode.Tag.ToString();
                    DSfiles = OledbHelper.getDataSet("select NODEID,NODEPATH from " + tablename + " where NODEID=" + Redact_M, tablename);
                    // An id with no row in the current table ends the edit before any dialog
                    // opens.
                    if (DSfiles.Tables[0].Rows.Count == 0) return;
                    Redact_D = DSfiles.Tables[0].Rows[0][1].ToString();
                }
            }

            //项目添加
            Zallavo.PAS_Forms.F_PASProjedit commonForm = new Zallavo.PAS_Forms.F_PASProjedit();
            this.FrmSetUp(commonForm);//调用FrmSetup窗体的基本设定,窗体居中局部产生
            // The dialog reads its mode from Tag: 0 add, 1 modify, 2 delete.
            commonForm.Tag = mark;
            switch (mark)
            {
                case 0: commonForm.Text = "添加项目"; break;
                case 1: commonForm.Text = "修改项目"; break;
                case 2: commonForm.Text = "删除项目"; break;
            }
            // After OK the view is updated from Redact_N and Redact_M as they stand then, so the
            // new name and id are whatever the dialog left in them.
            if (commonForm.ShowDialog() == DialogResult.OK)
            {
                switch (mark)
                {
                    case 0:
                        commonForm.Text = "添加项目";
                        if (sender.GetType().Name == "ListView")
                        {
                            ListViewItem LNewLItem = new ListViewItem(Redact_N);
                            // Redact_M must be numeric here; with nothing selected it is "", and
                            // int.Parse throws.
                            LNewLItem.Tag = int.Parse(Redact_M);
                            ((ListView)sender).Items.Add(LNewLItem);
                        }
                        if (sender.GetType().Name == "TreeView")
                        {
                            TreeNode LNewNode = new TreeNode(Redact_N);
                            LNewNode.Tag = int.Parse(Redact_M);
                            LNewNode.ImageIndex = 0;
                            Tnode.Nodes.Add(LNewNode);
                        }
                        break;
                    case 1:
                        commonForm.Text = "修改项目";
                        if (sender.GetType().Name == "ListView")
                        {
                            // Rename and removal below change only the on-screen item; table and
                            // disk changes go through Folder_Handle and DFiles_CleanUp.
                            Litem.Text = Redact_N;
                        }
                        if (sender.GetType().Name == "TreeView")
                        {
                            Tnode.Text = Redact_N;
                        }
                        break;
                    case 2:
                        commonForm.Text = "删除项目";
                        if (sender.GetType().Name == "ListView")
                        {
                            Litem.Remove();
                        }
                        if (sender.GetType().Name == "TreeView")
                        {
                            Tnode.Remove();
                        }
                        break;
                }
            }

            commonForm.Dispose();
        }

        //Back_UpAndDown：与目录层级相关的函数
        public string UpAndDown_Dir(string dir)
        {
            string rdir = "";
            // Parent of the path: C:\a\b gives C:\a. A root such as C:\ has no parent, so FullName
            // throws.
            rdir = Directory.GetParent(dir).FullName;
            return rdir;
        }

        //Folder_Handle：目录或文件处理
        public int Folder_Handle(string dir, string Sdir, string NewName, int n)
        {
            string tsl = "";
            int rsl = 0;
            // tsl is only the noun used in messages; for G it stays "".
            if (Redact_T == "T" || Redact_T == "F") tsl = "文件夹";
            if (Redact_T == "W") tsl = "文件";
            //调用文件类，功能和目录类差不多，可以基本通用。
            FileInfo Fi = new FileInfo(dir);
            switch (n)
            {
                case 0:
                    if (Redact_T == "T" || Redact_T == "F")
                    {
                        // A break inside the switch case leaves the switch at once, skipping the
                        // rest of the case with rsl already 1.
                        if (Directory.Exists(dir)) { rsl = 1; MessageBox.Show("该" + tsl + "已存在，无法创建。"); break; }
                        Directory.CreateDirectory(dir);
                        // The folder is checked again after creation, so a silent failure still
                        // returns 1.
                        if (!Directory.Exists(dir)) rsl = 1;
                    }
                    if (Redact_T == "W" || Redact_T == "G")
                    {
                        // Sdir is the source file and dir the target path.
                        FileInfo Fi2 = new FileInfo(Sdir);
                        bool b = true;
                        if (!Fi2.Exists) { rsl = 1; MessageBox.Show("没有找到要复制的" + tsl); break; }
                        if (Fi.Exists)
                        {
                            // Answering No passes false to CopyTo, which then throws because the
                            // target exists, and that is reported as a copy failure.
                            if (MessageBox.Show("文件夹下有同名文件，是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes) b = true;
                            else b = false;
                        }
                        try { Fi2.CopyTo(dir, b); }
                        catch (Exception e)
                        {
                            rsl = 1;
                            MessageBox.Show(tsl + "复制失败。"); break;
                        }
                    }
                    break;
                case 1:
                    string dir2 = "";
                    if (Redact_T == "T" || Redact_T == "F")
                    {
                        // The new folder keeps the same parent: dir C:\x\old with NewName new
                        // gives C:\x\new.
                        dir2 = UpAndDown_Dir(dir) + "\\" + NewName;
                        if (Directory.Exists(dir2)) { rsl = 1; MessageBox.Show("该" + tsl + "已存在，无法修改。"); break; }
                        if (Directory.Exists(dir)) { Directory.Move(dir, dir2); }
                        else
                        {
                            MessageBox.Show(tsl + "不存在，无法修改。"); rsl = 1; break;
                        }
                    }
                    // Only W renames files; G has no rename path and returns 0.
                    if (Redact_T == "W")
                    {
                        if (Fi.Exists)
                        {
                            //修改文件名
                            try
                            {
                                Fi = new FileInfo(dir);
                                // Renames the file in place, in the same parent folder as dir.
                                Fi.MoveTo(UpAndDown_Dir(dir) + "\\" + NewName);
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show(tsl + "文件名修改失败。"); rsl = 1; break;
                            }
                        }
                        else
                        {
                            MessageBox.Show(tsl + "不存在，无法修改。"); rsl = 1;
                        }
                    }
                    break;
                case 2:
                    if (Redact_T == "T" || Redact_T == "F")
                    {
                        if (!Directory.Exists(dir)) { rsl = 1; MessageBox.Show(tsl + "不存在。"); break; }
                        // Recursive delete, then checked again below so a folder that survives
                        // reports failure.
                        Directory.Delete(dir, true);
                        if (Directory.Exists(dir)) { rsl = 1; MessageBox.Show(tsl + "删除失败。"); break; }
                    }
                    if (Redact_T == "W")
                    {
                        if (!Fi.Exists) { rsl = 1; MessageBox.Show(tsl + "不存在。"); break; }
                        try { Fi.Delete(); }
                        catch (Exception e)
                        {
                            rsl = 1;
                            MessageBox.Show(tsl + "删除失败。"); break;
                        }
                    }
                    break;
                case 3:
                    // Copies the Sdir folder next to dir, then imports dir into the table when
                    // NewName is "data".
                    if (!Directory.Exists(Sdir)) { rsl = 1; MessageBox.Show("没有找到要复制的文件夹。"); }
                    else
                    {
                        try
                        {
                            Files_Copy(dir, Sdir);
                            if (NewName == "data")
                            {
                                DirectoryInfo df = new DirectoryInfo(dir);
                                if (df.Exists)
                                {
                                    // The highest id is read before Files_List inserts, and
                                    // afterwards Redact_M holds the new folder's id and Redact_N
                                    // the last segment of dir.
                                    DataSet DSmax = OledbHelper.getDataSet("select max(NodeID) from  " + tablename, tablename);
                                    // On an empty table max() gives no number, int.Parse throws on
                                    // the next lines, and the catch reports failure.
                                    string maxid = DSmax.Tables[0].Rows[0][0].ToString();
                                    // Redact_M must be the numeric id of the node that becomes the
                                    // imported folder's parent.
                                    Files_List(df, int.Parse(Redact_M));
                                    Redact_M = OledbHelper.getDataSet("select min(NODEID) from " + tablename + " where NODEID>:p0", tablename, int.Parse(maxid)).Tables[0].Rows[0][0].ToString();
                                    Redact_N = Files_Name(dir, 1);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Any failure in copy or import ends here; rows already inserted by
                            // Files_List stay in the table.
                            rsl = 1;
                            MessageBox.Show("文件夹制复失败。");
                        }
                    }
                    break;
            }
            return rsl;
        }
        //Files_List：用于将本地文件目录结构存入数据库
        private void Files_List(FileSystemInfo dir, int NodeID)
        {
            // Inserts dir as a folder row (type 1) under NodeID, then each entry below it: files
            // as type-0 rows, subfolders recursively.
            int fid = NodeID;
            string fullname = dir.ToString();
            if (!dir.Exists)
            {
                return;
            }
            else
            {
                DirectoryInfo d = dir as DirectoryInfo;
                if (d == null)
                {
                    OledbHelper.getsqlcom("insert into " + tablename + " (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + fid + ",'" + SqlText(d.Name.Trim()) + "','" + SqlText(fullname) + "',1," + UserSign + ")");
                }
                else
                {
                    //指定类型转换就不会错误。根据父文档的类型
                    OledbHelper.getsqlcom("insert into " + tablename + " (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + fid + ",'" + SqlText(d.Name.Trim()) + "','" + SqlText(fullname) + "',1," + UserSign + ")");
                    // The highest id after the insert is taken as the new folder's id and becomes
                    // the parent of its entries.
                    DataSet DSm = OledbHelper.getDataSet("select max(NODEID) from " + tablename, tablename);
                    fid = int.Parse(DSm.Tables[0].Rows[0][0].ToString());
                    // A trailing separator lets entry paths be built by plain concatenation.
                    fullname = fullname + "\\";
                    FileSystemInfo[] fils = d.GetFileSystemInfos();
                    foreach (FileSystemInfo fi in fils)
                    {
                        FileInfo f = fi as FileInfo;
                        if (f != null)
                        {
                            OledbHelper.getsqlcom("insert into " + tablename + " (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + fid + ",'" + SqlText(f.Name.Trim()) + "','" + SqlText(fullname + f.Name) + "',0," + UserSign + ")");
                        }
                        else
                        {
                            // The subfolder path is rebuilt from the parent path plus the entry
                            // name, and its rows get fid as parent.
                            DirectoryInfo Df = new DirectoryInfo(fullname + fi.ToString());
                            Files_List(Df, fid);
                        }
                    }
                }
            }
        }
        //Files_Copy：功能相当于DirectoryInfo.CopyTo,但好处是可以在文件目录已经存在的情况下进行拷贝
        private void Files_Copy(string Ddir, string Sdir)
        {
            //根据参数中给定的目录创建DirectoryInfo对象
            DirectoryInfo d = new DirectoryInfo(Sdir);
            // Creates a folder named after the source inside Ddir's parent, then copies into it:
            // Ddir D:\lib\data with Sdir E:\src\data fills D:\lib\data.
            string preddir = Ddir;
            try
            {
                if (!d.Exists)
                {
                    //不存在
                    return;
                }
                else
                {
                    //文件夹存在,判断是DirectoryInfo类型
                    DirectoryInfo dif = d;
                    // Only the parent of Ddir is used; the target folder's name comes from the
                    // source, not from Ddir.
                    string sdir = UpAndDown_Dir(Ddir);
                    if (dif == null)
                    {
                        Directory.CreateDirectory(sdir + "\\" + dif.Name);
                        return;
                    }
                    else
                    {
                        Directory.CreateDirectory(sdir + "\\" + dif.Name);
                        //存储当前文件夹为父文件夹
                        preddir = sdir + "\\" + dif.Name + "\\";
                        // Files are copied directly, and subfolders recurse with matching source
                        // and target paths one level deeper.
                        FileSystemInfo[] fils = dif.GetFileSystemInfos();
                        foreach (FileSystemInfo fi in fils)
                        {
                            FileInfo f = fi as FileInfo;
                            if (f != null)
                            {
                                //对于任何文件，复制粘贴+覆盖模式
                                FileInfo ff = new FileInfo(f.DirectoryName + "\\" + f.Name);
                                // Overwrite mode, so copying into an existing tree replaces files
                                // of the same name.
                                ff.CopyTo(preddir + "\\" + f.Name, true);
                            }
                            else
                            {
                                //递归
                                Files_Copy(preddir + fi.ToString(), Sdir + "\\" + fi.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Rethrown so Folder_Handle's catch turns it into a message and a result of 1.
                throw;
            }
        }

        //Files_Name：获取选择的文件名字（0），获取目录名字（1，2）
        public string Files_Name(string dir, int n)
        {
            // n is only tested for sign, so 0, 1 and 2 all give the same result.
            string lish = "";
            if (n >= 0)
            {
                // The last segment: "C:\a\b.doc" gives "b.doc", "C:\a\b" gives "b"; a negative n
                // returns "".
                lish = Path.GetFileName(dir);
            }
            return lish;
        }

        //Files_CleanUp：文件目录修改函数，1,文件名修改；2,文件删除
        public void DFiles_CleanUp(string Olddir, string Newdir, int n)
        {
            string sqlstr = "";
            // Both cases compare NODEPATH with the last path segment, which also matches the paths
            // of the folders imported below it. Any n other than 1 or 2 does nothing.
            string fname = Files_Name(Newdir, n);
            string fname2 = "";
            switch (n)
            {
                case 1:
                    //更新数据库表名
                    fname2 = Files_Name(Olddir, n);
                    // Replaces the old leading segment: old data, new data2 and a path data\x give
                    // data2 joined with substr(data\x, 5), which is \x, so data2\x; the like
                    // pattern data\% is passed with the statement for :p0.
                    OledbHelper.getsqlcom("update " + tablename + " set NODEPATH='" + SqlText(fname) + "' || substr(NODEPATH, " + (fname2.Length + 1) + ") where NODEPATH = '" + SqlText(fname2) + "' or NODEPATH like :p0", fname2 + "\\%");
                    break;
                case 2:
                    fname = Files_Name(Olddir, n);
                    // Removes the row whose path equals the segment and every row whose path
                    // starts with the segment followed by a backslash.
                    sqlstr = "delete " + tablename + " where NodePath='" + SqlText(fname) + "' or NodePath like :p0";
                    OledbHelper.getsqlcom(sqlstr, fname + "\\%");
                    break;
            }
        }

        //Files_NameChar：去除非法字符
        public int Files_NameChar(KeyPressEventArgs e)
        {
            //无论是在键入字符还是删除字符时都会触发该事件
            int i = 1;
            // Returns 0 when the typed character is not allowed in a file name, 1 otherwise.
            char[] fc = Path.GetInvalidFileNameChars();
            foreach (char c in fc)
            {
                if (c == e.KeyChar) { i = 0; break; }
            }
            // Backspace is a control character and so appears in the invalid set; this line allows
            // it again so text can be deleted.
            if (e.KeyChar == 8) i = 1;//文本框中可进行删除操作
            return i;
        }
        #endregion

        #region "案卷管理中涉及的有关函数"
        //FileEdit_form 各种不同编辑状态的窗体处理
        public void FileEdit_form(string nob, Object sender, int mark)
        {
            // Same reset of the Redact_* fields as Proj_edit; sender must be a TreeView, because
            // the cast throws otherwise.
            Redact_T = nob;
            Redact_N = "";
            Redact_M = "";
            Redact_D = "";
            TreeNode Tnode = new TreeNode();
            DataSet DSfiles = new DataSet();
            // With nothing selected the dialog still opens, and results are added to a node that
            // is not part of any tree.
            if (((TreeView)sender).SelectedNode != null)
            {
                Tnode = ((TreeView)sender).SelectedNode;
                Redact_N = ((TreeView)sender).SelectedNode.Text;
                Redact_M = ((TreeView)sender).SelectedNode.Tag.ToString();
                DSfiles = OledbHelper.getDataSet("select NODEID,NODEPATH,NODETYPE from " + tablename + " where NODEID=" + Redact_M, tablename);
                if (DSfiles.Tables[0].Rows.Count == 0) return;
                Redact_D = DSfiles.Tables[0].Rows[0][1].ToString();
                int btype = int.Parse(DSfiles.Tables[0].Rows[0][2].ToString());
                // Modify and delete go on only for file nodes (type 0); adding is allowed under
                // any node.
                if (btype != 0 && mark > 0) return;
            }
            //浏览文件
            Zallavo.PAS_Forms.F_PASFiles commonForm = new Zallavo.PAS_Forms.F_PASFiles();
            this.FrmSetUp(commonForm);//调用FrmSetup窗体的基本设定,窗体居中局部产生
            commonForm.Tag = mark;
            switch (mark)
            {
                case 0: commonForm.Text = "添加文件"; break;
                case 1: commonForm.Text = "修改文件"; break;
                case 2: commonForm.Text = "删除文件"; break;
            }
            if (commonForm.ShowDialog() == DialogResult.OK)
            {
                switch (mark)
                {
                    case 0:
                        TreeNode Tnode2 = new TreeNode("");
                        // After an add, each entry in the shared ADD_LV becomes a file child;
                        // every item Tag must parse as an int id.
                        for (int i = 0; i < ADD_LV.Items.Count; i++)
                        {
                            Tnode2 = new TreeNode(ADD_LV.Items[i].Text);
                            Tnode2.Tag = int.Parse(ADD_LV.Items[i].Tag.ToString());
                            Tnode2.ImageIndex = 2;
                            Tnode.Nodes.Add(Tnode2);
                        }
                        break;
                    case 1:
                        // The node takes whatever name the dialog left in Redact_N.
                        Tnode.Text = Redact_N;
                        break;
                    case 2:
                        Tnode.Remove();
                        break;
                }
            }
            commonForm.Dispose();
        }

        //GuideEdit_form 各种不同编辑状态的窗体处理
        public void GuideEdit_form(string nob, Object sender, int mark)
        {
            Redact_T = nob;
            Redact_N = "";
            Redact_M = "";
            Redact_D = "";
            TreeNode Tnode = new TreeNode();
            DataSet DSfiles = new DataSet();
            // Only the tree branch exists here; a sender of any other type fails at the cast.
            if (((TreeView)sender).SelectedNode != null)//mark=0添加，1修改
            {
                Tnode = ((TreeView)sender).SelectedNode;
                Redact_N = ((TreeView)sender).SelectedNode.Text;
                Redact_M = ((TreeView)sender).SelectedNode.Tag.ToString();
                DSfiles = OledbHelper.getDataSet("select NODEID,NODEPATH,NODETYPE from " + tablename + " where NODEID=" + Redact_M, tablename);//NODETYPE0是文件，其余是目录
                if (DSfiles.Tables[0].Rows.Count == 0) return;
                Redact_D = DSfiles.Tables[0].Rows[0][1].ToString();
                int btype = int.Parse(DSfiles.Tables[0].Rows[0][2].ToString());
                //判断是否可进行目录修改，因为文件只能通过上传和删除实现；文件不能进行相关操作
                if (btype == 0 && mark != 2) return;
                if (btype > 0 && mark == 2) return;
            }
            Zallavo.PAS_Forms.F_PASInout commonForm = new Zallavo.PAS_Forms.F_PASInout();
            this.FrmSetUp(commonForm);
            commonForm.Tag = mark;
            if (commonForm.ShowDialog() == DialogResult.OK)
            {
                if (mark == 0)
                {
                    // The new folder node gets an empty child so it can be expanded and loaded
                    // later; after modify or delete the view is left unchanged.
                    TreeNode Tnode2 = new TreeNode(Redact_N);
                    Tnode2.Tag = int.Parse(Redact_M);
                    Tnode2.ImageIndex = 0;
                    Tnode.Nodes.Add(Tnode2);//创建了之后，添加空节点
                    Tnode2.Nodes.Add(new TreeNode(""));
                }
            }
            commonForm.Dispose();
        }

        //Find_File 查找系统中的文件名称，给出文件名称，通过树形结构显示出来
        //输入：STV：查询结果树视图，FName：文件名字，mark：DOC,PDF,CAD，文件类型
        public void Find_File(TreeView STV, ListView DLV, string FName, string mark)
        {
            string sqlstr = "";
            DataSet DSfiles = new DataSet();
            // An empty search term stops before the table is switched.
            if (FName == "")
            {
                MessageBox.Show("查找文件名不能为空。");
            }
            else
            {
                //统一类型
                switch (mark)
                {
                    // An unknown type keeps the table chosen earlier.
                    case "DOC": tablename = "raldeza_pas_designdoc"; break;
                    case "PDF": tablename = "raldeza_pas_designpdf"; break;
                    case "CAD": tablename = "raldeza_pas_designcad"; break;
                }

                // Matches any part of NODENAME, files only, sorted by NODEPATH.
                DSfiles = OledbHelper.getDataSet("select * from " + tablename + " where NODENAME like '%" + SqlText(FName) + "%' and NODETYPE=0 order by NODEPATH", tablename);
                if (DSfiles.Tables[0].Rows.Count == 0) { MessageBox.Show("没有查到相关文件。"); }
                else this.ShowResultTree(STV, DSfiles.Tables[0]);

            }
        }

        //ShowResultTree:文件取得后，先显示，然后占到目录结构
        public void ShowResultTree(TreeView TV, DataTable table)
        {
            // x counts rows added to the current group after its first row; a group node enters
            // the tree only when x is 0.
            int x = 0;
            TempNode = "";
            TV.Nodes.Clear();
            // These arrays are indexed by row but only read within the same iteration.
            string[] Snam = new string[table.Rows.Count];
            string[] BasicNam = new string[table.Rows.Count];

            TreeNode Node = null;
            TreeNode TSubNode = null;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                Snam[i] = table.Rows[i][3].ToString();
                BasicNam[i] = table.Rows[i][2].ToString();
                BaseNode = Snam[i].Trim();
                // Rows are grouped while consecutive rows share column 3, so Find_File orders the
                // table by that column.
                if (BaseNode.Trim() != TempNode.Trim())
                {
                    Node = new TreeNode(BaseNode);
                    // Tags here are strings, unlike the int tags set elsewhere.
                    Node.Tag = table.Rows[i][1].ToString();
                    TSubNode = new TreeNode(BasicNam[i]);
                    TSubNode.Tag = table.Rows[i][0].ToString();
                    Node.Nodes.Add(TSubNode);
                    TempNode = BaseNode.Trim();//更新 tempnode
                    x = 0;
                }
                else
                {
                    TSubNode = new TreeNode(BasicNam[i]);
                    TSubNode.Tag = table.Rows[i][0].ToString();
                    Node.Nodes.Add(TSubNode);
                    x++;
                }
                // Labels A, A, B: row 0 opens A and adds it (x 0), row 1 adds a child to A (x 1),
                // row 2 opens B and adds it. Labels A, B, A would give two A nodes.
                if (x == 0 || table.Rows.Count == 1)
                {
                    TV.Nodes.Add(Node);
                }
            }
            // The next ShowTree builds its project again, whatever group came last here.
            TempNode = "";
        }
        #endregion
        //全局窗体传输参数
        public static int Fclass = 0;
        public static string Redact_T = "";//窗体要求，主要是区分目录和文件。如果是文件，要区分是图片，资源管理器，还是光盘。
        /// <summary>
        /// Caption of the node being edited; the dialogs read and set it.
        /// </summary>
        public static string Redact_N = "";
        /// <summary>
        /// NODEID of the node being edited, as a string; parsed with int.Parse after dialogs and in
        /// Folder_Handle case 3.
        /// </summary>
        public static string Redact_M = "";
        /// <summary>
        /// NODEPATH of the selected row, read during selection.
        /// </summary>
        public static string Redact_D = "";
        /// <summary>
        /// One list shared by all instances; it is never shown here, and FileEdit_form reads its
        /// items after an add dialog returns OK.
        /// </summary>
        public static ListView ADD_LV = new ListView();//用来方便文件管理器里面的添加项目
        //data_list_view，treeview传输数据
        //add_TreeNode主要将树形结构加载
        //Itemtoshow：两种不同显示状态的切换
        //ShowTree将显示所有树形结构的文件Tree
    }
}
