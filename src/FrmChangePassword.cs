/*
 * Lets the logged-in user change their password. It checks the old password by counting rows for
 * the user and MD5Encrypt2 of the entered text. It then checks the new entries and calls
 * SetPassword with the new password and a parameterised condition for the same user. The input
 * rows come from the base Row helper.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;

namespace Zallavo
{
    /// <summary>
    /// 密码修改：登录用户输入原密码后改为新密码
    /// </summary>
    public class FrmChangePassword : FrmPasswordBase
    {
        public static bool IS_OPEN = false;
        private TextBox txt_user, txt_old, txt_new, txt_confirm;

        public FrmChangePassword() : base("密码修改", "确定", "取消")
        {
            // Read-only and filled from Utility.userName, so only the current user's password can
            // be changed.
            txt_user = Row("用户名：", new TextBox { Name = "txt_user", ReadOnly = true, Text = Utility.userName });
            txt_old = Row("原密码：", new TextBox { Name = "txt_old", PasswordChar = '*' });
            txt_new = Row("新密码：", new TextBox { Name = "txt_new", PasswordChar = '*' });
            txt_confirm = Row("确认新密码：", new TextBox { Name = "txt_confirm", PasswordChar = '*' });
            this.AcceptButton = this.btn_ok;
        }

        protected override void SetOpen(bool open)
        {
            IS_OPEN = open;
        }

        protected override void btn_ok_Click(object sender, EventArgs e)
        {
            // The values are bound as parameters, not joined into the SQL. The old password is
            // trimmed before hashing, so leading and trailing spaces are ignored.
            object count = OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text, "select count(*) from raldeza_userinfotest where USERNAME=:name and PASSWORD=:pwd and SYSNAME='EMS'",
                new OracleParameter("name", Utility.userName), new OracleParameter("pwd", Utility.MD5Encrypt2(txt_old.Text.Trim())));
            // Zero matching rows means the old password did not match, and nothing is changed.
            if (int.Parse(count.ToString()) == 0)
            {
                MessageBox.Show("原密码不正确", "提示");
                return;
            }
            // Emptiness is tested after trimming but the two entries are compared raw. Example:
            // "abc" and "abc " are rejected as different.
            if (txt_new.Text.Trim() == "" || txt_new.Text != txt_confirm.Text)
            {
                MessageBox.Show("新密码为空或两次输入不一致", "提示");
                return;
            }
            // The trimmed new password is passed on, matching how the old one was trimmed before
            // hashing.
            SetPassword(txt_new.Text.Trim(), "USERNAME=:name and SYSNAME='EMS'", new OracleParameter("name", Utility.userName));
            MessageBox.Show("密码修改成功！", "结果", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }
    }
}
