using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemZTT3_3_Click, ZTT4_3 and ZTT5_3 compiles; reachable from no job.
    /// </summary>
    public class FrmAPPregion : Office2007Form
    {
        public FrmAPPregion(string kind)
        {
        }
    }
}
