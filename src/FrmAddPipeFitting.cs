using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemBJ3_Click compiles; reachable from no job.
    /// </summary>
    public class FrmAddPipeFitting : Office2007Form
    {
        public FrmAddPipeFitting(GSOGlobeControl globeControl, GSOLayer destLayer)
        {
        }
    }
}
