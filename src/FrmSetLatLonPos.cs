using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemSearch3_Click (job Q3); its behaviour comes with a later issue.
    /// </summary>
    public class FrmSetLatLonPos : Office2007Form
    {
        public static void ShowForm(GSOGlobeControl globeControl)
        {
            new FrmSetLatLonPos().Show();
        }
    }
}
