using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem_OnlineTask_Click (在线任务, always hidden) compiles; reachable from no job.
    /// </summary>
    public class Form_OnlineTask : Office2007Form
    {
        public static bool IS_OPEN = false;

        public Form_OnlineTask(GSOGlobeControl globeControl)
        {
        }
    }
}
