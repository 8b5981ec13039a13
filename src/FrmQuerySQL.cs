/*
 * Compound query built on the shared query base. ReadCondition checks each added condition, which
 * is stored with its joiner, and the query folds all conditions left to right through Test.
 * Changing the layer clears the condition list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 复合查询：在一个管线图层上添加多个条件（字段、条件、值），用“并且”“或者”从左到右连接，
    /// 查出符合的管线列到主窗口的结果表格中。
    /// </summary>
    public class FrmQuerySQL : FrmQueryBase
    {
        /// <summary>
        /// Each entry holds join, field, operator and value, and the first entry has an empty join.
        /// </summary>
        private readonly List<string[]> conditions = new List<string[]>();

        public FrmQuerySQL()
        {
            InitializeComponent();
        }

        public static void ShowForm(GSOGlobeControl globeControl, DataGridViewX grid, string user, List<string> layerNames)
        {
            // 结果表格所在的面板和它的状态栏（条数、里程）。
            StatusStrip strip = grid.Parent.Controls.OfType<StatusStrip>().FirstOrDefault() ?? new StatusStrip();
            // The labels are looked up by name in the grid parent's status strip. If there is
            // none, a new empty strip is used, so both labels are null and ShowResult skips them.
            Open(new FrmQuerySQL(), globeControl, layerNames, grid, (PanelEx)grid.Parent, strip.Items["toolStripNumbers"] as ToolStripStatusLabel, strip.Items["toolStripFeatureLength"] as ToolStripStatusLabel);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string name, op, value;
            if (!ReadCondition(out name, out op, out value))
                return;
            // The joiner chosen when a condition is added is stored with it, so changing the
            // joiner box later does not alter earlier entries.
            string join = conditions.Count == 0 ? "" : comboBoxJoin.Text;
            conditions.Add(new[] { join, name, op, value });
            listBoxConditions.Items.Add((join + " " + name + " " + op + " " + value).Trim());
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            conditions.Clear();
            listBoxConditions.Items.Clear();
        }

        protected override void buttonQuery_Click(object sender, EventArgs e)
        {
            if (conditions.Count == 0)
            {
                MessageBox.Show("请添加查询条件！", "提示");
                return;
            }
            ShowResult(feature =>
            {
                bool match = false;
                foreach (string[] c in conditions)
                {
                    bool test = Test(feature, c[1], c[2], c[3]);
                    // There is no precedence. "A or B and C" is evaluated as "(A or B) and C", and
                    // the first entry, having an empty join, just takes its own test.
                    match = c[0] == "并且" ? match && test : c[0] == "或者" ? match || test : test;
                }
                return match;
            });
        }

        #region Windows 窗体设计器生成的代码

        private LabelX labelX4;
        private ComboBoxEx comboBoxJoin;
        private ButtonX buttonAdd;
        private ButtonX buttonClear;
        private ListBox listBoxConditions;

        private void InitializeComponent()
        {
            this.labelX4 = new LabelX();
            this.comboBoxJoin = new ComboBoxEx();
            this.buttonAdd = new ButtonX();
            this.buttonClear = new ButtonX();
            this.listBoxConditions = new ListBox();
            this.SuspendLayout();
            // 
            // labelX4
            // 
            this.labelX4.Location = new Point(12, 102);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new Size(60, 21);
            this.labelX4.Text = "连接：";
            // 
            // comboBoxJoin
            // 
            this.comboBoxJoin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxJoin.Items.AddRange(new object[] { "并且", "或者" });
            this.comboBoxJoin.Location = new Point(78, 102);
            this.comboBoxJoin.Name = "comboBoxJoin";
            this.comboBoxJoin.SelectedIndex = 0;
            this.comboBoxJoin.Size = new Size(60, 20);
            this.comboBoxJoin.TabIndex = 6;
            // 
            // buttonAdd
            // 
            this.buttonAdd.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonAdd.Location = new Point(144, 101);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(69, 23);
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Text = "添加条件";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonClear.Location = new Point(219, 101);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(69, 23);
            this.buttonClear.TabIndex = 8;
            this.buttonClear.Text = "清除条件";
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
            // 
            // listBoxConditions
            // 
            this.listBoxConditions.Location = new Point(12, 132);
            this.listBoxConditions.Name = "listBoxConditions";
            this.listBoxConditions.Size = new Size(276, 88);
            this.listBoxConditions.TabIndex = 9;
            // 
            // FrmQuerySQL
            // 
            this.buttonQuery.Location = new Point(132, 228);
            this.buttonClose.Location = new Point(213, 228);
            this.AcceptButton = null;
            this.ClientSize = new Size(300, 263);
            this.Controls.AddRange(new Control[] { this.labelX4, this.comboBoxJoin, this.buttonAdd, this.buttonClear, this.listBoxConditions });
            this.comboBoxLayer.SelectedIndexChanged += new EventHandler(this.buttonClear_Click);
            this.Name = "FrmQuerySQL";
            this.Text = "复合查询";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
