/*
 * Points PAS_Affair's inherited logic at the thematic-map tables by setting the inherited
 * tablename before each base call, so every query uses the table chosen last. Show_AllFile reads a
 * node's path and type, then either downloads a file node's image into the picture box or lists
 * the node's children. GuideEdit_form loads the Redact_* fields from the selected node and checks
 * its type against the mode. It then opens F_PATMInout with that mode in Tag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Zallavo.PAS_logicfile;
using Zallavo.udfiles;

namespace Zallavo.PATM_logicfile
{
    /// <summary>
    /// The logic of the thematic-map library (PATM, F_PATMInout): PAS_Affair's, on the tables of the
    /// thematic maps, whose statics it shares. Projects and files go through PAS's dialogs, which
    /// read those statics; import and export through F_PATMInout; a map file is shown in a picture box.
    /// </summary>
    class PATM_Affair : PAS_Affair
    {
        //Table_name:专题图类型对应的表：Route路由，Fittings管件，Statistic统计
        public new void Table_name(string operation)
        {
            // An unmatched operation leaves tablename unchanged.
            switch (operation)
            {
                case "Route": tablename = "raldeza_patm_route"; break;
                case "Fittings": tablename = "raldeza_patm_fittings"; break;
                case "Statistic": tablename = "raldeza_patm_statistic"; break;
            }
        }

        public new void Itemtoshow(ListView LV, TreeView TV, ListView LV_AF, string operation, bool TF)
        {
            Table_name(operation);
            base.Itemtoshow(LV, TV, LV_AF, operation, TF);
        }

        //mark：0 Route，1 Fittings，2 Statistic
        public new void Itemtoshow(ListView LV, TreeView TV, bool TF, int mark)
        {
            // mark indexes the array, so 1 selects raldeza_patm_fittings; values outside 0–2 throw
            // IndexOutOfRangeException.
            Table_name(new string[] { "Route", "Fittings", "Statistic" }[mark]);
            base.Itemtoshow(LV, TV, TF, -1);
        }

        //Show_AllFile：文件节点的专题图显示在PB中，其余节点的子节点列在LV中
        public void Show_AllFile(int MainID, string MainName, ListView LV, PictureBox PB, int p)
        {
            // A NODETYPE of "0" marks a file. An unknown MainID gives no rows and is treated as a
            // folder.
            DataTable DT = OledbHelper.getDataSet("select NODEPATH,NODETYPE from " + tablename + " where NODEID=:p0", tablename, MainID).Tables[0];
            bool isfile = DT.Rows.Count > 0 && DT.Rows[0][1].ToString() == "0";
            if (isfile)
            {
                try
                {
                    // The server path is uploadpath\tablename\NODEPATH\MainName. A failed download
                    // or image decode shows a message and keeps the previous image.
                    byte[] map = new UpDownFile(Utility.udserviceurl).Down(Utility.uploadpath + "\\" + tablename + "\\" + DT.Rows[0][0] + "\\" + MainName);
                    PB.Image = Image.FromStream(new MemoryStream(map));
                }
                catch (Exception)
                {
                    MessageBox.Show("专题图无法显示。");
                }
                PB.Dock = DockStyle.Fill;
            }
            else
            {
                // Folder nodes go to the inherited overload, which fills LV.
                Show_AllFile(MainID, MainName, LV, p);
            }
            // Exactly one of the picture box and the list view is left visible.
            PB.Visible = isfile;
            LV.Visible = !isfile;
        }

        public new void Print(int MainID, string MainName, PrintDialog printdialog, PrintDocument printdocument)
        {
            printdialog.Document = printdocument;
            base.Print(MainID, MainName, printdialog, printdocument);
        }

        //GuideEdit_form：导入(0)、导出(1)文件夹，下载文件(2)
        public new void GuideEdit_form(string nob, Object sender, int mark)
        {
            // The fields are reset first, so with no node selected the dialog sees an empty name,
            // id and path.
            Redact_T = nob;
            Redact_N = "";
            Redact_M = "";
            Redact_D = "";
            TreeNode Tnode = new TreeNode();
            if (((TreeView)sender).SelectedNode != null)
            {
                Tnode = ((TreeView)sender).SelectedNode;
                Redact_N = Tnode.Text;
                // The node's Tag holds its NODEID.
                Redact_M = Tnode.Tag.ToString();
                DataTable DT = OledbHelper.getDataSet("select NODEID,NODEPATH,NODETYPE from " + tablename + " where NODEID=:p0", tablename, int.Parse(Redact_M)).Tables[0];
                if (DT.Rows.Count == 0) return;
                Redact_D = DT.Rows[0][1].ToString();
                int btype = int.Parse(DT.Rows[0][2].ToString());
                // File nodes (type 0) allow only download (mark 2); folders allow only import or
                // export.
                if (btype == 0 && mark != 2) return;
                if (btype > 0 && mark == 2) return;
            }
            Zallavo.PATM_Forms.F_PATMInout commonForm = new Zallavo.PATM_Forms.F_PATMInout();
            this.FrmSetUp(commonForm);
            commonForm.Tag = mark;
            // After an import the new node reuses the selected name and id. Its empty child makes
            // the tree show it as expandable.
            if (commonForm.ShowDialog() == DialogResult.OK && mark == 0)
            {
                TreeNode Tnode2 = new TreeNode(Redact_N);
                Tnode2.Tag = int.Parse(Redact_M);
                Tnode2.ImageIndex = 0;
                Tnode.Nodes.Add(Tnode2);
                Tnode2.Nodes.Add(new TreeNode(""));
            }
            // A form shown with ShowDialog is not disposed on close, so it is disposed here.
            commonForm.Dispose();
        }
    }
}
