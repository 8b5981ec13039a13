using System.Collections;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.NetworkCloseValvesAnalysis (job A9); its behaviour comes with a later issue.
    /// </summary>
    public class FrmCloseValves : Office2007Form
    {
        public static FrmCloseValves getForm(GSOGlobeControl globeControl, GSOFeature[] valves, ArrayList valveList)
        {
            return new FrmCloseValves();
        }
    }
}
