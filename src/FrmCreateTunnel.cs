using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.globeControl1_MouseDoubleClick (job A15); its behaviour comes with a later issue.
    /// </summary>
    public class FrmCreateTunnel : Office2007Form
    {
        public FrmCreateTunnel(GSOGlobeControl globeControl, GSOFeature centreLine)
        {
        }
    }
}
