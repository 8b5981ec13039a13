/*
 * Manages an archive of projects, folders and files stored as rows of the raldeza_sfiles table,
 * with file contents held in a file service and local folders. The display methods fill a TreeView
 * or ListView from table queries. A node that has children gets one blank child, which
 * ADD_TreeNode later replaces with the real children. The edit methods copy the selection into the
 * static Redact_ fields and open a dialog; on OK they update the control from what those fields
 * then hold. Folder_Handle and the file helpers change the disk, the file service and the table,
 * and Find_File groups search matches under their paths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace Zallavo.SFiles_logicfile
{
    /// <summary>
    /// Archive logic over the raldeza_sfiles table. Each row is a node with NODEID, parent NODEPID,
    /// NODENAME, NODEPATH and NODETYPE, and type 0 is treated as a file. Editing state reaches the
    /// dialogs through static fields, which every instance shares.
    /// </summary>
    class SFiles_Affair
    {
   #region 变量
        /// <summary>
        /// The static BaseNode and the per-instance TempNode guard ShowTree, which rebuilds only
        /// when they differ. ShowTree leaves TempNode equal to BaseNode, ShowResultTree empty.
        /// </summary>
        public static string BaseNode = "";
        public string TempNode = "";
        /// <summary>
        /// Files_List writes this value into NODESIGN on every row it inserts.
        /// </summary>
        public static int UserSign = 0;

        public static int Fclass = 0;

        /// <summary>
        /// After the add-file dialog returns OK, FileEdit_form turns each item here into a tree
        /// node, using the item's text as the name and its Tag as the id.
        /// </summary>
        public static ListView ADD_LV = new ListView();

        /// <summary>
        /// Doubles each single quote so that the value can sit inside a quoted SQL literal, so
        /// O'Neil becomes O''Neil. A null value becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public void FrmSetUp(Form Frm)
        {
            Frm.StartPosition = FormStartPosition.CenterScreen;
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////
        public void Data_List(ListView LV, DataSet DS)
        {
            // Rebuilds the list with a single column. Row column 0 becomes an item's text and
            // column 1 its Tag, so the query must select the name first and the id second.
            LV.Items.Clear();
            LV.Columns.Clear();
            LV.GridLines = true;
            LV.View = View.Details;
            LV.FullRowSelect = true;

            LV.Columns.Add("项目名称", LV.Parent.Width - 3, HorizontalAlignment.Center);

            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                ListViewItem LItem = new ListViewItem(DS.Tables[0].Rows[i][0].ToString());
                LItem.Tag = DS.Tables[0].Rows[i][1];

                LV.Items.Add(LItem);
            }
        }
        /// 信息展示选中切换
        public void TreeAndList(ListView LV, TreeView TV, bool TF)
        {
            // Both controls fill the same area and only one is visible at a time. TF true shows
            // the list and reloads it with every NODETYPE 2 row, the same type ShowTree uses for
            // its root.
            LV.Dock = DockStyle.Fill;
            TV.Dock = DockStyle.Fill;
            LV.Visible = TF;
            TV.Visible = !TF;

            if (TF)
            {
                Data_List(LV, OledbHelper.getDataSet("select NODENAME,NODEID,NODETYPE from raldeza_sfiles where NODETYPE=2", "raldeza_sfiles"));
            }
        }

        public void ShowTree(TreeView TV, string Nodename)
        {
            TreeNode RootNode = new TreeNode();
            if (BaseNode.Trim() != TempNode.Trim())
            {
                TV.Nodes.Clear();
                RootNode = TV.Nodes.Add(Nodename);
                // The root is found by name among NODETYPE 2 rows. Rows[0] throws if no row
                // matches, and if several rows match, the first row's id is used.
                DataSet DS = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_sfiles where NODENAME='" + SqlText(Nodename) + "' and NODETYPE=2", "raldeza_sfiles");

                RootNode.Tag = DS.Tables[0].Rows[0][0];
                RootNode.ImageIndex = 0;
                TempNode = BaseNode.Trim();

                // n 0 looks the root up by its name to decide whether it needs a blank child.
                ADD_NullTreeNode(TV, RootNode,0);
            }
        }
        /// 加载该节点下的所有节点
        public void ADD_TreeNode(TreeView TV,TreeNode ANode)
        {
            // ANode.Tag must hold the node's NODEID, because it is placed into the SQL as it
            // stands.
            DataSet TDS = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_sfiles where NODEPID=" + ANode.Tag, "raldeza_sfiles");
            if (TDS.Tables[0].Rows.Count > 0)
            {
                // Clearing first replaces the blank child and any earlier load, so loading the
                // same node twice does not double its children.
                ANode.Nodes.Clear();
                int TMarkType = 0; //点所代表的类型
                for (int k = 0; k < TDS.Tables[0].Rows.Count; k++)
                {
                    TreeNode MTNode = new TreeNode(TDS.Tables[0].Rows[k][2].ToString());
                    MTNode.Tag = TDS.Tables[0].Rows[k][0]; 
                    // NODETYPE 0 gets image 2 and every other type gets image 0. int.Parse throws
                    // if the type is null or not a number.
                    TMarkType = int.Parse(TDS.Tables[0].Rows[k][3].ToString());
                    if (TMarkType == 0)
                        MTNode.ImageIndex = 2; 
                    else
                        MTNode.ImageIndex = 0;

                    ANode.Nodes.Add(MTNode);
                    // Each child gets its own blank child when it has children of its own, so it
                    // can be expanded the same way later.
                    ADD_NullTreeNode(TV,MTNode,1);
                }
            }
            else
            {
                ANode.Nodes.Clear();
            }
        }
        /// 加载所有节点
        public void Show_AllFile(int MainID, string MainName, ListView LV,int p)
        {
            // With p 2 on a type 0 node, the file is fetched from the file service and opened
            // through the shell. Every other case lists the node's children. Rows[0] throws if
            // MainID has no row.
            DataSet DS = new DataSet();
            string ADir = ""; //双击点的路径
            int filetype = -1; //双击点的类型 文件or目录

            DS = OledbHelper.getDataSet("select NODEID,NODEPID,NODEPATH,NODETYPE from raldeza_sfiles where  NODEID=" + MainID, "raldeza_sfiles");
            // Column 3 is NODETYPE and column 2 is NODEPATH, following the select order above.
            filetype = int.Parse(DS.Tables[0].Rows[0][3].ToString());
            ADir = DS.Tables[0].Rows[0][2].ToString();
            if (filetype == 0 && p ==2)
            {
                try
                {
                    // The stored path is uploadpath\SFiles\NODEPATH\MainName. The file name comes
                    // from the caller, not from the table.
                    DocLibrary.OpenStored(Utility.uploadpath + "\\SFiles\\" + ADir + "\\" + MainName);
                }
                catch (Exception)
                {
                    MessageBox.Show("文件无法打开。");
                }
            }
            else
            {
                DS = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_sfiles where NODEPID=" + MainID, "raldeza_sfiles");
                // The list is cleared even when there are no children, so an empty folder shows an
                // empty list.
                LV.Items.Clear();
                if (DS.Tables[0].Rows.Count > 0)
                {

                    for (int q = 0; q < DS.Tables[0].Rows.Count; q++)
                    {
                        ListViewItem LVI = new ListViewItem(DS.Tables[0].Rows[q][2].ToString());
                        // Tag holds the id as an int, the same form this method takes back as
                        // MainID.
                        LVI.Tag = int.Parse(DS.Tables[0].Rows[q][0].ToString());
                        if (int.Parse(DS.Tables[0].Rows[q][3].ToString()) == 0)
                            LVI.ImageIndex = 2;
                        else
                            LVI.ImageIndex = 0;

                        LV.Items.Add(LVI);
                    }
                }
            }
        }

        /// 为树添加空数据子节点
        public void ADD_NullTreeNode(TreeView TV, TreeNode ANode,int n)
        {//n=0，根节点工作；n=1，不为子节点工作
            DataSet DS = new DataSet();
            // n 0 matches by name, so a row of any type with that name counts. n 1 matches the
            // rows whose parent is the node's id.
            if (n == 0)
                DS = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_sfiles where NODENAME='" + SqlText(ANode.Text) + "'", "raldeza_sfiles");
            if (n == 1)
                DS = OledbHelper.getDataSet("select NODEID,NODEPID,NODENAME,NODETYPE from raldeza_sfiles where NODEPID='" + ANode.Tag + "'", "raldeza_sfiles");
            
            if (DS.Tables[0].Rows.Count > 0)
            {
                // The blank child only gives the node an expand mark. ADD_TreeNode clears it when
                // the real children load.
                TreeNode NewNode = new TreeNode("");
                ANode.Nodes.Add(NewNode);
            }
            else
            {
                // Without matching rows the node's children are removed, including any blank one.
                ANode.Nodes.Clear();
            }
        }

   #endregion

   #region 项目编辑

        //编辑项目
        public static string Redact_T = "";
        /// <summary>
        /// Redact_T holds the kind code that Folder_Handle tests (T, F, W, G). Redact_N holds a
        /// name, Redact_M a NODEID as text, and Redact_D a NODEPATH. After a dialog returns OK, the
        /// edit methods read Redact_N and Redact_M back as the new or changed node's name and id.
        /// </summary>
        public static string Redact_N = "";
        public static string Redact_M = "";
        public static string Redact_D = ""; 


        /// <summary>
        /// Opens the project dialog in mode mark, where 0 adds, 1 changes and 2 deletes. On OK it
        /// shows the result in the sender control, and nob goes into Redact_T.
        /// </summary>
        public void Proj_edit(string nob, object sender, int mark)
        {
            // The fields are reset first, so with nothing selected the dialog opens with an empty
            // name, id and path.
            Redact_T = nob;
            Redact_N = "";
            Redact_M = "";
            Redact_D = "";

            ListViewItem LVI = new ListViewItem();
            TreeNode TN = new TreeNode();
            DataSet Query_DS = new DataSet();

            // The sender is matched by its exact runtime type name, so a subclass of ListView or
            // TreeView matches neither branch.
            if (sender.GetType().Name == "ListView")
            {
                if (((ListView)sender).SelectedItems.Count > 0)
                {
                    LVI = ((ListView)sender).SelectedItems[0] as ListViewItem;
                    Redact_N = ((ListView)sender).SelectedItems[0].Text;
                    Redact_M = ((ListView)sender).SelectedItems[0].Tag.ToString();

                    Query_DS = OledbHelper.getDataSet("select NODEID,NODEPATH from raldeza_sfiles where NODEID=" + Redact_M, "raldeza_sfiles");
                    // This branch has no row-count check, so Rows[0] throws when the id has no
                    // row.
                    Redact_D = Query_DS.Tables[0].Rows[0][1].ToString();
                }
            }
            if (sender.GetType().Name == "TreeView")
            {
                if (((TreeView)sender).SelectedNode != null)
                {
                    TN = ((TreeView)sender).SelectedNode;
                    Redact_N = ((TreeView)sender).SelectedNode.Text;
                    Redact_M = ((TreeView)sender).SelectedNode.Tag.ToString();

                    Query_DS = OledbHelper.getDataSet("select NODEID,NODEPATH from raldeza_sfiles where NODEID=" + Redact_M, "raldeza_sfiles");

                    // If the selected node's id has no row, the method returns before any dialog
                    // opens.
                    if (Query_DS.Tables[0].Rows.Count == 0) 
                        return;

                    Redact_D = Query_DS.Tables[0].Rows[0][1].ToString();
                }
            }

            Zallavo.SFiles_Forms.F_SFiles添加项目 F_SFilesProj编辑窗口 = new Zallavo.SFiles_Forms.F_SFiles添加项目();
            FrmSetUp(F_SFilesProj编辑窗口);
            // The mode is also handed to the dialog through its Tag.
            F_SFilesProj编辑窗口.Tag = mark;

            switch (mark)
            {
                case 0:
                    F_SFilesProj编辑窗口.Text = "添加项目";
                    break;
                case 1:
                    F_SFilesProj编辑窗口.Text = "修改项目";
                    break;
                case 2:
                    F_SFilesProj编辑窗口.Text = "删除项目";
                    break;
            }
            // The control changes only on OK; Cancel leaves it as it was.
            if (F_SFilesProj编辑窗口.ShowDialog() == DialogResult.OK)
            {
                switch (mark)
                {
                    case 0:
                        if (sender.GetType().Name == "ListView")
                        {
                            ListViewItem LV = new ListViewItem(Redact_N);
                            // Redact_M must hold a numeric id by this point, or int.Parse throws.
                            LV.Tag = int.Parse(Redact_M);
                            ((ListView)sender).Items.Add(LV);
                        }
                        if (sender.GetType().Name == "TreeView")
                        {
                            TreeNode NewTN = new TreeNode(Redact_N);
                            NewTN.Tag = int.Parse(Redact_M);
                            NewTN.ImageIndex = 0;
                            // TN is the selected node. With nothing selected it is the detached
                            // node made above, so the new node does not appear in the tree.
                            TN.Nodes.Add(NewTN);
                        }

                        break;
                    case 1:
                        F_SFilesProj编辑窗口.Text = "修改项目";
                        if (sender.GetType().Name == "ListView")
                        {
                            LVI.Text = Redact_N;
                        }
                        if (sender.GetType().Name == "TreeView")
                        {
                            TN.Text = Redact_N;
                        }
                        break;
                    case 2:
                        if (sender.GetType().Name == "ListView")
                        {
                            // LVI and TN were captured before the dialog opened, so the item
                            // removed is the one that was selected then.
                            LVI.Remove();
                        }
                        if (sender.GetType().Name == "TreeView")
                        {
                            TN.Remove();
                        }
                        break;
                }
            }

            // The dialog is disposed on every outcome, because a form shown with ShowDialog is not
            // disposed when it closes.
            F_SFilesProj编辑窗口.Dispose();
        }
   #endregion






   #region 文件操作
        public string UpAndDown_Dir(string dir)
        { 
            string UDDir = "";
            // Returns the parent folder's full path, so C:\a\b gives C:\a.
            UDDir = Directory.GetParent(dir).FullName;
            return UDDir;
        }

        //编辑项目文件夹 创建名称或者删除Folder_FileNames
        public int Folder_Handle(string dir, string Sdir, string NewName, int n)
        {
            // Returns 0 on success and 1 on a failure it handles, usually after showing a message.
            // n picks the action: 0 creates a folder or copies a file in, 1 renames, 2 deletes,
            // and 3 copies or imports a folder. Redact_T must be set before the call, because it
            // chooses between folder handling (T, F) and file handling (W, plus G when copying).
            string atype = "";
            int result = 0;

            // atype is used only in message text. Any other Redact_T leaves it empty, and cases 0
            // to 2 then change nothing and return 0.
            if (Redact_T == "T" || Redact_T == "F") atype = "文件夹";
            if (Redact_T == "W") atype = "文件";
            
            FileInfo Fin = new FileInfo(dir);

            switch (n)
            {
                case 0:
                    if (Redact_T == "T" || Redact_T == "F")
                    {
                        if (Directory.Exists(dir))
                        {
                            result = 1;
                            MessageBox.Show("该" + atype + "已存在，无法创建。");
                            break;
                        }
                        else
                        {
                            Directory.CreateDirectory(dir);
                            // The folder's existence is checked again after creating it. A missing
                            // folder sets result to 1 without showing a message.
                            if (!Directory.Exists(dir))
                                result = 1;
                        }

                    }
                    // For files, Sdir is the source file and dir is the destination path.
                    if (Redact_T == "W" || Redact_T == "G")
                    {
                        FileInfo CFin = new FileInfo(Sdir);
                        bool FileExists = true;
                        if (!CFin.Exists)
                        {
                            result = 1;
                            MessageBox.Show("没有找到要复制的" + atype);
                            break;
                        }
                        if (Fin.Exists)
                        {
                            // Answering No leaves overwrite off, so CopyTo throws on the existing
                            // file and the catch reports a failed copy.
                            if (MessageBox.Show("文件夹下有同名文件，是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                                FileExists = true;
                            else
                                FileExists = false;
                        }

                        try
                        {
                            CFin.CopyTo(dir, FileExists);
                        }
                        catch (Exception ex)
                        {
                            result = 1;
                            MessageBox.Show(atype + "复制失败。");
                            break;
                        }

                    }
                    break;
                case 1:
                    string dirNewPath = ""; //目录复制转移、更改所用的新目录地址  
                    if (Redact_T == "T" || Redact_T == "F")
                    {
                        // The renamed folder stays beside the old one, so dir C:\a\b with NewName
                        // c gives C:\a\c.
                        dirNewPath = UpAndDown_Dir(dir) + "\\" + NewName;

                        if (Directory.Exists(dirNewPath))
                        {
                            result = 1;
                            MessageBox.Show("该" + atype + "已存在，无法修改。");
                            break;
                        }
                        if (Directory.Exists(dir))
                        {
                            Directory.Move(dir, dirNewPath);
                        }
                        else
                        {
                            MessageBox.Show(atype + "不存在，无法修改。");
                            result = 1;
                            break;
                        }
                    }
                    if (Redact_T == "W")
                    {
                        if (Fin.Exists)
                        {
                            try
                            {
                                Fin = new FileInfo(dir);
                                // The file is renamed within its own folder. If a file with the
                                // new name exists, MoveTo throws and the catch reports it.
                                Fin.MoveTo(UpAndDown_Dir(dir) + "\\" + NewName);
                            }
                            catch (Exception divE)
                            {
                                MessageBox.Show(atype + "文件名修改失败。");
                                result = 1;
                                break;
                            }
                        }
                        else 
                        {

                            MessageBox.Show(atype + "不存在，无法修改。");
                            result = 1;
                        }
                    }
                    break;
                case 2:
                    if (Redact_T == "T" || Redact_T == "F")
                    {
                        if (!Directory.Exists(dir))
                        {
                            result = 1;
                            MessageBox.Show(atype + "不存在。");
                            break;
                        }
                        // The folder is deleted together with its contents, then checked to
                        // confirm it is gone.
                        Directory.Delete(dir, true);
                        if (Directory.Exists(dir))
                        {
                            result = 1;
                            MessageBox.Show(atype + "删除失败。");
                            break;
                        }
                    }
                    if (Redact_T == "W")
                    {
                        if (!Fin.Exists)
                        {
                            result = 1;
                            MessageBox.Show(atype + "不存在。");
                            break;
                        }
                        try
                        {
                            Fin.Delete();
                        }
                        catch(Exception divE)
                        {
                            result = 1;
                            MessageBox.Show(atype + "删除失败。");
                            break;
                        }
                    }
                    break;
                case 3:
                    // Case 3 does not check Redact_T, and Sdir is the source folder here.
                    if (!Directory.Exists(Sdir))
                    {
                        result = 1;
                        MessageBox.Show("没有找到要复制的文件夹。");
                        break;
                    }
                    else
                    {
                        try
                        {
                            // For any name other than data, Sdir is copied next to dir by
                            // Files_Copy.
                            if (NewName != "data") Files_Copy(dir, Sdir);

                            // The name "data" instead imports Sdir into the file service under dir
                            // (a NODEPATH) and records the tree in the table, under the node in
                            // Redact_M. Redact_M then holds the id of the folder's own row, the
                            // first after max(NODEID) read before, and Redact_N the last segment of dir.
                            if (NewName == "data")
                            {
                                DirectoryInfo di = new DirectoryInfo(Sdir);
                                if (di.Exists)
                                {
                                    // The highest id is read before the import, so the rows that
                                    // Files_List adds are exactly the ones with larger ids.
                                    DataSet Query_DS = OledbHelper.getDataSet("select max(NODEID) from raldeza_sfiles", "raldeza_sfiles");
                                        string nodeid = Query_DS.Tables[0].Rows[0][0].ToString();
                                        // Redact_M must hold the parent's numeric id at this
                                        // point, or int.Parse throws before anything is imported.
                                        Files_List(di, int.Parse(Redact_M), dir);
                                        Redact_M = OledbHelper.getDataSet("select min(NODEID) from raldeza_sfiles where NODEID>:p0", "raldeza_sfiles", int.Parse(nodeid)).Tables[0].Rows[0][0].ToString();
                                        Redact_N = Files_Name(dir,1);
                                }
                            
                            }
                        }
                        catch (Exception divE)
                        {
                            result = 1;
                            MessageBox.Show("文件夹制复失败。");
                            break;
                        }
                    }
                    break;
            }
            return result;
        }

        /// 数据库文件复制功能函数
        private void Files_List(System.IO.FileSystemInfo dir, int NodeID, string ServerDir)
        {//father节点ID
            // A directory is inserted as a NODETYPE 1 row under NodeID. Each file beneath it is
            // uploaded to ServerDir in the file service and becomes a NODETYPE 0 row, and each
            // subfolder recurses. NODEPATH is the row's folder, ServerDir. Every row is tagged with
            // UserSign. A path that does not exist inserts nothing.
            int Fid = NodeID; //Father_ID 
            string Adir = dir.ToString();

            if (!dir.Exists)
            { return; }
            else
            {
                if (!(dir is DirectoryInfo))
                {//是文件，插入后返回
                    OledbHelper.getsqlcom("insert into raldeza_sfiles (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + Fid + ",'" + SqlText(((DirectoryInfo)dir).Name.Trim()) + "','" + SqlText(ServerDir) + "',1," + UserSign + ")");
                }
                else
                {//是下层folder，递归插入
                    OledbHelper.getsqlcom("insert into raldeza_sfiles (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + Fid + ",'" + SqlText(((DirectoryInfo)dir).Name.Trim()) + "','" + SqlText(ServerDir) + "',1," + UserSign + ")");
                    // The new folder's id is taken as the table's highest NODEID. This relies on
                    // ids growing and on no other insert happening in between.
                    DataSet DS = OledbHelper.getDataSet("select max(NODEID) from raldeza_sfiles", "raldeza_sfiles");
                    Fid = int.Parse(DS.Tables[0].Rows[0][0].ToString()); //Fid保存插入值

                    Adir += "\\"; //非根节点，进行拼接 

                    FileSystemInfo[] FSIL = ((DirectoryInfo)dir).GetFileSystemInfos();
                    foreach (FileSystemInfo FSI in FSIL)
                    {
                        if (FSI is FileInfo)
                        {
                            // Each file is read fully into memory and uploaded before its row is
                            // inserted. An upload exception leaves that row out and ends the whole
                            // import, which goes to the caller's catch.
                            new Zallavo.udfiles.UpDownFile(Utility.udserviceurl).UploadFilesDir(Utility.uploadpath + "\\SFiles\\" + ServerDir + "\\" + FSI.Name, File.ReadAllBytes(FSI.FullName));
                            OledbHelper.getsqlcom("insert into raldeza_sfiles (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + Fid + ",'" + SqlText(FSI.Name.Trim()) + "','" + SqlText(ServerDir) + "',0," + UserSign + ")");
                        }
                        else
                        {
                            DirectoryInfo SubDinfo = new DirectoryInfo(FSI.FullName);
                            // The subfolder's service path extends ServerDir by its name, so P
                            // with subfolder x gives P\x.
                            Files_List(SubDinfo, Fid, ServerDir + "\\" + FSI.Name);
                        }
                    }
                }
            }
        }
        /// 复制各类文件函数
        private void Files_Copy(string Ddir, string Sdir)
        {
            // Copies the contents of Sdir into parent(Ddir)\name-of-Sdir, overwriting existing
            // files. For example, Ddir C:\a\b with Sdir D:\x\y fills C:\a\y. Recursion passes a
            // Ddir inside the new folder, so each subfolder lands beneath it. Any exception ends
            // the copy at that point and goes on to the caller's catch.
            DirectoryInfo dinfo = new System.IO.DirectoryInfo(Sdir);
            String sDir = Ddir;
            
            try
            {
                if (!dinfo.Exists)
                {
                    return;
                }
                DirectoryInfo DDir = dinfo;

                string CopyPath = UpAndDown_Dir(Ddir);

                System.IO.Directory.CreateDirectory(CopyPath + "\\" + DDir.Name);
                sDir = CopyPath + "\\" + DDir.Name + "\\";

                FileSystemInfo[] fsinfos = DDir.GetFileSystemInfos();
                foreach (FileSystemInfo fsinfo in fsinfos)
                {
                    if (fsinfo is DirectoryInfo)
                    {
                        Files_Copy(sDir + fsinfo.ToString(), Sdir + "\\" + fsinfo.ToString());
                    }
                    else
                    {
                        FileInfo Fin = (System.IO.FileInfo)fsinfo;
                        System.IO.FileInfo copyfinfo = new System.IO.FileInfo(Fin.DirectoryName + "\\" + Fin.Name);
                        copyfinfo.CopyTo(sDir + "\\" + Fin.Name, true);
                    }

                }
                return;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// 文件名获取
        public string Files_Name(string dir,int n)
        {
            // n 0 or above returns the last segment, so C:\a\b.txt gives b.txt and C:\a\b
            // gives b. A negative n returns "".
            string Dir = "";
            if (n >= 0)
            {
                Dir = Path.GetFileName(dir);
            }
            return Dir;
        }
        /// 数据文件删除与修改功能函数
        public void DFiles_CleanUp(string Olddir, string Newdir, int n)
        {//n=1为update功能;n=2为删除功能
            // n 1 changes NODEPATH from the old last segment to the new one, and n 2 deletes rows
            // matching the old last segment, with the paths of the folders imported below it.
            string ASql = "";
            // Both names are last path segments, so only NODEPATH values equal to the old name or
            // starting with it followed by a backslash are touched.
            string DirNewName = Files_Name(Newdir,n);

            switch (n)
            {
                case 1:
                    string DirOldName = Files_Name(Olddir, n);

                    // substr keeps the text after the old name. For example, renaming old to new
                    // turns old\sub into new\sub and old into new.
                    OledbHelper.getsqlcom("update raldeza_sfiles set NODEPATH='" + SqlText(DirNewName) + "' || substr(NODEPATH, " + (DirOldName.Length + 1) + ") where NODEPATH = '" + SqlText(DirOldName) + "' or NODEPATH like '" + SqlText(DirOldName) + "\\%'");
                    break;
                case 2:
                    // For deletion the old folder's name is reused in DirNewName, and Newdir is
                    // not read.
                    DirNewName = Files_Name(Olddir, n);
                    ASql = "delete raldeza_sfiles where NODEPATH = '" + SqlText(DirNewName) + "' or NODEPATH like '" + SqlText(DirNewName) + "\\%'";
                    OledbHelper.getsqlcom(ASql);
                    break;
            }
        }

   #endregion

   #region 过滤非法字符
        #region 过滤非法字符
        /// <summary>
        /// Returns 1 to let the key through and 0 to block it. A key press that is an invalid
        /// file-name character is blocked.
        /// </summary>
        public int Files_NameChar(KeyPressEventArgs e)
        {
            int t = 1;
            char[] InvalidFileNameChars = Path.GetInvalidFileNameChars();
            foreach (char c in InvalidFileNameChars)
            {
                if (c == e.KeyChar)
                {
                    t = 0;
                    break;
                }

            }
            // Backspace, code 8, is a control character and so appears among the invalid
            // characters. It is allowed back here so the user can still delete text.
            if (e.KeyChar == 8)
                t = 1;
            return t;
        }
        #endregion
   #endregion

   #region 文件资料编辑
        //文件资料编辑
        public void FileEdit_form(string nob, object sender, int mark)
        {
            // Works like Proj_edit, but the sender must be a TreeView, and it opens the file
            // dialog. Change and delete (mark above 0) need the selected node to be a file,
            // NODETYPE 0, and otherwise return without opening the dialog.
            Redact_T = nob;
            Redact_N = "";
            Redact_M = "";
            Redact_D = "";

            TreeNode TN = new TreeNode();
            DataSet Query_DS = new DataSet();
            int AType;

            // The sender is cast straight to TreeView, so any other control type throws.
            if (((TreeView)sender).SelectedNode != null)
            {
                TN = ((TreeView)sender).SelectedNode;
                Redact_N = ((TreeView)sender).SelectedNode.Text;
                Redact_M = ((TreeView)sender).SelectedNode.Tag.ToString();

                Query_DS = OledbHelper.getDataSet("select NODEID,NODEPATH,NODETYPE from raldeza_sfiles where NODEID=" + Redact_M, "raldeza_sfiles");

                if (Query_DS.Tables[0].Rows.Count == 0) 
                    return;

                Redact_D = Query_DS.Tables[0].Rows[0][1].ToString();
                AType = int.Parse(Query_DS.Tables[0].Rows[0][2].ToString());
                if (AType != 0 && mark > 0)
                    return;
            }

            Zallavo.SFiles_Forms.F_SFiles添加文件 F_SFilesFile编辑窗口 = new Zallavo.SFiles_Forms.F_SFiles添加文件();
            FrmSetUp(F_SFilesFile编辑窗口);
            F_SFilesFile编辑窗口.Tag = mark;

            switch (mark)
            {
                case 0:
                    F_SFilesFile编辑窗口.Text = "添加文件";
                    break;
                case 1:
                    F_SFilesFile编辑窗口.Text = "修改文件";
                    break;
                case 2:
                    F_SFilesFile编辑窗口.Text = "删除文件";
                    break;
            }
            if (F_SFilesFile编辑窗口.ShowDialog() == DialogResult.OK)
            {
                switch (mark)
                {
                    case 0:
                        TreeNode TTN = new TreeNode("");

                        // Each ADD_LV item becomes a file node under the selection, with image 2
                        // and its Tag parsed as the id.
                        for (int k = 0; k < ADD_LV.Items.Count; k++)
                        {
                            TTN = new TreeNode(ADD_LV.Items[k].Text);
                            TTN.Tag = int.Parse(ADD_LV.Items[k].Tag.ToString());
                            TTN.ImageIndex = 2;
                            TN.Nodes.Add(TTN);
                        }

                        break;
                    case 1:
                        // Only the node text changes, to the name held in Redact_N after the
                        // dialog.
                        TN.Text = Redact_N;
                        break;
                    case 2:
                        TN.Remove();
                        break;
                }
            }

            F_SFilesFile编辑窗口.Dispose();
        }
   #endregion

   #region 目导编辑
        //目导编辑
        public void GuideEdit_form(string nob, object sender, int mark)
        {
            // Opens the F_SFiles数据输入输出 dialog with mode mark.
            Redact_T = nob;
            Redact_N = "";
            Redact_M = "";
            Redact_D = "";

            TreeNode TN = new TreeNode();
            DataSet Query_DS = new DataSet();
            int AType;

            if (((TreeView)sender).SelectedNode != null)
            {
                TN = ((TreeView)sender).SelectedNode;
                Redact_N = ((TreeView)sender).SelectedNode.Text;
                Redact_M = ((TreeView)sender).SelectedNode.Tag.ToString();

                Query_DS = OledbHelper.getDataSet("select NODEID,NODEPATH,NODETYPE from raldeza_sfiles where NODEID=" + Redact_M, "raldeza_sfiles");
                
                if (Query_DS.Tables[0].Rows.Count == 0) 
                    return;

                Redact_D = Query_DS.Tables[0].Rows[0][1].ToString();

                AType = int.Parse(Query_DS.Tables[0].Rows[0][2].ToString());

                // For a selected node, delete (mark 2) is allowed only on a file, and every other
                // mode only on a non-file. A mismatch returns without opening the dialog.
                if (AType==0 && mark != 2)
                    return;
                if (AType > 0 && mark == 2)
                    return;
            }

            Zallavo.SFiles_Forms.F_SFiles数据输入输出 F_SFilesGuide编辑窗口 = new Zallavo.SFiles_Forms.F_SFiles数据输入输出();
            FrmSetUp(F_SFilesGuide编辑窗口);
            F_SFilesGuide编辑窗口.Tag = mark;

            if (F_SFilesGuide编辑窗口.ShowDialog() == DialogResult.OK)
            {
                // After an add, Redact_N and Redact_M give the new node's name and id.
                if (mark == 0)//0为添加
                {
                    TreeNode NewTN = new TreeNode(Redact_N);
                    NewTN.Tag = int.Parse(Redact_M);
                    NewTN.ImageIndex = 0;
                    TN.Nodes.Add(NewTN);
                    // The blank child lets the new folder expand the same way as the nodes built
                    // by ShowTree.
                    NewTN.Nodes.Add(new TreeNode(""));
                }
            }
            F_SFilesGuide编辑窗口.Dispose();
        }

   #endregion

   #region 文件查找
        public void Find_File(TreeView STV, ListView DLV, string FName)
        {
            // The result tree is shown in every case. An empty name only shows a message and
            // leaves the tree's nodes as they were.
            STV.Dock = DockStyle.Fill;
            STV.Visible = true;
            DataSet DS = new DataSet();

            if (FName == "")
            {
                MessageBox.Show("查找文件名不能为空。");
            }
            else
            {
                // Matches every file whose name contains FName. Ordering by NODEPATH puts a
                // folder's files next to each other, which ShowResultTree needs in order to group
                // them.
                DS = OledbHelper.getDataSet("select * from raldeza_sfiles where NODENAME like '%" + SqlText(FName) + "%' and NODETYPE=0 order by NODEPATH", "raldeza_sfiles");

                if (DS.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("没有查到相关文件。");
                }
                else
                    ShowResultTree(STV, DS.Tables[0]);
            }
        }
        public void ShowResultTree(TreeView TV, DataTable table)
        {
            int MarkID = 0;
            TempNode = "";
            TV.Nodes.Clear();

            string[] Bname = new string[table.Rows.Count];
            string[] Tname = new string[table.Rows.Count];
            TreeNode BaseTN = null;
            TreeNode SubTN = null;
            for (int q = 0; q < table.Rows.Count; q++)
            {
                // Values are read by position in select *: column 3 is the path, column 2 the name
                // and column 0 the id.
                Bname[q] = table.Rows[q][3].ToString();
                Tname[q] = table.Rows[q][2].ToString();
                // The static BaseNode is set as the loop runs, so afterwards it holds the last
                // group's path.
                BaseNode = Bname[q].Trim();
                // A path that differs from the previous row's starts a new group, and a repeated
                // path adds to the current one. Paths A, A, B give group A with two files and
                // group B with one.
                if (BaseNode.Trim() != TempNode.Trim())
                {
                    BaseTN = new TreeNode(BaseNode);
                    SubTN = new TreeNode(Tname[q]);
                    // Tag holds the id as a string here, whereas the other loaders store it as the
                    // row value or an int.
                    SubTN.Tag = table.Rows[q][0].ToString();
                    BaseTN.Nodes.Add(SubTN);
                    TempNode = BaseNode.Trim();
                    MarkID = 0;
                }
                else
                {
                    SubTN = new TreeNode(Tname[q]);
                    SubTN.Tag = table.Rows[q][0].ToString();
                    BaseTN.Nodes.Add(SubTN);
                    MarkID++;
                    }

                // A group is added to the tree as soon as it is created (MarkID 0). Files added to
                // it later still appear because the node is already in the tree.
                if (MarkID == 0 || table.Rows.Count == 1)
                {
                    TV.Nodes.Add(BaseTN);
                }
            }
            // The next ShowTree builds its project again, whatever group came last here.
            TempNode = "";
        }
   #endregion

    }
}
