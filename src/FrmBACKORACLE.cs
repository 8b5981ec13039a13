using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSJGL9_Click compiles; reachable from no job.
    /// </summary>
    public class FrmBACKORACLE : Office2007Form
    {
    }
}
