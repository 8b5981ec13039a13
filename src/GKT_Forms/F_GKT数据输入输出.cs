using DevComponents.DotNetBar;

namespace Zallavo.GKT_Forms
{
    /// <summary>
    /// Opened by GKT_Affair.GuideEdit_form (job D6); its behaviour comes with a later issue.
    /// </summary>
    public class F_GKT数据输入输出 : Office2007Form
    {
    }
}
