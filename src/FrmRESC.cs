using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem116_Click compiles; reachable from no job.
    /// </summary>
    public class FrmRESC : Office2007Form
    {
        public FrmRESC(int id)
        {
        }
    }
}
