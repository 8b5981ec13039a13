/*
 * Binds the DocLibrary window's hooks to one PED_Affair, passing the window's own tree and list
 * controls and a fixed code letter for each edit kind. ShowTree sets the static
 * PED_Affair.BaseNode before building the tree, so later PED_Affair calls see that root.
 */
using System.Windows.Forms;
using Zallavo.PED_logicfile;

namespace Zallavo
{
    /// <summary>
    /// 工程资料库 (PED): the library window over PED_Affair (table raldeza_ped, server folder Ped).
    /// </summary>
    public class PED : DocLibrary
    {
        PED_Affair PEDAClass = new PED_Affair();

        public PED()
        {
            this.Text = "工程资料库管理";
        }

        protected override void TreeAndList(bool TF) { PEDAClass.TreeAndList(LV_Proj, TV_Files, TF); }
        protected override void ShowTree(string Nodename) { PED_Affair.BaseNode = Nodename; PEDAClass.ShowTree(TV_Files, Nodename); }
        protected override void ADD_TreeNode(TreeNode ANode) { PEDAClass.ADD_TreeNode(TV_Files, ANode); }
        /// <summary>
        /// The node's Tag holds its NODEID; a non-integer Tag throws FormatException.
        /// </summary>
        protected override void Show_AllFile(TreeNode ANode, int p) { PEDAClass.Show_AllFile(int.Parse(ANode.Tag.ToString()), ANode.Text, LV_AllFiles, p); }
        protected override void Proj_edit(int mark) { PEDAClass.Proj_edit("T", LV_Proj, mark); }
        protected override void FileEdit_form(int mark) { PEDAClass.FileEdit_form("W", TV_Files, mark); }
        protected override void GuideEdit_form(TreeView TV, int mark) { PEDAClass.GuideEdit_form("G", TV, mark); }
        protected override void Find_File(string FName) { PEDAClass.Find_File(TV_SrchRslt, null, FName); }
    }
}
