using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemXT3_2_Click compiles; reachable from no job.
    /// </summary>
    public class FrmUserAdd : Office2007Form
    {
        public FrmUserAdd(int userId)
        {
        }
    }
}
