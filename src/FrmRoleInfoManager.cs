/*
 * Configures the record manager for rows of raldeza_userroletest whose sysname is EMS, with
 * IS_OPEN tracking whether the window is open.
 */
using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// 角色管理：角色的列表、新增、删除（该角色的用户不再有角色）
    /// </summary>
    public class FrmRoleInfoManager : FrmRecordManager
    {
        public static bool IS_OPEN = false;
        private TextBoxItem txt_role_name;

        public FrmRoleInfoManager()
        {
            this.Text = "角色管理";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(660, 289);
            table = "raldeza_userroletest";
            // The view limits the list and its count to EMS roles; deletes still go by id against
            // the whole table.
            view = "(select * from raldeza_userroletest where sysname='EMS')";
            columns = "rolename as 角色名称,gid as 角色权限,id as 编号";
            displayColumns = "角色名称,角色权限";
            // A new role starts with an empty gid, so it holds no resources.
            insertSql = "insert into raldeza_userroletest(rolename,gid,sysname) values(:role_name,'','EMS')";
            right = "角色";
            inputMessage = "请输入角色名称";
            uniqueSql = "select count(*) from raldeza_userroletest where rolename=:role_name and sysname='EMS'";
            uniqueMessage = "角色名称已存在";
            // Users holding the role get a null rid before the role row goes.
            unlinkSql = "update raldeza_userinfotest set rid=null where rid=:id";
            // Named role_name so its parameter matches :role_name in both insertSql and uniqueSql.
            txt_role_name = Input("role_name", "角色名称：", 150);
        }

        protected override void SetOpen(bool open)
        {
            IS_OPEN = open;
        }
    }
}
