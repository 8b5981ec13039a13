using System;
using System.ComponentModel;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// 密码修改：登录用户输入原密码后改为新密码
    /// </summary>
    public class FrmChangePassword : Office2007Form
    {
        public static bool IS_OPEN = false;

        public FrmChangePassword()
        {
            InitializeComponent();
        }

        private void FrmChangePassword_Load(object sender, EventArgs e)
        {
            IS_OPEN = true;
            txt_user.Text = Utility.userName;
        }

        private void FrmChangePassword_FormClosing(object sender, FormClosingEventArgs e)
        {
            IS_OPEN = false;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            object count = OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text, "select count(*) from raldeza_userinfotest where USERNAME=:name and PASSWORD=:pwd and SYSNAME='EMS'",
                new OracleParameter("name", Utility.userName), new OracleParameter("pwd", Utility.MD5Encrypt2(txt_old.Text.Trim())));
            if (int.Parse(count.ToString()) == 0)
            {
                MessageBox.Show("原密码不正确", "提示");
                return;
            }
            if (txt_new.Text.Trim() == "" || txt_new.Text != txt_confirm.Text)
            {
                MessageBox.Show("新密码为空或两次输入不一致", "提示");
                return;
            }
            OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "update raldeza_userinfotest set PASSWORD=:pwd where USERNAME=:name and SYSNAME='EMS'",
                new OracleParameter("pwd", Utility.MD5Encrypt2(txt_new.Text.Trim())), new OracleParameter("name", Utility.userName));
            MessageBox.Show("密码修改成功！", "结果", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows 窗体设计器生成的代码

        private IContainer components = null;
        private LabelX labelX1;
        private LabelX labelX2;
        private LabelX labelX3;
        private LabelX labelX4;
        private TextBox txt_user;
        private TextBox txt_old;
        private TextBox txt_new;
        private TextBox txt_confirm;
        private ButtonX btn_ok;
        private ButtonX btn_cancel;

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
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.txt_user = new System.Windows.Forms.TextBox();
            this.txt_old = new System.Windows.Forms.TextBox();
            this.txt_new = new System.Windows.Forms.TextBox();
            this.txt_confirm = new System.Windows.Forms.TextBox();
            this.btn_ok = new DevComponents.DotNetBar.ButtonX();
            this.btn_cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            this.labelX1.Location = new System.Drawing.Point(20, 20);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(80, 21);
            this.labelX1.Text = "用户名：";
            this.labelX2.Location = new System.Drawing.Point(20, 50);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(80, 21);
            this.labelX2.Text = "原密码：";
            this.labelX3.Location = new System.Drawing.Point(20, 80);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(80, 21);
            this.labelX3.Text = "新密码：";
            this.labelX4.Location = new System.Drawing.Point(20, 110);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(80, 21);
            this.labelX4.Text = "确认新密码：";
            this.txt_user.Location = new System.Drawing.Point(105, 20);
            this.txt_user.Name = "txt_user";
            this.txt_user.ReadOnly = true;
            this.txt_user.Size = new System.Drawing.Size(150, 21);
            this.txt_old.Location = new System.Drawing.Point(105, 50);
            this.txt_old.Name = "txt_old";
            this.txt_old.PasswordChar = '*';
            this.txt_old.Size = new System.Drawing.Size(150, 21);
            this.txt_old.TabIndex = 0;
            this.txt_new.Location = new System.Drawing.Point(105, 80);
            this.txt_new.Name = "txt_new";
            this.txt_new.PasswordChar = '*';
            this.txt_new.Size = new System.Drawing.Size(150, 21);
            this.txt_new.TabIndex = 1;
            this.txt_confirm.Location = new System.Drawing.Point(105, 110);
            this.txt_confirm.Name = "txt_confirm";
            this.txt_confirm.PasswordChar = '*';
            this.txt_confirm.Size = new System.Drawing.Size(150, 21);
            this.txt_confirm.TabIndex = 2;
            this.btn_ok.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_ok.Location = new System.Drawing.Point(60, 150);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 3;
            this.btn_ok.Text = "确定";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            this.btn_cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_cancel.Location = new System.Drawing.Point(160, 150);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // FrmChangePassword
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 195);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.txt_user);
            this.Controls.Add(this.txt_old);
            this.Controls.Add(this.txt_new);
            this.Controls.Add(this.txt_confirm);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChangePassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "密码修改";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmChangePassword_FormClosing);
            this.Load += new System.EventHandler(this.FrmChangePassword_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
