using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.buttonItem132_Click compiles; reachable from no job.
    /// </summary>
    public class FrmQueryHistory : Office2007Form
    {
        public static void ShowForm(MainFrm owner, string tableName, string eqtID)
        {
            new FrmQueryHistory().Show();
        }
    }
}
