using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemBJ2_Click and MainFrm.buttonItemBJ3_Click compiles; reachable from no job.
    /// </summary>
    public class FrmSetGoalLayer : Office2007Form
    {
        public FrmSetGoalLayer(GSOGlobeControl globeControl, List<string> layerNames)
        {
        }
    }
}
