/*
 * Builds the archive library window by handing every DocLibrary hook to one SFiles_Affair
 * instance, together with the inherited controls each hook needs: LV_Proj and TV_Files for the
 * tree and project list, LV_AllFiles for file listings and TV_SrchRslt for search results.
 */
using System.Windows.Forms;
using Zallavo.SFiles_logicfile;

namespace Zallavo
{
    /// <summary>
    /// 档案文件库 (SFiles): the library window over SFiles_Affair (table raldeza_sfiles, server folder SFiles).
    /// </summary>
    public class SFiles : DocLibrary
    {
        SFiles_Affair SFilesAClass = new SFiles_Affair();

        public SFiles()
        {
            this.Text = "档案文件库管理";
        }

        protected override void TreeAndList(bool TF) { SFilesAClass.TreeAndList(LV_Proj, TV_Files, TF); }
        /// <summary>
        /// BaseNode is static, so it is written before the tree is drawn, and every SFiles_Affair
        /// then sees the node name shown last.
        /// </summary>
        protected override void ShowTree(string Nodename) { SFiles_Affair.BaseNode = Nodename; SFilesAClass.ShowTree(TV_Files, Nodename); }
        protected override void ADD_TreeNode(TreeNode ANode) { SFilesAClass.ADD_TreeNode(TV_Files, ANode); }
        /// <summary>
        /// The node's Tag must hold integer text: a null Tag throws on ToString, and non-numeric
        /// text makes int.Parse throw.
        /// </summary>
        protected override void Show_AllFile(TreeNode ANode, int p) { SFilesAClass.Show_AllFile(int.Parse(ANode.Tag.ToString()), ANode.Text, LV_AllFiles, p); }
        protected override void Proj_edit(int mark) { SFilesAClass.Proj_edit("T", LV_Proj, mark); }
        protected override void FileEdit_form(int mark) { SFilesAClass.FileEdit_form("W", TV_Files, mark); }
        protected override void GuideEdit_form(TreeView TV, int mark) { SFilesAClass.GuideEdit_form("G", TV, mark); }
        protected override void Find_File(string FName) { SFilesAClass.Find_File(TV_SrchRslt, null, FName); }
    }
}
