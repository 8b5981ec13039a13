using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem115_Click compiles; reachable from no job.
    /// </summary>
    public class FrmOperMgr : Office2007Form
    {
    }
}
