using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.管线自动缩进buttonItem140_Click compiles; reachable from no job.
    /// </summary>
    public class FrmPipelineIndented : Office2007Form
    {
        public FrmPipelineIndented(GSOGlobeControl globeControl, List<string> pipeLayerNames, List<string> wellLayerNames)
        {
        }
    }
}
