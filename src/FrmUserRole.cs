using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.btn_user_role_Click (job P5); its behaviour comes with a later issue.
    /// </summary>
    public class FrmUserRole : Office2007Form
    {
        public static bool IS_OPEN = false;
    }
}
