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
    /// 探测仪管理：探测仪设备的列表、新增、删除
    /// </summary>
    public class FrmEquipmentManage : Office2007Form
    {
        // 每页显示的记录数
        private int maxPageIndex = 10;

        public static bool IS_OPEN = false;

        public FrmEquipmentManage()
        {
            InitializeComponent();
            winGridViewPager1.OnPageChanged += new EventHandler(winGridViewPager1_OnPageChanged);
            winGridViewPager1.OnDeleteSelected += new EventHandler(winGridViewPager1_OnDeleteSelected);
            this.winGridViewPager1.dataGridView1.MultiSelect = false;
        }

        private void FrmEquipmentManage_Load(object sender, EventArgs e)
        {
            IS_OPEN = true;
            winGridViewPager1.DisplayColumns = "设备编号,型号,使用人,状态";
            winGridViewPager1.PagerInfo.PageSize = maxPageIndex;
            LoadData();
            if (Utility.userRole.IndexOf("探测仪新增") == -1)
            {
                bar1.Visible = false;
            }
            if (Utility.userRole.IndexOf("探测仪删除") == -1)
            {
                winGridViewPager1.dataGridView1.ContextMenuStrip.Items[3].Visible = false;
            }
        }

        private void FrmEquipmentManage_FormClosing(object sender, FormClosingEventArgs e)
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
                OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "delete from raldeza_equipment where id=:id",
                    new OracleParameter("id", dataGridView1.SelectedRows[0].Cells["编号"].Value));
                LoadData();
            }
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            if (txt_code.Text.Trim() == "")
            {
                MessageBox.Show("请输入设备编号", "提示");
                return;
            }
            OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "insert into raldeza_equipment(code,model,person,state) values(:code,:model,:person,'在用')",
                new OracleParameter("code", txt_code.Text.Trim()), new OracleParameter("model", txt_model.Text.Trim()), new OracleParameter("person", txt_person.Text.Trim()));
            txt_code.Text = txt_model.Text = txt_person.Text = "";
            LoadData();
        }

        /// <summary>
        /// 加载当前页
        /// </summary>
        private void LoadData()
        {
            int pageIndex = winGridViewPager1.PagerInfo.CurrenetPageIndex;
            winGridViewPager1.PagerInfo.RecordCount = int.Parse(OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text, "select count(*) from raldeza_equipment").ToString());
            string sql = "select code as 设备编号,model as 型号,person as 使用人,state as 状态,id as 编号 from (select t.*,rownum row_num from (select * from raldeza_equipment order by id) t)b" +
                         " where b.row_num between :b and :e";
            DataTable dt = OracleUtils.ExecuteDataset(OracleUtils.ConnectionString, CommandType.Text, sql,
                new OracleParameter("b", (pageIndex - 1) * maxPageIndex + 1), new OracleParameter("e", pageIndex * maxPageIndex)).Tables[0];
            winGridViewPager1.DataSource = dt.DefaultView;
        }

        #region Windows 窗体设计器生成的代码

        private IContainer components = null;
        private Bar bar1;
        private LabelItem labelItem1;
        private TextBoxItem txt_code;
        private LabelItem labelItem2;
        private TextBoxItem txt_model;
        private LabelItem labelItem3;
        private TextBoxItem txt_person;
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
            this.txt_code = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.txt_model = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.txt_person = new DevComponents.DotNetBar.TextBoxItem();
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
            this.txt_code,
            this.labelItem2,
            this.txt_model,
            this.labelItem3,
            this.txt_person,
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
            this.labelItem1.Text = "设备编号：";
            this.txt_code.Name = "txt_code";
            this.txt_code.TextBoxWidth = 100;
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "型号：";
            this.txt_model.Name = "txt_model";
            this.txt_model.TextBoxWidth = 100;
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.Text = "使用人：";
            this.txt_person.Name = "txt_person";
            this.txt_person.TextBoxWidth = 80;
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
            // FrmEquipmentManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 289);
            this.Controls.Add(this.winGridViewPager1);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEquipmentManage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "探测仪管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEquipmentManage_FormClosing);
            this.Load += new System.EventHandler(this.FrmEquipmentManage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
