/*
 * Lists one database table a page at a time, adds a row from a bar of text boxes and deletes the
 * selected row, with every SQL string and input box supplied by a subclass constructor. The
 * subclass fills the string fields and calls Input, plus Position for tables with coordinates,
 * before Load runs. Load then sets the shown columns, page size and permission gates and calls
 * LoadData. Every page switch, add and delete ends in LoadData, which counts and fetches the
 * current page through the static LoadPage. SetOpen is called on Load and on closing so each
 * subclass can record whether its window is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;
using WHC.Pager.WinControl;

namespace Zallavo
{
    /// <summary>
    /// 记录管理窗体的公共部分：一张 raldeza_* 表分页列出，新增栏（输入框由子类给出）新增一条，右键删除选中的一条；
    /// 有位置（经度、纬度）的表双击一行飞到它的位置。权限“X新增”“X删除”控制新增栏和删除菜单。
    /// </summary>
    public abstract class FrmRecordManager : Office2007Form
    {
        // 每页显示的记录数
        private int maxPageIndex = 10;
        /// <summary>
        /// Set only by Position; it stays null for tables without coordinates, and then the
        /// double-click handler is never attached.
        /// </summary>
        private GSOGlobeControl globeControl1;
        /// <summary>
        /// Boxes in the order they were added: the first `required` must be non-blank, the first
        /// also feeds the duplicate check, and each name minus its txt_ prefix becomes an insert
        /// parameter.
        /// </summary>
        private readonly List<TextBoxItem> inputs = new List<TextBoxItem>();
        /// <summary>
        /// Non-null only after Position; btn_add_Click then also requires both to parse as numbers
        /// and binds them as doubles.
        /// </summary>
        protected TextBoxItem txt_x, txt_y;
        /// <summary>表名；列出的行（默认整张表）；列表的列（"字段 as 列名,…,id as 编号"）及其顺序；显示的列；新增的 SQL（参数为输入框名去掉 txt_，:time 为当前时间）；权限前缀；输入不全时的提示；
        /// 新增前查重的 SQL（参数为第一个输入框）及重复时的提示；删除前先执行的 SQL（参数 :id）。</summary>
        protected string table, view, columns, order = "id", displayColumns, insertSql, right, inputMessage, uniqueSql, uniqueMessage, unlinkSql;
        /// <summary>必填的输入框数（前几个）；存 MD5 的输入框。</summary>
        protected int required = 1;
        /// <summary>
        /// When set, this box's trimmed text is bound through Utility.MD5Encrypt2 instead of as
        /// plain text.
        /// </summary>
        protected TextBoxItem hashed;

        /// <summary>
        /// Subclass constructors run after this one, so their Input calls add boxes to a bar that
        /// already exists; Name becomes the concrete type's name.
        /// </summary>
        public FrmRecordManager()
        {
            InitializeComponent();
            this.Name = GetType().Name;
            winGridViewPager1.OnPageChanged += new EventHandler(winGridViewPager1_OnPageChanged);
            winGridViewPager1.OnDeleteSelected += new EventHandler(winGridViewPager1_OnDeleteSelected);
            // With a single selectable row, SelectedRows[0] in the delete handler is the only
            // selected record.
            this.winGridViewPager1.dataGridView1.MultiSelect = false;
        }

        /// <summary>在新增栏的按钮前加一个输入框和它的标签。</summary>
        protected TextBoxItem Input(string name, string label, int width)
        {
            // The txt_ prefix is four characters, which btn_add_Click strips with Substring(4), so
            // name must match a :name placeholder in insertSql.
            TextBoxItem box = new TextBoxItem { Name = "txt_" + name, TextBoxWidth = width };
            // The bar's last item is btn_add, so each label and box goes just before it in call
            // order; after Input("x") and Input("y") the bar reads label_x, txt_x, label_y, txt_y,
            // then the button.
            bar1.Items.Insert(bar1.Items.Count - 1, new LabelItem { Name = "label_" + name, Text = label });
            bar1.Items.Insert(bar1.Items.Count - 1, box);
            inputs.Add(box);
            return box;
        }

        /// <summary>加经度、纬度输入框，双击一行飞到它的位置。</summary>
        protected void Position(GSOGlobeControl globeControl)
        {
            globeControl1 = globeControl;
            txt_x = Input("x", "经度：", 80);
            txt_y = Input("y", "纬度：", 80);
            // The handler reads the 经度 and 纬度 cells, so the subclass's columns must alias its
            // coordinates to those names.
            winGridViewPager1.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView1_CellDoubleClick);
        }

        /// <summary>窗体打开、关闭时设子类的 IS_OPEN。</summary>
        protected abstract void SetOpen(bool open);

        private void FrmRecordManager_Load(object sender, EventArgs e)
        {
            SetOpen(true);
            // Set before the first LoadData so the first page already shows only the listed
            // aliases.
            winGridViewPager1.DisplayColumns = displayColumns;
            // With the page size in place before the first load, page 1 fetches rows 1 to 10.
            winGridViewPager1.PagerInfo.PageSize = maxPageIndex;
            LoadData();
            // userRole is searched as plain text for the prefix joined with 新增; a role without it
            // loses the whole add bar, and the same test with 删除 hides the delete entry below.
            if (Utility.userRole.IndexOf(right + "新增") == -1)
            {
                bar1.Visible = false;
            }
            if (Utility.userRole.IndexOf(right + "删除") == -1)
            {
                winGridViewPager1.dataGridView1.ContextMenuStrip.Items[3].Visible = false;
            }
        }

        private void FrmRecordManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            SetOpen(false);
        }

        private void winGridViewPager1_OnPageChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        //双击定位
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks give RowIndex -1 and carry no record.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewRow row = winGridViewPager1.dataGridView1.Rows[e.RowIndex];
            GSOPoint3d point = new GSOPoint3d(Convert.ToDouble(row.Cells["经度"].Value), Convert.ToDouble(row.Cells["纬度"].Value), 0);
            globeControl1.Globe.FlyToPosition(point, EnumAltitudeMode.RelativeToGround, 0.0, 45.0, 50.0);
        }

        private void winGridViewPager1_OnDeleteSelected(object sender, EventArgs e)
        {
            // Anything other than a DataGridView as sender is treated like an empty selection.
            DataGridView dataGridView1 = sender as DataGridView;
            if (dataGridView1 == null || dataGridView1.SelectedRows.Count == 0)
            {
                MessageBox.Show("没有选择记录", "提示");
                return;
            }
            if (MessageBox.Show("确定删除？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The id is read from the 编号 column, so every subclass's columns must alias its id
                // as 编号.
                object id = dataGridView1.SelectedRows[0].Cells["编号"].Value;
                if (unlinkSql != null)
                {
                    // Runs before the delete so rows referring to this id are updated first; both
                    // statements bind the same :id.
                    OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, unlinkSql, new OracleParameter("id", id));
                }
                // The delete goes by id against table, not view, so a row listed through a
                // filtered view is removed from the base table.
                OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "delete from " + table + " where id=:id", new OracleParameter("id", id));
                LoadData();
            }
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            double x = 0, y = 0;
            // Stops when any of the first `required` boxes is blank after trimming or, for located
            // tables, when either coordinate fails to parse; && binds tighter than ||, so the
            // coordinate test applies only when txt_x exists, and the parsed x and y are reused
            // below.
            if (inputs.GetRange(0, required).Exists(box => box.Text.Trim() == "") || txt_x != null && (!double.TryParse(txt_x.Text, out x) || !double.TryParse(txt_y.Text, out y)))
            {
                MessageBox.Show(inputMessage, "提示");
                return;
            }
            List<OracleParameter> parameters = new List<OracleParameter>();
            foreach (TextBoxItem box in inputs)
            {
                // Each parameter is named by its box name without txt_ (txt_role_name gives
                // role_name); coordinates go as doubles, the hashed box as its MD5 text, the rest
                // as trimmed strings.
                parameters.Add(new OracleParameter(box.Name.Substring(4), box == txt_x ? x : box == txt_y ? y : box == hashed ? Utility.MD5Encrypt2(box.Text.Trim()) : (object)box.Text.Trim()));
            }
            // Binds only the first box's trimmed text under its own name; any count above 0 stops
            // before the insert.
            if (uniqueSql != null && int.Parse(OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text, uniqueSql, new OracleParameter(inputs[0].Name.Substring(4), inputs[0].Text.Trim())).ToString()) > 0)
            {
                MessageBox.Show(uniqueMessage, "提示");
                return;
            }
            // The time parameter is added only when insertSql names :time, as local time formatted
            // yyyy-MM-dd HH:mm:ss.
            if (insertSql.Contains(":time"))
            {
                parameters.Add(new OracleParameter("time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
            }
            OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, insertSql, parameters.ToArray());
            // Boxes are cleared only after the insert returns, so a statement that throws leaves
            // the input in place.
            foreach (TextBoxItem box in inputs)
            {
                box.Text = "";
            }
            LoadData();
        }

        /// <summary>
        /// 加载当前页
        /// </summary>
        private void LoadData()
        {
            // A subclass's view, a parenthesised subquery, replaces the table name when set, so
            // both the count and the page see only its rows.
            LoadPage(winGridViewPager1, columns, view ?? table, order);
        }

        /// <summary>
        /// 把 from（表或子查询）按 order 排序后的当前页装入分页表格
        /// </summary>
        internal static void LoadPage(WinGridViewPager pager, string columns, string from, string order)
        {
            // The page index is used as 1-based: page 2 with size 10 binds :b = 11 and :e = 20.
            int pageIndex = pager.PagerInfo.CurrenetPageIndex, pageSize = pager.PagerInfo.PageSize;
            // A separate count(*) over the same source gives the pager its total.
            pager.PagerInfo.RecordCount = int.Parse(OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text, "select count(*) from " + from).ToString());
            // rownum is taken in an outer query over rows already sorted by order, so numbering
            // follows that order; select * keeps every source column for the columns list to
            // alias.
            string sql = "select " + columns + " from (select t.*,rownum row_num from (select * from " + from + " order by " + order + ") t)b" +
                         " where b.row_num between :b and :e";
            DataTable dt = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text, sql,
                new OracleParameter("b", (pageIndex - 1) * pageSize + 1), new OracleParameter("e", pageIndex * pageSize)).Tables[0];
            pager.DataSource = dt.DefaultView;
        }

        #region Windows 窗体设计器生成的代码

        protected Bar bar1;
        protected ButtonItem btn_add;
        protected WinGridViewPager winGridViewPager1;

        private void InitializeComponent()
        {
            this.bar1 = new DevComponents.DotNetBar.Bar();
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
            this.btn_add});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(760, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            this.btn_add.Name = "btn_add";
            this.btn_add.Text = "新增";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // winGridViewPager1
            // 
            this.winGridViewPager1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winGridViewPager1.Location = new System.Drawing.Point(0, 27);
            this.winGridViewPager1.Name = "winGridViewPager1";
            this.winGridViewPager1.Size = new System.Drawing.Size(760, 262);
            this.winGridViewPager1.TabIndex = 1;
            // 
            // FrmRecordManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 289);
            this.Controls.Add(this.winGridViewPager1);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRecordManager_FormClosing);
            this.Load += new System.EventHandler(this.FrmRecordManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
