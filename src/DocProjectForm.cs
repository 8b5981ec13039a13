/*
 * Base dialog that adds, renames or deletes a top-level project in a document library, first on
 * the file service and then in the database table. The caller sets Tag to 0, 1 or 2 before showing
 * it. The service call must succeed before any row changes. Derived classes supply the table, the
 * folder, the chosen project and the cleanup of its stored files.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Zallavo.udfiles;

namespace Zallavo
{
    /// <summary>
    /// The project dialog of a document library (PED's F_添加项目 for the others): Tag 0 adds a
    /// project (a row of NODETYPE 2 and its folder on the file service), 1 renames and 2 deletes the
    /// chosen one (Redact_M, Redact_D). On OK Redact_N and Redact_M hold the project's name and id.
    /// </summary>
    public abstract class DocProjectForm : DevComponents.DotNetBar.Office2007Form
    {
        protected DocProjectForm()
        {
            InitializeComponent();
        }

        protected abstract string Table { get; }
        protected abstract string Folder { get; }
        protected abstract string Redact_N { get; set; }
        protected abstract string Redact_M { get; set; }
        protected abstract string Redact_D { get; }
        protected abstract void DFiles_CleanUp(string Olddir, string Newdir, int n);

        private int Mark
        {
            // Tag must be set before the form loads; int.Parse throws if it is missing or not a
            // number.
            get { return int.Parse(this.Tag.ToString()); }
        }

        private void DocProjectForm_Load(object sender, EventArgs e)
        {
            // Delete hides the name box and leaves it empty; rename starts from the current name.
            TB_项目名称.Visible = Mark != 2;
            TB_项目名称.Text = Mark == 1 ? Redact_N : "";
            LB1_Tjxm.Text = Mark == 2 ? "项目可能包含多个子文件夹及文件，\n是否还要删除。" : "项目名称：";
        }

        private void OK_Click(object sender, EventArgs e)
        {
            string name = TB_项目名称.Text.Trim();
            if (Mark < 2 && name == "")
            {
                MessageBox.Show("项目名称不能为空。");
                return;
            }
            // Adding uses the new name as the folder; rename and delete act on the chosen
            // project's existing folder.
            string dir = Mark == 0 ? name : Redact_D;
            // The file service answers 0 done, 1 server error, 2 the folder exists.
            int ifex = new UpDownFile(Utility.udserviceurl).Folder_Handle(Utility.uploadpath + "\\" + Folder + "\\" + dir, "", name, Mark);
            if (ifex == 0)
            {
                switch (Mark)
                {
                    case 0:
                        OledbHelper.getsqlcom("insert into " + Table + " (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(0,:p0,:p1,2,:p2)", name, name, Utility.userName);
                        // The new row's id is taken as the table's largest NODEID, read right
                        // after the insert.
                        Redact_M = OledbHelper.getDataSet("select max(NODEID) from " + Table, Table).Tables[0].Rows[0][0].ToString();
                        break;
                    case 1:
                        OledbHelper.getsqlcom("update " + Table + " set NODENAME=:p0,NODEPATH=:p1 where NODEID=:p2", name, name, int.Parse(Redact_M));
                        // Stored files are carried from the old folder name to the new one.
                        DFiles_CleanUp(dir, name, 1);
                        break;
                    case 2:
                        OledbHelper.getsqlcom("delete " + Table + " where NODEID=:p0", int.Parse(Redact_M));
                        DFiles_CleanUp(dir, dir, 2);
                        break;
                }
                // On delete the name box was left empty at load, so Redact_N becomes empty.
                Redact_N = name;
                this.DialogResult = DialogResult.OK;
            }
            if (ifex == 2) MessageBox.Show("该文件夹已存在，请修改文件名！");
            // Close always runs, so a service error (1) or an existing folder (2) closes the
            // dialog without OK and with no row changed.
            this.Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TB_项目名称_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Path.GetInvalidFileNameChars includes the backspace control character, so it is
            // exempted to keep editing possible; any other character not allowed in file names is
            // dropped.
            if (e.KeyChar != '\b' && Array.IndexOf(Path.GetInvalidFileNameChars(), e.KeyChar) >= 0) e.Handled = true;
            // Enter submits the dialog.
            if (e.KeyChar == (char)13) this.OK_Click(sender, e);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.LB1_Tjxm = new System.Windows.Forms.Label();
            this.TB_项目名称 = new System.Windows.Forms.TextBox();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LB1_Tjxm
            // 
            this.LB1_Tjxm.AutoSize = true;
            this.LB1_Tjxm.Location = new System.Drawing.Point(41, 41);
            this.LB1_Tjxm.Name = "LB1_Tjxm";
            this.LB1_Tjxm.TabIndex = 0;
            this.LB1_Tjxm.Text = "项目名称：";
            // 
            // TB_项目名称
            // 
            this.TB_项目名称.Location = new System.Drawing.Point(134, 38);
            this.TB_项目名称.Name = "TB_项目名称";
            this.TB_项目名称.Size = new System.Drawing.Size(136, 21);
            this.TB_项目名称.TabIndex = 1;
            this.TB_项目名称.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_项目名称_KeyPress);
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(43, 87);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 2;
            this.OK.Text = "确定";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(195, 87);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 3;
            this.Cancel.Text = "取消";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // DocProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(311, 122);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.TB_项目名称);
            this.Controls.Add(this.LB1_Tjxm);
            this.Name = "DocProjectForm";
            this.Text = "添加项目";
            this.Load += new System.EventHandler(this.DocProjectForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LB1_Tjxm;
        private System.Windows.Forms.TextBox TB_项目名称;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;

        #endregion
    }
}
