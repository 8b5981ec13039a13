using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemFX6_2_Click (job A22); its behaviour comes with a later issue.
    /// </summary>
    public class FrmAccessoryAnalysis : Office2007Form
    {
        public FrmAccessoryAnalysis(GSOGlobeControl globeControl, GSOLayer tempLayer)
        {
        }
    }
}
