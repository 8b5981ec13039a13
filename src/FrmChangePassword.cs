using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.btn_password_edit_Click (job P6); its behaviour comes with a later issue.
    /// </summary>
    public class FrmChangePassword : Office2007Form
    {
        public static bool IS_OPEN = false;
    }
}
