using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem119_Click compiles; reachable from no job.
    /// </summary>
    public class FrmPermMgr : Office2007Form
    {
    }
}
