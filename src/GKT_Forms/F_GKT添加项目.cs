/*
 * Redact_N and Redact_M read and write static fields of GKT_Affair, so a value set through this
 * form is seen by GKT_Affair and by every other instance. Redact_D is read only. File cleanup is
 * passed to this form's own GKT_Affair instance.
 */
using Zallavo.GKT_logicfile;

namespace Zallavo.GKT_Forms
{
    /// <summary>
    /// The project dialog of GKT, opened by GKT_Affair.Proj_edit: projects of "raldeza_gkt", server folder "Dz".
    /// </summary>
    public class F_GKT添加项目 : DocProjectForm
    {
        GKT_Affair AClass = new GKT_Affair();

        protected override string Table { get { return "raldeza_gkt"; } }
        protected override string Folder { get { return "Dz"; } }
        protected override string Redact_N { get { return GKT_Affair.Redact_N; } set { GKT_Affair.Redact_N = value; } }
        protected override string Redact_M { get { return GKT_Affair.Redact_M; } set { GKT_Affair.Redact_M = value; } }
        protected override string Redact_D { get { return GKT_Affair.Redact_D; } }

        protected override void DFiles_CleanUp(string Olddir, string Newdir, int n)
        {
            AClass.DFiles_CleanUp(Olddir, Newdir, n);
        }
    }
}
