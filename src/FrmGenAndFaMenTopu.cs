using System.Collections.Generic;
using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemFX3_1_Click (job A5); its behaviour comes with a later issue.
    /// </summary>
    public class FrmGenAndFaMenTopu : Office2007Form
    {
        public FrmGenAndFaMenTopu(GSOGlobeControl globeControl, List<string> pipeLayerNames, List<string> valveLayerNames)
        {
        }
    }
}
