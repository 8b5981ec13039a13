using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.globeControl1_TrackPolygonEndEvent (job T10); its behaviour comes with a later issue.
    /// </summary>
    public class FrmBSQDuoBianXingStreet : Office2007Form
    {
        public FrmBSQDuoBianXingStreet(GSOGlobeControl globeControl, GSOFeatures markers)
        {
        }
    }
}
