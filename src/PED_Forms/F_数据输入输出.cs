using Zallavo.PED_logicfile;

namespace Zallavo.PED_Forms
{
    /// <summary>
    /// The import/export dialog of PED, opened by PED_Affair.GuideEdit_form: server folder "Ped".
    /// </summary>
    public class F_数据输入输出 : DocInoutForm
    {
        PED_Affair AClass = new PED_Affair();

        protected override string Folder { get { return "Ped"; } }
        protected override string Redact_N { get { return PED_Affair.Redact_N; } }
        protected override string Redact_D { get { return PED_Affair.Redact_D; } }

        protected override int Folder_Handle(string dir, string Sdir, string NewName, int n)
        {
            return AClass.Folder_Handle(dir, Sdir, NewName, n);
        }
    }
}
