using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem135_Click compiles; reachable from no job.
    /// </summary>
    public class FrmLogManager : Office2007Form
    {
    }
}
