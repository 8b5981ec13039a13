using DevComponents.DotNetBar;
using GeoScene.Engine;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSJGL4_3_Click compiles; reachable from no job.
    /// </summary>
    public class FrmAddWellShp : Office2007Form
    {
        public GSOLayer rukuLayer;

        public FrmAddWellShp(GSOGlobeControl globeControl, GSODataSource dataSource)
        {
        }
    }
}
