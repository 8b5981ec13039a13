/*
 * Base dialog that imports a local folder into a document library, or exports one stored file to a
 * local folder. Derived forms supply the library folder, the chosen node's directory and file
 * name, and the import routine. The caller sets Tag before showing the dialog, and OK_Click reads
 * it to pick the branch. The dialog closes with OK unless a step reports failure or the user
 * declines.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Zallavo.udfiles;

namespace Zallavo
{
    /// <summary>
    /// The import/export dialog of a document library (SFiles' F_SFiles数据输入输出 for the others):
    /// the user picks a folder of this machine; Tag 0 imports it under the chosen node through the
    /// Affair's Folder_Handle, Tag 2 saves the chosen stored file (Redact_D, Redact_N) there.
    /// </summary>
    public abstract class DocInoutForm : DevComponents.DotNetBar.Office2007Form
    {
        protected DocInoutForm()
        {
            InitializeComponent();
        }

        protected abstract string Folder { get; }
        protected abstract string Redact_N { get; }
        protected abstract string Redact_D { get; }
        protected abstract int Folder_Handle(string dir, string Sdir, string NewName, int n);

        private void OK_Click(object sender, EventArgs e)
        {
            // textBox1 is read-only and filled only by button1_Click, so an empty value means no
            // folder has been picked yet.
            string dir = textBox1.Text;
            if (dir == "")
            {
                MessageBox.Show("请选择文件夹!");
                return;
            }
            // Tag must hold a number, or int.Parse throws; any value other than 0 or 2 skips both
            // branches and still closes with OK.
            switch (int.Parse(this.Tag.ToString()))
            {
                case 0:
                    // The target is the node's directory plus the picked folder's own name:
                    // Redact_D "A" and dir "D:\docs\maps" give "A\maps". A result of 1 keeps the
                    // dialog open.
                    if (Folder_Handle(Redact_D + "\\" + Path.GetFileName(dir), dir, "data", 3) == 1) return;
                    break;
                case 2:
                    string file = dir + "\\" + Redact_N;
                    // An existing file is replaced only if the user agrees; answering No leaves
                    // the dialog open.
                    if (File.Exists(file) && MessageBox.Show("文件夹下有同名文件，是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No) return;
                    try
                    {
                        // The server path is uploadpath\Folder\Redact_D\Redact_N; any failure in
                        // the download or the write is reported and the dialog stays open.
                        File.WriteAllBytes(file, new UpDownFile(Utility.udserviceurl).Down(Utility.uploadpath + "\\" + Folder + "\\" + Redact_D + "\\" + Redact_N));
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("文件导出失败！");
                        return;
                    }
                    MessageBox.Show("文件导出成功！");
                    break;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.LB_inout = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // LB_inout
            // 
            this.LB_inout.AutoSize = true;
            this.LB_inout.Location = new System.Drawing.Point(19, 32);
            this.LB_inout.Name = "LB_inout";
            this.LB_inout.TabIndex = 0;
            this.LB_inout.Text = "选择磁盘：";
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
            // DocInoutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 122);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.LB_inout);
            this.MaximizeBox = false;
            this.Name = "DocInoutForm";
            this.Text = "数据输入输出";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LB_inout;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

        #endregion
    }
}
