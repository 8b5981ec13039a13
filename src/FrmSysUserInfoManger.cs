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
    /// 用户管理
    /// </summary>
    public class FrmSysUserInfoManger : Office2007Form
    {
        // 每页显示的记录数
        private int maxPageIndex = 10;

        public static bool IS_OPEN = false;

        public FrmSysUserInfoManger()
        {
            InitializeComponent();
            winGridViewPager1.OnPageChanged += new EventHandler(winGridViewPager1_OnPageChanged);
            winGridViewPager1.OnDeleteSelected += new EventHandler(winGridViewPager1_OnDeleteSelected);
            this.winGridViewPager1.dataGridView1.MultiSelect = false;
        }

        private void FrmSysUserInfoManger_Load(object sender, EventArgs e)
        {
            IS_OPEN = true;
            winGridViewPager1.DisplayColumns = "用户名,真实姓名,角色";
            winGridViewPager1.PagerInfo.PageSize = maxPageIndex;
            LoadData();
            if (Utility.userRole.IndexOf("用户新增") == -1)
            {
                bar1.Visible = false;
            }
            if (Utility.userRole.IndexOf("用户删除") == -1)
            {
                winGridViewPager1.dataGridView1.ContextMenuStrip.Items[3].Visible = false;
            }
        }

        private void FrmSysUserInfoManger_FormClosing(object sender, FormClosingEventArgs e)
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
                OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "delete from raldeza_userinfotest where id=:id",
                    new OracleParameter("id", dataGridView1.SelectedRows[0].Cells["编号"].Value));
                LoadData();
            }
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            string name = txt_user_name.Text.Trim();
            if (name == "" || txt_password.Text.Trim() == "")
            {
                MessageBox.Show("请输入用户名和密码", "提示");
                return;
            }
            object count = OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text, "select count(*) from raldeza_userinfotest where USERNAME=:name and SYSNAME='EMS'", new OracleParameter("name", name));
            if (int.Parse(count.ToString()) > 0)
            {
                MessageBox.Show("用户名已存在", "提示");
                return;
            }
            OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "insert into raldeza_userinfotest(USERNAME,PASSWORD,SYSNAME,REALNAME) values(:name,:pwd,'EMS',:realname)",
                new OracleParameter("name", name), new OracleParameter("pwd", Utility.MD5Encrypt2(txt_password.Text.Trim())), new OracleParameter("realname", txt_real_name.Text.Trim()));
            txt_user_name.Text = txt_password.Text = txt_real_name.Text = "";
            LoadData();
        }

        /// <summary>
        /// 加载当前页
        /// </summary>
        private void LoadData()
        {
            int pageIndex = winGridViewPager1.PagerInfo.CurrenetPageIndex;
            winGridViewPager1.PagerInfo.RecordCount = int.Parse(OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text, "select count(*) from raldeza_userinfotest where SYSNAME='EMS'").ToString());
            string sql = "select USERNAME as 用户名,REALNAME as 真实姓名,rolename as 角色,id as 编号 from (select t.*,rownum row_num from (select u.id,u.USERNAME,u.REALNAME,r.rolename from raldeza_userinfotest u left join raldeza_userroletest r on u.rid=r.id where u.SYSNAME='EMS' order by u.id) t)b" +
                         " where b.row_num between :b and :e";
            DataTable dt = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text, sql,
                new OracleParameter("b", (pageIndex - 1) * maxPageIndex + 1), new OracleParameter("e", pageIndex * maxPageIndex)).Tables[0];
            winGridViewPager1.DataSource = dt.DefaultView;
        }

        #region Windows 窗体设计器生成的代码

        private IContainer components = null;
        private Bar bar1;
        private LabelItem labelItem1;
        private TextBoxItem txt_user_name;
        private LabelItem labelItem2;
        private TextBoxItem txt_password;
        private LabelItem labelItem3;
        private TextBoxItem txt_real_name;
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
            this.txt_user_name = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.txt_password = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.txt_real_name = new DevComponents.DotNetBar.TextBoxItem();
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
            this.txt_user_name,
            this.labelItem2,
            this.txt_password,
            this.labelItem3,
            this.txt_real_name,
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
            this.labelItem1.Text = "用户名：";
            this.txt_user_name.Name = "txt_user_name";
            this.txt_user_name.TextBoxWidth = 100;
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "密码：";
            this.txt_password.Name = "txt_password";
            this.txt_password.TextBoxWidth = 100;
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.Text = "真实姓名：";
            this.txt_real_name.Name = "txt_real_name";
            this.txt_real_name.TextBoxWidth = 100;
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
            // FrmSysUserInfoManger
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
            this.Name = "FrmSysUserInfoManger";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSysUserInfoManger_FormClosing);
            this.Load += new System.EventHandler(this.FrmSysUserInfoManger_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
