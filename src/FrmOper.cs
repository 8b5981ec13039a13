using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem114_Click compiles; reachable from no job.
    /// </summary>
    public class FrmOper : Office2007Form
    {
        public FrmOper(int id)
        {
        }
    }
}
