/*
 * Ticks the resources held by one EMS role and writes the ticked set back. On Load the check list
 * gets every resource name and the combo box is bound to the roles; each role selection reads that
 * role's gid and ticks the matching names, and Save stores the ticked names. IS_OPEN is true from
 * Load until the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Zallavo
{
    /// <summary>
    /// 角色授权：角色的权限(gid)是资源名称的逗号列表
    /// </summary>
    public class FrmRoleRescManager : Office2007Form
    {
        public static bool IS_OPEN = false;

        public FrmRoleRescManager()
        {
            InitializeComponent();
        }

        private void FrmRoleRescManager_Load(object sender, EventArgs e)
        {
            IS_OPEN = true;
            // Resources are filled before the combo box gets its DataSource, so the list exists
            // when the first role is selected.
            DataTable resc = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text, "select resc from raldeza_userresctest where sysname='EMS' order by id").Tables[0];
            foreach (DataRow row in resc.Rows)
            {
                clb_resc.Items.Add(row["resc"].ToString());
            }
            // DisplayMember and ValueMember are set before binding so SelectedValue yields the
            // role id.
            cmb_role.DisplayMember = "rolename";
            cmb_role.ValueMember = "id";
            cmb_role.DataSource = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text, "select id,rolename from raldeza_userroletest where sysname='EMS' order by id").Tables[0];
        }

        private void FrmRoleRescManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            IS_OPEN = false;
        }

        private void cmb_role_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_role.SelectedValue == null)
            {
                return;
            }
            object gid = OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text, "select gid from raldeza_userroletest where id=:id", new OracleParameter("id", cmb_role.SelectedValue));
            // Convert.ToString turns a null or DBNull gid into an empty string, which splits to
            // one empty entry and ticks nothing; matching is exact, so names padded with spaces
            // won't match.
            List<string> rights = new List<string>(Convert.ToString(gid).Split(','));
            for (int i = 0; i < clb_resc.Items.Count; i++)
            {
                // Every item is set, not only the matches, so ticks left from the previous role
                // are cleared.
                clb_resc.SetItemChecked(i, rights.Contains(clb_resc.Items[i].ToString()));
            }
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            if (cmb_role.SelectedValue == null)
            {
                MessageBox.Show("请选择角色", "提示");
                return;
            }
            // Joined with bare commas, the same form cmb_role_SelectedIndexChanged splits; with
            // nothing ticked gid becomes an empty string.
            List<string> rights = new List<string>();
            foreach (object item in clb_resc.CheckedItems)
            {
                rights.Add(item.ToString());
            }
            OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "update raldeza_userroletest set gid=:gid where id=:id",
                new OracleParameter("gid", string.Join(",", rights)), new OracleParameter("id", cmb_role.SelectedValue));
            MessageBox.Show("授权成功！", "结果", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region Windows 窗体设计器生成的代码

        private LabelX labelX1;
        private ComboBoxEx cmb_role;
        private ButtonX btn_save;
        private CheckedListBox clb_resc;

        private void InitializeComponent()
        {
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cmb_role = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btn_save = new DevComponents.DotNetBar.ButtonX();
            this.clb_resc = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(12, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(40, 21);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "角色：";
            // 
            // cmb_role
            // 
            this.cmb_role.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_role.Location = new System.Drawing.Point(58, 12);
            this.cmb_role.Name = "cmb_role";
            this.cmb_role.Size = new System.Drawing.Size(200, 21);
            this.cmb_role.TabIndex = 1;
            this.cmb_role.SelectedIndexChanged += new System.EventHandler(this.cmb_role_SelectedIndexChanged);
            // 
            // btn_save
            // 
            this.btn_save.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_save.Location = new System.Drawing.Point(270, 11);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 23);
            this.btn_save.TabIndex = 2;
            this.btn_save.Text = "保存";
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // clb_resc
            // 
            this.clb_resc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clb_resc.CheckOnClick = true;
            this.clb_resc.ColumnWidth = 150;
            this.clb_resc.Location = new System.Drawing.Point(12, 42);
            this.clb_resc.MultiColumn = true;
            this.clb_resc.Name = "clb_resc";
            this.clb_resc.Size = new System.Drawing.Size(636, 340);
            this.clb_resc.TabIndex = 3;
            // 
            // FrmRoleRescManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 394);
            this.Controls.Add(this.clb_resc);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.cmb_role);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRoleRescManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "角色授权";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRoleRescManager_FormClosing);
            this.Load += new System.EventHandler(this.FrmRoleRescManager_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
