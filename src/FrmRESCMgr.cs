using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem117_Click compiles; reachable from no job.
    /// </summary>
    public class FrmRESCMgr : Office2007Form
    {
    }
}
