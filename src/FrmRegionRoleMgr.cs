using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem133_Click compiles; reachable from no job.
    /// </summary>
    public class FrmRegionRoleMgr : Office2007Form
    {
    }
}
