// Stand-in for the paging grid control of the third-party paging grid library (not served): a DataGridView
// (dataGridView1) over a pager bar with first/previous/next/last page buttons, a page label and an export button.
// Paging sets PagerInfo.CurrenetPageIndex and raises OnPageChanged so the owner loads that page. The grid's context
// menu is, by position: 刷新, 导出全部, 导出当前页, 删除选定项, 首页, 上一页, 下一页, 尾页. Exporting all raises
// OnStartExport (the owner may hand the rows over in AllToExport), writes the file (.xls as tab-separated Unicode
// text, or .csv) and raises OnEndExport. Only the members the program calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WHC.Pager.Entity;

namespace WHC.Pager.WinControl
{
    public class WinGridViewPager : UserControl
    {
        public DataGridView dataGridView1;
        private readonly Button btnFirst, btnPrevious, btnNext, btnLast;
        private readonly Label lblPage;
        private readonly Dictionary<string, string> aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private object dataSource;
        private string displayColumns = "";

        public event EventHandler OnPageChanged;
        public event EventHandler OnDeleteSelected;
        public event EventHandler OnStartExport;
        public event EventHandler OnEndExport;

        public PagerInfo PagerInfo { get; } = new PagerInfo();
        public DataTable AllToExport { get; set; }
        public string PrintTitle { get; set; }
        public ContextMenuStrip AppendedMenu { get; set; }

        public WinGridViewPager()
        {
            dataGridView1 = new DataGridView
            {
                Name = "dataGridView1", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false
            };
            dataGridView1.DataBindingComplete += (s, e) => ApplyColumns();
            dataGridView1.DefaultCellStyleChanged += (s, e) => FillStyle(dataGridView1.DefaultCellStyle);
            dataGridView1.CellMouseDown += (s, e) =>
            {
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !dataGridView1.Rows[e.RowIndex].Selected)
                {
                    dataGridView1.ClearSelection();
                    dataGridView1.Rows[e.RowIndex].Selected = true;
                }
            };
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("刷新", null, (s, e) => OnPageChanged?.Invoke(this, EventArgs.Empty));
            menu.Items.Add("导出全部", null, (s, e) => Export(true));
            menu.Items.Add("导出当前页", null, (s, e) => Export(false));
            menu.Items.Add("删除选定项", null, (s, e) => OnDeleteSelected?.Invoke(dataGridView1, EventArgs.Empty));
            menu.Items.Add("首页", null, (s, e) => GoTo(1));
            menu.Items.Add("上一页", null, (s, e) => GoTo(PagerInfo.CurrenetPageIndex - 1));
            menu.Items.Add("下一页", null, (s, e) => GoTo(PagerInfo.CurrenetPageIndex + 1));
            menu.Items.Add("尾页", null, (s, e) => GoTo(PagerInfo.PageCount));
            dataGridView1.ContextMenuStrip = menu;

            FlowLayoutPanel bar = new FlowLayoutPanel { Name = "pagerBar", Dock = DockStyle.Bottom, Height = 30, WrapContents = false };
            btnFirst = AddButton(bar, "btnFirst", "首页", (s, e) => GoTo(1));
            btnPrevious = AddButton(bar, "btnPrevious", "上一页", (s, e) => GoTo(PagerInfo.CurrenetPageIndex - 1));
            btnNext = AddButton(bar, "btnNext", "下一页", (s, e) => GoTo(PagerInfo.CurrenetPageIndex + 1));
            btnLast = AddButton(bar, "btnLast", "尾页", (s, e) => GoTo(PagerInfo.PageCount));
            lblPage = new Label { Name = "lblPage", AutoSize = true, Margin = new Padding(8, 8, 8, 0) };
            bar.Controls.Add(lblPage);
            AddButton(bar, "btnExport", "导出Excel", (s, e) => Export(true));
            Controls.Add(dataGridView1);
            Controls.Add(bar);
            PagerInfo.Changed += (s, e) => UpdateBar();
            UpdateBar();
        }

