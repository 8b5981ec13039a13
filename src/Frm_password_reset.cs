using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.btn_reset_password_Click (job P7); its behaviour comes with a later issue.
    /// </summary>
    public class Frm_password_reset : Office2007Form
    {
        public static bool IS_OPEN = false;
    }
}
