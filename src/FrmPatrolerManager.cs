using System;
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
    /// 定位人员维护：定位人员的列表、新增、删除，双击定位到人员位置
    /// </summary>
    public class FrmPatrolerManager : Office2007Form
    {
        // 每页显示的记录数
        private int maxPageIndex = 10;
        private GSOGlobeControl globeControl1;

        public static bool IS_OPEN = false;

        public FrmPatrolerManager(GSOGlobeControl globeControl)
        {
            InitializeComponent();
            globeControl1 = globeControl;
            winGridViewPager1.OnPageChanged += new EventHandler(winGridViewPager1_OnPageChanged);
            winGridViewPager1.OnDeleteSelected += new EventHandler(winGridViewPager1_OnDeleteSelected);
            winGridViewPager1.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView1_CellDoubleClick);
            this.winGridViewPager1.dataGridView1.MultiSelect = false;
        }

        private void FrmPatrolerManager_Load(object sender, EventArgs e)
        {
            IS_OPEN = true;
            winGridViewPager1.DisplayColumns = "姓名,电话,经度,纬度";
            winGridViewPager1.PagerInfo.PageSize = maxPageIndex;
            LoadData();
            if (Utility.userRole.IndexOf("巡检人员新增") == -1)
            {
                bar1.Visible = false;
            }
            if (Utility.userRole.IndexOf("巡检人员删除") == -1)
            {
                winGridViewPager1.dataGridView1.ContextMenuStrip.Items[3].Visible = false;
            }
        }

        private void FrmPatrolerManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            IS_OPEN = false;
        }

        private void winGridViewPager1_OnPageChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        //双击定位
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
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
            DataGridView dataGridView1 = sender as DataGridView;
            if (dataGridView1 == null || dataGridView1.SelectedRows.Count == 0)
            {
                MessageBox.Show("没有选择记录", "提示");
                return;
            }
            if (MessageBox.Show("确定删除？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "delete from raldeza_patroler where id=:id",
                    new OracleParameter("id", dataGridView1.SelectedRows[0].Cells["编号"].Value));
                LoadData();
            }
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            double x, y;
            if (txt_name.Text.Trim() == "" || !double.TryParse(txt_x.Text, out x) || !double.TryParse(txt_y.Text, out y))
            {
                MessageBox.Show("请输入姓名和正确的经纬度", "提示");
                return;
            }
            OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "insert into raldeza_patroler(name,phone,x,y) values(:name,:phone,:x,:y)",
                new OracleParameter("name", txt_name.Text.Trim()), new OracleParameter("phone", txt_phone.Text.Trim()), new OracleParameter("x", x), new OracleParameter("y", y));
            txt_name.Text = txt_phone.Text = txt_x.Text = txt_y.Text = "";
            LoadData();
        }

        /// <summary>
        /// 加载当前页
        /// </summary>
        private void LoadData()
        {
            int pageIndex = winGridViewPager1.PagerInfo.CurrenetPageIndex;
            winGridViewPager1.PagerInfo.RecordCount = int.Parse(OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text, "select count(*) from raldeza_patroler").ToString());
            string sql = "select name as 姓名,phone as 电话,x as 经度,y as 纬度,id as 编号 from (select t.*,rownum row_num from (select * from raldeza_patroler order by id) t)b" +
                         " where b.row_num between :b and :e";
            DataTable dt = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text, sql,
                new OracleParameter("b", (pageIndex - 1) * maxPageIndex + 1), new OracleParameter("e", pageIndex * maxPageIndex)).Tables[0];
            winGridViewPager1.DataSource = dt.DefaultView;
        }

        #region Windows 窗体设计器生成的代码

        private IContainer components = null;
        private Bar bar1;
        private LabelItem labelItem1;
        private TextBoxItem txt_name;
        private LabelItem labelItem2;
        private TextBoxItem txt_phone;
        private LabelItem labelItem3;
        private TextBoxItem txt_x;
        private LabelItem labelItem4;
        private TextBoxItem txt_y;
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
            this.txt_name = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.txt_phone = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.txt_x = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItem4 = new DevComponents.DotNetBar.LabelItem();
            this.txt_y = new DevComponents.DotNetBar.TextBoxItem();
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
            this.txt_name,
            this.labelItem2,
            this.txt_phone,
            this.labelItem3,
            this.txt_x,
            this.labelItem4,
            this.txt_y,
            this.btn_add});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(760, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "姓名：";
            this.txt_name.Name = "txt_name";
            this.txt_name.TextBoxWidth = 80;
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "电话：";
            this.txt_phone.Name = "txt_phone";
            this.txt_phone.TextBoxWidth = 100;
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.Text = "经度：";
            this.txt_x.Name = "txt_x";
            this.txt_x.TextBoxWidth = 80;
            this.labelItem4.Name = "labelItem4";
            this.labelItem4.Text = "纬度：";
            this.txt_y.Name = "txt_y";
            this.txt_y.TextBoxWidth = 80;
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
            // FrmPatrolerManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 289);
            this.Controls.Add(this.winGridViewPager1);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPatrolerManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "定位人员维护";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPatrolerManager_FormClosing);
            this.Load += new System.EventHandler(this.FrmPatrolerManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
