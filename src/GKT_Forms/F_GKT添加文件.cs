namespace Zallavo.GKT_Forms
{
    /// <summary>
    /// Opened by GKT_Affair.FileEdit_form (job D6): the file dialog F_GKT1添加文件 under the name GKT_Affair uses.
    /// </summary>
    public class F_GKT添加文件 : DZ_Forms.F_GKT1添加文件
    {
    }
}
