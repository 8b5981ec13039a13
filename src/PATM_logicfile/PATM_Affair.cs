using System.Drawing.Printing;
using System.Windows.Forms;

namespace Zallavo.PATM_logicfile
{
    /// <summary>
    /// The logic of the thematic-map library, used by PATM and F_PATMInout (job D3); its behaviour comes with a later issue.
    /// </summary>
    class PATM_Affair
    {
        public static string tablename = "";
        public static string BaseNode = "";
        public static string Redact_N = "";
        public static string Redact_M = "";
        public static string Redact_D = "";

        public void Table_name(string operation)
        {
        }

        public void Itemtoshow(ListView LV, TreeView TV, ListView LV_AF, string operation, bool TF)
        {
        }

        public void Itemtoshow(ListView LV, TreeView TV, bool TF, int mark)
        {
        }

        public void ShowTree(TreeView TV, string Nodename)
        {
        }

        public void ADD_TreeNode(TreeView TV, TreeNode ANode)
        {
        }

        public void Show_AllFile(int MainID, string MainName, ListView LV, PictureBox PB, int p)
        {
        }

        public void Print(int MainID, string MainName, PrintDialog printdialog, PrintDocument printdocument)
        {
        }

        public void Proj_edit(string nob, object sender, int mark)
        {
        }

        public void FileEdit_form(string nob, object sender, int mark)
        {
        }

        public void GuideEdit_form(string nob, object sender, int mark)
        {
        }

        public void Find_File(TreeView STV, ListView DLV, string FName, string operation)
        {
        }

        public string UpAndDown_Dir(string dir)
        {
            return null;
        }

        public int Folder_Handle(string dir, string Sdir, string NewName, int n)
        {
            return 0;
        }

        public string Files_Name(string dir, int n)
        {
            return null;
        }
    }
}
