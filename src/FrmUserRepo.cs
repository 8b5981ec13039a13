using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem108_Click compiles; reachable from no job.
    /// </summary>
    public class FrmUserRepo : Office2007Form
    {
        public FrmUserRepo(int id)
        {
        }
    }
}
