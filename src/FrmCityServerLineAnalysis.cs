using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSH5_Click and MainFrm.七线审核buttonItem141_Click compiles; reachable from no job.
    /// </summary>
    public class FrmCityServerLineAnalysis : Office2007Form
    {
        public FrmCityServerLineAnalysis(GSOGlobeControl globeControl, List<string> pipeLayerNames)
        {
        }
    }
}
