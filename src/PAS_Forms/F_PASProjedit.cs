using DevComponents.DotNetBar;

namespace Zallavo.PAS_Forms
{
    /// <summary>
    /// Opened by PAS_Affair.Proj_edit (job D2); its behaviour comes with a later issue.
    /// </summary>
    public class F_PASProjedit : Office2007Form
    {
    }
}
