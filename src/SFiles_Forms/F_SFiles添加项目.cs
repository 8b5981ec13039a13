using DevComponents.DotNetBar;

namespace Zallavo.SFiles_Forms
{
    /// <summary>
    /// Opened by SFiles_Affair.Proj_edit (job D5); its behaviour comes with a later issue.
    /// </summary>
    public class F_SFiles添加项目 : Office2007Form
    {
    }
}
