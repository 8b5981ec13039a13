using System.Collections;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.globeControl1_TrackPolylineEndEvent (job A1); its behaviour comes with a later issue.
    /// </summary>
    public class FrmHDMAnalysis3 : Office2007Form
    {
        public bool isShowFirst;

        public static FrmHDMAnalysis3 GetForm(ArrayList controlPoints, ArrayList features, GSOGeoPolyline3D line, GSOGlobeControl globeControl)
        {
            return new FrmHDMAnalysis3();
        }

        public void LoadChartEvent()
        {
        }
    }
}
