/*
 * Shared attribute query window. Open wires a new instance to the main window's globe, result grid
 * and status labels, fills the layer list and shows the form. Choosing a layer refills the field
 * list. Choosing a field refills the operators by field type and the values with the layer's
 * distinct values. On query, ReadCondition checks the input, Test judges each feature, and
 * ShowResult fills the grid, totals the line length, moves the highlights and flies to the first
 * hit. Subclasses fix queryField or replace the query handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 属性查询窗体的公共部分：选择图层、字段、条件和值（值从图层数据中读出），查出图层中符合条件的要素，
    /// 列到主窗口的结果表格中（列为 Config.xml 中该图层的 queryfield），显示表格面板，状态栏写条数和管线里程，
    /// 设 MainFrm.m_CurrentQueryLayer，高亮这些要素并飞到第一个。数值字段按大小比较，文本字段按等于或包含。
    /// </summary>
    public class FrmQueryBase : Office2007Form
    {
        /// <summary>
        /// Holds one live form per concrete subclass type. Open replaces the entry, so a new window
        /// closes the previous one of the same kind.
        /// </summary>
        private static readonly Dictionary<Type, FrmQueryBase> opened = new Dictionary<Type, FrmQueryBase>();
        private static readonly string[] numberOps = { "=", ">", "<", ">=", "<=" };
        private static readonly string[] textOps = { "=", "包含" };
        protected GSOGlobeControl globeControl;
        private DataGridViewX resultGrid;
        private PanelEx tablePanel;
        private ToolStripStatusLabel countLabel, lengthLabel;
        /// <summary>
        /// These are the features lit by the last query, so the next query can switch off exactly
        /// those before lighting new ones.
        /// </summary>
        private readonly List<GSOFeature> highlighted = new List<GSOFeature>();
        /// <summary>固定的查询字段；null 时由用户选择，"" 为全部字段（关键字）。</summary>
        protected string queryField;

        public FrmQueryBase()
        {
            InitializeComponent();
        }

        /// <summary>关闭同类的上一个查询窗体，打开这一个。</summary>
        protected static void Open(FrmQueryBase frm, GSOGlobeControl globe, IEnumerable<string> layers, DataGridViewX grid, PanelEx panel, ToolStripStatusLabel count, ToolStripStatusLabel length)
        {
            FrmQueryBase old;
            // Only a previous window that has not been disposed is closed.
            if (opened.TryGetValue(frm.GetType(), out old) && !old.IsDisposed)
                old.Close();
            opened[frm.GetType()] = frm;
            frm.globeControl = globe;
            frm.resultGrid = grid;
            frm.tablePanel = panel;
            frm.countLabel = count;
            frm.lengthLabel = length;
            foreach (string name in layers)
            {
                // Only captions found on the globe are listed, and duplicates in the input are
                // dropped.
                if (globe.Globe.Layers.GetLayerByCaption(name) != null && !frm.comboBoxLayer.Items.Contains(name))
                    frm.comboBoxLayer.Items.Add(name);
            }
            // The fixed field is added before a layer is selected, so the selection below already
            // sees it.
            if (frm.queryField != null)
            {
                frm.comboBoxField.Items.Add(frm.queryField == "" ? "全部字段" : frm.queryField);
                frm.comboBoxField.SelectedIndex = 0;
                frm.comboBoxField.Enabled = false;
            }
            // Selecting the first layer fires the layer handler, which fills fields, operators and
            // values before the form shows.
            if (frm.comboBoxLayer.Items.Count > 0)
                frm.comboBoxLayer.SelectedIndex = 0;
            frm.Show(globe.FindForm());
        }

        protected GSOLayer Layer
        {
            // The layer is resolved by caption on every access. It is null when nothing is
            // selected or the caption is not found on the globe.
            get { return comboBoxLayer.SelectedItem == null ? null : globeControl.Globe.Layers.GetLayerByCaption(comboBoxLayer.SelectedItem.ToString()); }
        }

        protected string Field
        {
            // A fixed queryField takes priority over the combo box. For keyword forms this returns
            // "" even though the box shows the all-fields label.
            get { return queryField ?? (comboBoxField.SelectedItem == null ? null : comboBoxField.SelectedItem.ToString()); }
        }

        private static bool IsNumber(GSOLayer layer, string name)
        {
            // The type is taken from the first feature only. An empty layer or an unknown field
            // counts as text.
            GSOFeature first = layer.GetAt(0);
            GSOFieldDefn defn = first == null ? null : first.GetFieldDefn(name);
            return defn != null && (defn.Type == EnumFieldType.SLTDouble || defn.Type == EnumFieldType.SLTInt);
        }

        private void comboBoxLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (queryField == null)
            {
                comboBoxField.Items.Clear();
                // Field names come from the first feature. An empty layer leaves the list empty,
                // and the call below then clears the operators and values.
                GSOFeature first = Layer == null ? null : Layer.GetAt(0);
                for (int i = 0; first != null && i < first.GetFieldCount(); i++)
                    comboBoxField.Items.Add(first.GetFieldDefn(i).Name);
            }
            // This is called directly so operators and values are rebuilt even when a fixed
            // field's selection does not change.
            comboBoxField_SelectedIndexChanged(sender, e);
        }

        /// <summary>条件随字段类型而定，值列表为图层中该字段的不同取值（数值按大小排）。</summary>
        private void comboBoxField_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxOperator.Items.Clear();
            comboBoxValue.Items.Clear();
            comboBoxValue.Text = "";
            GSOLayer layer = Layer;
            string name = Field;
            if (layer == null || name == null)
                return;
            bool number = IsNumber(layer, name);
            // Keyword mode offers only 包含 and disables the box. Number fields get comparison
            // operators, and text fields get equality or containment.
            comboBoxOperator.Items.AddRange(name == "" ? new[] { "包含" } : number ? numberOps : textOps);
            comboBoxOperator.SelectedIndex = 0;
            comboBoxOperator.Enabled = name != "";
            if (name == "")
                return;
            GSOFeatures feas = layer.GetAllFeatures();
            List<string> values = new List<string>();
            for (int i = 0; i < feas.Length; i++)
            {
                // Values are trimmed, and blanks and duplicates are skipped. A layer holding 5, 10
                // and 5 lists 5 and 10.
                string value = feas[i].GetFieldAsString(name).Trim();
                if (value != "" && !values.Contains(value))
                    values.Add(value);
            }
            if (number)
                values = values.OrderBy(v => double.Parse(v, CultureInfo.CurrentCulture)).ToList();
            else
                values.Sort(string.CompareOrdinal);
            comboBoxValue.Items.AddRange(values.ToArray());
        }

        /// <summary>字段 name（"" 为任一字段）与 value 按 op 比较；数值字段按数值，文本去掉首尾空格后比较。</summary>
        protected static bool Test(GSOFeature feature, string name, string op, string value)
        {
            // In keyword mode, the result is true if any field's text contains value. The test is
            // case-sensitive and does not trim.
            if (name == "")
            {
                for (int i = 0; i < feature.GetFieldCount(); i++)
                {
                    if (feature.GetFieldAsString(i).Contains(value))
                        return true;
                }
                return false;
            }
            // 包含 is a substring test on the raw text, for number and text fields alike.
            if (op == "包含")
                return feature.GetFieldAsString(name).Contains(value);
            GSOFieldDefn defn = feature.GetFieldDefn(name);
            // Non-numeric or unknown fields fall back to trimmed equality, whatever op is.
            if (defn == null || (defn.Type != EnumFieldType.SLTDouble && defn.Type != EnumFieldType.SLTInt))
                return feature.GetFieldAsString(name).Trim() == value;
            // A null numeric value never matches, even under >= or <=.
            if (feature.IsFieldValueNull(name))
                return false;
            int c = feature.GetFieldAsDouble(name).CompareTo(double.Parse(value, CultureInfo.CurrentCulture));
            // Any op other than the first four is treated as <=.
            return op == "=" ? c == 0 : op == ">" ? c > 0 : op == "<" ? c < 0 : op == ">=" ? c >= 0 : c <= 0;
        }

        /// <summary>检查图层、字段和值；数值字段的值须为数字。通过时给出条件。</summary>
        protected bool ReadCondition(out string name, out string op, out string value)
        {
            // The checks run in order, and only the first failure is reported.
            name = Field;
            op = comboBoxOperator.Text;
            value = comboBoxValue.Text.Trim();
            double d;
            if (Layer == null)
                MessageBox.Show("请选择图层！", "提示");
            else if (name == null)
                MessageBox.Show("请选择字段！", "提示");
            else if (value == "")
                MessageBox.Show("请输入查询值！", "提示");
            else if (name != "" && IsNumber(Layer, name) && op != "包含" && !double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
                MessageBox.Show("请输入数字！", "提示");
            else
                return true;
            return false;
        }

        /// <summary>查询：图层中符合条件的要素。</summary>
        protected virtual void buttonQuery_Click(object sender, EventArgs e)
        {
            string name, op, value;
            if (!ReadCondition(out name, out op, out value))
                return;
            ShowResult(feature => Test(feature, name, op, value));
        }

        /// <summary>把图层中符合 match 的要素列到结果表格，写状态栏，高亮并飞到第一个要素。</summary>
        protected void ShowResult(Predicate<GSOFeature> match)
        {
            // The layer is read when the query runs. The base query handler has ReadCondition
            // confirm a layer is selected before this is reached.
            GSOFeatures all = Layer.GetAllFeatures();
            GSOFeatures feas = new GSOFeatures();
            for (int i = 0; i < all.Length; i++)
            {
                if (match(all[i]))
                    feas.Add(all[i]);
            }
            string layer = comboBoxLayer.SelectedItem.ToString();
            // Columns come from the configured query fields for this layer caption, or else from
            // the balloon field list. The string is split on commas into columns.
            string fields = Utility.Query_Fields[layer] as string ?? getpipeLineFields.getFieldsForBallon(layer, globeControl);
            DataTable table = new DataTable();
            foreach (string name in fields.Split(','))
                table.Columns.Add(name);
            // Old highlights are cleared first, so only the current result stays lit.
            foreach (GSOFeature f in highlighted)
                f.HighLight = false;
            highlighted.Clear();
            double len = 0;
            for (int i = 0; i < feas.Length; i++)
            {
                DataRow row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                    row[column] = feas[i].GetFieldAsString(column.ColumnName);
                table.Rows.Add(row);
                GSOGeoPolyline3D line = feas[i].Geometry as GSOGeoPolyline3D;
                if (line != null)
                    len += line.GetSpaceLength(true, FPubVar.g_dRadius);
                feas[i].HighLight = true;
                highlighted.Add(feas[i]);
            }
            MainFrm.m_CurrentQueryLayer = layer;
            resultGrid.DataSource = table;
            tablePanel.Visible = true;
            // A status label may be null when the caller's status strip lacks it.
            if (countLabel != null)
                countLabel.Text = " 管线类型：" + layer + " | 共有：" + feas.Length + "条记录";
            if (lengthLabel != null)
                lengthLabel.Text = len > 0 ? " 管线里程：" + len.ToString("0.00") + " 米" : "";
            if (feas.Length > 0)
                globeControl.Globe.FlyToFeature(feas[0], 0, 45, 3);
            globeControl.Refresh();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows 窗体设计器生成的代码

        protected LabelX labelX1;
        protected LabelX labelX2;
        protected LabelX labelX3;
        protected ComboBoxEx comboBoxLayer;
        protected ComboBoxEx comboBoxField;
        protected ComboBoxEx comboBoxOperator;
        protected ComboBoxEx comboBoxValue;
        protected ButtonX buttonQuery;
        protected ButtonX buttonClose;

        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.labelX2 = new LabelX();
            this.labelX3 = new LabelX();
            this.comboBoxLayer = new ComboBoxEx();
            this.comboBoxField = new ComboBoxEx();
            this.comboBoxOperator = new ComboBoxEx();
            this.comboBoxValue = new ComboBoxEx();
            this.buttonQuery = new ButtonX();
            this.buttonClose = new ButtonX();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.Location = new Point(12, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(60, 21);
            this.labelX1.Text = "图层：";
            // 
            // labelX2
            // 
            this.labelX2.Location = new Point(12, 42);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(60, 21);
            this.labelX2.Text = "字段：";
            // 
            // labelX3
            // 
            this.labelX3.Location = new Point(12, 72);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(60, 21);
            this.labelX3.Text = "条件：";
            // 
            // comboBoxLayer
            // 
            this.comboBoxLayer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLayer.Location = new Point(78, 12);
            this.comboBoxLayer.Name = "comboBoxLayer";
            this.comboBoxLayer.Size = new Size(210, 20);
            this.comboBoxLayer.TabIndex = 0;
            this.comboBoxLayer.SelectedIndexChanged += new EventHandler(this.comboBoxLayer_SelectedIndexChanged);
            // 
            // comboBoxField
            // 
            this.comboBoxField.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxField.Location = new Point(78, 42);
            this.comboBoxField.Name = "comboBoxField";
            this.comboBoxField.Size = new Size(210, 20);
            this.comboBoxField.TabIndex = 1;
            this.comboBoxField.SelectedIndexChanged += new EventHandler(this.comboBoxField_SelectedIndexChanged);
            // 
            // comboBoxOperator
            // 
            this.comboBoxOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOperator.Location = new Point(78, 72);
            this.comboBoxOperator.Name = "comboBoxOperator";
            this.comboBoxOperator.Size = new Size(60, 20);
            this.comboBoxOperator.TabIndex = 2;
            // 
            // comboBoxValue
            // 
            this.comboBoxValue.Location = new Point(144, 72);
            this.comboBoxValue.Name = "comboBoxValue";
            this.comboBoxValue.Size = new Size(144, 20);
            this.comboBoxValue.TabIndex = 3;
            // 
            // buttonQuery
            // 
            this.buttonQuery.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonQuery.Location = new Point(132, 108);
            this.buttonQuery.Name = "buttonQuery";
            this.buttonQuery.Size = new Size(75, 23);
            this.buttonQuery.TabIndex = 4;
            this.buttonQuery.Text = "查询";
            this.buttonQuery.Click += new EventHandler(this.buttonQuery_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonClose.Location = new Point(213, 108);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "关闭";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // FrmQueryBase
            // 
            this.AcceptButton = this.buttonQuery;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(300, 143);
            this.Controls.AddRange(new Control[] { this.labelX1, this.labelX2, this.labelX3, this.comboBoxLayer, this.comboBoxField, this.comboBoxOperator, this.comboBoxValue, this.buttonQuery, this.buttonClose });
            this.EnableGlass = false;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmQueryBase";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
