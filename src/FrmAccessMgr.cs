using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem121_Click compiles; reachable from no job.
    /// </summary>
    public class FrmAccessMgr : Office2007Form
    {
    }
}
