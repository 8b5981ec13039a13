using DevComponents.DotNetBar;

namespace Zallavo.Forms
{
    /// <summary>
    /// Declared so that MainFrm.buttonItemBJ4_Click (tab 基础管理) compiles; reachable from no job.
    /// </summary>
    public class FrmCitySevenLineType : Office2007Form
    {
        public string citySevenLineType;
        public string citySevenLineName;
    }
}
