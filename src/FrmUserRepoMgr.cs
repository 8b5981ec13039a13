using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem111_Click compiles; reachable from no job.
    /// </summary>
    public class FrmUserRepoMgr : Office2007Form
    {
    }
}
