using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItem91_Click (job M5); its behaviour comes with a later issue.
    /// </summary>
    public class FrmFlyToPosition : Office2007Form
    {
        public FrmFlyToPosition(GSOGlobeControl globeControl)
        {
        }
    }
}
