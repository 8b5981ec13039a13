using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem134_Click compiles; reachable from no job.
    /// </summary>
    public class FrmQuerySensorAlarm : Office2007Form
    {
        public static void ShowForm(MainFrm owner)
        {
            new FrmQuerySensorAlarm().Show();
        }
    }
}
