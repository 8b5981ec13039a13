/*
 * Drives the 权限管理 dialogs through the main window: users, roles, resources, role rights, and
 * password change and reset. Each test checks both the grids and the tables, and often logs in
 * again to see the rights a user ends up with. The ribbon handlers show these dialogs modally, so
 * Dialog and Yes act from a timer that ticks inside the dialog's own message loop; Yes also
 * answers message boxes. ManageTests shares Column, Select and Scalar. Every test changes the
 * database, and the constructor removes it so the next test starts from the seed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using WHC.Pager.WinControl;
using Xunit;

namespace Zallavo.Tests
{
    /// <summary>权限管理 through the ribbon of the main window, each on a fresh copy of the seeded database.</summary>
    [Collection("ui")]
    public class PermissionTests
    {
        /// <summary>
        /// xUnit creates a new instance per test, so this runs before each one.
        /// </summary>
        public PermissionTests()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zallavo.db"));
        }

        /// <summary>Clicks a ribbon button whose handler shows a dialog; drives the dialog while it is open, then closes it.</summary>
        internal static void Dialog<T>(MainFrm main, string button, Action<T> drive) where T : Form
        {
            // drive runs inside a timer tick, where an exception would not reach the test. So it
            // is kept here and rethrown with the dialog's type name once the click returns.
            Exception error = null;
            bool driven = false;
            var timer = new Timer { Interval = 50 };
            // The click blocks until the modal dialog closes, and the timer ticks inside that
            // dialog's message loop. The first tick that finds the form drives it and then closes
            // it, which lets PerformClick return.
            timer.Tick += delegate
            {
                T form = Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault();
                // driven is set before Stop and drive, so any tick still pending returns here at
                // once and the dialog is driven only once.
                if (form == null || driven) return;
                driven = true;
                timer.Stop();
                try { drive(form); } catch (Exception e) { error = e; }
                form.Close();
            };
            timer.Start();
            try { TestUi.Field<ButtonItem>(main, button).PerformClick(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (error != null) throw new Exception("in " + typeof(T).Name, error);
            // If no form of type T appeared during the click, drive never ran, and the test fails
            // with the dialog's name.
            Assert.True(driven, typeof(T).Name + " did not open");
        }

        /// <summary>Runs an action answering Yes to every message box it opens; returns their texts.</summary>
        internal static List<string> Yes(Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 50 };
            // While the action runs, every tick scans the open forms for message boxes. Ticks keep
            // coming inside each box's modal loop, so the action resumes once the box is answered.
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Message boxes are found by a type name containing "MessageBox", not by one
                    // fixed type.
                    if (f.GetType().FullName.IndexOf("MessageBox", StringComparison.Ordinal) < 0) continue;
                    // Text is gathered from the box's controls, its caption and its private string
                    // fields, so the message is found wherever the box keeps it. Callers only
                    // search the list, so repeats or extra strings do no harm.
                    texts.AddRange(f.Controls.Cast<Control>().Select(c => c.Text).Concat(new[] { f.Text }));
                    texts.AddRange(f.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(fi => fi.FieldType == typeof(string)).Select(fi => (string)fi.GetValue(f)).Where(s => s != null));
                    // Setting DialogResult on a modal form closes it with Yes, which confirms
                    // delete questions.
                    f.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        internal static List<string> Column(WinGridViewPager pager, string column)
        {
            // Convert.ToString turns null or DBNull cells into "", so empty cells compare as empty
            // strings.
            return pager.dataGridView1.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        internal static void Select(WinGridViewPager pager, string column, string value)
        {
            // Clearing first leaves exactly one selected row, the one the delete entry acts on;
            // First throws if the value is absent.
            pager.dataGridView1.ClearSelection();
            pager.dataGridView1.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value).Selected = true;
        }

        internal static string Scalar(string sql)
        {
            // A null or DBNull result becomes "". For example, the admin's emptied role id is
            // checked against "".
            return Convert.ToString(OracleUtils.ExecuteScalar(OracleUtils.ConnectionString, CommandType.Text, sql));
        }

        /// <summary>
        /// Each call is a new login that sets the static session. Answering takes the error box of
        /// a failed try, so a failure returns false.
        /// </summary>
        static bool LogIn(string user, string password)
        {
            FrmLogin login = new FrmLogin();
            login.Show();
            TestUi.Pump();
            TestUi.Field<TextBox>(login, "txtUser").Text = user;
            TestUi.Field<TextBox>(login, "textBoxPassWord").Text = password;
            TestUi.Answering(() => TestUi.Field<Button>(login, "btnOK").PerformClick());
            bool ok = login.DialogResult == DialogResult.OK;
            login.Close();
            return ok;
        }

        static void Run(Action<MainFrm> test, string role = null)
        {
            MainFrm main = MainWindowTests.Start(role);
            try { test(main); }
            finally { main.Close(); }
        }

        static void AddUser(MainFrm main, string name, string password)
        {
            Dialog<FrmSysUserInfoManger>(main, "btn_user_info", f =>
            {
                TestUi.Field<TextBoxItem>(f, "txt_user_name").Text = name;
                TestUi.Field<TextBoxItem>(f, "txt_password").Text = password;
                TestUi.Field<ButtonItem>(f, "btn_add").PerformClick();
                Assert.Contains(name, Column(TestUi.Field<WinGridViewPager>(f, "winGridViewPager1"), "用户名"));
            });
        }

        [Fact]
        public void UserAddedThenGivenARoleLogsInWithTheRightsOfThatRole()
        {
            Run(main =>
            {
                AddUser(main, "zhangsan", "pw123");
                // The password is stored as MD5Encrypt2 of the plain text, not as typed.
                Assert.Equal(Utility.MD5Encrypt2("pw123"), Scalar("select PASSWORD from raldeza_userinfotest where USERNAME='zhangsan'"));
                Dialog<FrmUserRole>(main, "btn_user_role", f =>
                {
                    WinGridViewPager grid = TestUi.Field<WinGridViewPager>(f, "winGridViewPager1");
                    Select(grid, "用户名", "zhangsan");
                    ComboBoxEx role = TestUi.Field<ComboBoxEx>(f, "cmb_role");
                    role.SelectedIndex = role.FindStringExact("浏览");
                    TestUi.Field<ButtonX>(f, "btn_ok").PerformClick();
                    // Roles appear in row order: admin's 系统管理员, then zhangsan's new 浏览.
                    Assert.Equal(new[] { "系统管理员", "浏览" }, Column(grid, "角色"));
                });
            });
            Assert.True(LogIn("zhangsan", "pw123"));
            // After the main window has closed, zhangsan logs in, and userRole holds the 浏览 role's
            // resources as one comma string.
            Assert.Equal("基础工具,图层管理,快速定位,查询,基本查询", Utility.userRole);
        }

        [Fact]
        public void DeletedUserIsGoneAndCannotLogIn()
        {
            Run(main =>
            {
                AddUser(main, "lisi", "pw");
                Dialog<FrmSysUserInfoManger>(main, "btn_user_info", f =>
                {
                    WinGridViewPager grid = TestUi.Field<WinGridViewPager>(f, "winGridViewPager1");
                    Select(grid, "用户名", "lisi");
                    Yes(() => grid.dataGridView1.ContextMenuStrip.Items[3].PerformClick());
                    Assert.Equal(new[] { "admin" }, Column(grid, "用户名"));
                });
            });
            // The row is gone from the table, so a login with the old password fails too.
            Assert.Equal("0", Scalar("select count(*) from raldeza_userinfotest where USERNAME='lisi'"));
            Assert.False(LogIn("lisi", "pw"));
        }

        [Fact]
        public void RoleAddedShowsAndADeletedRoleLeavesItsUsersWithoutRights()
        {
            Run(main => Dialog<FrmRoleInfoManager>(main, "btn_role_info", f =>
            {
                WinGridViewPager grid = TestUi.Field<WinGridViewPager>(f, "winGridViewPager1");
                TestUi.Field<TextBoxItem>(f, "txt_role_name").Text = "巡检员";
                TestUi.Field<ButtonItem>(f, "btn_add").PerformClick();
                // The new role is appended after the two seeded ones.
                Assert.Equal(new[] { "系统管理员", "浏览", "巡检员" }, Column(grid, "角色名称"));
                Select(grid, "角色名称", "系统管理员");
                Yes(() => grid.dataGridView1.ContextMenuStrip.Items[3].PerformClick());
                Assert.Equal(new[] { "浏览", "巡检员" }, Column(grid, "角色名称"));
            }));
            // Deleting 系统管理员 leaves admin's rid empty. The login still succeeds, but the role
            // string is empty, so no rights remain.
            Assert.Equal("", Scalar("select rid from raldeza_userinfotest where USERNAME='admin'"));
            Assert.True(LogIn("admin", "admin123"));
            Assert.Equal("", Utility.userRole);
        }

        [Fact]
        public void ResourcesPageByTenAndAddedOrDeletedResourceChangesTheRolesRights()
        {
            Run(main => Dialog<SysRescInfoManager>(main, "btn_resc_info", f =>
            {
                WinGridViewPager grid = TestUi.Field<WinGridViewPager>(f, "winGridViewPager1");
                int last = int.Parse(Scalar("select max(id) from raldeza_userresctest"));
                // The grid pages by ten, newest id first. With a last id of 25, the first page
                // holds 25 down to 16 and the second 15 down to 6, whose first resource name is
                // that of id last - 10.
                Assert.Equal(Enumerable.Range(last - 9, 10).Reverse().Select(i => i.ToString()), Column(grid, "编号"));
                Button next = (Button)grid.Controls.Find("btnNext", true)[0];
                next.PerformClick();
                Assert.Equal(Enumerable.Range(last - 19, 10).Reverse().Select(i => i.ToString()), Column(grid, "编号"));
                Assert.Equal(Scalar("select resc from raldeza_userresctest where id=" + (last - 10)), Column(grid, "资源名称")[0]);

                Assert.True(TestUi.Field<ButtonItem>(f, "btn_add").Visible);
                TestUi.Field<TextBoxItem>(f, "txt_resc_name").Text = "工单派发";
                TestUi.Field<ButtonItem>(f, "btn_add").PerformClick();
                while (!Column(grid, "资源名称").Contains("查询")) next.PerformClick();
                Select(grid, "资源名称", "查询");
                var said = Yes(() => grid.dataGridView1.ContextMenuStrip.Items[3].PerformClick());
                // Deleting 查询 must report success and remove it from both role lists. Admin's list
                // is split on commas so only the whole item counts, and 空间查询 and 关键字查询, which
                // contain it, must stay.
                Assert.Contains(said, s => s.Contains("删除成功"));
                Assert.DoesNotContain("查询", Column(grid, "资源名称"));
            }));
            Assert.Equal("工单派发", Scalar("select resc from raldeza_userresctest where id=(select max(id) from raldeza_userresctest)"));
            Assert.Equal("基础工具,图层管理,快速定位,基本查询", Scalar("select gid from raldeza_userroletest where id=2"));
            var admin = Scalar("select gid from raldeza_userroletest where id=1").Split(',');
            Assert.DoesNotContain("查询", admin);
            Assert.Contains("空间查询", admin);
            Assert.Contains("关键字查询", admin);
        }

        [Fact]
        public void RoleGivenResourcesKeepsThemAsItsCommaList()
        {
            Run(main =>
            {
                Dialog<FrmRoleRescManager>(main, "btn_role_resc", f =>
                {
                    ComboBoxEx role = TestUi.Field<ComboBoxEx>(f, "cmb_role");
                    role.SelectedIndex = role.FindStringExact("浏览");
                    CheckedListBox resc = TestUi.Field<CheckedListBox>(f, "clb_resc");
                    // The resources checked for 浏览 are compared without regard to order. Then 查询
                    // is unchecked and 权限管理 checked before saving.
                    Assert.Equal(new[] { "查询", "基本查询", "基础工具", "图层管理", "快速定位" }.OrderBy(s => s), resc.CheckedItems.Cast<string>().OrderBy(s => s));
                    resc.SetItemChecked(resc.Items.IndexOf("查询"), false);
                    resc.SetItemChecked(resc.Items.IndexOf("权限管理"), true);
                    Assert.Contains("授权成功！", Yes(() => TestUi.Field<ButtonX>(f, "btn_save").PerformClick()));
                });
                // A second dialog, opened again for 浏览, must read the saved rights back.
                Dialog<FrmRoleRescManager>(main, "btn_role_resc", f =>
                {
                    ComboBoxEx role = TestUi.Field<ComboBoxEx>(f, "cmb_role");
                    role.SelectedIndex = role.FindStringExact("浏览");
                    Assert.Contains("权限管理", TestUi.Field<CheckedListBox>(f, "clb_resc").CheckedItems.Cast<string>());
                });
            });
            // The stored list is compared as an exact string, so here the item order matters,
            // unlike in the checkbox check above.
            Assert.Equal("图层管理,基本查询,基础工具,快速定位,权限管理", Scalar("select gid from raldeza_userroletest where id=2"));
        }

        [Fact]
        public void ChangedPasswordLogsInAndTheOldOneNoLongerDoes()
        {
            Run(main => Dialog<FrmChangePassword>(main, "btn_password_edit", f =>
            {
                TestUi.Field<TextBox>(f, "txt_old").Text = "wrong";
                // The chained assignment gives new and confirm the same text, so only the old
                // password decides: a wrong one is refused before the right one is accepted.
                TestUi.Field<TextBox>(f, "txt_new").Text = TestUi.Field<TextBox>(f, "txt_confirm").Text = "new456";
                Assert.Contains("原密码不正确", Yes(() => TestUi.Field<ButtonX>(f, "btn_ok").PerformClick()));
                TestUi.Field<TextBox>(f, "txt_old").Text = "admin123";
                Assert.Contains("密码修改成功！", Yes(() => TestUi.Field<ButtonX>(f, "btn_ok").PerformClick()));
            }));
            // The change takes effect at once: the old password fails and the new one works.
            Assert.False(LogIn("admin", "admin123"));
            Assert.True(LogIn("admin", "new456"));
        }

        [Fact]
        public void ResetPasswordOpensForTheRightTheMenuShowsItFor()
        {
            Run(main =>
            {
                // This role holds 重置密码, so the menu entry is visible and its dialog opens with
                // admin preselected in cmb_user.
                Assert.True(TestUi.Field<ButtonItem>(main, "btn_reset_password").Visible);
                Dialog<Frm_password_reset>(main, "btn_reset_password", f =>
                {
                    Assert.Equal("admin", TestUi.Field<ComboBoxEx>(f, "cmb_user").Text);
                    TestUi.Field<TextBox>(f, "txt_password").Text = "reset1";
                    Yes(() => TestUi.Field<ButtonX>(f, "btn_ok").PerformClick());
                });
            }, "权限管理,重置密码");
            // The reset gave admin the password reset1, which the login proves.
            Assert.True(LogIn("admin", "reset1"));
        }

        [Fact]
        public void WithoutTheAddAndDeleteRightsTheManagersOnlyList()
        {
            // The role names the managers but not their add and delete rights. So the add bar is
            // hidden and the delete entry unavailable, while the list still shows admin.
            Run(main =>
            {
                Dialog<FrmSysUserInfoManger>(main, "btn_user_info", f =>
                {
                    Assert.False(TestUi.Field<Bar>(f, "bar1").Visible);
                    Assert.False(TestUi.Field<WinGridViewPager>(f, "winGridViewPager1").dataGridView1.ContextMenuStrip.Items[3].Available);
                    Assert.Equal(new[] { "admin" }, Column(TestUi.Field<WinGridViewPager>(f, "winGridViewPager1"), "用户名"));
                });
                Dialog<SysRescInfoManager>(main, "btn_resc_info", f => Assert.False(TestUi.Field<WinGridViewPager>(f, "winGridViewPager1").dataGridView1.ContextMenuStrip.Items[3].Available));
            }, "权限管理,用户管理,资源管理");
        }
    }
}
