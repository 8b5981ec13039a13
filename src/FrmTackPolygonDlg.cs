using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.globeControl1_TrackPolygonEndEvent (job A12); its behaviour comes with a later issue.
    /// </summary>
    public class FrmTackPolygonDlg : Office2007Form
    {
        public double depth;
    }
}
