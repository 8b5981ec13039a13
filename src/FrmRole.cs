using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.添加角色_Click compiles; reachable from no job.
    /// </summary>
    public class FrmRole : Office2007Form
    {
        public FrmRole(int id)
        {
        }
    }
}
