using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemBZ6_Click (job L2); its behaviour comes with a later issue.
    /// </summary>
    public class FrmCustomLabel : Office2007Form
    {
        public string labelText;

        public FrmCustomLabel(GSOGlobeControl globeControl, GSOLayer layer, GSOFeature feature)
        {
        }
    }
}
