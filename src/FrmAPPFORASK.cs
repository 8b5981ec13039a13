using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemZTT3_2_Click, ZTT4_2 and ZTT5_2 compiles; reachable from no job.
    /// </summary>
    public class FrmAPPFORASK : Office2007Form
    {
        public FrmAPPFORASK(string kind)
        {
        }
    }
}
