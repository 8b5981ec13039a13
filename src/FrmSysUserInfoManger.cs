/*
 * Fills in the settings of the generic record manager it inherits for the user table. The paged
 * list reads a view that joins each user to a role name and keeps only SYSNAME 'EMS' rows. Inserts
 * always write SYSNAME 'EMS', and a count query on user name within 'EMS' blocks duplicates. The
 * three input boxes are built by Input, and the password box is also assigned to hashed.
 */
using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// 用户管理：用户的列表（含角色）、新增（密码存 MD5）、删除
    /// </summary>
    public class FrmSysUserInfoManger : FrmRecordManager
    {
        /// <summary>
        /// Static, so every instance shares it; only SetOpen writes it.
        /// </summary>
        public static bool IS_OPEN = false;
        /// <summary>用户列表的列和行，用户授权也用。</summary>
        internal const string UserColumns = "USERNAME as 用户名,REALNAME as 真实姓名,rolename as 角色,id as 编号",
            UserView = "(select u.id,u.USERNAME,u.REALNAME,r.rolename from raldeza_userinfotest u left join raldeza_userroletest r on u.rid=r.id where u.SYSNAME='EMS')";
        private TextBoxItem txt_user_name, txt_password, txt_real_name;

        public FrmSysUserInfoManger()
        {
            this.Text = "用户管理";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(660, 289);
            table = "raldeza_userinfotest";
            view = UserView;
            columns = UserColumns;
            displayColumns = "用户名,真实姓名,角色";
            insertSql = "insert into raldeza_userinfotest(USERNAME,PASSWORD,SYSNAME,REALNAME) values(:user_name,:password,'EMS',:real_name)";
            right = "用户";
            inputMessage = "请输入用户名和密码";
            uniqueSql = "select count(*) from raldeza_userinfotest where USERNAME=:user_name and SYSNAME='EMS'";
            uniqueMessage = "用户名已存在";
            // The first two inputs created below, user name and password, are the ones
            // inputMessage asks for, so keep them first if this count stays 2.
            required = 2;
            txt_user_name = Input("user_name", "用户名：", 100);
            // The names given to Input match the :user_name, :password and :real_name placeholders
            // in insertSql and uniqueSql; renaming one without the other breaks the insert or the
            // uniqueness check.
            hashed = txt_password = Input("password", "密码：", 100);
            txt_real_name = Input("real_name", "真实姓名：", 100);
        }

        protected override void SetOpen(bool open)
        {
            IS_OPEN = open;
        }
    }
}
