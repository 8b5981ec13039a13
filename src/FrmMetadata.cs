using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSJGL6_1_Click compiles; reachable from no job.
    /// </summary>
    public class FrmMetadata : Office2007Form
    {
    }
}
