using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSJGL7_Click compiles; reachable from no job.
    /// </summary>
    public class FrmLogOper : Office2007Form
    {
    }
}
