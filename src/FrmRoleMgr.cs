using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.角色管理_Click compiles; reachable from no job.
    /// </summary>
    public class FrmRoleMgr : Office2007Form
    {
    }
}
