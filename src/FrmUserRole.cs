/*
 * Gives one user a role. Load fills the role list with the 'EMS' roles by id. It then loads a page
 * of users through FrmRecordManager.LoadPage, using the view and columns shared with
 * FrmSysUserInfoManger. Authorising updates the selected user's rid and reloads the page, and page
 * changes reload it too. IS_OPEN is true from Load until FormClosing.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using WHC.Pager.WinControl;

namespace Zallavo
{
    /// <summary>
    /// 用户授权：给选中的用户一个角色(rid)
    /// </summary>
    public class FrmUserRole : Office2007Form
    {
        // 每页显示的记录数
        private int maxPageIndex = 10;

        public static bool IS_OPEN = false;

        public FrmUserRole()
        {
            InitializeComponent();
            winGridViewPager1.OnPageChanged += new EventHandler(winGridViewPager1_OnPageChanged);
            // btn_ok_Click only reads SelectedRows[0], so one selected row at a time keeps the
            // choice unambiguous.
            this.winGridViewPager1.dataGridView1.MultiSelect = false;
        }

        private void FrmUserRole_Load(object sender, EventArgs e)
        {
            IS_OPEN = true;
            cmb_role.DisplayMember = "rolename";
            cmb_role.ValueMember = "id";
            cmb_role.DataSource = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text, "select id,rolename from raldeza_userroletest where sysname='EMS' order by id").Tables[0];
            winGridViewPager1.DisplayColumns = "用户名,真实姓名,角色";
            // Despite its name, maxPageIndex is the number of rows per page, 10.
            winGridViewPager1.PagerInfo.PageSize = maxPageIndex;
            // 本窗体不删除用户
            winGridViewPager1.dataGridView1.ContextMenuStrip.Items[3].Visible = false;
            LoadData();
        }

        private void FrmUserRole_FormClosing(object sender, FormClosingEventArgs e)
        {
            IS_OPEN = false;
        }

        private void winGridViewPager1_OnPageChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when the role list is empty or nothing is chosen.
            if (winGridViewPager1.dataGridView1.SelectedRows.Count == 0 || cmb_role.SelectedValue == null)
            {
                MessageBox.Show("请选择用户和角色", "提示");
                return;
            }
            // 编号 is the alias of id in UserColumns; renaming that alias breaks this lookup.
            OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "update raldeza_userinfotest set rid=:rid where id=:id",
                new OracleParameter("rid", cmb_role.SelectedValue), new OracleParameter("id", winGridViewPager1.dataGridView1.SelectedRows[0].Cells["编号"].Value));
            // Reloading refreshes the 角色 column, which the view joins in from the new rid.
            LoadData();
        }

        /// <summary>
        /// 加载当前页
        /// </summary>
        private void LoadData()
        {
            // Uses the same columns and view as the user manager, which is what supplies the 编号
            // cell used by btn_ok_Click.
            FrmRecordManager.LoadPage(winGridViewPager1, FrmSysUserInfoManger.UserColumns, FrmSysUserInfoManger.UserView, "id");
        }

        #region Windows 窗体设计器生成的代码

        private Panel panel1;
        private LabelX labelX1;
        private ComboBoxEx cmb_role;
        private ButtonX btn_ok;
        private WinGridViewPager winGridViewPager1;

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cmb_role = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btn_ok = new DevComponents.DotNetBar.ButtonX();
            this.winGridViewPager1 = new WHC.Pager.WinControl.WinGridViewPager();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelX1);
            this.panel1.Controls.Add(this.cmb_role);
            this.panel1.Controls.Add(this.btn_ok);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(660, 36);
            this.panel1.TabIndex = 0;
            this.labelX1.Location = new System.Drawing.Point(12, 8);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(40, 21);
            this.labelX1.Text = "角色：";
            this.cmb_role.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_role.Location = new System.Drawing.Point(58, 8);
            this.cmb_role.Name = "cmb_role";
            this.cmb_role.Size = new System.Drawing.Size(200, 21);
            this.cmb_role.TabIndex = 1;
            this.btn_ok.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_ok.Location = new System.Drawing.Point(270, 7);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 2;
            this.btn_ok.Text = "授权";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // winGridViewPager1
            // 
            this.winGridViewPager1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winGridViewPager1.Name = "winGridViewPager1";
            this.winGridViewPager1.TabIndex = 1;
            // 
            // FrmUserRole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 320);
            this.Controls.Add(this.winGridViewPager1);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUserRole";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户授权";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmUserRole_FormClosing);
            this.Load += new System.EventHandler(this.FrmUserRole_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
