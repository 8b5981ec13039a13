/*
 * A Windows Forms window that lists the EMS rows of raldeza_userresctest in a paged grid, lets
 * users add or delete them depending on their role, and exports the whole list. Each load counts
 * the rows, reapplies the grid settings using that count, and binds one page fetched through a
 * rownum window. A delete runs in one Oracle transaction that removes the row and strips the row's
 * name from the comma-separated gid lists in raldeza_userroletest. The static IS_OPEN flag is true
 * from Load until FormClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Data.OracleClient;
using WHC.Pager.WinControl;

namespace Zallavo
{
    /// <summary>
    /// 系统资源管理
    /// </summary>
    public class SysRescInfoManager : Office2007Form
    {
        // 每页显示的记录数
        private int maxPageIndex = 10;
        // 总数
        private int rows = 0;

        /// <summary>
        /// Static, so one flag is shared by every instance of this window; Load sets it and
        /// FormClosing clears it.
        /// </summary>
        public static bool IS_OPEN = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SysRescInfoManager()
        {
            InitializeComponent();

            // Page changes reload the grid, the delete menu entry goes to the confirm-and-delete
            // handler, and export start hands the pager the full table.
            winGridViewPager1.OnPageChanged += new EventHandler(winGridViewPager1_OnPageChanged);
            winGridViewPager1.OnDeleteSelected += new EventHandler(winGridViewPager1_OnDeleteSelected);
            winGridViewPager1.OnStartExport += new EventHandler(pager1_OnStartExport);
            winGridViewPager1.OnEndExport += new EventHandler(pager1_OnEndExport);
            // Single selection matters because the delete handler acts only on SelectedRows[0].
            this.winGridViewPager1.dataGridView1.MultiSelect = false;
        }

        private void SysRescInfoManager_Load(object sender, EventArgs e)
        {
            IS_OPEN = true;
            // LoadData runs first because the context menu it configures is adjusted again by the
            // role checks below.
            LoadData(); 
            // Roles are matched by substring search in Utility.userRole. The designer hides all
            // five toolbar items, so without "资源新增" the add controls stay hidden; with it, both
            // labels, both text boxes and the button are shown together.
            if (Utility.userRole.IndexOf("资源新增") == -1)
            {             
                btn_add.Visible = false;
            }
            else
            {
                labelItem1.Visible = txt_resc_name.Visible = labelItem2.Visible = txt_resc_des.Visible = btn_add.Visible = true;
            }
            if (Utility.userRole.IndexOf("资源删除") == -1)
            {
                // Items[3] is the entry initlizeDatagrid renames to "删除". Hiding it removes the
                // only route to deletion for users without "资源删除".
                winGridViewPager1.dataGridView1.ContextMenuStrip.Items[3].Visible=false;
            }
        }

        private void SysRescInfoManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            IS_OPEN = false;
        }

        /// <summary>
        /// Reapplied on every LoadData, after GetSql has refreshed rows. If it ran before GetSql,
        /// PagerInfo.RecordCount would get the previous count.
        /// </summary>
        private void initlizeDatagrid()
        {
            // 先设置风格
            this.winGridViewPager1.Dock = DockStyle.Fill;
            this.winGridViewPager1.dataGridView1.Dock = DockStyle.Fill;

            // 编号 is aliased but not listed in DisplayColumns, while the delete handler still reads
            // the 编号 cell from the row.
            winGridViewPager1.AddColumnAlias("资源名称", "资源名称");
            winGridViewPager1.AddColumnAlias("编号", "编号");
            winGridViewPager1.AddColumnAlias("资源描述", "资源描述");
            winGridViewPager1.DisplayColumns = "资源名称,资源描述";
            this.winGridViewPager1.BackColor = Color.LightCyan;
            // Only menu entries 0 and 3 are left unhidden here.
            winGridViewPager1.dataGridView1.ContextMenuStrip.Items[1].Visible = false;
            winGridViewPager1.dataGridView1.ContextMenuStrip.Items[2].Visible = false;
            winGridViewPager1.dataGridView1.ContextMenuStrip.Items[4].Visible = false;
            winGridViewPager1.dataGridView1.ContextMenuStrip.Items[5].Visible = false;
            winGridViewPager1.dataGridView1.ContextMenuStrip.Items[6].Visible = false;
            winGridViewPager1.dataGridView1.ContextMenuStrip.Items[7].Visible = false;
            winGridViewPager1.dataGridView1.ContextMenuStrip.Items[3].Text = "删除";
            winGridViewPager1.dataGridView1.ContextMenuStrip.AutoSize = false;
            winGridViewPager1.dataGridView1.ContextMenuStrip.Width = 150;
            this.winGridViewPager1.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.winGridViewPager1.dataGridView1.DefaultCellStyle = style;
            this.winGridViewPager1.dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.winGridViewPager1.Refresh();
            this.winGridViewPager1.BackColor = Color.LightCyan;
            // For example, 23 rows at 10 per page gives the pager a record count of 23 and a page
            // size of 10.
            this.winGridViewPager1.PagerInfo.RecordCount = this.rows;
            this.winGridViewPager1.PagerInfo.PageSize = maxPageIndex;
            this.winGridViewPager1.dataGridView1.Refresh();
        }

        #region WinGridViewPager组件事件

        /// <summary>
        /// LoadData takes the page index from PagerInfo, so the reload follows whatever page the
        /// pager now reports.
        /// </summary>
        private void winGridViewPager1_OnPageChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void pager1_OnEndExport(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 导出Excel所有数据(查询添加排序语句在此方法里面实现排序)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pager1_OnStartExport(object sender, EventArgs e)
        {
            int pageIndex = this.winGridViewPager1.PagerInfo.CurrenetPageIndex;
            // The parameterless GetSql returns the query with no rownum bounds and also updates
            // rows as a side effect.
            string sql = GetSql();
            DataTable dt = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text, sql).Tables[0];
            // The export receives every EMS row, not just the visible page.
            winGridViewPager1.AllToExport = dt;
        }
        //删除消息
        void winGridViewPager1_OnDeleteSelected(object sender, EventArgs e)
        {
            // If the sender is not a DataGridView, or no row is selected, control falls to the
            // "没有选择记录" message.
            DataGridView dataGridView1 = sender as DataGridView;
            if (dataGridView1 != null && dataGridView1.SelectedRows.Count > 0)
            {//有选择行
                DataGridViewRow dr = dataGridView1.SelectedRows[0];                
                if (MessageBox.Show("确定删除？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // flightCode holds the row id and is used for the delete. originAirport holds
                    // the resource name and is used to clean the role gid lists.
                    string flightCode = dr.Cells["编号"].Value.ToString();
                    string originAirport = dr.Cells["资源名称"].Value.ToString();
                    OracleConnection oconn = null;
                    //利用事务机制，执行两条SQL语句 
                    OracleTransaction tr = null;
                    try
                    {
                        //创建并OPEN连接 
                        oconn = new OracleConnection(OracleUtils.ConnectionString);
                        if (oconn.State == ConnectionState.Closed)
                        {
                            oconn.Open();
                        }
                        //创建标准事务
                        tr = oconn.BeginTransaction();
                        // The row delete runs first, inside the transaction, so it commits or
                        // rolls back together with the gid updates.
                        string _sql = "delete from raldeza_userresctest where id=:id";
                        //在事务中第一次执行SQL语句 
                        using (OracleCommand cmd = new OracleCommand(_sql, oconn, tr))
                        {
                            cmd.Parameters.AddWithValue("id", flightCode);
                            cmd.ExecuteNonQuery();
                        }
                        // Matching rows are collected first, so the reader is disposed before any
                        // update command runs on the same connection.
                        List<KeyValuePair<string, string>> updateList = new List<KeyValuePair<string, string>>();
                        // LIKE matches substrings, so a gid holding a longer name is also
                        // selected. The exact-token filter then leaves it unchanged. For example,
                        // deleting "AB" selects gid "ABC,D" and writes "ABC,D" back.
                        _sql = "select id,gid from raldeza_userroletest where sysname='EMS' and gid like '%' || :resc || '%'";
                        using (OracleCommand cmd = new OracleCommand(_sql, oconn, tr))
                        {
                            cmd.Parameters.AddWithValue("resc", originAirport);
                            using (OracleDataReader odr = cmd.ExecuteReader())
                            {
                                while (odr.Read())
                                {
                                    // Drops the entries of gid equal to the name, e.g. gid "A,B,C" with B
                                    // deleted becomes "A,C".
                                    updateList.Add(new KeyValuePair<string, string>(odr["id"].ToString(), string.Join(",", Array.FindAll(odr["gid"].ToString().Split(','), r => r != originAirport))));
                                }
                            }
                        }
                        // One update per collected row, each bound to the same transaction.
                        foreach (KeyValuePair<string, string> item in updateList)
                        {
                            using (OracleCommand cmd = new OracleCommand("update raldeza_userroletest set gid=:gid where id=:id", oconn, tr))
                            {
                                cmd.Parameters.AddWithValue("gid", item.Value);
                                cmd.Parameters.AddWithValue("id", item.Key);
                                cmd.ExecuteNonQuery();
                            }
                        }
                        //整个事务通过提交或回滚来完成或中断。通过首先将 OracleTransaction 附加到 OracleCommand 然后调用 BeginTransaction 方法，可以启动一个事务。使用附加到命令的事 //务所执行的更改直到此事务被提交之前对于事务外面的代码是不可见的。 
                        //提交事务 ，做 update 操作是在 Commit 之后才真正更新到数据库           
                        tr.Commit();
                        MessageBox.Show("删除成功！", "结果", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Reloads the current page with a fresh count.
                        LoadData();
                    }
                    catch (Exception ee)
                    {
                        //事务回滚 
                        if (null != tr) tr.Rollback();
                        // The message includes the full exception text, stack trace included.
                        MessageBox.Show("删除失败:" + ee.ToString(), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // The connection is closed on both the success path and the failure path.
                        if (oconn != null && oconn.State == ConnectionState.Open)
                        {
                            oconn.Close();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("没有选择记录", "提示");
            }
        }

        #endregion

        private void btn_add_Click(object sender, EventArgs e)
        {
            // Only the name is required; an empty description is inserted as-is.
            if (txt_resc_name.Text.Trim() == "")
            {
                MessageBox.Show("请输入资源名称", "提示");
                return;
            }
            // sysname is fixed to 'EMS', which is the filter every query in this window uses, so
            // the new row appears on reload.
            OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "insert into raldeza_userresctest(resc,desp,sysname) values(:resc,:desp,'EMS')",
                new OracleParameter("resc", txt_resc_name.Text.Trim()), new OracleParameter("desp", txt_resc_des.Text.Trim()));
            // The boxes are cleared before the reload so the next entry starts empty.
            txt_resc_name.Text = txt_resc_des.Text = "";
            LoadData();
        }

        #region 数据加载
        /// <summary>
        /// 加载当前页数
        /// </summary>
        private void LoadData()
        {
            // GetSql must run before initlizeDatagrid, because it sets rows, which
            // initlizeDatagrid copies into the pager.
            int pageIndex = winGridViewPager1.PagerInfo.CurrenetPageIndex;
            string sql = this.GetSql(pageIndex);
            this.initlizeDatagrid();
            DataTable dt = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text,sql ).Tables[0];                       
            winGridViewPager1.DataSource = dt.DefaultView;

        }

        /// <summary>
        /// 加载当前页数
        /// </summary>
        private void LoadData(int pageIndex)
        {
            // Same steps as the parameterless LoadData, except the page is passed in and the pager
            // is refreshed afterwards.
            string sql = this.GetSql(pageIndex);
            this.initlizeDatagrid();
            DataTable dt = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text, sql).Tables[0];            
            winGridViewPager1.DataSource = dt.DefaultView;
            this.winGridViewPager1.Refresh();
        }

        /// <summary>
        /// 获取总数
        /// </summary>
        /// <returns></returns>
        private string GetSql()
        {
            string sqlCount = "select count(*) from raldeza_userresctest where sysname='EMS'";
            string sql = "select resc as 资源名称,id as 编号,desp as 资源描述 from (select t.*,rownum row_num from raldeza_userresctest t order by id desc)b  where sysname='EMS'";
            // The count comes back as an object and is converted to text before int.Parse.
            rows = int.Parse(OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text,sqlCount).ToString());
            return sql;  
        }

        /// <summary>
        /// 获取当前页的sql
        /// </summary>
        /// <param name="pageIndex">页索引</param>
        /// <returns>sql</returns>
        private string GetSql(int pageIndex)
        {
            // For example, page 3 with 10 per page gives rows 21 through 30; page 1 gives rows 1
            // through 10.
            int beginIndex = (pageIndex - 1) * maxPageIndex + 1;
            int endIndex = pageIndex * maxPageIndex;
            string sqlCount = "select count(*) from raldeza_userresctest where sysname='EMS'";
            // Oracle assigns rownum before ORDER BY in the same query, so the sort sits in the
            // innermost query and numbering happens one level out. Row numbers therefore follow
            // the id-descending order.
            string sql = "select resc as 资源名称,id as 编号,desp as 资源描述 from (select t.*,rownum row_num from (select * from raldeza_userresctest where sysname='EMS' order by id desc) t)b" +
                         "  where(b.row_num between " + beginIndex + " and " + endIndex + ")";
            rows = int.Parse(OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text,sqlCount).ToString());
            return sql;
        }
        #endregion

        #region Designer Generated Components

        private IContainer components = null;
        private Bar bar1;
        private LabelItem labelItem1;
        private TextBoxItem txt_resc_name;
        private ButtonItem btn_add;
        private LabelItem labelItem2;
        private TextBoxItem txt_resc_des;
        private WinGridViewPager winGridViewPager1;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed here, and only when called from Dispose rather
            // than from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a toolbar of five items, all hidden until Load's role check, and docks the pager
        /// below it to fill the rest of the fixed-size window.
        /// </summary>
        private void InitializeComponent()
        {
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.txt_resc_name = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.txt_resc_des = new DevComponents.DotNetBar.TextBoxItem();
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
            this.txt_resc_name,
            this.labelItem2,
            this.txt_resc_des,
            this.btn_add});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(660, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "资源名称：";
            this.labelItem1.Visible = false;
            // 
            // txt_resc_name
            // 
            this.txt_resc_name.Name = "txt_resc_name";
            this.txt_resc_name.TextBoxWidth = 100;
            this.txt_resc_name.Visible = false;
            this.txt_resc_name.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // labelItem2
            // 
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "资源描述";
            this.labelItem2.Visible = false;
            // 
            // txt_resc_des
            // 
            this.txt_resc_des.Name = "txt_resc_des";
            this.txt_resc_des.TextBoxWidth = 150;
            this.txt_resc_des.Visible = false;
            this.txt_resc_des.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // btn_add
            // 
            this.btn_add.Name = "btn_add";
            this.btn_add.Text = "新增";
            this.btn_add.Visible = false;
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // winGridViewPager1
            // 
            this.winGridViewPager1.AppendedMenu = null;
            this.winGridViewPager1.DataSource = null;
            this.winGridViewPager1.DisplayColumns = "";
            this.winGridViewPager1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winGridViewPager1.Location = new System.Drawing.Point(0, 27);
            this.winGridViewPager1.MinimumSize = new System.Drawing.Size(540, 0);
            this.winGridViewPager1.Name = "winGridViewPager1";
            this.winGridViewPager1.PrintTitle = "";
            this.winGridViewPager1.Size = new System.Drawing.Size(660, 262);
            this.winGridViewPager1.TabIndex = 1;
            // 
            // SysRescInfoManager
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
            this.Name = "SysRescInfoManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统资源管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SysRescInfoManager_FormClosing);
            this.Load += new System.EventHandler(this.SysRescInfoManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
