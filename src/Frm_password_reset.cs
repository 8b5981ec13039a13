/*
 * Resets a user's password on top of FrmPasswordBase. The constructor adds a user list and a
 * new-password box, which defaults to 123456, and hooks Load. Load fills the list with 'EMS' users
 * ordered by id. Reset checks the input, then calls SetPassword with a where clause on the chosen
 * id and shows the new password.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace Zallavo
{
    /// <summary>
    /// 重置密码：把选中用户的密码重置为新密码
    /// </summary>
    public class Frm_password_reset : FrmPasswordBase
    {
        public static bool IS_OPEN = false;
        private ComboBoxEx cmb_user;
        private TextBox txt_password;

        public Frm_password_reset() : base("重置密码", "重置", "关闭")
        {
            cmb_user = Row("用户：", new ComboBoxEx { Name = "cmb_user", DropDownStyle = ComboBoxStyle.DropDownList });
            // The default text means a reset without typing sets 123456.
            txt_password = Row("新密码：", new TextBox { Name = "txt_password", Text = "123456" });
            this.Load += new EventHandler(this.Frm_password_reset_Load);
        }

        protected override void SetOpen(bool open)
        {
            IS_OPEN = open;
        }

        private void Frm_password_reset_Load(object sender, EventArgs e)
        {
            cmb_user.DisplayMember = "USERNAME";
            cmb_user.ValueMember = "id";
            cmb_user.DataSource = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text, "select id,USERNAME from raldeza_userinfotest where SYSNAME='EMS' order by id").Tables[0];
        }

        protected override void btn_ok_Click(object sender, EventArgs e)
        {
            // An all-space entry trims to empty and is rejected.
            if (cmb_user.SelectedValue == null || txt_password.Text.Trim() == "")
            {
                MessageBox.Show("请选择用户并输入新密码", "提示");
                return;
            }
            // The :id in the where fragment matches the parameter name. The trimmed text is what
            // gets stored and shown, so surrounding spaces never reach the password.
            SetPassword(txt_password.Text.Trim(), "id=:id", new OracleParameter("id", cmb_user.SelectedValue));
            MessageBox.Show("用户" + cmb_user.Text + "的密码已重置为：" + txt_password.Text.Trim(), "结果", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
