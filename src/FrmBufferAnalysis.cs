using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemFX6_1_Click (job A21); its behaviour comes with a later issue.
    /// </summary>
    public class FrmBufferAnalysis : Office2007Form
    {
        public FrmBufferAnalysis(GSOGlobeControl globeControl, GSOGeoPolyline3D line, GSOLayer tempLayer)
        {
        }
    }
}
