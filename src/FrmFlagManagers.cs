using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.btn_flag_Click (job E5); its behaviour comes with a later issue.
    /// </summary>
    public class FrmFlagManagers : Office2007Form
    {
        public static bool IS_OPEN = false;

        public FrmFlagManagers(GSOGlobeControl globeControl)
        {
        }
    }
}
