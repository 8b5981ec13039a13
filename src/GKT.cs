/*
 * Library window that forwards every DocLibrary hook to one GKT_Affair instance. Each call passes
 * on the window's tree and list views, plus the one-letter codes shown for the edit forms. The
 * only state it sets itself is the static GKT_Affair.BaseNode, written before the tree is built.
 */
using System.Windows.Forms;
using Zallavo.GKT_logicfile;

namespace Zallavo
{
    /// <summary>
    /// GKT文件库: the library window over GKT_Affair (table raldeza_gkt, server folder Dz).
    /// </summary>
    public class GKT : DocLibrary
    {
        GKT_Affair GKTAClass = new GKT_Affair();

        public GKT()
        {
            this.Text = "GKT文件库管理";
        }

        protected override void TreeAndList(bool TF) { GKTAClass.TreeAndList(LV_Proj, TV_Files, TF); }
        /// <summary>
        /// BaseNode is static, so it is set before ShowTree and holds the latest root name for all
        /// GKT_Affair code.
        /// </summary>
        protected override void ShowTree(string Nodename) { GKT_Affair.BaseNode = Nodename; GKTAClass.ShowTree(TV_Files, Nodename); }
        protected override void ADD_TreeNode(TreeNode ANode) { GKTAClass.ADD_TreeNode(TV_Files, ANode); }
        /// <summary>
        /// The node's Tag must hold an integer string; int.Parse throws on anything else.
        /// </summary>
        protected override void Show_AllFile(TreeNode ANode, int p) { GKTAClass.Show_AllFile(int.Parse(ANode.Tag.ToString()), ANode.Text, LV_AllFiles, p); }
        protected override void Proj_edit(int mark) { GKTAClass.Proj_edit("T", LV_Proj, mark); }
        protected override void FileEdit_form(int mark) { GKTAClass.FileEdit_form("W", TV_Files, mark); }
        protected override void GuideEdit_form(TreeView TV, int mark) { GKTAClass.GuideEdit_form("G", TV, mark); }
        /// <summary>
        /// Null is passed as the second argument; only the search result tree is given.
        /// </summary>
        protected override void Find_File(string FName) { GKTAClass.Find_File(TV_SrchRslt, null, FName); }
    }
}
