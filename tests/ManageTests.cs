/*
 * Exercises the record managers opened from the main window's ribbon: work orders, events,
 * detectors, field staff and markers. Each test starts the application through
 * MainWindowTests.Start inside Run, which closes the opened managers and the main window even when
 * an assertion fails. AddLocateDelete is the shared path for the pager-based managers. It types
 * into the add bar and adds a row, then checks the grid and the table. Where the row has a
 * position, it double-clicks the row to fly the globe there. Finally it deletes the row and checks
 * that the counts return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Globe;
using WHC.Pager.WinControl;
using Xunit;

namespace Zallavo.Tests
{
    /// <summary>管线探测, EMS信息管理 and 标识器管理 through the ribbon, each on a fresh copy of the seeded database.</summary>
    [Collection("ui")]
    public class ManageTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the database file is removed before every
        /// test and no test sees another's rows.
        /// </summary>
        public ManageTests()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zallavo.db"));
        }

        /// <summary>
        /// Single fails when no form of that type is open or when more than one is, which is also
        /// how the open-once rule is checked.
        /// </summary>
        static T Open<T>(MainFrm main, string button) where T : Form
        {
            TestUi.Field<ButtonItem>(main, button).PerformClick();
            TestUi.Pump();
            return Application.OpenForms.Cast<Form>().OfType<T>().Single();
        }

        /// <summary>
        /// DataGridView has no public way to raise a cell double-click. So the protected
        /// OnCellDoubleClick is invoked by reflection for column 0 of the given row, and the form's
        /// handler runs as it would for a user's double-click.
        /// </summary>
        static void DoubleClick(DataGridView grid, int row)
        {
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
        }

        static void Run(Action<MainFrm, GSOGlobeControl> test, string role = null)
        {
            MainFrm main = MainWindowTests.Start(role);
            try { test(main, TestUi.Field<GSOGlobeControl>(main, "globeControl1")); }
            finally
            {
                // The list is copied before any form closes, because closing removes forms from
                // Application.OpenForms during the loop. The two manager types are matched by type
                // as well as by owner.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Owner == main || f is Form_TaksManager || f is FrmFlagManagers).ToList()) f.Close();
                main.Close();
            }
        }

        /// <summary>Fills the 新增 bar, adds, checks the grid and the table, locates the new row (if it has a position), deletes it.</summary>
        static void AddLocateDelete<T>(MainFrm main, GSOGlobeControl globe, string button, string table, string field, string[] inputs, string[] values, string column) where T : Form
        {
            T form = Open<T>(main, button);
            WinGridViewPager grid = TestUi.Field<WinGridViewPager>(form, "winGridViewPager1");
            // Rows shown before the add; at the end both the grid and the table must hold this
            // many again.
            int before = PermissionTests.Column(grid, column).Count;
            // inputs and values pair by index. values[0] is the name shown in the grid column and
            // stored in field. When txt_x is given, values[2] and values[3] are the longitude and
            // latitude.
            for (int i = 0; i < inputs.Length; i++) TestUi.Field<TextBoxItem>(form, inputs[i]).Text = values[i];
            TestUi.Field<ButtonItem>(form, "btn_add").PerformClick();
            Assert.Contains(values[0], PermissionTests.Column(grid, column));
            // The newest row, the one with the largest id, must carry the added name.
            Assert.Equal(values[0], PermissionTests.Scalar("select " + field + " from " + table + " where id=(select max(id) from " + table + ")"));
            if (inputs.Contains("txt_x"))
            {
                DoubleClick(grid.dataGridView1, PermissionTests.Column(grid, column).IndexOf(values[0]));
                // Compared to 6 decimal places; for example, after the double-click the camera
                // longitude must be 116.3931.
                Assert.Equal(double.Parse(values[2]), globe.Globe.CameraState.Longitude, 6);
                Assert.Equal(double.Parse(values[3]), globe.Globe.CameraState.Latitude, 6);
            }
            PermissionTests.Select(grid, column, values[0]);
            // Item 3 of the grid's context menu is the delete entry, and Yes confirms its
            // question.
            PermissionTests.Yes(() => grid.dataGridView1.ContextMenuStrip.Items[3].PerformClick());
            Assert.DoesNotContain(values[0], PermissionTests.Column(grid, column));
            Assert.Equal(before, PermissionTests.Column(grid, column).Count);
            // Equal grid and table counts mean the grid shows every row. With the two seeded work
            // orders, before is 2, the add makes 3 and the delete returns to 2.
            Assert.Equal(before.ToString(), PermissionTests.Scalar("select count(*) from " + table));
            form.Close();
        }

        [Fact]
        public void WorkOrderAddedShowsLocatesAndIsDeleted()
        {
            Run((main, globe) => AddLocateDelete<Form_TaksManager>(main, globe, "buttonItem_TaskManager", "raldeza_task", "taskname",
                new[] { "txt_name", "txt_person", "txt_x", "txt_y" }, new[] { "解放路排水探测", "王工", "116.3931", "39.9011" }, "工单名称"));
        }

        [Fact]
        public void EventAddedShowsLocatesAndIsDeleted()
        {
            Run((main, globe) => AddLocateDelete<Form_EventManager>(main, globe, "buttonItem_Event", "raldeza_event", "eventname",
                new[] { "txt_name", "txt_person", "txt_x", "txt_y" }, new[] { "阀门井渗水", "赵敏", "116.3905", "39.90053" }, "事件名称"));
        }

        [Fact]
        public void DetectorAddedShowsAndIsDeleted()
        {
            Run((main, globe) => AddLocateDelete<FrmEquipmentManage>(main, globe, "btn_device", "raldeza_equipment", "code",
                new[] { "txt_code", "txt_model", "txt_person" }, new[] { "TCY-003", "RD8100", "王工" }, "设备编号"));
        }

        [Fact]
        public void FieldStaffAddedShowsLocatesAndIsDeleted()
        {
            Run((main, globe) => AddLocateDelete<FrmPatrolerManager>(main, globe, "btn_Person", "raldeza_patroler", "name",
                new[] { "txt_name", "txt_phone", "txt_x", "txt_y" }, new[] { "王工", "13800000003", "116.39255", "39.8998" }, "姓名"));
        }

        [Fact]
        public void MarkerFoundByNumberLocatesAndItsEditedRoadIsSavedToTheLayerTable()
        {
            Run((main, globe) =>
            {
                FrmFlagManagers form = Open<FrmFlagManagers>(main, "btn_flag");
                DataGridViewX grid = TestUi.Field<DataGridViewX>(form, "dataGridViewX1");
                // The seed holds 9 markers, and the query by number BSQ005 must narrow the grid to
                // one row.
                Assert.Equal(9, grid.Rows.Count);
                TestUi.Field<TextBox>(form, "txt_code").Text = "BSQ005";
                TestUi.Field<ButtonX>(form, "btn_query").PerformClick();
                Assert.Equal("中山路", Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells["所属道路"].Value);
                DoubleClick(grid, 0);
                Assert.Equal(116.3916, globe.Globe.CameraState.Longitude, 6);
                Assert.Equal(39.90046, globe.Globe.CameraState.Latitude, 6);
                // Editing the cell and saving must reach the 标识器 layer feature with ID 5 and,
                // after the window closes, the table row. The count stays 9, so saving updates the
                // row and does not insert one.
                grid.Rows[0].Cells["所属道路"].Value = "解放路";
                Assert.Contains("保存成功！", PermissionTests.Yes(() => TestUi.Field<ButtonX>(form, "btn_save").PerformClick()));
                Assert.Equal("解放路", globe.Globe.Layers.GetLayerByCaption("标识器").GetFeatureByID(5).GetFieldAsString("所属道路"));
            });
            Assert.Equal("解放路", PermissionTests.Scalar("select 所属道路 from 标识器 where 标识器编号='BSQ005'"));
            Assert.Equal("9", PermissionTests.Scalar("select count(*) from 标识器"));
        }

        [Fact]
        public void ManagersOpenOnceAndWithoutTheRightsOnlyList()
        {
            Run((main, globe) =>
            {
                Form_TaksManager form = Open<Form_TaksManager>(main, "buttonItem_TaskManager");
                // A second click returns the same instance; only after Close does a click build a
                // new one.
                Assert.Same(form, Open<Form_TaksManager>(main, "buttonItem_TaskManager"));
                // This role lacks the add and delete rights. So the add bar is hidden, the delete
                // entry is unavailable and the marker grid is read-only.
                Assert.False(TestUi.Field<Bar>(form, "bar1").Visible);
                Assert.False(TestUi.Field<WinGridViewPager>(form, "winGridViewPager1").dataGridView1.ContextMenuStrip.Items[3].Available);
                form.Close();
                Assert.NotSame(form, Open<Form_TaksManager>(main, "buttonItem_TaskManager"));
                FrmFlagManagers flags = Open<FrmFlagManagers>(main, "btn_flag");
                Assert.True(TestUi.Field<DataGridViewX>(flags, "dataGridViewX1").ReadOnly);
            }, "管线探测,工单管理,标识器管理");
        }

        [Fact]
        public void WorkOrderWithoutAPositionIsRefused()
        {
            Run((main, globe) =>
            {
                Form_TaksManager form = Open<Form_TaksManager>(main, "buttonItem_TaskManager");
                TestUi.Field<TextBoxItem>(form, "txt_name").Text = "无位置工单";
                // A longitude that is not a number, with no latitude, must be refused with a
                // message, leaving the two seeded work orders as the only rows.
                TestUi.Field<TextBoxItem>(form, "txt_x").Text = "东经116";
                Assert.Contains("请输入工单名称和正确的经纬度", PermissionTests.Yes(() => TestUi.Field<ButtonItem>(form, "btn_add").PerformClick()));
                Assert.Equal("2", PermissionTests.Scalar("select count(*) from raldeza_task"));
            });
        }
    }
}
