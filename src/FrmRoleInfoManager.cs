using System;
using System.ComponentModel;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WHC.Pager.WinControl;

namespace Zallavo
{
    /// <summary>
    /// 角色管理
    /// </summary>
    public class FrmRoleInfoManager : Office2007Form
    {
        // 每页显示的记录数
        private int maxPageIndex = 10;

        public static bool IS_OPEN = false;

        public FrmRoleInfoManager()
        {
            InitializeComponent();
            winGridViewPager1.OnPageChanged += new EventHandler(winGridViewPager1_OnPageChanged);
            winGridViewPager1.OnDeleteSelected += new EventHandler(winGridViewPager1_OnDeleteSelected);
            this.winGridViewPager1.dataGridView1.MultiSelect = false;
        }

        private void FrmRoleInfoManager_Load(object sender, EventArgs e)
        {
            IS_OPEN = true;
            winGridViewPager1.DisplayColumns = "角色名称,角色权限";
            winGridViewPager1.PagerInfo.PageSize = maxPageIndex;
            LoadData();
            if (Utility.userRole.IndexOf("角色新增") == -1)
            {
                bar1.Visible = false;
            }
            if (Utility.userRole.IndexOf("角色删除") == -1)
            {
                winGridViewPager1.dataGridView1.ContextMenuStrip.Items[3].Visible = false;
            }
        }

        private void FrmRoleInfoManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            IS_OPEN = false;
        }

        private void winGridViewPager1_OnPageChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void winGridViewPager1_OnDeleteSelected(object sender, EventArgs e)
        {
            DataGridView dataGridView1 = sender as DataGridView;
            if (dataGridView1 == null || dataGridView1.SelectedRows.Count == 0)
            {
                MessageBox.Show("没有选择记录", "提示");
                return;
            }
            if (MessageBox.Show("确定删除？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // 该角色的用户不再有角色
                object id = dataGridView1.SelectedRows[0].Cells["编号"].Value;
                OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "update raldeza_userinfotest set rid=null where rid=:id", new OracleParameter("id", id));
                OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "delete from raldeza_userroletest where id=:id", new OracleParameter("id", id));
                LoadData();
            }
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            string name = txt_role_name.Text.Trim();
            if (name == "")
            {
                MessageBox.Show("请输入角色名称", "提示");
                return;
            }
            object count = OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text, "select count(*) from raldeza_userroletest where rolename=:name and sysname='EMS'", new OracleParameter("name", name));
            if (int.Parse(count.ToString()) > 0)
            {
                MessageBox.Show("角色名称已存在", "提示");
                return;
            }
            OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "insert into raldeza_userroletest(rolename,gid,sysname) values(:name,'','EMS')", new OracleParameter("name", name));
            txt_role_name.Text = "";
            LoadData();
        }

        /// <summary>
        /// 加载当前页
        /// </summary>
        private void LoadData()
        {
            int pageIndex = winGridViewPager1.PagerInfo.CurrenetPageIndex;
            winGridViewPager1.PagerInfo.RecordCount = int.Parse(OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text, "select count(*) from raldeza_userroletest where sysname='EMS'").ToString());
            string sql = "select rolename as 角色名称,gid as 角色权限,id as 编号 from (select t.*,rownum row_num from (select * from raldeza_userroletest where sysname='EMS' order by id) t)b" +
                         " where b.row_num between :b and :e";
            DataTable dt = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text, sql,
                new OracleParameter("b", (pageIndex - 1) * maxPageIndex + 1), new OracleParameter("e", pageIndex * maxPageIndex)).Tables[0];
            winGridViewPager1.DataSource = dt.DefaultView;
        }

        #region Windows 窗体设计器生成的代码

        private IContainer components = null;
        private Bar bar1;
        private LabelItem labelItem1;
        private TextBoxItem txt_role_name;
        private ButtonItem btn_add;
        private WinGridViewPager winGridViewPager1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.txt_role_name = new DevComponents.DotNetBar.TextBoxItem();
            this.btn_add = new DevComponents.DotNetBar.ButtonItem();
            this.winGridViewPager1 = new WHC.Pager.WinControl.WinGridViewPager();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.txt_role_name,
            this.btn_add});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(660, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "角色名称：";
            this.txt_role_name.Name = "txt_role_name";
            this.txt_role_name.TextBoxWidth = 150;
            this.btn_add.Name = "btn_add";
            this.btn_add.Text = "新增";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // winGridViewPager1
            // 
            this.winGridViewPager1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winGridViewPager1.Location = new System.Drawing.Point(0, 27);
            this.winGridViewPager1.Name = "winGridViewPager1";
            this.winGridViewPager1.Size = new System.Drawing.Size(660, 262);
            this.winGridViewPager1.TabIndex = 1;
            // 
            // FrmRoleInfoManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 289);
            this.Controls.Add(this.winGridViewPager1);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRoleInfoManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "角色管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRoleInfoManager_FormClosing);
            this.Load += new System.EventHandler(this.FrmRoleInfoManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
