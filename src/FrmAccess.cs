using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem120_Click compiles; reachable from no job.
    /// </summary>
    public class FrmAccess : Office2007Form
    {
        public FrmAccess(int id)
        {
        }
    }
}
