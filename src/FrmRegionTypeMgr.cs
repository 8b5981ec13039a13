using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem122_Click compiles; reachable from no job.
    /// </summary>
    public class FrmRegionTypeMgr : Office2007Form
    {
    }
}
