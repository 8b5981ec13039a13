using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemBJ10_1_Click (job L8); its behaviour comes with a later issue.
    /// </summary>
    public class FrmExportCADS : Office2007Form
    {
        public FrmExportCADS(GSOGlobeControl globeControl, List<string> layerNames)
        {
        }
    }
}
