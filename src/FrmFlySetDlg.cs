using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemFXGJ2_Click (job L7); its behaviour comes with a later issue.
    /// </summary>
    public class FrmFlySetDlg : Office2007Form
    {
        public double dFlyAboveLine;
        public double dFlyAloneLineSpeed;
        public double dFlyAloneLineRotateSpeed;
    }
}
