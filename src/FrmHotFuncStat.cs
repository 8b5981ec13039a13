using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemZTT2_Click compiles; reachable from no job.
    /// </summary>
    public class FrmHotFuncStat : Office2007Form
    {
    }
}
