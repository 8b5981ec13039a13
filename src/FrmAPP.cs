using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemZTT3_1_Click, ZTT4_1 and ZTT5_1 compiles; reachable from no job.
    /// </summary>
    public class FrmAPP : Office2007Form
    {
        public FrmAPP(string kind)
        {
        }
    }
}
