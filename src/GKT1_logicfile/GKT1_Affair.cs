using Zallavo.GKT_logicfile;

namespace Zallavo.GKT1_logicfile
{
    /// <summary>
    /// GKT_Affair under the name its file dialog F_GKT1添加文件 uses (job D6), so that the dialog and GKT_Affair share Redact_N/M/D and ADD_LV.
    /// </summary>
    class GKT1_Affair : GKT_Affair
    {
    }
}
