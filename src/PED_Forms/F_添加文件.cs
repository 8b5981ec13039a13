/*
 * A dialog whose Tag picks one of three jobs: upload chosen local files into the folder named by
 * PED_Affair.Redact_D and record each one in raldeza_ped, rename the stored document, or delete
 * it. Load sets up the controls for the mode. The add and delete buttons edit a pending list of
 * paths. OK, or Enter, does the work through the UpDownFile service and OledbHelper and then
 * closes the form. All modes share the static PED_Affair fields Redact_D, Redact_N and Redact_M.
 * In add mode the results go back through PED_Affair.ADD_LV, one item per recorded file, with its
 * node id in the item's Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zallavo.PED_logicfile;

namespace Zallavo.PED_Forms
{
    public class F_添加文件 : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Nothing in the shown code assigns this, so Dispose skips it while it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label LB_名称;
        private TextBox TB_名称;
        private Button BT_ADD;
        private Button BT_DELETE;
        private Button BT_OK;
        private Button BT_CANEL;
        private OpenFileDialog openFileDialog1;
        private ListView listView_Dir;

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
            this.LB_名称 = new Label();
            this.TB_名称 = new TextBox();
            this.BT_ADD = new Button();
            this.BT_DELETE = new Button();
            this.BT_OK = new Button();
            this.BT_CANEL = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.listView_Dir = new ListView();
            this.SuspendLayout();
            // 
            // LB_名称
            // 
            this.LB_名称.AutoSize = true;
            this.LB_名称.Location = new Point(33, 52);
            this.LB_名称.Name = "LB_名称";
            this.LB_名称.Size = new Size(65, 12);
            this.LB_名称.TabIndex = 0;
            this.LB_名称.Text = "文件名称：";
            // 
            // TB_名称
            // 
            this.TB_名称.Location = new Point(126, 49);
            this.TB_名称.Name = "TB_名称";
            this.TB_名称.Size = new Size(136, 21);
            this.TB_名称.TabIndex = 1;
            // 
            // BT_ADD
            // 
            this.BT_ADD.Location = new Point(13, 122);
            this.BT_ADD.Name = "BT_ADD";
            this.BT_ADD.Size = new Size(51, 23);
            this.BT_ADD.TabIndex = 2;
            this.BT_ADD.Text = "添加";
            this.BT_ADD.UseVisualStyleBackColor = true;
            this.BT_ADD.Click += new EventHandler(this.BT_ADD_Click);
            // 
            // BT_DELETE
            // 
            this.BT_DELETE.Location = new Point(78, 122);
            this.BT_DELETE.Name = "BT_DELETE";
            this.BT_DELETE.Size = new Size(51, 23);
            this.BT_DELETE.TabIndex = 3;
            this.BT_DELETE.Text = "删除";
            this.BT_DELETE.UseVisualStyleBackColor = true;
            this.BT_DELETE.Click += new EventHandler(this.BT_DELETE_Click);
            // 
            // BT_OK
            // 
            this.BT_OK.Location = new Point(157, 122);
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Size = new Size(51, 23);
            this.BT_OK.TabIndex = 4;
            this.BT_OK.Text = "确定";
            this.BT_OK.UseVisualStyleBackColor = true;
            this.BT_OK.Click += new EventHandler(this.BT_OK_Click);
            // 
            // BT_CANEL
            // 
            this.BT_CANEL.Location = new Point(226, 122);
            this.BT_CANEL.Name = "BT_CANEL";
            this.BT_CANEL.Size = new Size(51, 23);
            this.BT_CANEL.TabIndex = 5;
            this.BT_CANEL.Text = "取消";
            this.BT_CANEL.UseVisualStyleBackColor = true;
            this.BT_CANEL.Click += new EventHandler(this.BT_CANEL_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // listView_Dir
            // 
            this.listView_Dir.Location = new Point(0, 0);
            this.listView_Dir.Name = "listView_Dir";
            this.listView_Dir.Size = new Size(291, 116);
            this.listView_Dir.TabIndex = 6;
            this.listView_Dir.UseCompatibleStateImageBehavior = false;
            // 
            // F_添加文件
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 152);
            this.Controls.Add(this.BT_CANEL);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.BT_DELETE);
            this.Controls.Add(this.BT_ADD);
            this.Controls.Add(this.TB_名称);
            this.Controls.Add(this.LB_名称);
            this.Controls.Add(this.listView_Dir);
            this.Name = "F_添加文件";
            this.Text = "添加文件";
            this.Load += new EventHandler(this.F_添加文件_Load);
            this.KeyPress += new KeyPressEventHandler(this.F_添加文件_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Load and OK both parse Tag, so a caller has to set Tag to an integer before the form
        /// loads; a null Tag makes ToString throw.
        /// </summary>
        public F_添加文件()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Used only for Files_Name, which turns a path into the stored file name.
        /// </summary>
        PED_Affair PEDAClass = new PED_Affair();

        private static string SqlText(string value)
        {
            // Doubles single quotes so the value stays inside a quoted SQL literal, for example
            // a'b becomes a''b. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        private void F_添加文件_Load(object sender, EventArgs e)
        {
            bool A;
            A = true;
            // Tag selects the mode and must hold an integer: 0 adds files, 1 renames the stored
            // document and 2 deletes it. Mode 0 shows the file list, and the other modes show the
            // name box.
            if (int.Parse(this.Tag.ToString()) == 0)
                A = true;
            else
                A = false;
            this.listView_Dir.Visible = A;
            this.BT_ADD.Visible = A;
            this.BT_DELETE.Visible = A;
            this.TB_名称.Visible = !A;
            this.LB_名称.Visible = !A;
            // A Tag outside 0 to 2 matches no case, so the visibility already set above stays and
            // the label keeps its designer text.
            switch (int.Parse(this.Tag.ToString()))
            {
                case 0:
                    listView_Dir.Items.Clear();
                    listView_Dir.Columns.Clear();
                    listView_Dir.GridLines = true;
                    //设置使用那种样式   
                    listView_Dir.View = View.Details;
                    //设置选中一行的时候整行都选中   
                    listView_Dir.FullRowSelect = true;
                    // Five pixels narrower than the list, so the single column fits inside it.
                    listView_Dir.Columns.Add("文件路径", listView_Dir.Width - 5, HorizontalAlignment.Center); ;
                    break;
                case 1:
                case 2:
                    // Cases 1 and 2 share this block, and these two checks pick the wording for
                    // each.
                    if (int.Parse(this.Tag.ToString()) == 1)
                    {
                        LB_名称.Text = "文件名称：";
                        // Rename mode starts from the current stored name, which OK later trims
                        // and uses as the new name.
                        TB_名称.Text = PED_Affair.Redact_N;
                    }
                    if (int.Parse(this.Tag.ToString()) == 2)
                    {
                        // A is false in delete mode, so this hides the name box and leaves only
                        // the confirmation label.
                        TB_名称.Visible = A;
                        LB_名称.Text = "是否删除该文件?";
                    }
                    break;
            }
        }

        private void BT_ADD_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "所有文件(*.*)|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string A = openFileDialog1.FileName;
                // The pending list is checked before the new path is added, so a path appears in
                // it at most once.
                for (int i = 0; i < listView_Dir.Items.Count; i++)
                {
                    // Duplicates are found by exact, case-sensitive full path only.
                    if (A == listView_Dir.Items[i].Text)
                    {
                        MessageBox.Show("该文件已存在，无法添加。");
                        return;
                    }
                }
                ListViewItem A_LV = new ListViewItem(A);
                listView_Dir.Items.Add(A_LV);
                if (A.Length > listView_Dir.Width)
                    listView_Dir.Width = A.Length;
            }
        }

        private void BT_OK_Click(object sender, EventArgs e)
        {
            string A = "";
            string B = "";
            int T = int.Parse(this.Tag.ToString());
            // Holds the latest upload or File_Handle result, and stays -1 when no upload or
            // File_Handle call runs.
            int X = -1;
            // Redact_M is parsed in every mode, so a non-numeric value throws before any file or
            // record is touched.
            int MID = int.Parse(PED_Affair.Redact_M);
            switch (T)
            {
                case 0:
                    if (listView_Dir.Items.Count > 0)
                    {
                        // The shared list is rebuilt so it holds only the files added in this run.
                        PED_Affair.ADD_LV.Items.Clear();
                        PED_Affair.ADD_LV.Columns.Clear();
                        //设置使用那种样式   
                        PED_Affair.ADD_LV.GridLines = true;
                        PED_Affair.ADD_LV.View = View.Details;
                        //创建一个数据列头   
                        PED_Affair.ADD_LV.Columns.Add("文件名", 80, HorizontalAlignment.Center);
                        for (int i = 0; i < listView_Dir.Items.Count; i++)
                        {
                            A = listView_Dir.Items[i].Text;
                            // B is the stored path relative to the upload root: the folder in
                            // Redact_D, a backslash, then the derived file name.
                            B = PED_Affair.Redact_D + "\\" + PEDAClass.Files_Name(A, T);
                            // B always contains a backslash, so LastIndexOf never returns -1. The
                            // folder is the whole of Redact_D.
                            string F_WJJ = B.Substring(0, B.LastIndexOf("\\"));
                            string UDPATH = Utility.uploadpath + "\\Ped\\" + B;
                            //上传文件逻辑
                            System.IO.FileStream fs = System.IO.File.OpenRead(A);
                            byte[] bytImage = new byte[fs.Length];
                            fs.Read(bytImage, 0, bytImage.Length);
                            fs.Close();
                            Zallavo.udfiles.UpDownFile Cyl = new Zallavo.udfiles.UpDownFile(Utility.udserviceurl);
                            string updatapath = Utility.uploadpath + "\\Ped\\" + B;
                            // With uploadpath U, Redact_D docs and derived name a.txt, the target
                            // is U\Ped\docs\a.txt.
                            X = Cyl.UploadFiles(updatapath,bytImage);
                            // The upload result decides the step: 0 records the file, 1 drops it
                            // from the list, and 2 asks whether to replace the existing file.
                            switch(X)
                            {
                                case 0:                                    
                                    // The row stores the folder's node id from Redact_M, the file
                                    // name, its folder, mode 0 as the node type and the current
                                    // user name.
                                    A = "insert into raldeza_ped (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + MID + ",'" +
                                        SqlText(PEDAClass.Files_Name(A, T)) + "','" + SqlText(F_WJJ) + "'," + T + ",'" + SqlText(Utility.userName) + "')";
                                    OledbHelper.getsqlcom(A);
                                    // Takes the highest NODEID as the id of the row just inserted,
                                    // and stores it in the list item's Tag.
                                    DataSet Ds_path = OledbHelper.getDataSet("select max(NODEID) from raldeza_ped", "raldeza_ped");
                                    // The display name comes from B, and the row's node id goes in
                                    // Tag so the caller can act on the new row.
                                    ListViewItem A_LV2 = new ListViewItem(PEDAClass.Files_Name(B, T));
                                    A_LV2.Tag = int.Parse(Ds_path.Tables[0].Rows[0][0].ToString());
                                    PED_Affair.ADD_LV.Items.Add(A_LV2);
                                    break;
                                case 1:
                                    listView_Dir.Items[i].Remove();
                                    // Removing the item shifts the later items down by one, so i
                                    // is stepped back to avoid skipping the next path.
                                    i--;
                                    break;
                                case 2:
                                    if (MessageBox.Show("文件夹下有同名文件，是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                                        X = Cyl.UploadFilesDir(UDPATH, bytImage);
                                    else
                                    { }
                                    if (X == 0)
                                        MessageBox.Show("文件添加成功！");
                                    else
                                        MessageBox.Show("文件添加失败！");
                                    break;
                            }
                            // This is set after each file whatever X was, so the caller gets OK
                            // once any file has been processed.
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        MessageBox.Show("添加的文件不能为空。");
                    }
                    break;
                case 1:
                    //修改逻辑
                    B = Utility.uploadpath + "\\Ped\\" + PED_Affair.Redact_D + "\\" + PED_Affair.Redact_N;
                    A = TB_名称.Text.Trim();
                    // The new name and the current folder go into this statement, and the row is
                    // picked by the id in Redact_M.
                    A = "update raldeza_ped set NODENAME='" + SqlText(TB_名称.Text.Trim()) + "',NODEPATH='" + SqlText(PED_Affair.Redact_D) + "' where NODEID='" + PED_Affair.Redact_M + "'";
                    break;
                case 2:
                    //删除逻辑
                    B = Utility.uploadpath + "\\Ped\\" + PED_Affair.Redact_D + "\\" + PED_Affair.Redact_N;
                    // Removes the record whose NODEID is the id in Redact_M.
                    A = "delete raldeza_ped where NODEID=" + PED_Affair.Redact_M;
                    break;
            }
            // In rename and delete modes the stored file is handled first. The database statement
            // runs only when File_Handle does not return 1, so a result of 1 leaves the record
            // unchanged and cancels the dialog.
            if (T > 0)
            {
                Zallavo.udfiles.UpDownFile Cyl = new Zallavo.udfiles.UpDownFile(Utility.udserviceurl);
                // Built from the current name before any rename, so File_Handle works on the file
                // as it is stored now.
                string UDPATH = Utility.uploadpath + "\\Ped\\" + PED_Affair.Redact_D + "\\" + PED_Affair.Redact_N;
                // The trimmed name box text is the new name in rename mode. In delete mode the box
                // is hidden but still passed.
                X = Cyl.File_Handle(UDPATH, "", TB_名称.Text.Trim(), T);
                if (X == 1)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    OledbHelper.getsqlcom(A);
                    if (T == 1)
                        PED_Affair.Redact_N = TB_名称.Text.Trim();
                    this.DialogResult = DialogResult.OK;
                }
            }
            // Close runs in every mode, so the empty-list message also ends the dialog.
            this.Close();
        }

        private void BT_DELETE_Click(object sender, EventArgs e)
        {
            // With several rows selected, only the first is removed.
            if (listView_Dir.SelectedItems.Count > 0)
            {
                ListViewItem A_LV = listView_Dir.SelectedItems[0];
                A_LV.Remove();
            }
            else
            {
                MessageBox.Show("请选择要删除的文件。");
            }
        }

        private void BT_CANEL_Click(object sender, EventArgs e)
        {
            // Gives the caller Cancel, so it can tell this path apart from a completed OK.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void F_添加文件_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A carriage return runs the same path as the OK button.
            if (e.KeyChar == '\r')
                this.BT_OK_Click( sender, e);
        }
    }
}
