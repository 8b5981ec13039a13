/*
 * Drives the document manager and its libraries through the real dialogs. It clicks buttons and
 * menu items, fills in text boxes, and then checks three things: what the windows show, the rows
 * in the database tables, and the copies under the service folder. A nested Modal call opens and
 * drives each modal window. The whole run sits inside a Yes call, which answers and records every
 * message box. Each test starts from a fresh main window, and the constructor first removes the
 * database file and the upload folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace Zallavo.Tests
{
    /// <summary>文档管理 and its libraries, driven through the dialogs as a user does.</summary>
    [Collection("ui")]
    public class DocumentTests
    {
        /// <summary>
        /// Folder of the running test assembly: the database file and the service folder are found
        /// relative to it.
        /// </summary>
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Texts pulled from every message box answered by Yes, so a test can assert that a message
        /// was shown.
        /// </summary>
        readonly List<string> messages = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one and removes
        /// what earlier tests left behind.
        /// </summary>
        public DocumentTests()
        {
            // File.Delete does not throw when the file is missing, so the first run needs no guard
            // here.
            File.Delete(Path.Combine(Bin, "zallavo.db"));
            // Deleting recursively takes the imported files and project folders along with the
            // directory.
            if (Directory.Exists(Path.Combine(Bin, "udfiles"))) Directory.Delete(Path.Combine(Bin, "udfiles"), true);
        }

        /// <summary>
        /// Depth-first walk in pre-order: each child is yielded before its own descendants, so
        /// First picks the control nearest the top of the tree.
        /// </summary>
        static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in All(child)) yield return d;
            }
        }

        /// <summary>
        /// Message boxes are recognised by their type name, so both Modal and Yes can tell them
        /// apart from the dialogs under test.
        /// </summary>
        static bool IsMessageBox(Form f) { return f.GetType().FullName.IndexOf("MessageBox", StringComparison.Ordinal) >= 0; }

        /// <summary>Runs open, which shows a modal form; drives that form while it is shown, then closes it if still open.</summary>
        static void Modal(Action open, Action<Form> drive)
        {
            // Forms that were already open, such as the main window or an outer dialog, are left
            // out, so a nested call picks only the new form.
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Exception error = null;
            bool driven = false;
            // A WinForms timer ticks on the UI thread. It keeps firing while open() is blocked in
            // the modal message loop, which lets drive run inside it.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !before.Contains(x) && x.Visible && !IsMessageBox(x));
                // The driven flag and the Stop call make sure drive runs at most once, even if
                // another tick is already queued.
                if (f == null || driven) return;
                driven = true;
                timer.Stop();
                // An exception is kept, not thrown, so the form can still be closed and open() can
                // return.
                try { drive(f); } catch (Exception e) { error = e; }
                // If drive left the form open with no result, closing it ends the modal loop;
                // otherwise the test would hang.
                if (!f.IsDisposed && f.DialogResult == DialogResult.None) f.Close();
            };
            timer.Start();
            // The timer is stopped and disposed even when open throws, so no later tick can drive
            // some other test's form.
            try { open(); } finally { timer.Stop(); timer.Dispose(); }
            // The failure from drive is rethrown only after the modal loop has ended, wrapped so
            // that its origin is clear.
            if (error != null) throw new Exception("in the modal form", error);
            Assert.True(driven, "no modal form opened");
        }

        /// <summary>Runs the action answering Yes to every message box; their texts go to messages.</summary>
        void Yes(Action action)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(IsMessageBox).ToList())
                {
                    // Every non-null private string field of the box is recorded. This gathers the
                    // shown text without relying on any one field name.
                    messages.AddRange(f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(fi => fi.FieldType == typeof(string)).Select(fi => (string)fi.GetValue(f)).Where(s => s != null));
                    // Setting DialogResult on a modal form closes it, so the box returns Yes to
                    // the code that showed it.
                    f.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>
        /// Clicks the first button in walk order whose text is "确定".
        /// </summary>
        static void Ok(Form d) { All(d).OfType<Button>().First(b => b.Text == "确定").PerformClick(); }
        static TextBox Box(Form d) { return All(d).OfType<TextBox>().First(); }
        /// <summary>
        /// PerformClick on a ToolStripItem raises its Click even when the context menu is not
        /// shown.
        /// </summary>
        static ToolStripItem Menu(Control c, string text) { return c.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text); }
        /// <summary>
        /// Calls a protected On-method through reflection, because these events cannot be raised
        /// from outside the control.
        /// </summary>
        static void Raise(object control, string method, EventArgs e) { control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e }); }
        /// <summary>
        /// The SQL is put together by joining the table and the condition; values go to
        /// OledbHelper.getDataSet along with it.
        /// </summary>
        static DataRowSet Rows(string table, string where, params object[] values) { return new DataRowSet(OledbHelper.getDataSet("select * from " + table + " where " + where, table, values).Tables[0]); }

        class DataRowSet
        {
            public readonly System.Data.DataTable Table;
            public DataRowSet(System.Data.DataTable t) { Table = t; }
            public int Count { get { return Table.Rows.Count; } }
            /// <summary>
            /// Reads the first row only, so a query that returns no rows throws instead of yielding
            /// null.
            /// </summary>
            public object this[string column] { get { return Table.Rows[0][column]; } }
        }

        /// <summary>Opens 文档管理 from the ribbon, then the named library, and drives the library window.</summary>
        void Library(string name, Action<Form> drive)
        {
            // Every library test starts its own main window and closes it in finally, even when an
            // assertion fails.
            MainFrm main = MainWindowTests.Start();
            try
            {
                // The Yes call wraps the whole session, so message boxes raised in any nested
                // dialog are answered too.
                Yes(() => Modal(() => TestUi.Field<ButtonItem>(main, "buttonItem9").PerformClick(), dm =>
                {
                    // Once the document manager shows, the main window's cursor must be back to
                    // the default.
                    Assert.Equal(Cursors.Default, main.Cursor);
                    ListView docs = All(dm).OfType<ListView>().Single();
                    // Single fails if the library name is missing or listed twice.
                    docs.Items.Cast<ListViewItem>().Single(i => i.Text == name).Selected = true;
                    // The library window is itself modal, so it is opened with a nested Modal
                    // inside the manager's drive.
                    Modal(() => All(dm).OfType<Button>().Single(b => b.Text == "打开").PerformClick(), drive);
                }));
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>
        /// The project list is found by its context menu, the one with the "新建" item, not by its
        /// name.
        /// </summary>
        static ListView Projects(Form w) { return All(w).OfType<ListView>().First(l => l.ContextMenuStrip != null && l.ContextMenuStrip.Items.Cast<ToolStripItem>().Any(i => i.Text == "新建")); }
        static TreeView FileTree(Form w) { return All(w).OfType<TreeView>().First(t => t.ContextMenuStrip != null && t.ContextMenuStrip.Items.Cast<ToolStripItem>().Any(i => i.Text == "导入")); }
        /// <summary>
        /// The result tree is the first tree view that is not the file tree.
        /// </summary>
        static TreeView ResultTree(Form w) { return All(w).OfType<TreeView>().First(t => t != FileTree(w)); }

        static ListViewItem Select(ListView lv, string text)
        {
            // Single makes the helper fail on a missing or duplicated project name.
            ListViewItem item = lv.Items.Cast<ListViewItem>().Single(i => i.Text == text);
            // The old selection is cleared first, so the handlers see exactly one selected item.
            lv.SelectedItems.Clear();
            item.Selected = true;
            return item;
        }

        static void OpenProject(Form w, string name)
        {
            Select(Projects(w), name);
            // A double-click on the project list opens the selected project in the file tree.
            Raise(Projects(w), "OnDoubleClick", EventArgs.Empty);
        }

        static string Service(params string[] parts) { return Path.Combine(new[] { Bin, "udfiles", "upload" }.Concat(parts).ToArray()); }

        static string Scratch(string name)
        {
            // Tests share the folder names "in" and "out", so the folder is wiped and made again
            // to drop files from an earlier test.
            string dir = Path.Combine(Path.GetTempPath(), "doctests", name);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void DocumentManagerListsTheLibrariesAndGivesTheCursorBack()
        {
            Library("工程资料库", w =>
            {
                Assert.IsType<PED>(w);
                Assert.Contains("示例项目", Projects(w).Items.Cast<ListViewItem>().Select(i => i.Text));
            });
            // Checked after the library and manager windows have closed: the static flag must be
            // cleared by then.
            Assert.False(FormDocumentManager.IS_OPEN);
        }

        [Theory]
        [InlineData("工程资料库", "raldeza_ped", "Ped")]
        [InlineData("档案文件库", "raldeza_sfiles", "SFiles")]
        [InlineData("GKT文件库", "raldeza_gkt", "Dz")]
        [InlineData("管线规划标准规范库(PDF)", "raldeza_pas_designpdf", "raldeza_pas_designpdf")]
        [InlineData("规划分析专题图(统计)", "raldeza_patm_statistic", "raldeza_patm_statistic")]
        public void ProjectAndFileGoThroughTheLibrary(string library, string table, string folder)
        {
            // The source file is a copy of a bundled image. The later checks compare bytes against
            // it.
            string src = Path.Combine(Scratch("in"), "a.png"), output = Scratch("out");
            File.Copy(Path.Combine(Bin, "Resource", "00.png"), src);
            Library(library, w =>
            {
                ListView projects = Projects(w);
                TreeView tree = FileTree(w);
                // The leading and trailing spaces show that the name is stored trimmed: the row is
                // looked up as "一期".
                Modal(() => Menu(projects, "新建").PerformClick(), d => { Box(d).Text = " 一期 "; Ok(d); });
                // The value is unboxed as long and then narrowed, so the column's boxed type must
                // be a 64-bit integer. The expected value is 2.
                Assert.Equal(2, (int)(long)Rows(table, "NODENAME=:p0", "一期")["NODETYPE"]);
                Select(projects, "一期");
                Modal(() => Menu(projects, "修改").PerformClick(), d => { Box(d).Text = "二期"; Ok(d); });
                // Renaming a project must move its service folder; the old name's folder must be
                // gone.
                Assert.True(Directory.Exists(Service(folder, "二期")) && !Directory.Exists(Service(folder, "一期")));

                OpenProject(w, "二期");
                TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
                tree.SelectedNode = root;
                // The import dialog takes its files from the first list view, so the path is added
                // to it directly before pressing OK.
                Modal(() => Menu(tree, "导入").PerformClick(), d => { All(d).OfType<ListView>().First().Items.Add(src); Ok(d); });
                // Files show as child nodes only after the root is expanded.
                root.Expand();
                TreeNode file = root.Nodes.Cast<TreeNode>().Single(n => n.Text == "a.png");
                // The imported file's parent id must be the id kept in the root node's Tag.
                Assert.Equal(Convert.ToInt64(root.Tag), Rows(table, "NODENAME='a.png'")["NODEPID"]);
                Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(Service(folder, "二期", "a.png")));

                tree.SelectedNode = file;
                // The trailing space in "b.png " checks that file names are trimmed when renamed,
                // just like project names.
                Modal(() => Menu(tree, "修改").PerformClick(), d => { Box(d).Text = "b.png "; Ok(d); });
                Assert.Equal("b.png", file.Text);
                Assert.Equal(1, Rows(table, "NODENAME='b.png'").Count);
                Modal(() => Menu(tree, "导出").PerformClick(), d => { Box(d).Text = output; Ok(d); });
                Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(Path.Combine(output, "b.png")));

                // The search text box is found as the sibling of the "查询" button in the same
                // parent.
                All(w).OfType<Button>().Single(b => b.Text == "查询").Parent.Controls.OfType<TextBox>().Single().Text = "b.p";
                All(w).OfType<Button>().Single(b => b.Text == "查询").PerformClick();
                TreeNode group = ResultTree(w).Nodes.Cast<TreeNode>().Single();
                // Results are grouped by project: one group node, "二期", whose first child is the
                // matching file.
                Assert.Equal(new[] { "二期", "b.png" }, new[] { group.Text, group.Nodes[0].Text });

                tree.SelectedNode = file;
                // Passing Ok as drive confirms the delete dialog.
                Modal(() => Menu(tree, "删除").PerformClick(), Ok);
                Assert.Empty(root.Nodes);
                Assert.Equal(0, Rows(table, "NODENAME='b.png'").Count);
                Assert.False(File.Exists(Service(folder, "二期", "b.png")));

                ((MenuStrip)All(w).OfType<MenuStrip>().Single()).Items.Cast<ToolStripItem>().Single(i => i.Text == "返回").PerformClick();
                // Deleting the project after the file checks that the project's row and service
                // folder both go too.
                Select(projects, "二期");
                projects.Focus();
                Modal(() => Menu(projects, "删除").PerformClick(), Ok);
                Assert.DoesNotContain("二期", projects.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(0, Rows(table, "NODENAME='二期'").Count);
                Assert.False(Directory.Exists(Service(folder, "二期")));
            });
            // The export success message was recorded by Yes during the session.
            Assert.Contains("文件导出成功！", messages);
        }

        [Fact]
        public void ImportedFolderReachesTheServiceOpensAndGoesWithItsProject()
        {
            string docs = Path.Combine(Scratch("in"), "docs");
            // The nested folder checks that import recurses and keeps the relative path.
            Directory.CreateDirectory(Path.Combine(docs, "sub"));
            File.WriteAllText(Path.Combine(docs, "a.txt"), "A");
            File.WriteAllText(Path.Combine(docs, "sub", "README"), "R");
            Library("档案文件库", w =>
            {
                TreeView tree = FileTree(w);
                OpenProject(w, "示例项目");
                TreeNode root = tree.Nodes[0];
                tree.SelectedNode = root;
                Modal(() => Menu(tree, "导入文件夹").PerformClick(), d => { Box(d).Text = docs; Ok(d); });
                TreeNode folder = root.Nodes.Cast<TreeNode>().Single(n => n.Text == "docs");
                // The folder node's Tag must hold the database id of the folder row, the row with
                // NODETYPE 1.
                Assert.Equal(Rows("raldeza_sfiles", "NODENAME='docs' and NODETYPE=1")["NODEID"], Convert.ToInt64(folder.Tag));
                // NODEPATH holds the project-relative folder path, backslash-separated, without
                // the file name.
                Assert.Equal(@"示例项目\docs\sub", Rows("raldeza_sfiles", "NODENAME='README'")["NODEPATH"]);
                Assert.Equal("R", File.ReadAllText(Service("SFiles", "示例项目", "docs", "sub", "README")));
                folder.Expand();
                // Ordinal sorting makes the comparison independent of the order in which the tree
                // adds nodes.
                Assert.Equal(new[] { "a.txt", "sub" }, folder.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t, StringComparer.Ordinal));

                // The temp copy is deleted first, so the read below proves that the double-click
                // wrote it.
                File.Delete(Path.Combine(Path.GetTempPath(), "README"));
                All(w).OfType<Button>().Single(b => b.Text == "查询").Parent.Controls.OfType<TextBox>().Single().Text = "READ";
                All(w).OfType<Button>().Single(b => b.Text == "查询").PerformClick();
                // Double-clicking the first result, the file under its project group, is expected
                // to put a copy in the temp folder.
                Raise(ResultTree(w), "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(ResultTree(w).Nodes[0].Nodes[0], MouseButtons.Left, 2, 0, 0));
                Assert.Equal("R", File.ReadAllText(Path.Combine(Path.GetTempPath(), "README")));

                ((MenuStrip)All(w).OfType<MenuStrip>().Single()).Items.Cast<ToolStripItem>().Single(i => i.Text == "返回").PerformClick();
                Select(Projects(w), "示例项目");
                Modal(() => Menu(Projects(w), "删除").PerformClick(), Ok);
                // Deleting the project must remove every row whose path starts with the project
                // name, nested folder rows included.
                Assert.Equal(0, Rows("raldeza_sfiles", "NODEPATH like '示例项目%'").Count);
            });
        }

        [Fact]
        public void MapFileShowsInThePictureBox()
        {
            string src = Path.Combine(Scratch("in"), "map.png");
            File.Copy(Path.Combine(Bin, "Resource", "00.png"), src);
            Library("规划分析专题图(路由)", w =>
            {
                TreeView tree = FileTree(w);
                OpenProject(w, "示例项目");
                tree.SelectedNode = tree.Nodes[0];
                Modal(() => Menu(tree, "导入").PerformClick(), d => { All(d).OfType<ListView>().First().Items.Add(src); Ok(d); });
                tree.Nodes[0].Expand();
                // A single left click on the imported node is expected to load the image into the
                // picture box.
                Raise(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(tree.Nodes[0].Nodes[0], MouseButtons.Left, 1, 0, 0));
                PictureBox map = All(w).OfType<PictureBox>().Single();
                Assert.True(map.Visible && map.Image != null);
                // The library window's caption is checked as well.
                Assert.Equal("路由专题图管理", w.Text);
            });
        }

        [Fact]
        public void ProjectOpenedAfterASearchShowsItsOwnTree()
        {
            string src = Path.Combine(Scratch("in"), "a.txt");
            File.WriteAllText(src, "A");
            Library("工程资料库", w =>
            {
                TreeView tree = FileTree(w);
                // The "返回" item is captured once and reused for both returns to the project list.
                ToolStripItem back = All(w).OfType<MenuStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == "返回");
                OpenProject(w, "示例项目");
                tree.SelectedNode = tree.Nodes[0];
                Modal(() => Menu(tree, "导入").PerformClick(), d => { All(d).OfType<ListView>().First().Items.Add(src); Ok(d); });
                back.PerformClick();
                Modal(() => Menu(Projects(w), "新建").PerformClick(), d => { Box(d).Text = "二号"; Ok(d); });
                OpenProject(w, "二号");
                All(w).OfType<Button>().Single(b => b.Text == "查询").Parent.Controls.OfType<TextBox>().Single().Text = "a.t";
                All(w).OfType<Button>().Single(b => b.Text == "查询").PerformClick();
                // The search covers more than the open project: the file imported into 示例项目 is
                // found while 二号 is open.
                Assert.Equal("示例项目", ResultTree(w).Nodes[0].Text);
                back.PerformClick();
                OpenProject(w, "示例项目");
                // After the search, reopening 示例项目 must rebuild the file tree for that project,
                // not keep the last results.
                Assert.Equal("示例项目", tree.Nodes[0].Text);
            });
        }
    }
}
