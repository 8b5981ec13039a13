using DevComponents.DotNetBar;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemSJGL3_Click and MainFrm.数字预处理buttonItem140_Click compiles; reachable from no job.
    /// </summary>
    public class FrmEditShapeFile : Office2007Form
    {
        public FrmEditShapeFile(GSOGlobeControl globeControl)
        {
        }
    }
}
