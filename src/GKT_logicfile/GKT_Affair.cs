/*
 * Keeps a hierarchy of projects, folders and files in the raldeza_gkt table and shows it in
 * WinForms ListView and TreeView controls. Each row points to its parent through NODEPID, and
 * NODETYPE marks it as project (2), folder (1) or file (0). Trees load lazily: a node gets one
 * empty-text child whenever rows exist under it, and ADD_TreeNode later replaces that child with
 * the real children. The edit methods put the selected node into the static Redact_* fields, open
 * a dialog, and after OK mirror the result in the control. Folder_Handle reads and writes the same
 * fields while it creates, renames, deletes or copies folders and files on disk, or imports a
 * local folder into the table and the file service. DFiles_CleanUp keeps NODEPATH values in step
 * after a rename or delete, and Find_File groups name matches into a result tree.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Diagnostics;
namespace Zallavo.GKT_logicfile
{
    class GKT_Affair
    {
        /// <summary>
        /// Project key the tree was last built for; ShowTree rebuilds only when the static BaseNode
        /// differs from it after trimming, and ShowResultTree resets it to an empty string.
        /// </summary>
        public string TempNode = "";
        /// <summary>
        /// Shared by all instances; ShowResultTree leaves it at the key of the last result group it
        /// built.
        /// </summary>
        public static string BaseNode = "";
        /// <summary>
        /// Written into NODESIGN of every row that Files_List inserts.
        /// </summary>
        public static int  UserSign = 0;
        public static int Fclass=0;
        public GKT_Affair()
        { }
        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each quote, e.g. it's
        /// becomes it''s; null becomes an empty string, and no other character is changed.
        /// </summary>
        string Sql_Str(string s)//SQL字符串转义
        {
            return (s ?? "").Replace("'", "''");
        }
        /// <summary>
        /// Each of the three dialogs opened in this class passes through here before ShowDialog.
        /// </summary>
        public void FrmSetUp(Form Frm)//Frm_GKT文件管理系统
        {
            Frm.StartPosition = FormStartPosition.CenterScreen;
        }
        /// <summary>
        /// Column 0 of the first table becomes the item text and column 1 the Tag, so the query
        /// must select the name first and the id second; everything already in the list is removed
        /// first.
        /// </summary>
        public void Data_List(ListView LV, DataSet DS)//数据表转换列表
        {
            LV.Items.Clear();
            LV.Columns.Clear();
            LV.GridLines = true;
            LV.View = View.Details;
            LV.FullRowSelect = true;
            // One column as wide as the parent less 3 pixels, so LV must already have a parent.
            LV.Columns.Add("项目名称", LV.Parent.Width - 3, HorizontalAlignment.Center);
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                ListViewItem Item = new ListViewItem(DS.Tables[0].Rows[i][0].ToString());//项目名称
                Item.Tag = DS.Tables[0].Rows[i][1];//项目ID
                LV.Items.Add(Item);
            }
        }
        /// <summary>
        /// TF true shows the list and fills it with all projects; false shows the tree but leaves
        /// its content as it is. Both controls are docked to fill their parent and exactly one is
        /// made visible.
        /// </summary>
        public void TreeAndList(ListView LV, TreeView TV, bool TF)//显示列表或树
        {
            LV.Dock = DockStyle.Fill;
            TV.Dock = DockStyle.Fill; 
            LV.Visible = TF;
            TV.Visible = !TF;
            if (TF) 
            {
                // Only NODENAME and NODEID are used by Data_List; NODETYPE is selected but not
                // shown.
                Data_List(LV, OledbHelper.getDataSet("select NODENAME,NODEID,NODETYPE from raldeza_gkt where NODETYPE=2", "raldeza_gkt"));//根据类型值2显示项目列表
            }
        }
        /// <summary>
        /// Rebuilds the tree from scratch with one root named Nodename, but only when BaseNode and
        /// TempNode differ after trimming; otherwise the current tree stays. The root's Tag is the
        /// NODEID of the first project row (NODETYPE 2) carrying that name.
        /// </summary>
        public void ShowTree(TreeView TV, string Nodename)//以项目名称为基础显示项目下分层目录
        {
            TreeNode ANode = new TreeNode();
            if (BaseNode.Trim() != TempNode.Trim())
            {
                TV.Nodes.Clear();//清空树
                ANode = TV.Nodes.Add(Nodename);//添加树节点
                DataSet DSet = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_gkt where NODENAME='" + Sql_Str(Nodename) + "' and NODETYPE=2", "raldeza_gkt");//查询该项目
                // The project row is looked up by name.
                ANode.Tag = DSet.Tables[0].Rows[0][0];//把项目ID作为Tag
                ANode.ImageIndex = 0;
                // Recording the key here makes the next call with the same BaseNode leave the tree
                // alone.
                TempNode = BaseNode.Trim();
                // Mode 0 looks the root up by name; since the project row just found carries that
                // name, the root gets its expand placeholder.
                ADD_NullTreeNode(TV, ANode, 0);//添加虚节点
            }
        }
        /// <summary>
        /// Fills ANode with the rows whose NODEPID is ANode.Tag, replacing whatever it held,
        /// including the empty placeholder. Each child gets its own placeholder when rows exist
        /// under it, so the tree only loads one level beyond what has been expanded.
        /// </summary>
        public void ADD_TreeNode(TreeView TV, TreeNode ANode)//树节点聚合操作
        {
            DataSet DSet = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_gkt where NODEPID=" + ANode.Tag, "raldeza_gkt");
            if (DSet.Tables[0].Rows.Count > 0)
            {
                ANode.Nodes.Clear();
                int Type = 0;
                for (int i = 0; i < DSet.Tables[0].Rows.Count; i++)
                {
                    TreeNode CNode = new TreeNode(DSet.Tables[0].Rows[i][2].ToString());
                    CNode.Tag = DSet.Tables[0].Rows[i][0];
                    // NODETYPE 0 (file) gets image 2; folders and projects get image 0. A
                    // non-numeric NODETYPE makes int.Parse throw.
                    Type = int.Parse(DSet.Tables[0].Rows[i][3].ToString());
                    if (Type == 0)
                        CNode.ImageIndex = 2;
                    else CNode.ImageIndex = 0;
                    ANode.Nodes.Add(CNode);
                    // Mode 1 looks for rows whose parent is this child's id.
                    ADD_NullTreeNode(TV, CNode, 1);
                }
            }
            else
            {
                // With no children the placeholder goes too, so the node no longer shows an
                // expander.
                ANode.Nodes.Clear();
            }
        }
        /// <summary>
        /// p matters only for a file row: with p 2 the file is opened; with any other p the method
        /// falls through and lists the rows whose NODEPID is that file's id.
        /// </summary>
        public void Show_AllFile(int MainID, string MainName, ListView LV,int p)// 文件打开或列表显示
        {
            DataSet Dset = new DataSet();
            string Dir = ""; int Nt = -1;
            Dset = OledbHelper.getDataSet("select NODEID,NODEPID,NODEPATH,NODETYPE from raldeza_gkt where  NODEID=" + MainID, "raldeza_gkt");//查询该子节点所有信息
            // Rows[0] requires MainID to exist; the row supplies the node type and its NODEPATH.
            Nt = int.Parse(Dset.Tables[0].Rows[0][3].ToString());//节点类型
            Dir = Dset.Tables[0].Rows[0][2].ToString();//节点路径
            // Only a file row opened with p 2 is fetched from the file service and goes to the
            // shell. Any other row lists its children instead.
            if (Nt == 0 && p==2)
            {
                try
                {
                    // The stored location is uploadpath, then Dz, then NODEPATH and the shown
                    // name, e.g. NODEPATH P1\Docs and name a.txt give uploadpath\Dz\P1\Docs\a.txt.
                    // Any exception while opening only shows a message.
                    DocLibrary.OpenStored(Utility.uploadpath + "\\Dz\\" + Dir + "\\" + MainName);
                }
                catch (Exception)
                {
                    MessageBox.Show("文件无法打开。");
                }
                return;//如果节点类型为文件则打开文件
            }
            // Children of the node are found by NODEPID.
            Dset = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_gkt where NODEPID=" + MainID, "raldeza_gkt");//获取子节点内容
            int Ntype = 0;
            // The list is cleared even when there are no children, so an empty folder shows an
            // empty list.
            LV.Items.Clear();
            if (Dset.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < Dset.Tables[0].Rows.Count; i++)
                {
                    ListViewItem item = new ListViewItem(Dset.Tables[0].Rows[i][2].ToString());
                    // Tags here are ints parsed from NODEID, unlike Data_List, which keeps the raw
                    // column value.
                    item.Tag = int.Parse(Dset.Tables[0].Rows[i][0].ToString());
                    Ntype = int.Parse(Dset.Tables[0].Rows[i][3].ToString());
                    if (Ntype == 0)
                        item.ImageIndex = 2;
                    else item.ImageIndex = 0;
                    LV.Items.Add(item);
                } 
            }           
        }
        /// <summary>
        /// n selects how rows under ANode are found: 0 by rows whose NODENAME equals ANode's text,
        /// 1 by rows whose NODEPID equals ANode.Tag. n must be 0 or 1, since any other value leaves
        /// Dset with no table to read.
        /// </summary>
        public void ADD_NullTreeNode(TreeView TV, TreeNode ANode, int n)//增加空子节点
        {
            DataSet Dset = new DataSet();
            if (n == 0)
                Dset = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_gkt where NODENAME='" + Sql_Str(ANode.Text) + "'", "raldeza_gkt");//第一次
            if (n == 1)
                Dset = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_gkt where NODEPID='" + ANode.Tag + "'", "raldeza_gkt");//点击拓开的子节点
            if (Dset.Tables[0].Rows.Count > 0)
            {
                // An empty-text child only makes the node expandable; ADD_TreeNode clears it when
                // it loads the real children.
                TreeNode CNode = new TreeNode("");
                ANode.Nodes.Add(CNode);//虚节点
            }
            else
            {
                // No rows under the node, so any children it had are removed.
                ANode.Nodes.Clear();//清空节点
            }
        }
        //-------------------------------------添加修改删除-----------------------------------------------------------------------
        public static ListView ADD_LV = new ListView();
        /// <summary>
        /// Static hand-off between the edit methods, their dialogs and Folder_Handle. Redact_T is
        /// the kind code passed as nob (T or F folder, W file, G used only by the copy in case 0),
        /// Redact_N the node name, Redact_M its NODEID as text and Redact_D its NODEPATH. ADD_LV
        /// above holds the items FileEdit_form adds as file nodes after its dialog returns OK.
        /// </summary>
        public static string Redact_T = "";
        public static string Redact_N = "";
        public static string Redact_M = "";
        public static string Redact_D = "";
        /// <summary>
        /// mark 0 adds, 1 renames, 2 removes. The sender's runtime type name must be exactly
        /// ListView or TreeView; a control of any other type, a subclass included, matches no
        /// branch and is left untouched after OK.
        /// </summary>
        public void Proj_edit(string nob, object sender, int mark)//项目操作，添加、修改、删除
        {
            // All four fields are reset first, so nothing from an earlier operation reaches the
            // dialog.
            Redact_T = nob; Redact_N = ""; Redact_M = ""; Redact_D = "";
            ListViewItem Itm = new ListViewItem();
            TreeNode Nde = new TreeNode();
            DataSet Dset = new DataSet();
            // The selected item's Tag must be its numeric NODEID, since it goes straight into the
            // query.
            if (sender.GetType().Name == "ListView")//1:修改/删除
            {
                if (((ListView)sender).SelectedItems.Count > 0)
                {
                    Itm = ((ListView)sender).SelectedItems[0];
                    Redact_N = ((ListView)sender).SelectedItems[0].Text;
                    Redact_M = ((ListView)sender).SelectedItems[0].Tag.ToString();
                    Dset = OledbHelper.getDataSet("select NODEID,NODEPATH from raldeza_gkt where NODEID=" + Redact_M, "raldeza_gkt");
                    Redact_D = Dset.Tables[0].Rows[0][1].ToString();//文件路径
                }
            }
            if (sender.GetType().Name == "TreeView")//2:修改/删除
            {
                if (((TreeView)sender).SelectedNode != null)
                {
                    Nde = ((TreeView)sender).SelectedNode;
                    Redact_N = ((TreeView)sender).SelectedNode.Text;
                    Redact_M = ((TreeView)sender).SelectedNode.Tag.ToString();
                    Dset = OledbHelper.getDataSet("select NODEID,NODEPATH from raldeza_gkt where NODEID=" + Redact_M, "raldeza_gkt");
                    // A node whose id has no row ends the call before any dialog opens.
                    if (Dset.Tables[0].Rows.Count == 0) return;
                    Redact_D = Dset.Tables[0].Rows[0][1].ToString();
                }
            }
            Zallavo.GKT_Forms.F_GKT添加项目 FG = new Zallavo.GKT_Forms.F_GKT添加项目();
            // The dialog receives the operation through its Tag (0 add, 1 edit, 2 delete), and the
            // title set below depends on it as well.
            FrmSetUp(FG); FG.Tag = mark;
            switch (mark)//0-2操作标记
            {
                 case 0:
                     FG.Text = "添加项目";
                     break;
                 case 1:
                     FG.Text = "修改项目";
                     break;
                 case 2:
                     FG.Text = "删除项目";
                     break;
            }
            // Only OK changes the control; the new name and id are read from Redact_N and Redact_M
            // as they stand when the dialog closes.
            if (FG.ShowDialog() == DialogResult.OK)
            {
                switch (mark)//0-2操作标记
                {
                    case 0:
                        if (sender.GetType().Name == "ListView")
                        {
                            ListViewItem item = new ListViewItem(Redact_N);//项目名
                            // Redact_M must be numeric here or int.Parse throws.
                            item.Tag = int.Parse(Redact_M);//项目id
                            ((ListView)sender).Items.Add(item);
                        }
                        if (sender.GetType().Name == "TreeView")
                        {
                            TreeNode nde = new TreeNode(Redact_N);//项目名
                            nde.Tag = int.Parse(Redact_M);//项目id
                            nde.ImageIndex = 0;
                            // The new project goes under the selected node; with nothing selected
                            // Nde is a new detached node, so the added node does not appear in the
                            // tree.
                            Nde.Nodes.Add(nde);//项目节点
                        }
                        break;
                    case 1:
                        FG.Text = "修改项目";
                        if (sender.GetType().Name == "ListView")
                        {
                            Itm.Text = Redact_N;
                        }
                        if (sender.GetType().Name == "TreeView")
                        {
                            Nde.Text = Redact_N;
                        }
                        break;
                    case 2:
                        if (sender.GetType().Name == "ListView")
                        {
                            // Removal happens only in the control; this method does not touch the
                            // table.
                            Itm.Remove();
                        }
                        if (sender.GetType().Name == "TreeView")
                        {
                            Nde.Remove();
                        }
                        break;
                }
            }
            // The dialog is disposed whatever it returned.
            FG.Dispose();
        }
        //-------------------------------------添加修改删除创建移动复制文件-----------------------------------------------------------------------
        public string UpAndDown_Dir(string dir)
        {
            // Returns the full path of dir's parent, e.g. C:\p\sub gives C:\p; rename targets in
            // Folder_Handle and the copy target in Files_Copy are built from it.
            string FullName = "";
            DirectoryInfo parent = Directory.GetParent(dir);//上一级目录
            FullName = parent.FullName;//父目录         
            return FullName;
        }
        /// <summary>
        /// Performs operation n on dir: 0 create a folder or copy a file in, 1 rename to NewName, 2
        /// delete, 3 copy or import a folder. Redact_T chooses between folder and file handling.
        /// Returns 0 on success and 1 when a check or step fails, after a message box has said why;
        /// a kind that no case tests falls through and returns 0.
        /// </summary>
        public int Folder_Handle(string dir, string Sdir, string NewName, int n)
        {
            string StrA = "";
            int Open_Mark = 0;
            // StrA is only the word used in messages; for G it stays empty.
            if (Redact_T == "T" || Redact_T=="F") StrA = "文件夹";
            if (Redact_T == "W") StrA = "文件";
            // Built once for dir; case 1 recreates it before the move.
            FileInfo fInfo = new FileInfo(dir);
            switch (n)
            {
                case 0:
                    if (Redact_T == "T" || Redact_T == "F")
                    {
                        // An existing folder is reported instead of being reused.
                        if (Directory.Exists(dir))
                        {
                            Open_Mark = 1;
                            MessageBox.Show("该" + StrA + "已存在，无法创建。");
                            break;
                        }
                        Directory.CreateDirectory(dir);
                        // Checking again after CreateDirectory turns a silent failure into result
                        // 1.
                        if (!Directory.Exists(dir)) Open_Mark = 1;
                    }
                    if (Redact_T == "W" || Redact_T=="G")
                    {
                        FileInfo sInfo = new FileInfo(Sdir);
                        bool yn=true;
                        if (!sInfo.Exists)
                        {
                            Open_Mark = 1;
                            MessageBox.Show("没有找到要复制的" + StrA);
                            break;
                        }
                        // When the target exists and the user answers No, yn is false, CopyTo
                        // throws because the file is there, and the catch below reports a copy
                        // failure and returns 1.
                        if (fInfo.Exists)
                        {
                            if (MessageBox.Show("文件夹下有同名文件，是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                                yn = true;
                            else yn = false;
                        }
                        try
                        {
                            // Sdir is the source file and dir the full target path.
                            sInfo.CopyTo(dir, yn);
                        }
                        catch (Exception e)
                        {
                            Open_Mark = 1;
                            MessageBox.Show(StrA + "复制失败。");
                            break;
                        }
                    }
                    break;
                case 1:
                    string newdir = "";
                    if (Redact_T == "T" || Redact_T == "F")
                    {
                        // The new name stays in the same parent folder, e.g. dir C:\p\old with
                        // NewName new gives C:\p\new.
                        newdir = UpAndDown_Dir(dir) + "\\" + NewName;
                        if (Directory.Exists(newdir))
                        {
                            Open_Mark = 1;
                            MessageBox.Show("该"+StrA+"已存在，无法修改。");
                            break;
                        }
                        if (Directory.Exists(dir))
                        {
                            Directory.Move(dir, newdir);
                        }
                        else
                        {
                            MessageBox.Show(StrA + "不存在，无法修改。");
                            Open_Mark = 1;
                            break;
                        }
                    }
                    if (Redact_T == "W")
                    {                        
                        if (fInfo.Exists)
                        {
                            try
                            {
                                fInfo = new FileInfo(dir);
                                // The file keeps its parent folder; a name already taken makes
                                // MoveTo throw and the catch returns 1.
                                fInfo.MoveTo(UpAndDown_Dir(dir) + "\\" + NewName);
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show(StrA + "文件名修改失败。");
                                Open_Mark = 1;
                                break;
                            }
                        }
                        else
                        {
                            MessageBox.Show(StrA + "不存在，无法修改。");
                            Open_Mark = 1;
                        }
                    }
                    break;
                case 2:
                    if (Redact_T == "T" || Redact_T == "F")
                    {
                        if (!Directory.Exists(dir))
                        {
                            Open_Mark = 1;
                            MessageBox.Show(StrA + "不存在。");
                            break;
                        }
                        // true deletes the folder together with all of its contents.
                        Directory.Delete(dir, true);
                        // Result 1 when the folder is still there after the delete.
                        if (Directory.Exists(dir))
                        {
                            Open_Mark = 1;
                            MessageBox.Show(StrA + "删除失败。");
                            break;
                        }
                    }
                    if (Redact_T == "W")
                    {
                        if (!fInfo.Exists)
                        {
                            Open_Mark = 1;
                            MessageBox.Show(StrA + "不存在。");
                            break;
                        }
                        try
                        {
                            fInfo.Delete();
                        }
                        catch (Exception e)
                        {
                            Open_Mark = 1;
                            MessageBox.Show(StrA + "删除失败。");
                            break;
                        }
                    }
                    break;
                case 3://dir:新文件路径；Sdir：旧文件路径
                    // Sdir must be an existing folder; a missing one fails without touching dir.
                    if (!Directory.Exists(Sdir))
                    {
                        Open_Mark = 1;
                        MessageBox.Show("没有找到要复制的文件夹。");
                    }
                    else
                    {
                        try
                        {
                            // Any NewName other than data copies the folder on disk; data imports
                            // it into the table and the file service instead.
                            if (NewName != "data") Files_Copy(dir, Sdir);
                            if (NewName == "data")
                            {
                                // Sdir goes into the file service under dir (a NODEPATH).
                                DirectoryInfo DInfo = new DirectoryInfo(Sdir);
                                if (DInfo.Exists)
                                {
                                    // max(NODEID) is read before Files_List inserts anything; the
                                    // new root row is the first id after it.
                                    DataSet Dset = OledbHelper.getDataSet("select max(NODEID) from raldeza_gkt", "raldeza_gkt");
                                    // With an empty table max gives no number, int.Parse throws
                                    // and the catch reports failure.
                                    string Mid = Dset.Tables[0].Rows[0][0].ToString();//最大文件编号
                                    // Redact_M, the id of the selected node, becomes the parent of
                                    // the imported root folder.
                                    Files_List(DInfo, int.Parse(Redact_M), dir);
                                    Redact_M = OledbHelper.getDataSet("select min(NODEID) from raldeza_gkt where NODEID>:p0", "raldeza_gkt", int.Parse(Mid)).Tables[0].Rows[0][0].ToString();
                                    // Redact_N becomes the last segment of dir, e.g. P1\Docs gives
                                    // Docs, which can differ from the local folder name Files_List
                                    // stored as NODENAME.
                                    Redact_N = Files_Name(dir, 1);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Errors from Files_Copy, Files_List or the queries all end here with
                            // result 1; rows and uploads made before the error are not undone
                            // here.
                            Open_Mark = 1;
                            MessageBox.Show("文件夹制复失败。");
                        }
                    }
                    break;
            }
            return Open_Mark;
        }
        /// <summary>
        /// Recursively writes a local folder into the table: one NODETYPE 1 row for the folder
        /// under NodeID, then an upload plus a NODETYPE 0 row for every file, then the same for
        /// every subfolder with ServerDir extended by its name. A folder row and the files directly
        /// in it share one NODEPATH, e.g. P1\Docs for folder Docs and its a.txt, while subfolder
        /// img gets P1\Docs\img.
        /// </summary>
        void Files_List(FileSystemInfo dir, int NodeID, string ServerDir)//把目录下的文件信息写入数据表,ServerDir:服务器Dz下的路径
        {
            int ID = NodeID;
            string MainPath = dir.ToString(); 
            if (!dir.Exists)
                return;
            // A file passed as dir is ignored.
            DirectoryInfo d = dir as DirectoryInfo;
            DataSet DSet;
            if (d == null) return;
            OledbHelper.getsqlcom("insert into raldeza_gkt (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values("+ID+",'"+Sql_Str(d.Name.Trim())+"','"+Sql_Str(ServerDir)+"',1,"+UserSign+")");//父目录
            DSet = OledbHelper.getDataSet("select max(NODEID) from raldeza_gkt", "raldeza_gkt");
            // The new folder's id is read back as max(NODEID), so no other row may be inserted
            // between these two statements.
            ID = int.Parse(DSet.Tables[0].Rows[0][0].ToString());//父目录编号

            MainPath += "\\";  
            FileSystemInfo[] fsinfos = d.GetFileSystemInfos();
            foreach (FileSystemInfo fsinfo in fsinfos)
            {
                FileInfo file = fsinfo as FileInfo;
                // 如果不是目录，写文件信息  
                if (file != null)
                { 
                    // The file goes to the file service; its row keeps its folder as NODEPATH.
                    new Zallavo.udfiles.UpDownFile(Utility.udserviceurl).UploadFilesDir(Utility.uploadpath + "\\Dz\\" + ServerDir + "\\" + file.Name, File.ReadAllBytes(file.FullName));
                    // The upload runs before the insert, so a failed upload leaves no row for that
                    // file.
                    OledbHelper.getsqlcom("insert into raldeza_gkt (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + ID + ",'" + Sql_Str(file.Name.Trim()) + "','" + Sql_Str(ServerDir) + "',0," + UserSign + ")");//子目录            
                }
                else
                {
                    DirectoryInfo Dinfo = new DirectoryInfo(fsinfo.FullName);
                    Files_List(Dinfo, ID, ServerDir + "\\" + fsinfo.Name);
                }
            }
        }
        /// <summary>
        /// Copies folder Sdir with its files and subfolders into the parent of Ddir under Sdir's
        /// own folder name; the last segment of Ddir is not used. E.g. Ddir D:\x\y and Sdir
        /// C:\src\abc create D:\x\abc. Files already there are overwritten.
        /// </summary>
        void Files_Copy(string Ddir, string Sdir) //复制文件夹
        {
            DirectoryInfo dir = new DirectoryInfo(Sdir);
            string newdir = Ddir;
            try
            { 
                // A missing source copies nothing and raises no error.
                if (!dir.Exists)
                {
                    return;
                }                
                DirectoryInfo d = dir;
                string Fileupdir = UpAndDown_Dir(Ddir);
                if (d == null)
                {
                    System.IO.Directory.CreateDirectory(Fileupdir + "\\" + d.Name);
                    return;
                }
                System.IO.Directory.CreateDirectory(Fileupdir + "\\" + d.Name);
                newdir = Fileupdir + "\\" + d.Name + "\\";
                FileSystemInfo[] fsinfos = d.GetFileSystemInfos();
                foreach (FileSystemInfo fsinfo in fsinfos)
                {
                    FileInfo file = fsinfo as FileInfo;
                    // 如果不是目录，复制文件  
                    if (file != null)
                    {
                        FileInfo fl = new FileInfo(file.DirectoryName + "\\" + file.Name);
                        fl.CopyTo(newdir + "\\" + file.Name, true);
                    }
                    else
                    {
                        string Ss = fsinfo.Name;
                        Files_Copy(newdir + fsinfo.ToString(), Sdir + "\\" + fsinfo.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                // Errors pass on to the caller; in Folder_Handle case 3 they become result 1.
                throw;
            }  
        }
        /// <summary>
        /// A negative n gives an empty string, and so does a path ending in a separator.
        /// </summary>
        public string Files_Name(string dir,int n)//取得文件名
        {
            string Str = "";
            if (n >= 0)
            {
                // The last path segment, e.g. "C:\p\a.txt" gives "a.txt" and "C:\p\sub" gives "sub".
                Str = Path.GetFileName(dir);
            }
            return Str;
        }
        /// <summary>
        /// n 1 replaces the path prefix named by Olddir's last segment with Newdir's; n 2 deletes
        /// the rows under Olddir's last segment; any other n does nothing.
        /// </summary>
        public void DFiles_CleanUp(string Olddir,string Newdir,int n)//清理关联文件
        {
            // Both paths are reduced by Files_Name to their last segment before they are compared
            // with NODEPATH, which also matches the paths of the folders imported below it.
            string Sql = ""; string Anew = Files_Name(Newdir, n);
            switch (n)
            {
                case 1:
                    string Aold = Files_Name(Olddir, n);
                    // substr is 1-based, so it keeps everything after the old prefix: with Aold
                    // abc and Anew xyz, abc\sub becomes xyz plus substr from position 4, i.e.
                    // xyz\sub, and abc alone becomes xyz.
                    OledbHelper.getsqlcom("update raldeza_gkt set NODEPATH='"+Sql_Str(Anew)+"' || substr(NODEPATH, " + (Aold.Length + 1) + ") where NODEPATH = '" + Sql_Str(Aold) + "' or NODEPATH like '" + Sql_Str(Aold) + "\\%'");
                    break;
                case 2:
                    // Anew is reused for the old name here; Newdir plays no part in a delete.
                    Anew = Files_Name(Olddir, n);
                    // The like pattern catches every deeper path, so the rows of all nested
                    // folders and files go with it.
                    Sql = "delete raldeza_gkt where NODEPATH = '" + Sql_Str(Anew) + "' or NODEPATH like '" + Sql_Str(Anew) + "\\%'";
                    OledbHelper.getsqlcom(Sql);
                    break;
            }
        }
        /// <summary>
        /// Returns 0 for a key that cannot appear in a file name and 1 otherwise.
        /// </summary>
        public int Files_NameChar(KeyPressEventArgs e)//限制文件名输入特定字符
        {
            int n = 1;
            char[] cs = System.IO.Path.GetInvalidFileNameChars();//特殊字符             
            foreach (char c in cs)
            {
                if (c == e.KeyChar)
                {
                    n = 0;
                    break;
                }
            }
            // Backspace (8) is a control character and so is in the invalid set; this line lets it
            // through so text can still be deleted.
            if (e.KeyChar == 8) n = 1;
            return n;
        }
        /// <summary>
        /// Works on a TreeView only, since sender is cast without a check. Adding (mark 0) is
        /// allowed on any selected node, while renaming and deleting stop before the dialog unless
        /// the selected row is a file (NODETYPE 0).
        /// </summary>
        public void FileEdit_form(string nob, object sender, int mark)//文件：0=添加；1=修改；2=删除操作
        {
            Redact_T = nob; Redact_N = ""; Redact_M = ""; Redact_D = "";
            TreeNode Nde = new TreeNode();
            DataSet Dset = new DataSet();
            if (((TreeView)sender).SelectedNode != null)
            {
                Nde = ((TreeView)sender).SelectedNode;
                Redact_N = ((TreeView)sender).SelectedNode.Text;
                Redact_M = ((TreeView)sender).SelectedNode.Tag.ToString();
                Dset = OledbHelper.getDataSet("select NODEID,NODEPATH,NODETYPE from raldeza_gkt where NODEID=" + Redact_M, "raldeza_gkt");
                if (Dset.Tables[0].Rows.Count == 0) return;
                Redact_D = Dset.Tables[0].Rows[0][1].ToString();//文件路径 
                int Fa = int.Parse(Dset.Tables[0].Rows[0][2].ToString());
                if (Fa != 0 && mark > 0) return;
            }

            Zallavo.DZ_Forms.F_GKT1添加文件 FG = new Zallavo.DZ_Forms.F_GKT1添加文件();
            FrmSetUp(FG); FG.Tag = mark;
            switch (mark)
            {
                case 0:
                    FG.Text = "添加文件";
                    break;
                case 1:
                    FG.Text = "修改文件";
                    break;
                case 2:
                    FG.Text = "删除文件";
                    break;
            }            
            // On OK with mark 0 every item in the shared ADD_LV list becomes a file node under the
            // selection, its Tag parsed from the item's Tag; rename and delete change only the
            // selected node.
            if (FG.ShowDialog() == DialogResult.OK)
            {
                switch (mark)//0-2操作标记
                {
                    case 0:
                        TreeNode nde = new TreeNode("");
                        for (int i = 0; i < ADD_LV.Items.Count; i++)
                        {
                            nde = new TreeNode(ADD_LV.Items[i].Text);//文件名
                            nde.Tag = int.Parse(ADD_LV.Items[i].Tag.ToString());//文件id
                            nde.ImageIndex = 2;
                            Nde.Nodes.Add(nde);//文件节点    
                        }
                        break;
                    case 1:
                        Nde.Text = Redact_N;                        
                        break;
                    case 2:
                        Nde.Remove();                        
                        break;
                }
            }
            FG.Dispose();
        }
        //-----------------------------------------------------------------------------------------------------------
        public void GuideEdit_form(string nob, object sender, int mark)//目录管理
        {
            // Folder counterpart of FileEdit_form: marks 0 and 1 need a selected row that is not a
            // file, mark 2 needs a file row, and any other pairing returns before the dialog. With
            // no selection the dialog opens with empty Redact_* values.
            Redact_T = nob; Redact_N = ""; Redact_M = ""; Redact_D = "";
            TreeNode Nde = new TreeNode();
            DataSet Dset = new DataSet(); 
            if (((TreeView)sender).SelectedNode != null)
            {
                Nde = ((TreeView)sender).SelectedNode;
                Redact_N = ((TreeView)sender).SelectedNode.Text;
                Redact_M = ((TreeView)sender).SelectedNode.Tag.ToString();
                Dset = OledbHelper.getDataSet("select NODEID,NODEPATH,NODETYPE from raldeza_gkt where NODEID=" + Redact_M, "raldeza_gkt");
                if (Dset.Tables[0].Rows.Count == 0) return;
                Redact_D = Dset.Tables[0].Rows[0][1].ToString();//文件路径 
                int Fa = int.Parse(Dset.Tables[0].Rows[0][2].ToString());
                // E.g. a file with mark 0 returns at this test, and a folder (NODETYPE 1) with
                // mark 2 returns at the next one.
                if (Fa == 0 && mark != 2)
                    return;
                if (Fa > 0 && mark == 2)
                    return;
            }
            Zallavo.GKT_Forms.F_GKT数据输入输出 FG = new Zallavo.GKT_Forms.F_GKT数据输入输出();
            FrmSetUp(FG); FG.Tag = mark;
            // Only a successful add changes the tree; after edit or delete this method leaves the
            // tree as it is.
            if (FG.ShowDialog() == DialogResult.OK)
            {
                if (mark==0)
                {
                    TreeNode nde = new TreeNode(Redact_N);
                    nde.Tag = int.Parse(Redact_M); nde.ImageIndex = 0;
                    Nde.Nodes.Add(nde);//树目录
                    // The empty child makes the new folder expandable, so ADD_TreeNode loads its
                    // contents on demand.
                    nde.Nodes.Add(new TreeNode(""));
                }
            }
            FG.Dispose();
        }
        /// <summary>
        /// Searches file rows (NODETYPE 0) whose NODENAME contains FName and shows them in STV
        /// through ShowResultTree; an empty FName or no match only shows a message and leaves STV's
        /// nodes as they were.
        /// </summary>
        public void Find_File(TreeView STV, ListView DLV, string FName)
        {
            STV.Dock = DockStyle.Fill;
            STV.Visible=true;
            DataSet Dset = new DataSet();
            if (FName == "")
            {
                MessageBox.Show("查找文件名不能为空。");
            }
            else
            {
                // Sorting by NODEPATH puts rows with the same path next to each other.
                Dset = OledbHelper.getDataSet("select * from raldeza_gkt where NODENAME like '%" + Sql_Str(FName) + "%' and NODETYPE=0 order by NODEPATH", "raldeza_gkt");
                if (Dset.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("没有查到相关文件。");
                }
                else ShowResultTree(STV, Dset.Tables[0]);
            }
        }
        /// <summary>
        /// Builds one top-level node per run of adjacent rows sharing the column-3 value, each row
        /// becoming a child with its column-2 text and its column-0 value as a string Tag. A key
        /// that reappears after another key starts a second top-level node, e.g. keys X, X, Y give
        /// node X with two children and node Y with one.
        /// </summary>
        public void ShowResultTree(TreeView TV, DataTable table)
        {
            int m = 0; TempNode = "";
            TV.Nodes.Clear();//清空树
            string[] Proj = new string[table.Rows.Count];
            string[] File = new string[table.Rows.Count];
            TreeNode A = null; TreeNode B = null;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                Proj[i] = table.Rows[i][3].ToString();
                File[i] = table.Rows[i][2].ToString();
                // BaseNode is static, so the last group's key stays in it after the loop.
                BaseNode = Proj[i].Trim();
                if (BaseNode.Trim() != TempNode.Trim())
                {
                    A = new TreeNode(BaseNode);
                    B = new TreeNode(File[i]);
                    B.Tag = table.Rows[i][0].ToString();//编号
                    A.Nodes.Add(B);
                    TempNode = BaseNode.Trim();
                    m = 0;
                }
                else
                {
                    B = new TreeNode(File[i]);
                    B.Tag = table.Rows[i][0].ToString();//编号
                    A.Nodes.Add(B);
                    m++;
                }
                // A new group's node is added to the tree as soon as it is made; later rows of the
                // same group reach it through A.
                if (m == 0 || table.Rows.Count == 1)
                {
                    TV.Nodes.Add(A);//项目
                }
            }
            // The next ShowTree builds its project again, whatever group came last here.
            TempNode = "";
        }
    }
}
