using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemBJ2_Click compiles; reachable from no job.
    /// </summary>
    public class FrmAddInstrument : Office2007Form
    {
        public FrmAddInstrument(GSOGlobeControl globeControl, GSOLayer destLayer)
        {
        }
    }
}
