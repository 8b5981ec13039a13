using DevComponents.DotNetBar;

namespace Zallavo.GKT_Forms
{
    /// <summary>
    /// Opened by GKT_Affair.Proj_edit (job D6); its behaviour comes with a later issue.
    /// </summary>
    public class F_GKT添加项目 : Office2007Form
    {
    }
}
