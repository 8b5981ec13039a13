using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItem_Event_Click (job E2); its behaviour comes with a later issue.
    /// </summary>
    public class Form_EventManager : Office2007Form
    {
        public static bool IS_OPEN = false;

        public Form_EventManager(GSOGlobeControl globeControl)
        {
        }
    }
}
