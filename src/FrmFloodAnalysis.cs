using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.globeControl1_TrackPolygonEndEvent (job A23); its behaviour comes with a later issue.
    /// </summary>
    public class FrmFloodAnalysis : Office2007Form
    {
        public FrmFloodAnalysis(GSOGlobe globe, GSOGeoPolygon3D polygon)
        {
        }
    }
}
