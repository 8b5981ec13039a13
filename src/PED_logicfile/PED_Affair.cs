/*
 * Keeps a WinForms tree and list of projects, folders and files in step with the raldeza_ped
 * table, whose rows point to a parent through NODEPID; the code treats NODETYPE 2 as a project, 1
 * as an imported folder and 0 as a file. The tree fills lazily: ShowTree builds the project root,
 * ADD_NullTreeNode gives a node an empty placeholder child when the table holds children for it,
 * and ADD_TreeNode swaps placeholders for real child nodes. The edit methods load the static
 * Redact_ fields from the selected node, show a modal dialog, and on OK update the tree or list
 * from Redact_N and Redact_M. Folder_Handle and its helpers create, rename, delete and copy on
 * disk, and import folders into the file service and the table; DFiles_CleanUp then rewrites or
 * deletes the matching rows by NODEPATH. BaseNode and TempNode decide when ShowTree rebuilds, and
 * ShowResultTree resets TempNode after showing search results.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Zallavo.PED_Forms;

namespace Zallavo.PED_logicfile
{
    class PED_Affair
    {
        /// <summary>
        /// Static, so every instance shares it; ShowTree rebuilds only when it differs from the
        /// instance's TempNode, and ShowResultTree leaves it holding the NODEPATH of the last
        /// search result.
        /// </summary>
        public static string BaseNode = "";
        /// <summary>
        /// Written as NODESIGN into every row that Files_List inserts.
        /// </summary>
        public static int UserSign = 0;

        public static int Fclass = 0;
        /// <summary>
        /// Type code copied from the nob argument of the edit methods; Folder_Handle treats "T" and
        /// "F" as folders, "W" as a file, and "G" as a file only when copying in (n = 0).
        /// </summary>
        public static string Redact_T = "";
        /// <summary>
        /// Name of the selected node, cleared by each edit method; after an OK dialog it gives the
        /// text for a new or renamed node.
        /// </summary>
        public static string Redact_N = "";
        /// <summary>
        /// NODEID of the selected node as a string; adds parse it with int.Parse, so it must hold
        /// an integer when an add dialog returns OK. Folder_Handle case 3 also reads it as the
        /// parent id and then overwrites it with the imported folder's id.
        /// </summary>
        public static string Redact_M = "";

        /// <summary>
        /// NODEPATH of the selected node, read from the table by the edit methods.
        /// </summary>
        public static string Redact_D = "";
        /// <summary>
        /// After an OK add-file dialog, FileEdit_form makes one tree node per item, using the text
        /// as the name and parsing the Tag as an int NODEID.
        /// </summary>
        public static ListView ADD_LV = new ListView();//添加文件将选中文件添加到此listview，方便传递并完成添加；

        /// <summary>
        /// Per instance, unlike BaseNode: the BaseNode value the tree was last built for.
        /// </summary>
        public string TempNode = "";
        

        /// <summary>
        /// SQL字符串中的单引号转义
        /// </summary>
        private static string SqlText(string s)
        {
            // Doubling each quote keeps the value inside its SQL string literal, so "it's" becomes
            // "it''s"; null becomes "".
            return s == null ? "" : s.Replace("'", "''");
        }

        #region 窗体的调整为屏幕居中；
        public void FrmSetUp(Form Frm)
        {
            // StartPosition is read when the form is shown, so this has to run before ShowDialog,
            // as every caller here does.
            Frm.StartPosition = FormStartPosition.CenterScreen;
        }
        #endregion
        #region 数据显示
        /// <summary>
        /// ListView中显示项目（先选择数据库，后当前集合调用）
        /// </summary>
        /// <param name="LV">ListView控件</param>
        /// <param name="DS">数据集</param>
        public void Data_List(ListView LV, DataSet DS)
        {
            LV.Items.Clear();
            LV.Columns.Clear();
            LV.GridLines = true;
            LV.View = View.Details;
            LV.FullRowSelect = true;
            // One column as wide as the parent less 3 pixels; LV must already sit in a container,
            // since a null Parent throws here.
            LV.Columns.Add("项目名称", LV.Parent.Width - 3, HorizontalAlignment.Center);
            ListViewItem LVIT;

            // Column 0 of each row is shown as the name and column 1 is kept as the id; further
            // columns, such as NODETYPE from TreeAndList, are ignored.
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                LVIT = new ListViewItem(DS.Tables[0].Rows[i][0].ToString());//项目名称
                // The raw cell object is kept, not an int as in Show_AllFile.
                LVIT.Tag = DS.Tables[0].Rows[i][1];//项目ID
                LV.Items.Add(LVIT);
            }
        }
        /// <summary>
        /// 显示控制项目树
        /// </summary>
        /// <param name="LV">listview</param>
        /// <param name="TV">treeview</param>
        /// <param name="TF">true-显示，false-隐藏</param>
        public void TreeAndList(ListView LV, TreeView TV, bool TF)
        {
            // Both controls fill the same area and exactly one is visible, so the list and the
            // tree swap in place.
            LV.Dock = DockStyle.Fill;
            TV.Dock = DockStyle.Fill;
            LV.Visible = TF;
            TV.Visible = !TF;
            if (TF)
            {
                // Only the list is reloaded; hiding it leaves the tree as it was.
                Data_List(LV, OledbHelper.getDataSet("select NODENAME,NODEID,NODETYPE from raldeza_ped where NODETYPE=2", "raldeza_ped"));
            }
        }
       /// <summary>
       /// 展开项目树
       /// </summary>
        public void ShowTree(TreeView TV, String Nodename)
        {

            TreeNode TN = new TreeNode();
            // Rebuilds only when BaseNode has changed since the last build; Nodename plays no part
            // in the check, so a second call with another name but the same BaseNode keeps the old
            // tree.
            if (BaseNode.Trim() != TempNode.Trim())
            {
                TV.Nodes.Clear();
                TN = TV.Nodes.Add(Nodename);
                // The name must match exactly; when several projects share it, the first returned
                // row gives the id.
                DataSet DS = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_ped where NODENAME='" + SqlText(Nodename) + "' and NODETYPE=2", "raldeza_ped");
                // Needs the project row of this name.
                TN.Tag = DS.Tables[0].Rows[0][0];
                TN.ImageIndex = 0;

                // Recording the build here is what lets the check above skip repeated calls.
                TempNode = BaseNode.Trim();
                // Mode 0 searches by name, and the project row read above matches, so the root
                // always gets a placeholder and shows an expand button.
                ADD_NullTreeNode(TV, TN, 0);//为所选的TreeNode添加虚拟节点


            }
        }
        /// <summary>
        /// 展开树节点选中事件
        /// </summary>
        /// <param name="TV">TreeView控件</param>
        /// <param name="ANode">TreeNode控件调用Aftercheck事件</param>
        public void ADD_TreeNode(TreeView TV, TreeNode ANode)
        {
            // Children are queried again on every call, so expanding a node once more rebuilds
            // them and drops any nodes expanded beneath.
            DataSet DS = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_ped where NODEPID=" + ANode.Tag + "", "raldeza_ped");
            if (DS.Tables[0].Rows.Count > 0)
            {
                // Removes the placeholder from ADD_NullTreeNode before the real children are
                // added.
                ANode.Nodes.Clear();
                int nd = 0;
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    TreeNode NT = new TreeNode(DS.Tables[0].Rows[i][2].ToString());
                    NT.Tag = DS.Tables[0].Rows[i][0];
                    // NODETYPE must parse as an int; 0 gets the file icon (2), any other value the
                    // folder icon (0).
                    nd = int.Parse(DS.Tables[0].Rows[i][3].ToString());
                    if (nd == 0) NT.ImageIndex = 2; else NT.ImageIndex = 0;
                    ANode.Nodes.Add(NT);
                    // Mode 1 looks up this child's own children by NODEPID, so only nodes that
                    // have some get an expand button.
                    ADD_NullTreeNode(TV, NT, 1);//为新增的TreeNode添加虚拟节点
                }
            }
            else
            {
                // With no children the placeholder goes, and the expand button with it.
                ANode.Nodes.Clear();
            }
        }
        /// <summary>
        /// 列表查找子级文件查看
        /// </summary>
        /// <param name="MainID">父级节点ID</param>
        /// <param name="LV">ListView控件</param>
        /// <param name="MainName">父级节点Name</param>
        public void Show_AllFile(int MainID, string MainName, ListView LV, int p)
        {
            DataSet DS = new DataSet();
            string Store = "";//文件存放路径
            int Class = -1;//文件分类
            // Rows[0] needs a row with this id, and its NODETYPE must parse as an int.
            DS = OledbHelper.getDataSet("select NODEID,NODEPID,NODEPATH,NODETYPE from raldeza_ped where  NODEID=" + MainID + "", "raldeza_ped");
            Class = int.Parse(DS.Tables[0].Rows[0][3].ToString());
            Store = DS.Tables[0].Rows[0][2].ToString();
            // A file opened from the list (p == 2) is fetched from the file service and passed to the
            // shell, which opens it with its associated program. Any other case lists the node's children.
            if ((Class == 0) && (p == 2))
            {
                try
                {
                    // Example: NODEPATH "A\x" and name "f.doc" open uploadpath + "\Ped\A\x\f.doc".
                    // Any exception from the open only shows the message.
                    DocLibrary.OpenStored(Utility.uploadpath + "\\Ped\\" + Store + "\\" + MainName);
                }
                catch (Exception)
                {
                    MessageBox.Show("文件无法打开。");
                }
            }
            else
            {
                // For a file with p other than 2, or for any folder or project, the list is
                // replaced by the node's children; with none it is left empty.
                DS = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_ped where NODEPID=" + MainID + "", "raldeza_ped");                
                LV.Items.Clear();
                if (DS.Tables[0].Rows.Count > 0)
                {                    
                    for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                    {
                        ListViewItem LVIT = new ListViewItem(DS.Tables[0].Rows[i][2].ToString());
                        // The id is stored as an int here, so code reading the item's Tag gets an
                        // int.
                        LVIT.Tag = int.Parse(DS.Tables[0].Rows[i][0].ToString());
                        if (int.Parse(DS.Tables[0].Rows[i][3].ToString()) == 0) LVIT.ImageIndex = 2; else LVIT.ImageIndex = 0;
                        LV.Items.Add(LVIT);
                    }
                }
            }
        }
        /// <summary>
        /// 为选择的TreeNode添加虚拟节点
        /// </summary>
        /// <param name="TV">TreeView控件</param>
        /// <param name="ANode">TreeNode控件T</param>
        /// <param name="n">0:选中treeview虚拟节点，1：选中的TreenNode虚拟节点</param>
        public void ADD_NullTreeNode(TreeView TV, TreeNode ANode, int n)
        {
            // n must be 0 or 1; the empty DataSet created here has no table for the count below.
            DataSet DS = new DataSet();
            // Mode 0 matches by name across every NODETYPE, so a node gets a placeholder whenever
            // any row carries its name.
            if (n == 0) DS = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_ped where NODENAME='" + SqlText(ANode.Text) + "'", "raldeza_ped");
            // Mode 1 matches rows whose parent is this node, so the placeholder means there are
            // children to load.
            if (n == 1) DS = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_ped where NODEPID='" + ANode.Tag + "'", "raldeza_ped");
            if (DS.Tables[0].Rows.Count > 0 )
            {
                // The empty child only makes the expand button appear; ADD_TreeNode clears it when
                // it loads the real children.
                TreeNode NS = new TreeNode("");//创建空的TreeNode 方便展开
                ANode.Nodes.Add(NS);
            }
            else
            {
                ANode.Nodes.Clear();
            }
        }
        #endregion
        #region 项目处理
        /// <summary>
        /// 项目处理
        /// </summary>
        /// <param name="nob"></param>
        /// <param name="sender"></param>
        /// <param name="mark"></param>
        public void Proj_edit(string nob, object sender, int mark)
        {
            // nob becomes the type code, and the other Redact_ fields are cleared so values from a
            // previous edit do not carry over.
            Redact_T = nob;
            Redact_N = "";
            Redact_M = "";
            Redact_D = "";
            // LVIT and TN start as new detached objects; without a selection they stay detached,
            // so renaming one or adding a tree node under TN after the dialog does not reach the
            // control.
            ListViewItem LVIT = new ListViewItem();
            TreeNode TN = new TreeNode();
            DataSet DS = new DataSet();
            // Matches the exact runtime type name, so a control derived from ListView or TreeView
            // matches neither branch.
            if (sender.GetType().Name == "ListView")//是哪种对象调用方法
            {
                if (((ListView)sender).SelectedItems.Count > 0)//Sender 参数 
                {
                    LVIT = ((ListView)sender).SelectedItems[0];
                    Redact_N = ((ListView)sender).SelectedItems[0].Text;
                    Redact_M = ((ListView)sender).SelectedItems[0].Tag.ToString();
                    // Rows[0] needs the id to exist in the table; the TreeView branch below
                    // returns early instead.
                    DS = OledbHelper.getDataSet("select NODEID,NODEPATH from raldeza_ped where NODEID=" + Redact_M + "", "raldeza_ped");
                    Redact_D = DS.Tables[0].Rows[0][1].ToString();                                      
                }
            }
            if (sender.GetType().Name == "TreeView")
            {
                if (((TreeView)sender).SelectedNode != null)
                {
                    TN = ((TreeView)sender).SelectedNode;
                    Redact_N = ((TreeView)sender).SelectedNode.Text;
                    Redact_M = ((TreeView)sender).SelectedNode.Tag.ToString();
                    DS = OledbHelper.getDataSet("select NODEID,NODEPATH from raldeza_ped where NODEID=" + Redact_M + "", "raldeza_ped");
                    if (DS.Tables[0].Rows.Count == 0) return;//如数据库中无该文件则不允许重命名，一般不会出现。
                    Redact_D = DS.Tables[0].Rows[0][1].ToString();                    
                }
            }
            F_添加项目 FP = new F_添加项目();//创建F_添加项目对象
            FrmSetUp(FP);//设置FP为窗体居中，加载屏幕
            // The mark travels in the form's Tag; marks other than 0, 1 and 2 keep the form's
            // default title.
            FP.Tag = mark;//窗体Tag 传参mark
            switch (mark)
            {
                case 0: FP.Text = "添加项目"; break;
                case 1: FP.Text = "修改项目"; break;
                case 2: FP.Text = "删除项目"; break;
            }
            //根据mark（0：添加项目，1：修改文件，2：删除文件）
            if (FP.ShowDialog() == DialogResult.OK)//添加项目窗体显示
            {
                switch (mark)
                {
                    // Add: Redact_N and Redact_M as they stand when the dialog closes name and tag
                    // the new entry.
                    case 0:
                        if (sender.GetType().Name == "ListView")
                        {

                            ListViewItem LV = new ListViewItem(Redact_N);
                            LV.Tag = int.Parse(Redact_M);
                            ((ListView)sender).Items.Add(LV);
                        }
                        if (sender.GetType().Name == "TreeView")
                        {
                            TreeNode TV = new TreeNode(Redact_N);
                            TV.Tag = int.Parse(Redact_M);
                            TV.ImageIndex = 0;
                            TN.Nodes.Add(TV);
                        }
                        break;
                    // Rename changes only the shown text; nothing here touches the table.
                    case 1:
                        FP.Text = "修改项目";
                        if (sender.GetType().Name == "ListView")
                        {
                            LVIT.Text = Redact_N;
                        }
                        if (sender.GetType().Name == "TreeView")
                        {
                            TN.Text = Redact_N;
                        }
                        break;
                    // Removal is from the control only.
                    case 2:
                        if (sender.GetType().Name == "ListView")
                        {
                            LVIT.Remove();
                        }
                        if (sender.GetType().Name == "TreeView")
                        {
                            TN.Remove();
                        }
                        break;

                }
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            FP.Dispose();
        }
        #endregion
        #region 资料管理公用函数
        /// <summary>
        /// 上级目录,返回字符串dir中最后一个"\之前部分"
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public string UpAndDown_Dir(string dir)
        {
            string tempdir = "";
            // Example: "D:\P\A" gives "D:\P". For a root such as "D:\" GetParent returns null and
            // FullName throws.
            tempdir = Directory.GetParent(dir).FullName;
            return tempdir;
        }
        #region 文件夹处理
        /// <summary>
        /// 文件夹处理,包括文件夹添加，修改，删除，复制；以及添加复制内的所有文件夹；添加文件；；；；
        /// </summary>
        /// <param name="dir">文件路径</param>
        /// <param name="Sdir">源文件路径</param>
        /// <param name="NewName">TreeView选中节点的值</param>
        /// <param name="n">传递参数</param>
        /// <returns></returns>
        public int Folder_Handle(string dir, string Sdir, string NewName, int n)
        {
            // Label for the messages; "G" sets none, so its messages lack the noun.
            string tempstr = "";
            // 0 means success and 1 failure; most failure paths also show a message.
            int ReVal = 0;
            if (Redact_T == "T" || Redact_T == "F") tempstr = "文件夹";
            if (Redact_T == "W")
                tempstr = "文件";

            // Built once for all cases; the file branches test dir through it.
            FileInfo F0 = new FileInfo(dir);

            // n selects the operation: 0 create or copy in, 1 rename, 2 delete, 3 copy or import a
            // whole folder. Any other n does nothing and returns 0.
            switch (n)
            {
                case 0:
                    if (Redact_T == "T" || Redact_T == "F")
                    {
                        // A folder that already exists counts as a failure, not a no-op.
                        if (Directory.Exists(dir))
                        {
                            ReVal = 1;
                            MessageBox.Show("该" + tempstr + "已存在，无法创建。");
                            break;
                        }
                        Directory.CreateDirectory(dir);
                        if (!Directory.Exists(dir)) ReVal = 1;
                    }

                    // Here Sdir is the source file and dir the destination path.
                    if (Redact_T == "W" || Redact_T == "G")
                    {
                        FileInfo F1 = new FileInfo(Sdir);
                        Boolean Bol2 = true;
                        if (!F1.Exists)
                        {
                            ReVal = 1;
                            MessageBox.Show("没有找到要复制的" + tempstr + "");
                            break;
                        }
                        // Declining the overwrite sets Bol2 to false, so CopyTo throws on the
                        // existing file and the catch below reports a copy failure with ReVal 1.
                        if (F0.Exists)
                        {
                            //When overwrite is true, the destination file is overwritten if it exists. When overwrite is false and the file exists, an exception is thrown.
                            if (MessageBox.Show("文件夹下有同名文件，是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes) Bol2 = true; else Bol2 = false;

                        }
                        try
                        {
                            F1.CopyTo(dir, Bol2);
                        }
                        catch (Exception Ex)
                        {
                            ReVal = 1;
                            MessageBox.Show(tempstr + "复制失败。");
                            break;
                        }

                    }
                    break;
                case 1:
                    string tempdir = "";
                    if (Redact_T == "T" || Redact_T == "F")
                    {
                        // Example: dir "D:\P\A" with NewName "B" targets "D:\P\B"; an existing
                        // target is refused.
                        tempdir = UpAndDown_Dir(dir) + "\\" + NewName;
                        if (Directory.Exists(tempdir))
                        {
                            ReVal = 1;
                            MessageBox.Show("该" + tempstr + "已存在，无法修改。");
                            break;
                        }
                        if (Directory.Exists(dir))
                        {
                            // Exceptions from Directory.Move are not caught here and reach the
                            // caller.
                            Directory.Move(dir, tempdir);
                        }
                        else
                        {
                            MessageBox.Show(tempstr + "不存在，无法修改。");
                            ReVal = 1;
                            break;
                        }
                    }
                    if (Redact_T == "W")
                    {
                        if (F0.Exists)
                        {
                            try
                            {
                                F0 = new FileInfo(dir);
                                // The same sibling path as for folders: "D:\P\a.txt" with NewName
                                // "b.txt" becomes "D:\P\b.txt".
                                F0.MoveTo(UpAndDown_Dir(dir) + "\\" + NewName);
                            }
                            catch (Exception Ex)
                            {
                                MessageBox.Show(tempstr + "文件名修改失败。");
                                ReVal = 1;
                                break;
                            }
                        }
                        else
                        {
                            MessageBox.Show(tempstr + "不存在，无法修改。");
                            ReVal = 1;
                        }
                    }

                    break;
                case 2:
                    if (Redact_T == "T" || Redact_T == "F")
                    {
                        if (!Directory.Exists(dir))
                        {
                            ReVal = 1;
                            MessageBox.Show(tempstr + "不存在。");
                            break;
                        }
                        // Recursive, so all contents go; the check after it turns a folder still
                        // present into a failure.
                        Directory.Delete(dir, true);
                        if (Directory.Exists(dir))
                        {
                            ReVal = 1;
                            MessageBox.Show(tempstr + "删除失败。");
                            break;
                        }
                    }
                    if (Redact_T == "W")
                    {
                        if (!F0.Exists)
                        {
                            ReVal = 1;
                            MessageBox.Show(tempstr + "不存在。");
                            break;
                        }
                        try
                        {
                            F0.Delete();
                        }
                        catch (Exception Ex)
                        {
                            ReVal = 1;
                            MessageBox.Show(tempstr + "删除失败。");
                            break;
                        }
                    }
                    break;
                case 3:
                    // Sdir is the source folder in both branches below.
                    if (!Directory.Exists(Sdir))
                    {
                        ReVal = 1;
                        MessageBox.Show("没有找到要复制的文件夹。");
                    }
                    else
                    {
                        {
                            try
                            {
                                // NewName "data" imports Sdir into the file service under dir
                                // (a NODEPATH) and the index, and updates Redact_M and Redact_N;
                                // otherwise the folder is copied here.
                                if (NewName != "data") Files_Copy(dir, Sdir);
                                if (NewName == "data")//添加且将数据库中添加
                                {
                                    //再查询 dir 文件夹列表 insert到数据库
                                    DirectoryInfo tempdirinfo = new DirectoryInfo(Sdir);
                                    if (tempdirinfo.Exists)
                                    {
                                        // Files_List takes the parent NODEID from Redact_M; its
                                        // first row, the folder itself, is the first id after IDTemp.
                                        DataSet IDDS = OledbHelper.getDataSet("select max(NODEID) from raldeza_ped", "raldeza_ped");
                                        string IDTemp = IDDS.Tables[0].Rows[0][0].ToString();
                                        // Redact_M must hold the NODEID of the node the folder is
                                        // imported under.
                                        Files_List(tempdirinfo, int.Parse(Redact_M), dir);
                                        Redact_M = OledbHelper.getDataSet("select min(NODEID) from raldeza_ped where NODEID>:p0", "raldeza_ped", int.Parse(IDTemp)).Tables[0].Rows[0][0].ToString();
                                        // Example: dir "A\x" gives Redact_N "x".
                                        Redact_N = Files_Name(dir, 1);
                                    }
                                }
                                
                            }
                            catch (Exception EX)
                            {
                                // Any exception from copying or importing ends here as one failure
                                // message.
                                ReVal = 1;
                                MessageBox.Show("文件夹制复失败。");
                            }

                        }
                    }
                    break;

            }
            return ReVal;
        }
        /// <summary>
        /// 资料文件夹添加复制内的所有文件夹
        /// </summary>
        /// <param name="dir">dirinfo路径</param>
        /// <param name="NodeID">数据库中添加的NODEID</param>
        /// <param name="ServerDir">文件夹在服务器Ped下的路径(NODEPATH)</param>
        private void Files_List(FileSystemInfo dir, int NodeID, string ServerDir)
        {
            // Inserts the folder as a NODETYPE 1 row under NodeID, then each file as a NODETYPE 0
            // row under the folder's new id, recursing into subfolders. Example: folder x imported
            // with ServerDir "A\x", holding f.doc and folder s: row x gets NODEPATH "A\x"; f.doc
            // is uploaded to uploadpath + "\Ped\A\x\f.doc" and its row also keeps "A\x"; s gets
            // NODEPATH "A\x\s" with x as its parent.
            int CurrID = NodeID;
            string CurrDir = dir.ToString();
            // A missing path inserts nothing.
            if (!dir.Exists)
            {
                return;
            }
            DirectoryInfo d = dir as DirectoryInfo;
            if (d == null)//当前目录只包含文件
            {
                OledbHelper.getsqlcom("insert into raldeza_ped (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + CurrID + ",'" + SqlText(d.Name.Trim()) + "','" + SqlText(ServerDir) + "',1," + UserSign + ")");
            }
            else//当前目录包含目录
            {
                OledbHelper.getsqlcom("insert into raldeza_ped (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + CurrID + ",'" + SqlText(d.Name.Trim()) + "','" + SqlText(ServerDir) + "',1," + UserSign + ")");
                // Reads back the id of the row just inserted, taken as the highest NODEID, so the
                // entries below attach to it.
                DataSet TempDS = OledbHelper.getDataSet("select max(NODEID) from raldeza_ped", "raldeza_ped");
                CurrID = int.Parse(TempDS.Tables[0].Rows[0][0].ToString());
                CurrDir += "\\";
                //返回目录下只有当前目录的文件和子目录  
                FileSystemInfo[] fsinfos = d.GetFileSystemInfos();
                //递归目录子目录
                foreach (FileSystemInfo fsinfo in fsinfos)
                {
                    FileInfo file = fsinfo as FileInfo;
                    if (file != null)
                    {
                        // The file goes to the file service; its row keeps its folder as NODEPATH.
                        new Zallavo.udfiles.UpDownFile(Utility.udserviceurl).UploadFilesDir(Utility.uploadpath + "\\Ped\\" + ServerDir + "\\" + file.Name, File.ReadAllBytes(file.FullName));
                        OledbHelper.getsqlcom("insert into raldeza_ped (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + CurrID + ",'" + SqlText(file.Name.Trim()) + "','" + SqlText(ServerDir) + "',0," + UserSign + ")");
                    }
                    else
                    {
                        DirectoryInfo subdir = new DirectoryInfo(fsinfo.FullName);
                        // Each subfolder appends its name to ServerDir, so NODEPATH mirrors the
                        // folder nesting.
                        Files_List(subdir, CurrID, ServerDir + "\\" + fsinfo.Name);
                    }
                }
            }
        }

        /// <summary>
        /// 文件夹及子文件夹中的文件拷贝到指定文件夹,
        /// </summary>
        /// <param name="Ddir">目标文件夹</param>
        /// <param name="Sdir">源文件</param>
        private void Files_Copy(string Ddir, string Sdir)
        {
            // Copies the source folder under the parent of Ddir, keeping the source folder's own
            // name: Ddir "D:\P\B" with Sdir "E:\S\A" creates "D:\P\A" and copies into it, so
            // Ddir's last segment is not used.
            DirectoryInfo sourceDir = new DirectoryInfo(Sdir);
            string tempdir = Ddir;
            try
            {
                if (!sourceDir.Exists)
                {
                    return;
                }
                DirectoryInfo d = sourceDir;
                string td = UpAndDown_Dir(Ddir);
                if (d == null)//当前目录只包含文件
                {
                    Directory.CreateDirectory(td + "\\" + d.Name);
                    return;
                }
                else//当前目录包含目录
                {
                    Directory.CreateDirectory(td + "\\" + d.Name);
                    tempdir = td + "\\" + d.Name + "\\";
                    //返回目录下只有当前目录的文件和子目录  
                    FileSystemInfo[] fsinfos = d.GetFileSystemInfos();
                    //递归复制目录子目录
                    foreach (FileSystemInfo fsinfo in fsinfos)
                    {
                        FileInfo file = fsinfo as FileInfo;
                        if (file != null)
                        {
                            FileInfo F2 = new FileInfo(file.DirectoryName + "\\" + file.Name);
                            // Existing files at the destination are overwritten without asking.
                            F2.CopyTo(tempdir + "\\" + file.Name, true);
                        }
                        else
                        {
                            // The recursion repeats the same step one level down.
                            Files_Copy(tempdir + fsinfo.ToString(), Sdir + "\\" + fsinfo.ToString());
                        }
                    }
                }
            }
            catch (Exception EX)
            {
                // Rethrows with the original stack; Folder_Handle case 3 catches it.
                throw;
            }
        }
        /// <summary>
        /// 获取文件显示路径
        /// </summary>
        /// <param name="dir">需处理字符串</param>
        /// <param name="n">0-关联名，1-目录名</param>
        /// <returns></returns>
        public string Files_Name(string dir, int n)
        {
            string tempstr = "";
            // The n values 0 and 1 give the same result.
            if (n >= 0)
            {
                // The last path segment: "C:\a\b.txt" gives "b.txt", "C:\a\b" gives "b". A
                // negative n returns "".
                tempstr = Path.GetFileName(dir);
            }
            return tempstr;
        }
        /// <summary>
        /// 删除文件夹时候清理相应逻辑数据文件
        /// </summary>
        /// <param name="Olddir">目标文件夹</param>
        /// <param name="Newdir">新文件夹</param>
        /// <param name="n">操作方式</param>
        public void DFiles_CleanUp(string Olddir, string Newdir, int n)
        {
            string sqlstr = "";
            // Case 2 overwrites this, so Newdir matters only when renaming.
            string tempstr = Files_Name(Newdir, n);
            switch (n)
            {
                case 1:
                    string tt1 = Files_Name(Olddir, n);
                    // Only the last path segment is compared with NODEPATH; Olddir "D:\P\A"
                    // matches the value 'A'. Any n other than 1 or 2 changes nothing.
                    // Imported folders keep the project's path in front of theirs: "A\x" becomes "B\x".
                    OledbHelper.getsqlcom("update raldeza_ped set NODEPATH='" + SqlText(tempstr) + "' || substr(NODEPATH, " + (tt1.Length + 1) + ") where NODEPATH = '" + SqlText(tt1) + "' or NODEPATH like '" + SqlText(tt1) + "\\%'");
                    break;
                case 2:
                    tempstr = Files_Name(Olddir, n);
                    // Deletes the rows stored at the folder's path or below it, which includes the
                    // imported folder's own row, since Files_List stores a folder at its own path.
                    // Example: Olddir "D:\P\A" removes rows whose NODEPATH is "A" or starts with
                    // "A\".
                    sqlstr = "delete raldeza_ped where NODEPATH = '" + SqlText(tempstr) + "' or NODEPATH like '" + SqlText(tempstr) + "\\%'";
                    OledbHelper.getsqlcom(sqlstr);
                    break;
            }

        }
        /// <summary>
        /// 输入字符是否合法
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public int Files_NameChar(KeyPressEventArgs e)
        {
            // 1 means the key is allowed and 0 that it is a character not allowed in file names;
            // the caller decides whether to block it.
            int B = 1;
            char[] c = Path.GetInvalidFileNameChars();
            foreach (char T in c)
            {
                if (T == e.KeyChar)
                {
                    B = 0;
                    break;
                }
            }
            // Backspace is char 8, which the invalid list contains as a control character, so it
            // is let through here to keep deleting possible.
            if (e.KeyChar == '\b') B = 1;
            return B;
        }
        #endregion
        #region 文件处理
        /// <summary>
        /// 文件处理
        /// </summary>
        /// <param name="nob"></param>
        /// <param name="sender"></param>
        /// <param name="mark"></param>
        public void FileEdit_form(string nob, object sender, int mark)
        {
            // sender is cast straight to TreeView, so any other control throws.
            Redact_T = nob;
            Redact_N = "";
            Redact_M = "";
            Redact_D = "";
            TreeNode TN = new TreeNode();
            DataSet DS = new DataSet();
            int Fat = 0;
            if (((TreeView)sender).SelectedNode != null)
            {
                TN = ((TreeView)sender).SelectedNode;
                Redact_N = ((TreeView)sender).SelectedNode.Text;
                Redact_M = ((TreeView)sender).SelectedNode.Tag.ToString();
                DS = OledbHelper.getDataSet("select NODEID,NODEPATH,NODETYPE from raldeza_ped where NODEID=" + Redact_M + "", "raldeza_ped");
                if (DS.Tables[0].Rows.Count == 0) return;//如数据库中无该文件则不允许重命名 改文件
                Redact_D = DS.Tables[0].Rows[0][1].ToString();
                Fat = int.Parse(DS.Tables[0].Rows[0][2].ToString());
                // Rename and delete (mark above 0) apply only to file rows with NODETYPE 0; adding
                // is allowed on any node.
                if (Fat != 0 && mark > 0) return;
            }
            F_添加文件 FP = new F_添加文件();
            FrmSetUp(FP);
            FP.Tag = mark;
            switch (mark)
            {
                case 0: FP.Text = "添加文件"; break;
                case 1: FP.Text = "修改文件"; break;
                case 2: FP.Text = "删除文件"; break;
            }
            if (FP.ShowDialog() == DialogResult.OK)
            {
                switch (mark)
                {
                    case 0:
                        TreeNode TNN = new TreeNode("");
                        // ADD_LV is read as it stands when the dialog closes; this method neither
                        // fills nor clears it.
                        for (int i = 0; i < ADD_LV.Items.Count; i++)
                        {
                            TNN = new TreeNode(ADD_LV.Items[i].Text);
                            TNN.Tag = int.Parse(ADD_LV.Items[i].Tag.ToString());
                            TNN.ImageIndex = 2;//前提是文件图片加载成功
                            TN.Nodes.Add(TNN);
                        }
                        break;
                    case 1:
                        TN.Text = Redact_N;
                        break;
                    case 2:
                        // Only the tree node is removed here.
                        TN.Remove();

                        break;
                }
            }
            FP.Dispose();
        }

        #endregion
        #region 输入输出处理
        /// <summary>
        /// 输入输出处理
        /// </summary>
        /// <param name="nob"></param>
        /// <param name="sender"></param>
        /// <param name="mark"></param>
        public void GuideEdit_form(string nob, object sender, int mark)
        {
            Redact_T = nob;
            Redact_N = "";
            Redact_M = "";
            Redact_D = "";
            TreeNode TN = new TreeNode();
            DataSet DS = new DataSet();
            int Fat = 0;
            if (((TreeView)sender).SelectedNode != null)
            {
                TN = ((TreeView)sender).SelectedNode;
                Redact_N = ((TreeView)sender).SelectedNode.Text;
                Redact_M = ((TreeView)sender).SelectedNode.Tag.ToString();
                DS = OledbHelper.getDataSet("select NODEID,NODEPATH,NODETYPE from raldeza_ped where NODEID=" + Redact_M + "", "raldeza_ped");
                if (DS.Tables[0].Rows.Count == 0) return;//如数据库中无该文件则不允许重命名 改文件
                Redact_D = DS.Tables[0].Rows[0][1].ToString();
                Fat = int.Parse(DS.Tables[0].Rows[0][2].ToString());
                // A file node allows only mark 2 and any other node only marks other than 2; a
                // folder with mark 2, or a file with mark 0, returns without a dialog.
                if (Fat == 0 && mark != 2) return;
                if (Fat > 0 && mark == 2) return;
            }
            // The dialog gets no title here; the mark goes in Tag.
            F_数据输入输出 FP = new F_数据输入输出();
            FrmSetUp(FP);
            FP.Tag = mark;
            if (FP.ShowDialog() == DialogResult.OK)
            {
                // Only an add changes the tree; for other marks the tree is left as it is after
                // OK.
                if (mark == 0)
                {
                    TreeNode TNN = new TreeNode(Redact_N);
                    TNN.Tag = int.Parse(Redact_M);
                    TNN.ImageIndex = 0;
                    TN.Nodes.Add(TNN);
                    TNN.Nodes.Add(new TreeNode(""));//添加新链接增加操作键，无法展开
                }
            }
            FP.Dispose();
        }


        #endregion
        #region 文件查询
        /// <summary>
        /// 文件查询
        /// </summary>
        /// <param name="STV"></param>
        /// <param name="DLV"></param>
        /// <param name="FName"></param>
        public void Find_File(TreeView STV, ListView DLV, string FName)
        {
            STV.Dock = DockStyle.Fill;
            STV.Visible = true;
            DataSet DS = new DataSet();
            // Only an exactly empty string is refused; a name of spaces still runs the search.
            if (FName == "")
            {
                MessageBox.Show("查找文件名不能为空。");
            }
            else
            {
                // Only file rows (NODETYPE 0) are searched, and % or _ in FName act as wildcards
                // since only quotes are escaped. Ordering by NODEPATH puts results with the same
                // path next to each other, which ShowResultTree needs to group them under one
                // parent node.
                DS = OledbHelper.getDataSet("select * from raldeza_ped where NODENAME like '%" + SqlText(FName) + "%' and NODETYPE=0 order by NODEPATH", "raldeza_ped");
                if (DS.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("没有查到相关文件。");
                }
                else ShowResultTree(STV, DS.Tables[0]);
            }
        }
        /// <summary>
        /// 显示查询的结果
        /// </summary>
        /// <param name="TV"></param>
        /// <param name="table"></param>
        public void ShowResultTree(TreeView TV, DataTable table)
        {
            // k counts the extra rows in the current group; it is 0 at each group's first row,
            // which is when the group's parent node is added to TV.
            int k = 0;
            // Cleared so the first row starts a new group.
            TempNode = "";
            TV.Nodes.Clear();
            string[] a = new string[table.Rows.Count];
            string[] b = new string[table.Rows.Count];
            TreeNode tnf = null;
            TreeNode tns = null;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Column 3 is taken as NODEPATH, column 2 as the name and column 0 as the id, in
                // the order the query returns them.
                a[i] = table.Rows[i][3].ToString();
                b[i] = table.Rows[i][2].ToString();
                BaseNode = a[i].Trim();
                // Example: paths "A", "A", "B" give a node "A" with two children and a node "B"
                // with one; equal paths that were not adjacent would each get their own parent
                // node.
                if (BaseNode.Trim() != TempNode.Trim())
                {
                    tnf = new TreeNode(BaseNode);
                    tns = new TreeNode(b[i]);
                    // The id is kept as a string here, unlike the int tags set elsewhere.
                    tns.Tag = table.Rows[i][0].ToString();
                    tnf.Nodes.Add(tns);

                    TempNode = BaseNode.Trim();
                    k = 0;
                }
                else
                {
                    tns = new TreeNode(b[i]);
                    tns.Tag = table.Rows[i][0].ToString();
                    tnf.Nodes.Add(tns);
                    k = k + 1;
                }
                if (k == 0 || table.Rows.Count == 1)
                {
                    TV.Nodes.Add(tnf);
                }
            }
            // The next ShowTree builds its project again, whatever group came last here.
            TempNode = "";
        }

        #endregion
        #endregion  
    }
}
