using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSJGL5_Click compiles; reachable from no job.
    /// </summary>
    public class FrmProject : Office2007Form
    {
    }
}
