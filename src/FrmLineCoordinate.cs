using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.globeControl1_MouseDoubleClick (m_AddPipeLine is never set) compiles; reachable from no job.
    /// </summary>
    public class FrmLineCoordinate : Office2007Form
    {
        public FrmLineCoordinate(GSOFeature line, GSOGlobeControl globeControl, string layerCaption)
        {
        }
    }
}
