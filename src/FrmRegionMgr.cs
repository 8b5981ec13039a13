using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem130_Click compiles; reachable from no job.
    /// </summary>
    public class FrmRegionMgr : Office2007Form
    {
    }
}
