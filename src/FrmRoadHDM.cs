using System.Collections;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.globeControl1_TrackPolylineEndEvent (job A3); its behaviour comes with a later issue.
    /// </summary>
    public class FrmRoadHDM : Office2007Form
    {
        public bool isShowFirst;

        public static FrmRoadHDM GetForm(ArrayList controlPoints, ArrayList features, GSOGeoPolyline3D line, GSOGlobeControl globeControl)
        {
            return new FrmRoadHDM();
        }

        public void LoadChartEvent()
        {
        }
    }
}
