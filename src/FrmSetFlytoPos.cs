using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemFXGJ1_Click (job L7); its behaviour comes with a later issue.
    /// </summary>
    public class FrmSetFlytoPos : Office2007Form
    {
        public static void ShowForm(GSOGlobeControl globeControl)
        {
            new FrmSetFlytoPos().Show();
        }
    }
}
