using System;
using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItem9_Click (job D1); its behaviour comes with a later issue. Until then it only hands the cursor back once it is shown.
    /// </summary>
    public class FormDocumentManager : Office2007Form
    {
        public static bool IS_OPEN = false;
        public event ChangeCursor changeCursor;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (changeCursor != null)
            {
                changeCursor();
            }
        }
    }
}
