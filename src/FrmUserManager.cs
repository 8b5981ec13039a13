using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem128_Click_1 and MainFrm.buttonItemXT3_1_Click compiles; reachable from no job.
    /// </summary>
    public class FrmUserManager : Office2007Form
    {
    }
}
