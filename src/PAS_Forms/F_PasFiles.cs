/*
 * A dialog that runs in one of three modes, taken from the integer text in the form's Tag. In mode
 * 0 it collects local file paths, uploads each file through the UpDownFile web client, inserts a
 * table row for each successful upload and mirrors the new rows into the shared PAS_Affair.ADD_LV.
 * In mode 1 it renames one existing entry and in mode 2 it deletes one; for both, the server-side
 * file is handled first and the SQL runs afterwards. Load and OK_Click both read Tag and the
 * static PAS_Affair fields tablename, Redact_D, Redact_N and Redact_M, so the caller must set all
 * of these before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Common;
using Zallavo.PAS_logicfile;
using Zallavo;
using System.IO;
using DevComponents.DotNetBar;
using Zallavo.udfiles;
namespace Zallavo.PAS_Forms
{
    public class F_PASFiles : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Used in this form only to call Files_Name, with the current mode as its second argument.
        /// </summary>
        PAS_Affair PASAClass = new PAS_Affair();
        public F_PASFiles()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps the value inside a quoted SQL literal, so a'b
            // becomes a''b; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// 添加文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BT_ADD_Click(object sender, EventArgs e)
        {
            // Each of the listed tables gets the same all-files filter; any other table name
            // leaves the dialog's existing filter unchanged.
            switch (PAS_Affair.tablename){
                case "raldeza_pas_designdoc":
                    OFD_ADDFile.Filter = "所有文件(*.*)|*.*";
                    break;
                case "raldeza_pas_designpdf":
                    OFD_ADDFile.Filter = "所有文件(*.*)|*.*";
                    break;
                case "raldeza_pas_designcad":
                    OFD_ADDFile.Filter = "所有文件(*.*)|*.*";
                    break;
            }
            if (OFD_ADDFile.ShowDialog() == DialogResult.OK)
            {
                string Add_FileName = OFD_ADDFile.FileName;
                // The chosen full path is compared exactly and case-sensitively with each listed
                // path, so a path is listed at most once, but the same path in different letter
                // case is still accepted.
                for (int Rep = 0; Rep < LV_PASfileDir.Items.Count; Rep++)
                {
                    if (Add_FileName == LV_PASfileDir.Items[Rep].Text)
                    {
                        MessageBox.Show("该文件已存在，无法添加。");
                        return;
                    }
                }
                ListViewItem LVI = new ListViewItem(Add_FileName);
                LV_PASfileDir.Items.Add(LVI);
                if (Add_FileName.Length > LV_PASfileDir.Width)
                    LV_PASfileDir.Width = Add_FileName.Length;
            }
        }
        /// <summary>
        /// 删除ListView中的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BT_DEL_Click(object sender, EventArgs e)
        {
            // Only the first selected item is removed, even when several are selected.
            if (LV_PASfileDir.SelectedItems.Count > 0)
            {
                ListViewItem lvi = LV_PASfileDir.SelectedItems[0];
                lvi.Remove();
            }
            else
            {
                MessageBox.Show("请选择要删除的文件。");
            }
        }
        /// <summary>
        /// 窗体操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, EventArgs e)
        {
            string Add_FileName = "";
            string Add_FileDir = "";
            // The mode is 0 for add, 1 for rename and 2 for delete, read from Tag as text; a
            // missing or non-numeric Tag throws here.
            int m = int.Parse(this.Tag.ToString());
            int Newlocation = -1;
            // Redact_M must parse as an integer. In add mode it becomes the NodePID of every
            // inserted row; in rename and delete it selects the row by NODEID.
            int fal = int.Parse(PAS_Affair.Redact_M);
            switch (m){
                case 0:
                    if (LV_PASfileDir.Items.Count > 0)
                    {
                        // The shared list view is rebuilt with a single column, so after this call
                        // it holds only the files that uploaded successfully here.
                        PAS_Affair.ADD_LV.Items.Clear();
                        PAS_Affair.ADD_LV.Columns.Clear();
                        PAS_Affair.ADD_LV.GridLines = true;
                        PAS_Affair.ADD_LV.View = View.Details;
                        PAS_Affair.ADD_LV.Columns.Add("文件名", 80, HorizontalAlignment.Center);
                        for (int i = 0; i < LV_PASfileDir.Items.Count; i++)
                        {//遍历添加的文件项
                            Add_FileName = LV_PASfileDir.Items[i].Text;
                            // The relative path is Redact_D joined with the name returned by
                            // Files_Name; the server path and Sign_Name are both derived from it.
                            Add_FileDir = PAS_Affair.Redact_D + "\\" + PASAClass.Files_Name(Add_FileName,m) ;
                            // Sign_Name is Add_FileDir up to its last backslash. For example, Redact_D
                            // "A\B" and file "x.doc" give "A\B\x.doc" and "A\B"; an empty Redact_D
                            // gives "".
                            string Sign_Name = Add_FileDir.Substring(0, Add_FileDir.LastIndexOf("\\"));
                            // The server target is uploadpath\tablename\relative path; for
                            // example, uploadpath U, table T and relative path A\x.doc give
                            // U\T\A\x.doc.
                            string NewLocations = Utility.uploadpath + "\\" + PAS_Affair.tablename + "\\"+Add_FileDir;
                            // The whole file is read into memory and sent in one call. A file that
                            // cannot be opened throws and ends the loop, and uploads and rows from
                            // earlier iterations stay in place.
                            System.IO.FileStream fs = System.IO.File.OpenRead(Add_FileName);
                            long fileSize = fs.Length;
                            byte[] buff_Bytes = new byte[fileSize];
                            fs.Read(buff_Bytes,0,buff_Bytes.Length);
                            fs.Close();
                            UpDownFile UDF = new UpDownFile(Utility.udserviceurl);
                            //调用Web服务上传文件
                            Newlocation = UDF.UploadFiles(NewLocations, buff_Bytes);
                            //判断文件上传是否完成 
                            switch (Newlocation){
                                // Result 0 means the upload succeeded: a row is inserted with
                                // parent Redact_M, the stored name, the parent path, NodeType
                                // equal to the mode (0 here) and the user name, and the new item's
                                // Tag is set to the largest NODEID read back after the insert.
                                case 0:
                                    Add_FileName = "insert into " + PAS_Affair.tablename + " (NodePID,NodeName,NodePath,NodeType,NodeSign) values(" + fal + ",'" + EscapeSql(PASAClass.Files_Name(Add_FileName,m)) + "','" + EscapeSql(Sign_Name) + "'," + m + ",'"+EscapeSql(Utility.userName)+"')";
                                    OledbHelper.getsqlcom(Add_FileName);
                                    DataSet Sd = OledbHelper.getDataSet("select max(NODEID) from " + PAS_Affair.tablename,PAS_Affair.tablename);
                                    ListViewItem LVI = new ListViewItem(PASAClass.Files_Name(Add_FileDir,m));
                                    LVI.Tag = int.Parse(Sd.Tables[0].Rows[0][0].ToString());
                                    PAS_Affair.ADD_LV.Items.Add(LVI);
                                    break;
                                // Result 1 drops the item from the local list, and i is
                                // decremented so the item that shifts into index i is not skipped;
                                // for example, removing index 2 of 5 means the old index 3 is
                                // visited next as index 2.
                                case 1:
                                    LV_PASfileDir.Items[i].Remove();
                                    i--;
                                    break;
                                // Result 2 means the server already has that path. On Yes,
                                // UploadFilesDir is called and its result picks the message; on
                                // No, Newlocation stays 2 and the failure message is shown. This
                                // branch never inserts a row.
                                case 2:
                                    //弹出消息框让用户选择是否替换
                                    if (MessageBox.Show("文件夹下有同名文件，是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                                        Newlocation = UDF.UploadFilesDir(NewLocations, buff_Bytes);
                                    if (Newlocation == 0)
                                        MessageBox.Show("文件添加成功！");
                                    else
                                        MessageBox.Show("文件添加失败！");
                                    break;
                            }
                        }
                        // The dialog result is OK after the loop, whatever each individual upload
                        // returned.
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show("添加的文件不能为空。");
                    }
                    break;
                case 1:
                    Add_FileDir = Application.StartupPath + "\\Files\\" + PAS_Affair.tablename + "\\" + PAS_Affair.Redact_D + "\\" + PAS_Affair.Redact_N;
                    Add_FileName = TB_PASfilename.Text.Trim();
                    // The update SQL is only built here. It runs after File_Handle succeeds,
                    // setting NODENAME to the trimmed text box value and NODEPATH to Redact_D for
                    // the row whose NODEID is Redact_M.
                    Add_FileName = "update " + PAS_Affair.tablename + " set NODENAME='" + EscapeSql(TB_PASfilename.Text.Trim()) + "',NODEPATH='" + EscapeSql(PAS_Affair.Redact_D)  + "' where NODEID='" + PAS_Affair.Redact_M + "'";
                    break;
                case 2:
                    Add_FileDir = Utility.uploadpath + "\\" + PAS_Affair.tablename + PAS_Affair.Redact_D + "\\" + PAS_Affair.Redact_N;
                    // As with rename, the delete statement runs only after the server-side file
                    // operation.
                    Add_FileName = "delete " + PAS_Affair.tablename + "  where NODEID=" + PAS_Affair.Redact_M ;
                    break;
            }
            // For rename and delete, the server file is handled first. A File_Handle result of 1
            // sets Cancel and leaves the table untouched; any other result runs the prepared SQL
            // and sets OK.
            if (m>0){//重命名和删除文件时使用
                UpDownFile UDF = new UpDownFile(Utility.udserviceurl);
                //Web Service操作删除文件、重命名文件
                string fileNeedDelete = Utility.uploadpath + "\\" + PAS_Affair.tablename + "\\" + PAS_Affair.Redact_D + "\\" + PAS_Affair.Redact_N;
                Newlocation = UDF.File_Handle(fileNeedDelete, "", TB_PASfilename.Text.Trim(),m);
                if (Newlocation == 1){
                    DialogResult = DialogResult.Cancel;
                }
                else{
                    OledbHelper.getsqlcom(Add_FileName);
                    if (m == 1)
                        PAS_Affair.Redact_N = TB_PASfilename.Text.Trim();
                    DialogResult = DialogResult.OK;
                }
            }
            // Close runs in every mode, including after the empty-list message in add mode, which
            // leaves the dialog result unset.
            this.Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void F_PASFiles_Load(object sender, EventArgs e)
        {
            bool visible = true;
            // Add mode shows the file list and its buttons; rename and delete show the label and
            // text box instead.
            if (int.Parse(this.Tag.ToString()) == 0)
                visible = true;
            else
                visible = false;
            LV_PASfileDir.Visible = visible;
            BT_ADD.Visible = visible;
            BT_DEL.Visible = visible;

            TB_PASfilename.Visible = !visible;
            LB_PASfilename.Visible = !visible;
            switch (int.Parse(this.Tag.ToString()))
            {
                case 0:
                    LV_PASfileDir.Items.Clear();
                    LV_PASfileDir.Columns.Clear();
                    LV_PASfileDir.GridLines = true;
                    LV_PASfileDir.View = View.Details;
                    LV_PASfileDir.FullRowSelect = true;
                    LV_PASfileDir.Columns.Add("文件路径", LV_PASfileDir.Width - 5, HorizontalAlignment.Center);
                    break;
                case 1:
                case 2:
                    if (int.Parse(this.Tag.ToString()) == 1){
                        LB_PASfilename.Text = "文件名称：";
                        TB_PASfilename.Text = PAS_Affair.Redact_N;
                    }
                    if (int.Parse(this.Tag.ToString()) == 2){
                        // In delete mode the text box is hidden again, because visible is false
                        // here, so only the label's question remains.
                        TB_PASfilename.Visible = visible;
                        LB_PASfilename.Text = "是否删除该文件?";
                    }
                    break;
            }
        }
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.TB_PASfilename = new System.Windows.Forms.TextBox();
            this.LB_PASfilename = new System.Windows.Forms.Label();
            this.LV_PASfileDir = new System.Windows.Forms.ListView();
            this.Cancel = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.BT_DEL = new System.Windows.Forms.Button();
            this.BT_ADD = new System.Windows.Forms.Button();
            this.OFD_ADDFile = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.TB_PASfilename);
            this.splitContainer1.Panel1.Controls.Add(this.LB_PASfilename);
            this.splitContainer1.Panel1.Controls.Add(this.LV_PASfileDir);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.Cancel);
            this.splitContainer1.Panel2.Controls.Add(this.OK);
            this.splitContainer1.Panel2.Controls.Add(this.BT_DEL);
            this.splitContainer1.Panel2.Controls.Add(this.BT_ADD);
            this.splitContainer1.Size = new System.Drawing.Size(427, 294);
            this.splitContainer1.SplitterDistance = 226;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // TB_PASfilename
            // 
            this.TB_PASfilename.Location = new System.Drawing.Point(216, 91);
            this.TB_PASfilename.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.TB_PASfilename.Name = "TB_PASfilename";
            this.TB_PASfilename.Size = new System.Drawing.Size(132, 25);
            this.TB_PASfilename.TabIndex = 2;
            // 
            // LB_PASfilename
            // 
            this.LB_PASfilename.AutoSize = true;
            this.LB_PASfilename.Location = new System.Drawing.Point(61, 95);
            this.LB_PASfilename.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LB_PASfilename.Name = "LB_PASfilename";
            this.LB_PASfilename.Size = new System.Drawing.Size(82, 15);
            this.LB_PASfilename.TabIndex = 1;
            this.LB_PASfilename.Text = "文件名称：";
            // 
            // LV_PASfileDir
            // 
            this.LV_PASfileDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LV_PASfileDir.Location = new System.Drawing.Point(0, 0);
            this.LV_PASfileDir.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.LV_PASfileDir.Name = "LV_PASfileDir";
            this.LV_PASfileDir.Size = new System.Drawing.Size(427, 226);
            this.LV_PASfileDir.TabIndex = 0;
            this.LV_PASfileDir.UseCompatibleStateImageBehavior = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(331, 18);
            this.Cancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(60, 29);
            this.Cancel.TabIndex = 3;
            this.Cancel.Text = "取消";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(249, 18);
            this.OK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(60, 29);
            this.OK.TabIndex = 2;
            this.OK.Text = "确定";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // BT_DEL
            // 
            this.BT_DEL.Location = new System.Drawing.Point(121, 18);
            this.BT_DEL.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.BT_DEL.Name = "BT_DEL";
            this.BT_DEL.Size = new System.Drawing.Size(60, 29);
            this.BT_DEL.TabIndex = 1;
            this.BT_DEL.Text = "删除";
            this.BT_DEL.UseVisualStyleBackColor = true;
            this.BT_DEL.Click += new System.EventHandler(this.BT_DEL_Click);
            // 
            // BT_ADD
            // 
            this.BT_ADD.Location = new System.Drawing.Point(41, 18);
            this.BT_ADD.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.BT_ADD.Name = "BT_ADD";
            this.BT_ADD.Size = new System.Drawing.Size(60, 29);
            this.BT_ADD.TabIndex = 0;
            this.BT_ADD.Text = "添加";
            this.BT_ADD.UseVisualStyleBackColor = true;
            this.BT_ADD.Click += new System.EventHandler(this.BT_ADD_Click);
            // 
            // OFD_ADDFile
            // 
            this.OFD_ADDFile.FileName = "添加文件";
            // 
            // F_PASFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 294);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "F_PASFiles";
            this.Text = "导入文件";
            this.Load += new System.EventHandler(this.F_PASFiles_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox TB_PASfilename;
        private System.Windows.Forms.Label LB_PASfilename;
        private System.Windows.Forms.ListView LV_PASfileDir;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button BT_DEL;
        private System.Windows.Forms.Button BT_ADD;
        private System.Windows.Forms.OpenFileDialog OFD_ADDFile;

    }
}
