using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSJGL8_Click compiles; reachable from no job.
    /// </summary>
    public class FrmMDDictory : Office2007Form
    {
    }
}
