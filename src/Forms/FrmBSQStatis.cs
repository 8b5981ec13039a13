namespace Zallavo.Forms
{
    /// <summary>
    /// Declared so that MainFrm.标识器分类统计ToolStripMenuItem_Click (wired to nothing) compiles; reachable from no job. The same window as Zallavo.FrmBSQStatis, under the name that caller uses.
    /// </summary>
    public class FrmBSQStatis : Zallavo.FrmBSQStatis
    {
    }
}
