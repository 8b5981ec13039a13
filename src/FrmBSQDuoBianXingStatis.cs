using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.globeControl1_TrackPolygonEndEvent (job T9); its behaviour comes with a later issue.
    /// </summary>
    public class FrmBSQDuoBianXingStatis : Office2007Form
    {
        public FrmBSQDuoBianXingStatis(Dictionary<string, int> counts, GSOGlobeControl globeControl, List<GSOFeatures> features)
        {
        }
    }
}
