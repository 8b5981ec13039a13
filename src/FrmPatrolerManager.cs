using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.btn_Person_Click (job E4); its behaviour comes with a later issue.
    /// </summary>
    public class FrmPatrolerManager : Office2007Form
    {
        public static bool IS_OPEN = false;

        public FrmPatrolerManager(GSOGlobeControl globeControl)
        {
        }
    }
}
