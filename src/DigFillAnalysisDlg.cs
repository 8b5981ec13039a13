using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.globeControl1_TrackPolygonEndEvent (job A13); its behaviour comes with a later issue.
    /// </summary>
    public class DigFillAnalysisDlg : Office2007Form
    {
        public GSOGlobe m_globe;
        public GSOGeoPolygon3D m_polygon3D;
    }
}
