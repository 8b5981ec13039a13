using Zallavo.PAS_logicfile;

namespace Zallavo.PAS_Forms
{
    /// <summary>
    /// The project dialog of PAS (and PATM, whose Affair derives from PAS_Affair), opened by PAS_Affair.Proj_edit: projects of the table in
    /// PAS_Affair.tablename, in the server folder of the same name.
    /// </summary>
    public class F_PASProjedit : DocProjectForm
    {
        PAS_Affair AClass = new PAS_Affair();

        protected override string Table { get { return PAS_Affair.tablename; } }
        protected override string Folder { get { return PAS_Affair.tablename; } }
        protected override string Redact_N { get { return PAS_Affair.Redact_N; } set { PAS_Affair.Redact_N = value; } }
        protected override string Redact_M { get { return PAS_Affair.Redact_M; } set { PAS_Affair.Redact_M = value; } }
        protected override string Redact_D { get { return PAS_Affair.Redact_D; } }

        protected override void DFiles_CleanUp(string Olddir, string Newdir, int n)
        {
            AClass.DFiles_CleanUp(Olddir, Newdir, n);
        }
    }
}
