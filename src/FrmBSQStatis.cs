using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.标识器分类统计ToolStripMenuItem_Click_1 (job T9); its behaviour comes with a later issue.
    /// </summary>
    public class FrmBSQStatis : Office2007Form
    {
    }
}
