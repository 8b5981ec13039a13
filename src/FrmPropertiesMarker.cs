using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemBZ9_Click (job L4); its behaviour comes with a later issue.
    /// </summary>
    public class FrmPropertiesMarker : Office2007Form
    {
        public string labelText;

        public FrmPropertiesMarker(GSOGlobeControl globeControl, GSOLayer layer, GSOFeature feature)
        {
        }
    }
}
