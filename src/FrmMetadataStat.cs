using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSJGL6_2_Click compiles; reachable from no job.
    /// </summary>
    public class FrmMetadataStat : Office2007Form
    {
    }
}
