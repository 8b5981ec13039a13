using DevComponents.DotNetBar;
using GeoScene.Engine;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem129_Click compiles; reachable from no job.
    /// </summary>
    public class FrmDatabaseParaSetting2 : Office2007Form
    {
        public static GSODataSource ds;

        public FrmDatabaseParaSetting2(GSOGlobeControl globeControl)
        {
        }
    }
}
