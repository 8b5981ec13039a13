using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemFX2_2_Click (job A2); its behaviour comes with a later issue.
    /// </summary>
    public class FrmProfileAnalysis : Office2007Form
    {
        public FrmProfileAnalysis(GSOGlobeControl globeControl, List<GSOFeature> pipes)
        {
        }
    }
}
