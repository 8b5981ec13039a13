using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem118_Click compiles; reachable from no job.
    /// </summary>
    public class FrmPerm : Office2007Form
    {
        public FrmPerm(int id)
        {
        }
    }
}
