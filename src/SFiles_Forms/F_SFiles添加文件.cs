/*
 * Drives a dialog whose mode comes from the form's Tag: 0 uploads chosen local files, 1 renames
 * one stored file, 2 deletes one. Static members of SFiles_Affair carry the context: Redact_M
 * (node id, also parent id of inserted rows), Redact_D (folder) and Redact_N (current name). Rows
 * added in mode 0 are handed back through the shared ADD_LV list view. The file on the server is
 * changed through UpDownFile before raldeza_sfiles, and the table changes only when that call's
 * result allows it. Enter does the same as OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Zallavo.SFiles_logicfile;
using Zallavo.udfiles;
using DevComponents.DotNetBar.Controls;

namespace Zallavo.SFiles_Forms
{
    public partial class F_SFiles添加文件 : DevComponents.DotNetBar.Office2007Form
    {
        public F_SFiles添加文件()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only its Files_Name method is used, always with the current mode as the second argument.
        /// </summary>
        SFiles_Affair SFilesAClass = new SFiles_Affair();

        // 窗体载入
        private void F_SFiles添加文件_Load(object sender, EventArgs e)
        {
            bool b = true;
            // A null or non-numeric Tag throws here. b is true only in mode 0, which shows the
            // file list with its add and remove buttons and hides the name box; modes 1 and 2
            // invert this.
            if (int.Parse(this.Tag.ToString()) == 0) b = true; else b = false;

            this.listView_Dir.Visible = b;

            this.BT_ADD.Visible = b;
            this.BT_DELETE.Visible = b;

            this.TB_名称.Visible = (!b);
            this.LB_名称.Visible = (!b);            

            switch (int.Parse(this.Tag.ToString())) 
            {
                case 0:
                    this.listView_Dir.Items.Clear();
                    this.listView_Dir.Columns.Clear();
                    this.listView_Dir.GridLines = true;
                    this.listView_Dir.View = System.Windows.Forms.View.Details;
                    this.listView_Dir.FullRowSelect = true;

                    // A single column nearly as wide as the list holds the full local path of each
                    // chosen file.
                    this.listView_Dir.Columns.Add("文件路径", this.listView_Dir.Width - 5, System.Windows.Forms.HorizontalAlignment.Center);
                    break;

                case 1:
                case 2:
                    if (int.Parse(this.Tag.ToString()) == 1)
                    {
                        this.LB_名称.Text = "文件名称：";
                        // Rename mode starts with the current stored name in the box.
                        this.TB_名称.Text = SFiles_Affair.Redact_N;
                    }

                    if (int.Parse(this.Tag.ToString()) == 2)
                    {
                        // b is false here, so the name box is hidden again. Mode 2 shows only the
                        // delete question, and TB_名称 keeps the empty text it was created with.
                        this.TB_名称.Visible = b;
                        this.LB_名称.Text = "是否删除该文件?";
                    }
                    break;
            }
        }

        // 选择添加文件
        private void BT_ADD_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "所有文件(*.*)|*.*";

            if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filesstr = openFileDialog1.FileName;

                int k = 0;
                // Exact string compare against each listed path; a match shows a message and adds
                // nothing.
                for (; k < this.listView_Dir.Items.Count; k++)
                {
                    if (filesstr == this.listView_Dir.Items[k].Text)
                    {
                        MessageBox.Show("该文件已存在，无法添加。");
                        return;
                    }
                }

                System.Windows.Forms.ListViewItem _ListViewItem1 = new System.Windows.Forms.ListViewItem(filesstr);
                this.listView_Dir.Items.Add(_ListViewItem1);

                if (filesstr.Length > this.listView_Dir.Width) this.listView_Dir.Width = filesstr.Length;
            }
        }
        private void BT_OK_Click(object sender, EventArgs e)
        {
            string str = "";
            string pathstr = "";

            int type = int.Parse(this.Tag.ToString());
            int b = -1;
            // Parsed before the switch, so Redact_M must be an integer in all modes. In mode 0 it
            // is the NODEPID of every inserted row.
            int i = int.Parse(SFiles_Affair.Redact_M);
            switch (type)
            {
                case 0:

                    if (this.listView_Dir.Items.Count > 0)
                    {
                        // ADD_LV is reset here and ends up holding only the rows inserted in this
                        // run.
                        SFiles_Affair.ADD_LV.Items.Clear();
                        SFiles_Affair.ADD_LV.Columns.Clear();
                        SFiles_Affair.ADD_LV.GridLines = true;
                        SFiles_Affair.ADD_LV.View = System.Windows.Forms.View.Details;
                        SFiles_Affair.ADD_LV.Columns.Add("文件名", 80, System.Windows.Forms.HorizontalAlignment.Center);

                        for (int n = 0; n < this.listView_Dir.Items.Count; n++)
                        {
                            str = this.listView_Dir.Items[n].Text;
                            pathstr = SFiles_Affair.Redact_D + "\\" + SFilesAClass.Files_Name(str, type);

                            // pathstr always has a backslash right after Redact_D, so LastIndexOf
                            // never returns -1. Example: Redact_D "A\B" and Files_Name giving
                            // "c.txt" make pathstr "A\B\c.txt" and serverpathstr "A\B".
                            string serverpathstr = pathstr.Substring(0, pathstr.LastIndexOf("\\"));

                            string _SQL = Utility.uploadpath + @"\SFiles\" + pathstr;

                            //   ------------------  将文件拷贝到服务器
                            FileStream fs = System.IO.File.OpenRead(str);
                            // The file is loaded whole into memory before it is sent.
                            byte[] fileData = new byte[fs.Length];
                            fs.Read(fileData, 0, fileData.Length);
                            fs.Close();

                            UpDownFile udf = new UpDownFile(Utility.udserviceurl);

                            // With the example above, the remote target is
                            // uploadpath\SFiles\A\B\c.txt.
                            _SQL = Utility.uploadpath + @"\SFiles\" + pathstr;
                            b = udf.UploadFiles(_SQL, fileData);

                            // 0 means uploaded, so a row is inserted. 1 drops the entry from the
                            // local list. 2 offers to overwrite. Other values do nothing for this
                            // file.
                            switch (b)
                            {
                                case 0:
                                    // Quotes are doubled in each text value to keep it inside its
                                    // SQL literal. NODETYPE receives the mode, 0 here.
                                    str = "insert into raldeza_sfiles (NODEPID,NODENAME,NODEPATH,NODETYPE,NODESIGN) values(" + i + ",'" + SFilesAClass.Files_Name(str, type).Replace("'", "''") + "','" + serverpathstr.Replace("'", "''") + "'," + type + ",'" + Utility.userName.Replace("'", "''") + "')";
                                    OledbHelper.getsqlcom(str);

                                    // The largest NODEID in the table is taken as the new row's id
                                    // and kept in the item's Tag.
                                    DataSet ts = OledbHelper.getDataSet("select max(NODEID) from raldeza_sfiles", "raldeza_sfiles");
                                    ListViewItem _ListViewItem1 = new System.Windows.Forms.ListViewItem();
                                    _ListViewItem1.Text = SFilesAClass.Files_Name(pathstr, type);
                                    _ListViewItem1.Tag = int.Parse(ts.Tables[0].Rows[0][0].ToString());

                                    SFiles_Affair.ADD_LV.Items.Add(_ListViewItem1);
                                    break;

                                case 1:
                                    this.listView_Dir.Items[n].Remove();
                                    // The removal shifts later items down one place, so n-- makes
                                    // the loop check the same index again. For example, after
                                    // removing index 0 of 2, the old index 1 is checked at index
                                    // 0.
                                    n--;
                                    break;

                                case 2:
                                    // An overwrite never inserts a table row, whatever the answer.
                                    if (MessageBox.Show("文件夹下有同名文件，是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes) 
                                        b = udf.UploadFilesDir(_SQL, fileData);

                                    // Answering No leaves b at 2, so the failure message is also
                                    // shown then.
                                    if (b == 0) MessageBox.Show("文件添加成功！");
                                    else MessageBox.Show("文件添加失败！");
                                    break;
                            }


                            // Set on each pass, so the result is OK once any file went through,
                            // whichever branch ran.
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                    }
                    else
                    {
                        // The method still reaches Close, so an empty list closes the dialog too.
                        MessageBox.Show("添加的文件不能为空。");
                    }
                    break;

                case 1:

                    pathstr = Utility.uploadpath + @"\SFiles\" + SFiles_Affair.Redact_D + "\\" + SFiles_Affair.Redact_N;

                    str = TB_名称.Text.Trim();
                    // An invalid name returns before Close, so the dialog stays open. An empty
                    // name passes the check.
                    if (!IsPlainFileName(str))
                    {
                        MessageBox.Show("文件名称无效。");
                        return;
                    }

                    // The folder is written back unchanged, so only NODENAME differs.
                    str = "update raldeza_sfiles set NODENAME='" + TB_名称.Text.Trim().Replace("'", "''") + "',NODEPATH='" + SFiles_Affair.Redact_D.Replace("'", "''") + "' where NODEID='" + SFiles_Affair.Redact_M + "'";
                    break;

                case 2:
                    pathstr = Utility.uploadpath + @"\SFiles\" + SFiles_Affair.Redact_D + "\\" + SFiles_Affair.Redact_N;

                    str = "delete raldeza_sfiles where NODEID=" + SFiles_Affair.Redact_M;
                    break;
            }

            // Modes 1 and 2 change the stored file before the table. File_Handle gets the current
            // full path, an empty second argument, the text box value and the mode. A result of 1
            // gives Cancel with no SQL run; any other result executes the statement built above.
            if (type > 0)
            {
                UpDownFile udf = new UpDownFile(Utility.udserviceurl);
                string opath = Utility.uploadpath + @"\SFiles\" + SFiles_Affair.Redact_D + @"\" + SFiles_Affair.Redact_N;
                b = udf.File_Handle(opath, "", TB_名称.Text.Trim(), type);
                if (b == 1)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                else
                {
                    OledbHelper.getsqlcom(str);
                    // The shared name is updated only after the table has been changed.
                    if (type == 1) SFiles_Affair.Redact_N = TB_名称.Text.Trim();
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                
            }

            // Every path that does not return early ends here, including mode 0 with no files.
            this.Close();
        }

        // 选择删除文件
        private void BT_DELETE_Click(object sender, EventArgs e)
        {
            // One click removes only the first selected entry.
            if (this.listView_Dir.SelectedItems.Count > 0)
            {
                ListViewItem _ListViewItem1 = this.listView_Dir.SelectedItems[0];
                _ListViewItem1.Remove();
            }
            else
            {
                MessageBox.Show("请选择要删除的文件。");
            }
        }

        private void BT_CANEL_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Rejects ".", "..", and names containing any character from Path.GetInvalidFileNameChars,
        /// separators included. For example, "x/y.doc" fails and "y.doc" passes.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return name != "." && name != ".." && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        private void F_添加文件_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Carriage return calls the OK handler; BT_OK_Click ignores the sender and event args
            // it receives.
            if (e.KeyChar == '\r') BT_OK_Click(sender, e);
        }
    }
}
