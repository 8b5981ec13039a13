/*
 * Asks the user for an output folder, then acts on it according to a mode number that the caller
 * puts in the form's Tag. In modes 0 and 1 it passes SFiles_Affair.Redact_D and the chosen folder
 * to SFiles_Affair.Folder_Handle, in opposite argument roles. In mode 2 it downloads a server file
 * through UpDownFile and writes it into the folder. Load reads Tag into m and fills the image
 * list, and button1 fills the read-only text box from a folder browser. OK then copies that text
 * into dir_Ok and runs the branch for m. The caller must set the static Redact_D and Redact_N
 * before OK, and mode 2 rewrites Redact_D.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Zallavo.SFiles_logicfile;
using Zallavo.udfiles;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;

namespace Zallavo.SFiles_Forms
{
    public class F_SFiles数据输入输出 : Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        private SFiles_Affair SFilesAClass = new SFiles_Affair();
        private Button OK;
        private Button Cancel;
        private ImageList imageList1;
        private FolderBrowserDialog folderBrowserDialog1;
        private Button button1;
        private TextBox textBox1;
        private Label label1;
        private string dir = "";
        private string dir_Ok = "";
        private int m = 0;
        private Image img1;
        private Image img2;
        private Image img3;
        private string Imadir = "";
        /// <summary>
        /// This is built when the form is constructed, so Utility.udserviceurl must already hold
        /// the service URL, which SetParams fills. Reassigning that field later does not change the
        /// string already passed here.
        /// </summary>
        private UpDownFile UDF = new UpDownFile(Utility.udserviceurl);
        
        public F_SFiles数据输入输出()
        {

            InitializeComponent();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // 得到目标系统的全部盘符名称
        public void Drive_Name(ComboBox Cbm)
        {
            Cbm.Items.Clear();
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            foreach (DriveInfo d in allDrives)
            {
                if (d.IsReady == true)
                    Cbm.Items.Add(d.Name);
            }

        }

        // 定义树形菜单节点方法
        public void SubForders(string dir, TreeView TV, TreeNode node)
        {
            int flag = 0;
            // Any exception, such as a folder that denies access, is caught and ignored, and the
            // nodes added before it stay in the tree.
            try
            {

                DirectoryInfo SrcDir = new DirectoryInfo(dir);
                TreeNode TrDir = new TreeNode();
                // A path of at most 3 characters is a drive root such as "C:\", and its folders
                // replace the tree's top level. A longer path such as "C:\Data" refills the
                // selected node, or the passed node when nothing is selected.
                if (dir.Length > 3)
                {
                    TrDir = TV.SelectedNode;
                    if (TV.SelectedNode == null) TrDir = node;
                    TrDir.Nodes.Clear();
                    foreach (DirectoryInfo di in SrcDir.GetDirectories())
                    {
                        TreeNode TreeDir = new TreeNode(di.Name.ToString());
                        TreeDir.ImageIndex = 0;
                        TrDir.Nodes.Add(TreeDir);
                        // Each folder gets an empty placeholder child so that it shows an expand
                        // marker before its own subfolders are read. A later call that refills
                        // that node removes the placeholder with Nodes.Clear.
                        TreeDir.Nodes.Add(new TreeNode(""));
                        flag = 1;
                    }
                }
                else
                {
                    TV.Nodes.Clear();
                    foreach (DirectoryInfo di in SrcDir.GetDirectories())
                    {
                        TreeNode TreeDir = new TreeNode(di.Name.ToString());
                        TreeDir.ImageIndex = 0;
                        TV.Nodes.Add(TreeDir);
                        TreeDir.Nodes.Add(new TreeNode(""));
                    }
                }

                if (flag == 0)
                    TrDir.ImageIndex = 0;
            }
            catch (Exception ex)
            {

            }
        }

        private void F_SFiles数据输入输出_Load(object sender, EventArgs e)
        {
            string s1_img;
            s1_img = Application.StartupPath;
            
            img1 = Image.FromFile(s1_img + "/Resource/00.png");
            img2 = Image.FromFile(s1_img + "/Resource/01.png");
            img3 = Image.FromFile(s1_img + "/Resource/03.png");
            // Added in this order, the images take indices 0, 1 and 2, so ImageIndex 0 in
            // SubForders shows 00.png. FromFile throws if any of the three files is missing.
            imageList1.Images.Add(img1);
            imageList1.Images.Add(img2);
            imageList1.Images.Add(img3);
            Imadir = SFilesAClass.UpAndDown_Dir(AppDomain.CurrentDomain.BaseDirectory);
            Imadir = SFilesAClass.UpAndDown_Dir(Imadir);
            Imadir = SFilesAClass.UpAndDown_Dir(Imadir);
            // The caller must set Tag to a number string before showing the form. A null Tag
            // throws NullReferenceException and a non-numeric one throws FormatException.
            m = int.Parse(this.Tag.ToString());
            switch (m)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            if (textBox1.Text == "") { MessageBox.Show("请选择输出位置!"); return; }
            // dir_Ok is filled only while it is empty, so after the first OK it keeps that folder
            // even if another one is browsed later.
            if (dir_Ok == "") dir_Ok = textBox1.Text;
            switch (m)
            {
                case 0:
                    // A result of 1 returns before DialogResult is set, so the dialog stays open.
                    if (SFilesAClass.Folder_Handle(SFiles_Affair.Redact_D + "\\" + SFilesAClass.Files_Name(dir_Ok, 1), dir_Ok, "data", 3) == 1) return;
                    break;
                case 1:
                    SFilesAClass.Folder_Handle(dir_Ok + "\\" + SFilesAClass.Files_Name(SFiles_Affair.Redact_D, 1), SFiles_Affair.Redact_D, "", 3);
                    break;
                case 2:
                    // Redact_D is static and is overwritten with the full server path. For
                    // example, "A" with Redact_N "b.doc" becomes uploadpath\SFiles\A\b.doc, and
                    // later readers of Redact_D see that long form.
                    SFiles_Affair.Redact_D = Utility.uploadpath + "\\SFiles\\" + SFiles_Affair.Redact_D + "\\" + SFiles_Affair.Redact_N;

                    if (File.Exists(dir_Ok + "\\" + this.SFilesAClass.Files_Name(SFiles_Affair.Redact_D, 1)))
                    {
                        if (MessageBox.Show("文件夹下有同名文件，是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                        {
                            // Answering No skips the download, but control still reaches the
                            // DialogResult.OK assignment below.
                            break;
                        }
                    }
                    byte[] bytes =  UDF.Down(SFiles_Affair.Redact_D);
                    // FileMode.Create truncates any existing file of that name, so the question
                    // above is the only step before overwriting.
                    FileStream fs = new FileStream(dir_Ok + "\\" + SFiles_Affair.Redact_N, System.IO.FileMode.Create);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close(); 
                    
                    if (System.IO.File.Exists(dir_Ok + "\\" + this.SFilesAClass.Files_Name(SFiles_Affair.Redact_D, 1)))
                    {
                        MessageBox.Show("文件导出成功！");
                    }
                    break;
            }
            // Setting DialogResult on a modal form closes it and hands OK back to ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            e.Node.SelectedImageIndex = e.Node.ImageIndex;
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(68, 72);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 3;
            this.OK.Text = "确定";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(243, 72);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 4;
            this.Cancel.Text = "取消";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(324, 27);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(31, 22);
            this.button1.TabIndex = 5;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(92, 28);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(226, 21);
            this.textBox1.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "选择路径：";
            // 
            // F_SFiles数据输入输出
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 117);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.Name = "F_数据输入输出";
            this.Text = "数据输入输出";
            this.Load += new System.EventHandler(this.F_SFiles数据输入输出_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = folderBrowserDialog1.SelectedPath;
            }
        }
    }
}
