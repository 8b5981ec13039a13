using Zallavo.GKT_logicfile;

namespace Zallavo.GKT_Forms
{
    /// <summary>
    /// The import/export dialog of GKT, opened by GKT_Affair.GuideEdit_form: server folder "Dz".
    /// </summary>
    public class F_GKT数据输入输出 : DocInoutForm
    {
        GKT_Affair AClass = new GKT_Affair();

        protected override string Folder { get { return "Dz"; } }
        protected override string Redact_N { get { return GKT_Affair.Redact_N; } }
        protected override string Redact_D { get { return GKT_Affair.Redact_D; } }

        protected override int Folder_Handle(string dir, string Sdir, string NewName, int n)
        {
            return AClass.Folder_Handle(dir, Sdir, NewName, n);
        }
    }
}
