using DevComponents.DotNetBar;

namespace Zallavo.PED_Forms
{
    /// <summary>
    /// Opened by PED_Affair.GuideEdit_form (job D4); its behaviour comes with a later issue.
    /// </summary>
    public class F_数据输入输出 : Office2007Form
    {
    }
}
