using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemXT4_1_Click compiles; reachable from no job.
    /// </summary>
    public class FrmAppUSERRESET : Office2007Form
    {
    }
}
