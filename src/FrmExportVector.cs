using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemBJ10_2_Click (job L8); its behaviour comes with a later issue.
    /// </summary>
    public class FrmExportVector : Office2007Form
    {
        public FrmExportVector(GSOGlobeControl globeControl, List<string> layerNames)
        {
        }
    }
}
