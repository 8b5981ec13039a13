/*
 * Dialog that adds, renames or deletes a node, chosen by the form's Tag (0 add, 1 modify, 2
 * delete), so Tag must hold one of those integers as text before the form is shown or int.Parse
 * throws. On load it picks the label wording and sets up the name box. On OK it builds a SQL
 * statement and asks the upload service to handle the matching folder. Only when the service
 * returns 0 does it run the SQL and update the shared static PED_Affair.Redact_M and Redact_N that
 * the caller reads back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Zallavo.PED_logicfile;

namespace Zallavo.PED_Forms
{
    /// <summary>
    /// 参数-0为添加，1为修改，2为删除
    /// </summary>
    public partial class F_添加项目 : DevComponents.DotNetBar.Office2007Form
    {
        PED_Affair PEDAClass = new PED_Affair();
        public string Imadir = "";
        public string L_Name = "";
        string Odir = "";
        public F_添加项目()
        {
            InitializeComponent();
        }

        private void F_添加项目_Load(object sender, EventArgs e)
        {
            // Steps three times from the application base directory through UpAndDown_Dir; when
            // Redact_T is "F" the result is replaced by Redact_D.
            Imadir = PEDAClass.UpAndDown_Dir(AppDomain.CurrentDomain.BaseDirectory);
            Imadir = PEDAClass.UpAndDown_Dir(Imadir);
            Imadir = PEDAClass.UpAndDown_Dir(Imadir);

            if (PED_Affair.Redact_T == "F") Imadir = PED_Affair.Redact_D;
            // L_Name feeds both the label text and the empty-name message in OK_Click.
            if (PED_Affair.Redact_T == "T")
                L_Name = "项目";
            else
                L_Name = "文件";

            // A Tag outside 0–2 matches no case and leaves the label text set in the designer.
            switch (int.Parse(this.Tag.ToString()))     //0,1,2
            {
                case 0://增加
                    LB1_Tjxm.Text = L_Name + "名称：";
                    TB_项目名称.Visible = true;
                    TB_项目名称.Clear();
                    break;
                case 1://修改
                    LB1_Tjxm.Text = L_Name + "名称：";
                    TB_项目名称.Visible = true;
                    TB_项目名称.Text = PED_Affair.Redact_N;
                    break;
                case 2://删除
                    LB1_Tjxm.Text = L_Name + "可能包含多个子文件夹及文件，\n是否还要删除。";
                    TB_项目名称.Visible = false;
                    break;
            }
        }

        private static string SqlText(string s)
        {
            // Doubles single quotes so a value can sit inside a SQL string literal; "a'b" becomes
            // "a''b", and null becomes "".
            return s == null ? "" : s.Replace("'", "''");
        }

        private void OK_Click(object sender, EventArgs e)
        {
            string Sqlss = "";
            string Ndir = "";
            int NoID = 0;
            int LTL = 0;
            // LTL is written as NODETYPE: 2 when Redact_T is "T", 1 when it is "F", 0 for any
            // other value.
            if (PED_Affair.Redact_T == "T") LTL = 2;
            if (PED_Affair.Redact_T == "F") LTL = 1;
            Odir = PED_Affair.Redact_D;
            int ifex = 0;

            // The name is checked only for add and modify, because delete hides the text box.
            if (int.Parse(Tag.ToString()) == 0 || int.Parse(Tag.ToString()) == 1)     //0,1
            {
                if (TB_项目名称.Text.Trim() == "")
                {
                    MessageBox.Show(L_Name + "名称不能为空。");
                    return;
                }            
            }

            switch (int.Parse( Tag.ToString()))     //0,1,2
            {
                case 0://增加
                    if (PED_Affair.Redact_T == "T")
                    {
                        Odir = this.TB_项目名称.Text.Trim();
                        NoID = 0;
                    }
                    if (PED_Affair.Redact_T == "F")
                    {
                        Odir = this.TB_项目名称.Text.Trim();
                        // Redact_M is taken as the parent id here and must parse as an integer.
                        NoID = int.Parse(PED_Affair.Redact_M);
                    }
                    Sqlss = "insert into raldeza_ped (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + NoID + ",'" + SqlText(TB_项目名称.Text.Trim()) + "','" + SqlText(Odir) + "'," + LTL + ",'" + SqlText(Utility.userName) + "')";
                    break;
                case 1://修改
                    Odir = PED_Affair.Redact_D;
                    Ndir = this.TB_项目名称.Text.Trim();
                    Sqlss = "update raldeza_ped set NODENAME='" + SqlText(TB_项目名称.Text.Trim()) + "',NODEPATH='" + SqlText(Ndir) + "' where NODEID='" + SqlText(PED_Affair.Redact_M) + "'";
                    break;
                case 2://删除
                    Ndir = PED_Affair.Redact_D;
                    Odir = Ndir;
                    Sqlss = "delete raldeza_ped where NODEID=" + PED_Affair.Redact_M;
                    break;
            }
            Zallavo.udfiles.UpDownFile udloadfile = new udfiles.UpDownFile(Utility.udserviceurl);
            // Folder path is uploadpath + "\Ped\" + Odir, which is the typed name when adding and
            // Redact_D when modifying or deleting.
            ifex = udloadfile.Folder_Handle(Utility.uploadpath + "\\Ped\\" + Odir, "", TB_项目名称.Text.Trim(), int.Parse(Tag.ToString()));
            if (ifex == 1)      //服务器出错
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else if (ifex == 0)      //服务器相应成功
            {
                // The database changes only after the service reports success, so a failed folder
                // operation leaves the table untouched.
                OledbHelper.getsqlcom(Sqlss);
                if (int.Parse(Tag.ToString()) > 0 && ifex==0)  PEDAClass.DFiles_CleanUp(Odir,Ndir,int.Parse(Tag.ToString()));
                if (int.Parse(Tag.ToString()) == 0)
                {
                    // The largest NODEID is read back and stored as the id of the row just
                    // inserted.
                    DataSet ds = OledbHelper.getDataSet("select max(NODEID) from raldeza_ped", "raldeza_ped");
                    PED_Affair.Redact_M = ds.Tables[0].Rows[0][0].ToString();
                    PED_Affair.Redact_N = this.TB_项目名称.Text.Trim();
                }  
                if (int.Parse(Tag.ToString()) == 1) PED_Affair.Redact_N = this.TB_项目名称.Text.Trim();
                this.DialogResult = DialogResult.OK;
            }
            // Result 2 (folder exists) sets no DialogResult; every path still closes the form.
            if (ifex == 2) MessageBox.Show("该文件夹已存在，请修改文件名！");
            this.Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TB_项目名称_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (PEDAClass.Files_NameChar(e) == 0) e.Handled = true;
            // Enter (char 13) submits through OK_Click, after the character filter above has run.
            if (e.KeyChar == (char)13) this.OK_Click(sender,e);
        }
    }
}
