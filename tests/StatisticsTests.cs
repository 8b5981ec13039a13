/*
 * Runs the whole-area and drawn-area statistics of the main window on the seeded data and compares
 * each result table as text. Open starts the window and waits for its layers. Run clicks a
 * statistic's menu item, ends a polygon track with Draw for the drawn-area items, finds the newest
 * form of the expected type and flattens its only grid with Rows. Every test calls Close in a
 * finally block, so no window is carried into the next test. The "ui" collection keeps xUnit from
 * running these tests in parallel with the other window tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;
using Xunit;

namespace Zallavo.Tests
{
    /// <summary>
    /// 全区域统计 / 绘制区域统计 on the seed. The drawn area is 116.3920..116.3950 x 39.9003..39.9040: the east end of
    /// 中山路 and the north of 人民路 (给水 JS002-JS005, 燃气 RQ002-RQ004, markers BSQ003, BSQ006, BSQ007).
    /// Lengths are metres in space on the sphere of radius 6378137, e.g. JS001 = 0.0015° x cos(39.90053°) x 111319.5 m = 128.10.
    /// </summary>
    [Collection("ui")]
    public class StatisticsTests
    {
        /// <summary>The main window once its layers are loaded (they load on a background thread).</summary>
        static MainFrm Open(string role = null)
        {
            // SetParams adds to this static table without clearing it; on a second login in one process the duplicate
            // stops its reading before the layer list.
            Utility.Query_Fields.Clear();
            // The optional role string is handed to MainWindowTests.Start unchanged; a null role
            // takes its default.
            MainFrm main = MainWindowTests.Start(role);
            GSOLayers layers = TestUi.Field<GSOGlobeControl>(main, "globeControl1").Globe.Layers;
            // Polls for up to 100 rounds of 50 ms, about five seconds, until every entry of
            // Utility.LayerChilds has a globe layer with that caption. If the wait runs out it
            // returns anyway, so a missing layer fails an assertion instead of hanging the run.
            for (int i = 0; i < 100 && Utility.LayerChilds.Any(c => layers.GetLayerByCaption(c.attriLabel) == null); i++)
            {
                System.Threading.Thread.Sleep(50);
                // Runs pending window messages between waits so the window stays responsive while
                // the layers load.
                TestUi.Pump();
            }
            return main;
        }

        /// <summary>Closes the main window and the statistics windows it owns (Mono leaves owned windows open).</summary>
        static void Close()
        {
            // Copies the open forms first, because closing a form removes it from
            // Application.OpenForms and the live collection cannot change while it is enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Close();
        }

        static void Draw(MainFrm main)
        {
            // Ends a track with the four corners of the drawn area, starting south-west and going
            // east, north and west, as if the user had finished drawing that polygon.
            TestUi.Field<GSOGlobeControl>(main, "globeControl1").EndTrack(new GSOPoint3d(116.392, 39.9003, 0),
                new GSOPoint3d(116.395, 39.9003, 0), new GSOPoint3d(116.395, 39.904, 0), new GSOPoint3d(116.392, 39.904, 0));
        }

        static Form Opened(string type)
        {
            TestUi.Pump();
            // Matches on the short type name and takes the most recently opened form of that type,
            // so an older window of the same type is not read.
            return Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == type);
        }

        static string Rows(DataGridView grid)
        {
            // Cells are joined with "|" and rows with ";", e.g. "给水阀门|3;燃气阀门|3". Convert.ToString
            // turns a null cell into "".
            return string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))));
        }

        /// <summary>Runs a statistic from the right-click menu (the drawn-area item ends with the polygon) and returns its table.</summary>
        static string Run(MainFrm main, string menuItem, string form, out Form opened)
        {
            TestUi.Field<ToolStripMenuItem>(main, menuItem).PerformClick();
            // The drawn-area items are the ones whose names end in "1", and they wait for a
            // polygon. The whole-area items open their form straight away.
            if (menuItem.EndsWith("1"))
                Draw(main);
            opened = Opened(form);
            // Single throws unless the form holds exactly one grid directly in its Controls.
            return Rows(opened.Controls.OfType<DataGridView>().Single());
        }

        /// <summary>
        /// Each pair of rows runs one statistic over the whole area and then over the drawn area.
        /// The valve count falls from 3 to 2 for 给水 and from 3 to 1 for 燃气. The marker classes are
        /// the only pair shown here that use different forms (FrmBSQStatis and
        /// FrmBSQDuoBianXingStatis). The street count is checked here only for the drawn area.
        /// </summary>
        [Theory]
        [InlineData("阀门数量统计ToolStripMenuItem", "FrmValveStatistics", "给水阀门|3;燃气阀门|3")]
        [InlineData("阀门数量统计ToolStripMenuItem1", "FrmValveStatistics", "给水阀门|2;燃气阀门|1")]
        [InlineData("井盖数量统计ToolStripMenuItem", "FrmAllWorkWellStatis", "给水排气阀井|1;给水检查井|1;给水水表井|1;给水阀门井|3;燃气阀门井|3")]
        [InlineData("井盖数量统计ToolStripMenuItem1", "FrmAllWorkWellStatis", "给水排气阀井|1;给水检查井|0;给水水表井|0;给水阀门井|2;燃气阀门井|1")]
        [InlineData("管径分段统计ToolStripMenuItem", "Frmpipediameterstatis", "给水管线|100~200|2|225.98;给水管线|200~300|2|240.35;给水管线|300~500|2|294.63;燃气管线|100~200|3|219.56;燃气管线|200~300|2|303.17")]
        [InlineData("管径分段统计ToolStripMenuItem1", "Frmpipediameterstatis", "给水管线|100~200|1|166.98;给水管线|200~300|2|240.35;给水管线|300~500|1|166.53;燃气管线|100~200|2|175.04;燃气管线|200~300|1|149.45")]
        [InlineData("埋深分段统计ToolStripMenuItem", "FrmpipeDeepstatis", "给水管线|1~1.5|6|760.96;燃气管线|0~1|4|398.9;燃气管线|1~1.5|1|123.83")]
        [InlineData("埋深分段统计ToolStripMenuItem1", "FrmpipeDeepstatis", "给水管线|1~1.5|4|573.86;燃气管线|0~1|2|200.66;燃气管线|1~1.5|1|123.83")]
        [InlineData("管径分类统计ToolStripMenuItem", "FrmpipeDiametergather", "给水管线|100|1|59;给水管线|150|1|166.98;给水管线|200|2|240.35;给水管线|300|2|294.63;燃气管线|100|1|44.53;燃气管线|150|2|175.04;燃气管线|200|2|303.17")]
        [InlineData("管径分类统计ToolStripMenuItem1", "FrmpipeDiametergather", "给水管线|150|1|166.98;给水管线|200|2|240.35;给水管线|300|1|166.53;燃气管线|150|2|175.04;燃气管线|200|1|149.45")]
        [InlineData("材质分类统计ToolStripMenuItem", "FrmpipeMaterialGather", "给水管线|PE|3|333.96;给水管线|球墨铸铁|3|427;燃气管线|PE|3|219.56;燃气管线|钢|2|303.17")]
        [InlineData("材质分类统计ToolStripMenuItem1", "FrmpipeMaterialGather", "给水管线|PE|2|274.96;给水管线|球墨铸铁|2|298.9;燃气管线|PE|2|175.04;燃气管线|钢|1|149.45")]
        [InlineData("附属物分类统计ToolStripMenuItem", "FrmAccessoriesgather", "给水管线附属物|排气阀井|1;给水管线附属物|检查井|1;给水管线附属物|水表井|1;给水管线附属物|消防栓|1;给水管线附属物|阀门井|3;燃气管线附属物|凝水缸|1;燃气管线附属物|调压箱|1;燃气管线附属物|阀门井|3;标识器|标识器|9")]
        [InlineData("附属物分类统计ToolStripMenuItem1", "FrmAccessoriesgather", "给水管线附属物|排气阀井|1;给水管线附属物|消防栓|1;给水管线附属物|阀门井|2;燃气管线附属物|阀门井|1;标识器|标识器|3")]
        [InlineData("标识器分类统计ToolStripMenuItem", "FrmBSQStatis", "全频标识器|2;球形标识器|5;近地表标识器|2")]
        [InlineData("标识器分类统计ToolStripMenuItem1", "FrmBSQDuoBianXingStatis", "全频标识器|2;球形标识器|1")]
        [InlineData("标识器街道统计ToolStripMenuItem1", "FrmBSQDuoBianXingStreet", "中山路|1;人民路|2")]
        public void StatisticShowsItsTable(string menuItem, string form, string expected)
        {
            MainFrm main = Open();
            try
            {
                Form opened;
                Assert.Equal(expected, Run(main, menuItem, form, out opened));
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void PipeLengthsPerLayerFillTheResultGridWithTheLayersPipes()
        {
            MainFrm main = Open();
            try
            {
                Form form;
                // The statistic table shows lengths as whole metres (760), while the status bar
                // shows 760.96 for the same six water pipes.
                Assert.Equal("给水管线|6|760;燃气管线|5|522", Run(main, "管线长度统计ToolStripMenuItem", "FrmAllPipelineStatis", out form));
                DataGridViewX result = TestUi.Field<DataGridViewX>(main, "dataGridViewX1");
                // The main window's result grid starts with the pipes of the table's first layer.
                Assert.Equal("JS001,JS002,JS003,JS004,JS005,JS006", string.Join(",", ((DataTable)result.DataSource).Rows.Cast<DataRow>().Select(r => r["编号"])));
                Assert.Equal(" 管线里程：760.96 米", TestUi.Field<ToolStripStatusLabel>(main, "toolStripFeatureLength").Text);

                DataGridView table = form.Controls.OfType<DataGridView>().Single();
                // Moving the current cell to row 1 (燃气管线) updates the status bar. The features
                // found through MainFrm.m_CurrentQueryLayer then come back as the five gas pipes.
                table.CurrentCell = table.Rows[1].Cells[0];
                Assert.Equal(" 管线类型：燃气管线 | 共有：5条记录", TestUi.Field<ToolStripStatusLabel>(main, "toolStripNumbers").Text);
                GSOFeatures located = Utility.Table2Features((DataTable)result.DataSource, MainFrm.m_CurrentQueryLayer, TestUi.Field<GSOGlobeControl>(main, "globeControl1"));
                Assert.Equal(new[] { "RQ001", "RQ002", "RQ003", "RQ004", "RQ005" }, Enumerable.Range(0, located.Length).Select(i => located[i].Name));

                Assert.Equal("给水管线|4|573;燃气管线|3|324", Run(main, "管线长度统计ToolStripMenuItem1", "FrmAllPipelineStatis", out form));
                // In the drawn area the result grid holds 4 rows, matching the 4 water pipes in
                // the first table row.
                Assert.Equal(4, result.Rows.Count);

                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                // Under de-DE the decimal separator is a comma, and the table must still read
                // exactly as under the original culture. The culture is restored in finally, so
                // later tests are not affected.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try { Assert.Equal("给水管线|6|760;燃气管线|5|522", Run(main, "管线长度统计ToolStripMenuItem", "FrmAllPipelineStatis", out form)); }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void MarkersPerStreetOverTheWholeArea()
        {
            MainFrm main = Open();
            try
            {
                Dictionary<string, int> streets = null;
                string title = null;
                // The timer does the reading, and it runs its ticks on the window message loop
                // while the menu click is still being handled. It skips ticks until the street
                // form is visible, copies its per-street counts and its axis title, and then
                // closes the form so the click can return.
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    FrmBSQStreet frm = Application.OpenForms.OfType<FrmBSQStreet>().FirstOrDefault();
                    if (frm == null || !frm.Visible) return;
                    streets = frm.bsq;
                    object chart = TestUi.Field<Control>(frm, "chartStatis");
                    // The chart is reached through reflection, via ChartAreas[0].AxisX.Title, so
                    // the test needs no reference to the chart control's library.
                    object area = ((System.Collections.IList)chart.GetType().GetProperty("ChartAreas").GetValue(chart))[0];
                    object axis = area.GetType().GetProperty("AxisX").GetValue(area);
                    title = (string)axis.GetType().GetProperty("Title").GetValue(axis);
                    frm.Close();
                };
                timer.Start();
                TestUi.Field<ToolStripMenuItem>(main, "标识器街道统计ToolStripMenuItem").PerformClick();
                timer.Dispose();
                Assert.Equal(5, streets["中山路"]);
                Assert.Equal(4, streets["人民路"]);
                // The axis title carries the total 9, which is 5 on 中山路 plus 4 on 人民路.
                Assert.Equal("街道(总数:9)", title);
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void DepthOnARangeBoundFallsIntoTheUpperRange()
        {
            MainFrm main = Open();
            try
            {
                GSOLayer layer = TestUi.Field<GSOGlobeControl>(main, "globeControl1").Globe.Layers.GetLayerByCaption("给水管线");
                // JS001 (128.10 m) is moved onto the 1.5 bound, and JS002 onto the 1.0 bound.
                layer.GetFeatureByName("JS001", true)[0].SetValue("埋深", 1.5);
                layer.GetFeatureByName("JS002", true)[0].SetValue("埋深", 1.0);
                Form form;
                // A bound value goes to the range that starts at it. JS001 moves to 1.5~2, and
                // JS002 at 1.0 stays in 1~1.5. The water count in 1~1.5 therefore drops from 6 to
                // 5, and its length from 760.96 to 760.96 − 128.10 = 632.86.
                Assert.StartsWith("给水管线|1~1.5|5|632.86;给水管线|1.5~2|1|128.1;", Run(main, "埋深分段统计ToolStripMenuItem", "FrmpipeDeepstatis", out form));
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void AWellWhoseNameStartsWith井IsCounted()
        {
            MainFrm main = Open();
            try
            {
                // The new well is written both as a row in the database table and as a feature in
                // the loaded layer, so both sources hold it. Its point (116.393, 39.9005) lies
                // inside the drawn rectangle, which is why the drawn-area run counts it as well.
                OledbHelper.getsqlcom("insert into 给水管线附属物 (ID, NAME, GEOMETRY, 编号, 附属物名称) values (99, 'JS-F99', 'POINT (116.393 39.9005 0)', 'JS-F99', '井盖')");
                GSOFeature well = new GSOFeature { Name = "JS-F99", Geometry = new GSOGeoPoint3D { X = 116.393, Y = 39.9005 } };
                well.SetValue("附属物名称", "井盖");
                TestUi.Field<GSOGlobeControl>(main, "globeControl1").Globe.Layers.GetLayerByCaption("给水管线附属物").AddFeature(well);
                Form form;
                Assert.Contains("给水井盖|1", Run(main, "井盖数量统计ToolStripMenuItem", "FrmAllWorkWellStatis", out form));
                Assert.Contains("给水井盖|1", Run(main, "井盖数量统计ToolStripMenuItem1", "FrmAllWorkWellStatis", out form));
            }
            finally
            {
                // Removes the inserted row again, so later tests see only the seed.
                OledbHelper.getsqlcom("delete from 给水管线附属物 where ID = 99");
                Close();
            }
        }

        [Fact]
        public void AWholeAreaStatisticWithoutItsRightIsNotInTheMenu()
        {
            // Grants the whole-area group, only its valve-count right, and the drawn-area group.
            MainFrm main = Open("全区域统计,全区域阀门数量统计,绘制区域统计");
            try
            {
                ToolStripItemCollection items = TestUi.Field<ToolStripMenuItem>(main, "全区域统计ToolStripMenuItem").DropDownItems;
                Assert.Contains(TestUi.Field<ToolStripMenuItem>(main, "阀门数量统计ToolStripMenuItem"), items.Cast<ToolStripItem>());
                // The pipe-length item has no right in this role, so it is absent from the
                // whole-area drop-down while the valve item stays.
                Assert.DoesNotContain(TestUi.Field<ToolStripMenuItem>(main, "管线长度统计ToolStripMenuItem"), items.Cast<ToolStripItem>());
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void APolygonForAnotherJobLeavesAnArmedStatisticWaiting()
        {
            MainFrm main = Open();
            try
            {
                TestUi.Field<ToolStripMenuItem>(main, "管径分段统计ToolStripMenuItem1").PerformClick();
                // Two drawn-area statistics are armed one after the other before a single polygon
                // is drawn.
                TestUi.Field<ToolStripMenuItem>(main, "阀门数量统计ToolStripMenuItem1").PerformClick();
                Draw(main);
                // Only the statistic armed last, the valve count, runs on that polygon, and no
                // pipe-diameter form opens.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Frmpipediameterstatis);
                Assert.Equal("给水阀门|2;燃气阀门|1", Rows(Opened("FrmValveStatistics").Controls.OfType<DataGridView>().Single()));
            }
            finally
            {
                Close();
            }
        }
    }
}
