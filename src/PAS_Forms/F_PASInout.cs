using DevComponents.DotNetBar;

namespace Zallavo.PAS_Forms
{
    /// <summary>
    /// Opened by PAS_Affair.GuideEdit_form (job D2); its behaviour comes with a later issue.
    /// </summary>
    public class F_PASInout : Office2007Form
    {
    }
}
