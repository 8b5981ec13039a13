using System;
using System.ComponentModel;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Zallavo
{
    /// <summary>
    /// 重置密码：把选中用户的密码重置为新密码
    /// </summary>
    public class Frm_password_reset : Office2007Form
    {
        public static bool IS_OPEN = false;

        public Frm_password_reset()
        {
            InitializeComponent();
        }

        private void Frm_password_reset_Load(object sender, EventArgs e)
        {
            IS_OPEN = true;
            cmb_user.DisplayMember = "USERNAME";
            cmb_user.ValueMember = "id";
            cmb_user.DataSource = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text, "select id,USERNAME from raldeza_userinfotest where SYSNAME='EMS' order by id").Tables[0];
        }

        private void Frm_password_reset_FormClosing(object sender, FormClosingEventArgs e)
        {
            IS_OPEN = false;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (cmb_user.SelectedValue == null || txt_password.Text.Trim() == "")
            {
                MessageBox.Show("请选择用户并输入新密码", "提示");
                return;
            }
            OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "update raldeza_userinfotest set PASSWORD=:pwd where id=:id",
                new OracleParameter("pwd", Utility.MD5Encrypt2(txt_password.Text.Trim())), new OracleParameter("id", cmb_user.SelectedValue));
            MessageBox.Show("用户" + cmb_user.Text + "的密码已重置为：" + txt_password.Text.Trim(), "结果", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows 窗体设计器生成的代码

        private IContainer components = null;
        private LabelX labelX1;
        private LabelX labelX2;
        private ComboBoxEx cmb_user;
        private TextBox txt_password;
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
            this.cmb_user = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.txt_password = new System.Windows.Forms.TextBox();
            this.btn_ok = new DevComponents.DotNetBar.ButtonX();
            this.btn_cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            this.labelX1.Location = new System.Drawing.Point(20, 20);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(70, 21);
            this.labelX1.Text = "用户：";
            this.labelX2.Location = new System.Drawing.Point(20, 50);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(70, 21);
            this.labelX2.Text = "新密码：";
            this.cmb_user.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_user.Location = new System.Drawing.Point(95, 20);
            this.cmb_user.Name = "cmb_user";
            this.cmb_user.Size = new System.Drawing.Size(150, 21);
            this.cmb_user.TabIndex = 0;
            this.txt_password.Location = new System.Drawing.Point(95, 50);
            this.txt_password.Name = "txt_password";
            this.txt_password.Size = new System.Drawing.Size(150, 21);
            this.txt_password.TabIndex = 1;
            this.txt_password.Text = "123456";
            this.btn_ok.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_ok.Location = new System.Drawing.Point(50, 90);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 2;
            this.btn_ok.Text = "重置";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            this.btn_cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_cancel.Location = new System.Drawing.Point(150, 90);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.Text = "关闭";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // Frm_password_reset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(275, 135);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.cmb_user);
            this.Controls.Add(this.txt_password);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_password_reset";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "重置密码";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_password_reset_FormClosing);
            this.Load += new System.EventHandler(this.Frm_password_reset_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
