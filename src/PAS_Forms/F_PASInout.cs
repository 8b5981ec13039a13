using Zallavo.PAS_logicfile;

namespace Zallavo.PAS_Forms
{
    /// <summary>
    /// The import/export dialog of PAS, opened by PAS_Affair.GuideEdit_form: server folder named as
    /// the table in PAS_Affair.tablename.
    /// </summary>
    public class F_PASInout : DocInoutForm
    {
        PAS_Affair AClass = new PAS_Affair();

        protected override string Folder { get { return PAS_Affair.tablename; } }
        protected override string Redact_N { get { return PAS_Affair.Redact_N; } }
        protected override string Redact_D { get { return PAS_Affair.Redact_D; } }

        protected override int Folder_Handle(string dir, string Sdir, string NewName, int n)
        {
            return AClass.Folder_Handle(dir, Sdir, NewName, n);
        }
    }
}
