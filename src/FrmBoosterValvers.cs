using System.Collections;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.NetworkBoosterValvesAnalysis (job A11); its behaviour comes with a later issue.
    /// </summary>
    public class FrmBoosterValvers : Office2007Form
    {
        public static FrmBoosterValvers getForm(GSOGlobeControl globeControl, GSOFeature[] valves, ArrayList valveList, GSOFeature[] affectedPipes)
        {
            return new FrmBoosterValvers();
        }

        public void setLstValvesName()
        {
        }
    }
}
