using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemXT4_2_Click compiles; reachable from no job.
    /// </summary>
    public class FrmAppUSER : Office2007Form
    {
    }
}
