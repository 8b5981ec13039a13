using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSJGL2_Click and MainFrm.buttonItem80_Click compiles; reachable from no job.
    /// </summary>
    public class FrmValiData : Office2007Form
    {
        public FrmValiData(GSOGlobeControl globeControl)
        {
        }
    }
}
