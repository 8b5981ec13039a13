/*
 * A dialog that asks the user for a local folder and then acts on it according to the mode parsed
 * from Tag. Modes 0 and 1 pass paths built from that folder and the static PATM_Affair.Redact_D to
 * PATM_Affair.Folder_Handle. Mode 2 downloads one server file through the UpDownFile web client
 * and writes it into the folder. Drive_Name and SubForders fill a combo box with ready drives and
 * a tree view with folder levels, using placeholder children for lazy expansion.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Common;
using Zallavo.PATM_logicfile;
using Zallavo;
using DevComponents.DotNetBar;
using Zallavo.udfiles;

namespace Zallavo.PATM_Forms
{
    public class F_PATMInout : DevComponents.DotNetBar.Office2007Form
    {
        PATM_Affair PATMAClass = new PATM_Affair();
        string dir = "";
        string dir_Ok = "";//返回给主界面选择目录的路径
        int m = 0;//窗体区分表示，0：导入，1：导出，2：下载打开文件。
        string Imadir = "";
        /// <summary>
        /// A single web client is created with the form from Utility.udserviceurl; it is used for
        /// the mode 2 download.
        /// </summary>
        UpDownFile UDF = new UpDownFile(Utility.udserviceurl);
 
        public F_PATMInout()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 获取根目录
        /// </summary>
        /// <param name="Cbm"></param>
        public void Drive_Name(ComboBox Cbm)
        {
            Cbm.Items.Clear();
            // Only drives whose IsReady is true are added, so a drive with no medium is left out.
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                if (drive.IsReady){
                    Cbm.Items.Add(drive.Name);
                }
            }        
        }
        /// <summary>
        /// 遍历子文件夹
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="TV"></param>
        public void SubForders(string dir, TreeView TV, TreeNode node)
        {
            // Flas becomes 1 once any subfolder is added below a non-root node.
            int Flas = 0;
            try
            {
                DirectoryInfo theFolder = new DirectoryInfo(dir);
                TreeNode newNode = new TreeNode();
                // A path of three characters or fewer, such as C:\, is treated as a drive root:
                // the whole tree is cleared and its folders become top-level nodes.
                if (dir.Length <= 3)//当是第一层时
                {
                    TV.Nodes.Clear();
                    foreach (DirectoryInfo NextFolder in theFolder.GetDirectories())
                    {
                        TreeNode newBranch = new TreeNode(NextFolder.Name.ToString());
                        newBranch.ImageIndex = 0;
                        TV.Nodes.Add(newBranch);
                        // The empty child gives each folder node an expand mark before its own
                        // subfolders have been read.
                        newBranch.Nodes.Add(new TreeNode(""));
                    }
                }
                else
                {
                    // Below the root, the selected node is filled, or the node argument when
                    // nothing is selected; clearing it first removes the placeholder and any older
                    // children.
                    newNode = TV.SelectedNode;
                    if (TV.SelectedNode == null)
                        newNode = node;
                    newNode.Nodes.Clear();
                    foreach (DirectoryInfo NextFolder in theFolder.GetDirectories())
                    {
                        TreeNode newBranch = new TreeNode(NextFolder.Name.ToString());
                        newBranch.ImageIndex = 0;
                        newNode.Nodes.Add(newBranch);
                        newBranch.Nodes.Add(new TreeNode(""));
                        Flas = 1;
                    }
                }
                if (Flas == 0)
                    newNode.ImageIndex = 0;//说明没有子目录，设置为图标
            }
            catch (Exception)
            { }
        }

        private void F_PATMInout_Load(object sender, EventArgs e)
        {
            string s = "";
            s = Application.StartupPath;
            // The three images from the Resource folder under the startup path are appended after
            // the images loaded from the designer stream; a missing file throws during Load.
            img1 = Image.FromFile(s + @"/Resource/00.png");
            img2 = Image.FromFile(s + @"/Resource/01.png");
            img3 = Image.FromFile(s + @"/Resource/03.png");
            imageList1.Images.Add(img1); 
            imageList1.Images.Add(img2);
            imageList1.Images.Add(img3);
            Imadir = PATMAClass.UpAndDown_Dir(AppDomain.CurrentDomain.BaseDirectory);//返回上一级
            Imadir = PATMAClass.UpAndDown_Dir(Imadir);
            Imadir = PATMAClass.UpAndDown_Dir(Imadir);
            Imadir = PATMAClass.UpAndDown_Dir(Imadir);
            // m is fixed for the form's lifetime and selects the branch taken in OK_Click.
            m = int.Parse(this.Tag.ToString());
            switch  (m){
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:break;
            }
        }
        private void OK_Click(object sender, EventArgs e)
        {
            if (textBox1.Text == "")
            {
                MessageBox.Show("请选择输出位置!");
            }
            else
            {
                // dir_Ok takes the first non-empty folder chosen; later clicks reuse it even if
                // the text box has changed since.
                if (dir_Ok == "")
                    dir_Ok = textBox1.Text;
                switch (m)
                {
                    case 0:
                        // Import passes Redact_D joined with Files_Name of the chosen folder, then
                        // the chosen folder, "data" and 3.
                        PATMAClass.Folder_Handle(PATM_Affair.Redact_D + "\\" + PATMAClass.Files_Name(dir_Ok,1),dir_Ok, "data", 3); 
                        break;
                    case 1:
                        // Export passes the chosen folder joined with Files_Name of Redact_D, then
                        // Redact_D itself, an empty string and 3.
                        PATMAClass.Folder_Handle(dir_Ok + "\\" + PATMAClass.Files_Name(PATM_Affair.Redact_D,1), PATM_Affair.Redact_D, "",3); break;
                    case 2:
                        // Redact_D is overwritten with the full server path, so it no longer holds
                        // the relative folder afterwards; for example, uploadpath U, table T,
                        // Redact_D a and Redact_N f.txt give U\T\a\f.txt.
                        PATM_Affair.Redact_D = Utility.uploadpath + "\\" + PATM_Affair.tablename + "\\" + PATM_Affair.Redact_D + "\\" + PATM_Affair.Redact_N;
                        // Answering No breaks out before the download, but the dialog result below
                        // is still set to OK.
                        if (System.IO.File.Exists(dir_Ok + "\\" + PATMAClass.Files_Name(PATM_Affair.Redact_D, 1)))
                        {if (MessageBox.Show("文件夹下有同名文件，是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                            { break; }}
                        
                        // The whole file arrives as one byte array and is written as Redact_N in
                        // the chosen folder; FileMode.Create replaces any existing file with that
                        // name.
                        byte[] buffer_fromws = UDF.Down(PATM_Affair.Redact_D);
                        System.IO.FileStream fs_1 = new System.IO.FileStream(dir_Ok + "\\" + PATM_Affair.Redact_N,System.IO.FileMode.Create);
                        fs_1.Write(buffer_fromws, 0, buffer_fromws.Length);
                        fs_1.Close();
                        // The success message appears only if a file with the Files_Name-derived
                        // name now exists in the folder.
                        if (System.IO.File.Exists(dir_Ok + "\\" + PATMAClass.Files_Name(PATM_Affair.Redact_D, 1)))
                        {MessageBox.Show("文件导出成功！");}
                        break;
                }
                // Once a folder has been chosen, OK is returned in every mode.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {

            this.Close();
        }

        private void TV_PATMinout_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 0;
        }

        Image img1;
        Image img2;
        Image img3;
        private void button1_Click(object sender, EventArgs e)
        {
            if(folderBrowserDialog1.ShowDialog()==DialogResult.OK){
                textBox1.Text=folderBrowserDialog1.SelectedPath;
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_PATMInout));
            this.LB_PATMinout = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // LB_PATMinout
            // 
            this.LB_PATMinout.AutoSize = true;
            this.LB_PATMinout.Location = new System.Drawing.Point(19, 32);
            this.LB_PATMinout.Name = "LB_PATMinout";
            this.LB_PATMinout.Size = new System.Drawing.Size(65, 12);
            this.LB_PATMinout.TabIndex = 0;
            this.LB_PATMinout.Text = "选择磁盘：";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "0.png");
            this.imageList1.Images.SetKeyName(1, "1.png");
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(54, 78);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 3;
            this.OK.Text = "确定";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(214, 78);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 4;
            this.Cancel.Text = "取消";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(295, 28);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(32, 22);
            this.button1.TabIndex = 10;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(83, 28);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(206, 21);
            this.textBox1.TabIndex = 9;
            // 
            // F_PATMInout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 122);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.LB_PATMinout);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.Name = "F_PATMInout";
            this.Text = "数据输入输出";
            this.Load += new System.EventHandler(this.F_PATMInout_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LB_PATMinout;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
