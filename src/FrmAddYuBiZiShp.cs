using DevComponents.DotNetBar;
using GeoScene.Engine;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSJGL4_4_Click compiles; reachable from no job.
    /// </summary>
    public class FrmAddYuBiZiShp : Office2007Form
    {
        public GSOLayer rukuLayer;

        public FrmAddYuBiZiShp(GSOGlobeControl globeControl, GSODataSource dataSource)
        {
        }
    }
}
