/*
 * Gives DocProjectForm the SFiles table name and server folder, and maps its Redact values onto
 * SFiles_Affair's static fields, so whatever the dialog reads or writes there is shared with every
 * SFiles_Affair.
 */
using Zallavo.SFiles_logicfile;

namespace Zallavo.SFiles_Forms
{
    /// <summary>
    /// The project dialog of SFiles, opened by SFiles_Affair.Proj_edit: projects of "raldeza_sfiles", server folder "SFiles".
    /// </summary>
    public class F_SFiles添加项目 : DocProjectForm
    {
        SFiles_Affair AClass = new SFiles_Affair();

        protected override string Table { get { return "raldeza_sfiles"; } }
        protected override string Folder { get { return "SFiles"; } }
        protected override string Redact_N { get { return SFiles_Affair.Redact_N; } set { SFiles_Affair.Redact_N = value; } }
        protected override string Redact_M { get { return SFiles_Affair.Redact_M; } set { SFiles_Affair.Redact_M = value; } }
        /// <summary>
        /// This property has no setter, so the dialog can only read this value.
        /// </summary>
        protected override string Redact_D { get { return SFiles_Affair.Redact_D; } }

        protected override void DFiles_CleanUp(string Olddir, string Newdir, int n)
        {
            AClass.DFiles_CleanUp(Olddir, Newdir, n);
        }
    }
}
