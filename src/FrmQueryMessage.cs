using System.Data;
using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem131_Click_1 compiles; reachable from no job.
    /// </summary>
    public class FrmQueryMessage : Office2007Form
    {
        public static void ShowForm(MainFrm owner, DataTable record, string layerCaption)
        {
            new FrmQueryMessage().Show();
        }
    }
}
