using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemBZ7_Click (job L3); its behaviour comes with a later issue.
    /// </summary>
    public class FrmMarker : Office2007Form
    {
        public string markerContent;
    }
}
