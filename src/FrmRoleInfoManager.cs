using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.btn_role_info_Click (job P2); its behaviour comes with a later issue.
    /// </summary>
    public class FrmRoleInfoManager : Office2007Form
    {
        public static bool IS_OPEN = false;
    }
}
