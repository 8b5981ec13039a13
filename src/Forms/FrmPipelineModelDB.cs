using DevComponents.DotNetBar;
using GeoScene.Engine;
using GeoScene.Globe;

namespace Zallavo.Forms
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSJGL4_2_Click compiles; reachable from no job.
    /// </summary>
    public class FrmPipelineModelDB : Office2007Form
    {
        public GSOLayer rukuLayer;

        public FrmPipelineModelDB(GSOGlobeControl globeControl, GSODataSource dataSource)
        {
        }
    }
}
