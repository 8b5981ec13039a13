using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemXT2_Click compiles; reachable from no job.
    /// </summary>
    public class FrmDbManager : Office2007Form
    {
    }
}
