using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.btn_role_resc_Click (job P4); its behaviour comes with a later issue.
    /// </summary>
    public class FrmRoleRescManager : Office2007Form
    {
        public static bool IS_OPEN = false;
    }
}
