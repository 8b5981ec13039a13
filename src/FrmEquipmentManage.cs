using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.btn_device_Click (job E3); its behaviour comes with a later issue.
    /// </summary>
    public class FrmEquipmentManage : Office2007Form
    {
        public static bool IS_OPEN = false;
    }
}