        /// <summary>A DataView or DataTable (or null); the grid shows it shaped by DisplayColumns and the aliases.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                dataGridView1.DataSource = value;
                ApplyColumns();
                UpdateBar();
            }
        }

        /// <summary>Comma-separated names of the columns to show; the others stay in the rows but are hidden. Empty shows all.</summary>
        public string DisplayColumns
        {
            get { return displayColumns; }
            set { displayColumns = value ?? ""; ApplyColumns(); }
        }

        public void AddColumnAlias(string columnName, string alias)
        {
            aliases[columnName] = alias;
            ApplyColumns();
        }

        private static Button AddButton(FlowLayoutPanel bar, string name, string text, EventHandler click)
        {
            Button b = new Button { Name = name, Text = text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(4, 0, 4, 0) };
            b.Click += click;
            bar.Controls.Add(b);
            return b;
        }

        private void GoTo(int page)
        {
            page = Math.Max(1, Math.Min(page, PagerInfo.PageCount));
            if (page == PagerInfo.CurrenetPageIndex) return;
            PagerInfo.CurrenetPageIndex = page;
            OnPageChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateBar()
        {
            int page = PagerInfo.CurrenetPageIndex, pages = PagerInfo.PageCount;
            lblPage.Text = string.Format("第 {0}/{1} 页，每页 {2} 条，共 {3} 条", page, pages, PagerInfo.PageSize, PagerInfo.RecordCount);
            btnFirst.Enabled = btnPrevious.Enabled = page > 1;
            btnNext.Enabled = btnLast.Enabled = page < pages;
        }

        private bool Shown(string column)
        {
            string[] names = displayColumns.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return names.Length == 0 || names.Any(n => string.Equals(n.Trim(), column, StringComparison.OrdinalIgnoreCase));
        }

        private string Header(string column)
        {
            string alias;
            return aliases.TryGetValue(column, out alias) ? alias : column;
        }

        private void ApplyColumns()
        {
            foreach (DataGridViewColumn c in dataGridView1.Columns)
            {
                string name = string.IsNullOrEmpty(c.DataPropertyName) ? c.Name : c.DataPropertyName;
                c.Visible = Shown(name);
                c.HeaderText = Header(name);
            }
        }

        private void Export(bool all)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel 文件(*.xls)|*.xls|CSV 文件(*.csv)|*.csv", FileName = "导出数据.xls" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) ExportTo(dialog.FileName, all);
            }
        }

        // A cell style given to the grid takes the values it leaves empty from the grid, as Windows Forms does (Mono paints
        // with them as they are).
        private void FillStyle(DataGridViewCellStyle style)
        {
            if (style.Font == null) style.Font = dataGridView1.Font;
            if (style.BackColor.IsEmpty) style.BackColor = SystemColors.Window;
            if (style.ForeColor.IsEmpty) style.ForeColor = SystemColors.ControlText;
            if (style.SelectionBackColor.IsEmpty) style.SelectionBackColor = SystemColors.Highlight;
            if (style.SelectionForeColor.IsEmpty) style.SelectionForeColor = SystemColors.HighlightText;
        }

        private void ExportTo(string file, bool all)
        {
            DataView view = dataSource as DataView;
            DataTable table = view != null ? view.ToTable() : dataSource as DataTable;
            if (all)
            {
                AllToExport = null;
                OnStartExport?.Invoke(this, EventArgs.Empty);
                if (AllToExport != null) table = AllToExport;
            }
            if (table != null)
            {
                bool csv = file.EndsWith(".csv", StringComparison.OrdinalIgnoreCase);
                string separator = csv ? "," : "\t";
                List<DataColumn> columns = table.Columns.Cast<DataColumn>().Where(c => Shown(c.ColumnName)).ToList();
                using (StreamWriter writer = new StreamWriter(file, false, csv ? new UTF8Encoding(true) : Encoding.Unicode))
                {
                    writer.WriteLine(string.Join(separator, columns.Select(c => Cell(Header(c.ColumnName), csv))));
                    foreach (DataRow row in table.Rows)
                        writer.WriteLine(string.Join(separator, columns.Select(c => Cell(Convert.ToString(row[c]), csv))));
                }
            }
            if (all) OnEndExport?.Invoke(this, EventArgs.Empty);
        }

        private static string Cell(string text, bool csv)
        {
            if (!csv) return text.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
            return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }
}
