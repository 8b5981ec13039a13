using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.globeControl1_TrackPolylineEndEvent (job A4); its behaviour comes with a later issue.
    /// </summary>
    public class FrmBaseLineProfillAnalysis : Office2007Form
    {
        public FrmBaseLineProfillAnalysis(GSOGlobe globe, GSOGeoPolyline3D line)
        {
        }
    }
}
