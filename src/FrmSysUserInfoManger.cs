using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.btn_user_info_Click (job P1); its behaviour comes with a later issue.
    /// </summary>
    public class FrmSysUserInfoManger : Office2007Form
    {
        public static bool IS_OPEN = false;
    }
}
