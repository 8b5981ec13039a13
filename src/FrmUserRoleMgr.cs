using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemXT1_Click compiles; reachable from no job.
    /// </summary>
    public class FrmUserRoleMgr : Office2007Form
    {
    }
}
