using DevComponents.DotNetBar;
using GeoScene.Engine;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.ConnectDB and MainFrm.buttonItemSJGL4_1_Click compiles; reachable from no job.
    /// </summary>
    public class FrmDatabaseParaSetting : Office2007Form
    {
        public static GSODataSource ds;

        public FrmDatabaseParaSetting(GSOGlobeControl globeControl)
        {
        }
    }
}
