using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItem_TaskManager_Click (job E1); its behaviour comes with a later issue.
    /// </summary>
    public class Form_TaksManager : Office2007Form
    {
        public static bool IS_OPEN = false;

        public Form_TaksManager(GSOGlobeControl globeControl)
        {
        }
    }
}
