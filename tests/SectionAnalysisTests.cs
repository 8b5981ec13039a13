/*
 * Runs the section analyses from the main window's menu on the seeded pipes and checks the tables
 * and charts their windows show. Cross-section, road-section and baseline analyses are armed by a
 * menu click and read the line that is passed to the globe's EndTrack. Profile analysis instead
 * uses the pipes picked beforehand. Run hands each test the main window and its globe, then closes
 * the cross-section windows and the main window. The expected distances follow the figures in the
 * class summary: for example, RQ002 lies 0.00046° north of the start, which gives 51.21 m.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;
using Xunit;
using ZedGraph;

namespace Zallavo.Tests
{
    /// <summary>断面分析 on the seeded pipes. A line along lon 116.3912 crosses 燃气 RQ002 at lat 39.90046
    /// (z = -0.95 - 0.05 * 0.0004 / 0.00175 = -0.9614) and 给水 JS002 at lat 39.90053 (z = -1.30 - 0.1 * 0.0007 / 0.00195
    /// = -1.3359); 0.0001° of latitude is 11.132 m; the ground is flat at 0.</summary>
    [Collection("ui")]
    public class SectionAnalysisTests
    {
        /// <summary>
        /// Every point lies at height 0, on the flat ground.
        /// </summary>
        static GSOPoint3d P(double lon, double lat) { return new GSOPoint3d(lon, lat, 0); }

        static void Menu(MainFrm main, string item) { TestUi.Field<ToolStripMenuItem>(main, item).PerformClick(); }

        /// <summary>
        /// OfType also accepts subclasses, so the predicate keeps only the exact type; Single fails
        /// if no such window or more than one is open.
        /// </summary>
        static T Open<T>() where T : Form { return Application.OpenForms.Cast<Form>().OfType<T>().Single(f => f.GetType() == typeof(T)); }

        static string[][] Rows(Form form)
        {
            DataGridViewX grid = TestUi.Field<DataGridViewX>(form, "dataGridViewX1");
            // Each row becomes its cells as strings; Convert.ToString turns a null cell into "",
            // which is what the empty clearance cells of the road section compare against.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToArray();
        }

        static void Run(Action<MainFrm, GSOGlobeControl> test)
        {
            MainFrm main = MainWindowTests.Start();
            // The globe control is handed to the test so that each test can draw lines or pick
            // features on it.
            try { test(main, TestUi.Field<GSOGlobeControl>(main, "globeControl1")); }
            finally
            {
                // The cross-section windows are closed first, then the main window.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is FrmHDMAnalysis3).ToList()) f.Close();
                main.Close();
            }
        }

        [Fact]
        public void CrossSectionListsTheCrossedPipesByDistanceFromTheLineStartAndRefillsItsWindow()
        {
            Run((main, globe) =>
            {
                Menu(main, "横断面分析ToolStripMenuItem");
                // The line runs north from 39.9000 to 39.9010 at lon 116.3912, crossing both
                // seeded pipes.
                globe.EndTrack(P(116.3912, 39.9000), P(116.3912, 39.9010));
                FrmHDMAnalysis3 form = Open<FrmHDMAnalysis3>();
                var rows = Rows(form);
                // The columns are number, layer, code, diameter, distance from the line start,
                // ground height, pipe height and depth (ground minus pipe, 0 - -0.96). The rows
                // are ordered by distance, so RQ002 at 51.21 m comes before JS002 at 59.00 m.
                Assert.Equal(new[] { "1", "燃气管线", "RQ002", "200", "51.21", "0.00", "-0.96", "0.96" }, rows[0]);
                Assert.Equal(new[] { "2", "给水管线", "JS002", "300", "59.00", "0.00", "-1.34", "1.34" }, rows[1]);
                Assert.Equal(2, rows.Length);
                // The chart holds a ground curve followed by one curve per crossed layer.
                Assert.Equal(new[] { "地面", "燃气管线", "给水管线" }, TestUi.Field<ZedGraphControl>(form, "zedGraphControl1").GraphPane.CurveList.Select(c => c.Label.Text));

                Menu(main, "横断面分析ToolStripMenuItem");
                // The second line ends at 39.9005, past RQ002 (39.90046) but short of JS002
                // (39.90053), so only one pipe remains.
                globe.EndTrack(P(116.3912, 39.9000), P(116.3912, 39.9005));
                // The same window is reused and refilled rather than a new one opened.
                Assert.Same(form, Open<FrmHDMAnalysis3>());
                Assert.Equal("RQ002", Rows(form).Single()[2]);
            });
        }

        [Fact]
        public void RoadSectionGivesTheClearancesBetweenNeighbours()
        {
            Run((main, globe) =>
            {
                Menu(main, "道路断面分析ToolStripMenuItem");
                // The line is drawn from north to south, so the distances are measured from
                // 39.9010.
                globe.EndTrack(P(116.3912, 39.9010), P(116.3912, 39.9000));
                var rows = Rows(Open<FrmRoadHDM>());
                // From the north JS002 comes first; RQ002 is 60.11 - 52.32 m further, less the radii 0.15 + 0.10.
                Assert.Equal(new[] { "1", "给水管线", "JS002", "300", "52.32", "0.00", "-1.34", "1.34", "", "" }, rows[0]);
                // The last two columns are the clearances to the previous pipe: horizontal 60.11 -
                // 52.32 - 0.25 = 7.54, and vertical 1.3359 - 0.9614 - 0.25 = 0.1245, shown as
                // 0.12.
                Assert.Equal(new[] { "2", "燃气管线", "RQ002", "200", "60.11", "0.00", "-0.96", "0.96", "7.54", "0.12" }, rows[1]);
            });
        }

        [Fact]
        public void ProfileRunsAlongTheSelectedChainOnce()
        {
            Run((main, globe) =>
            {
                GSOLayer layer = globe.Globe.Layers.GetLayerByCaption("给水管线");
                globe.PickFeature(layer.GetFeatureByName("JS002", true)[0]);
                // The second argument true adds JS001 to the selection instead of replacing JS002.
                globe.PickFeature(layer.GetFeatureByName("JS001", true)[0], true);
                Menu(main, "纵断面分析ToolStripMenuItem");
                // JS002 then JS001 merge as JS002 reversed, then JS001 reversed; the joint is listed once.
                // JS002 is 0.00195° of longitude long at lat 39.90053 (166.53 m), JS001 0.0015° (128.10 m).
                var rows = Rows(Open<FrmProfileAnalysis>());
                // Each row gives one chain point with its distance, ground, pipe height and depth;
                // 294.63 is 166.53 + 128.10.
                Assert.Equal(new[] { "1", "1", "0.00", "0.00", "-1.40", "1.40" }, rows[0]);
                Assert.Equal(new[] { "2", "1", "166.53", "0.00", "-1.30", "1.30" }, rows[1]);
                Assert.Equal(new[] { "3", "1", "294.63", "0.00", "-1.20", "1.20" }, rows[2]);
                Assert.Equal(3, rows.Length);
            });
        }

        [Fact]
        public void BaselineProfileMeasuresAlongTheBentLine()
        {
            Run((main, globe) =>
            {
                Menu(main, "基线剖面分析ToolStripMenuItem");
                // The second leg crosses JS002 at 3/10 of it (116.39144, 39.90053): 55.66 m + 20.77 m from the start.
                globe.EndTrack(P(116.3912, 39.9000), P(116.3912, 39.9005), P(116.3920, 39.9006));
                FrmBaseLineProfillAnalysis form = Open<FrmBaseLineProfillAnalysis>();
                var rows = Rows(form);
                Assert.Equal(new[] { "1", "燃气管线", "RQ002", "200", "51.21", "0.00", "-0.96", "0.96" }, rows[0]);
                // JS002 is measured along the bent line (55.66 m + 20.77 m = 76.43), and its
                // height -1.35 is taken where that crossing lies.
                Assert.Equal(new[] { "2", "给水管线", "JS002", "300", "76.43", "0.00", "-1.35", "1.35" }, rows[1]);
                // The first chart curve is built from 21 points.
                Assert.Equal(21, TestUi.Field<ZedGraphControl>(form, "zedGraphControl1").GraphPane.CurveList[0].Points.Count);
            });
        }

        [Fact]
        public void ArmingTheBaselineAfterTheRoadSectionDisarmsTheRoadSection()
        {
            Run((main, globe) =>
            {
                Menu(main, "道路断面分析ToolStripMenuItem");
                Menu(main, "基线剖面分析ToolStripMenuItem");
                // Arming the baseline after the road section means the drawn line goes to the
                // baseline analysis.
                globe.EndTrack(P(116.3912, 39.9000), P(116.3912, 39.9010));
                Open<FrmBaseLineProfillAnalysis>();
                // No road-section window opens, so the earlier arming no longer acts on the line.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FrmRoadHDM);
            });
        }

        [Fact]
        public void ProfileRefusesPipesMeetingAtATee()
        {
            Run((main, globe) =>
            {
                GSOLayer layer = globe.Globe.Layers.GetLayerByCaption("给水管线");
                // JS002, JS003 and JS004 are added to one selection, and they meet at one point
                // rather than forming a single chain.
                foreach (string code in new[] { "JS002", "JS003", "JS004" }) globe.PickFeature(layer.GetFeatureByName(code, true)[0], true);
                var texts = TestUi.Answering(() => Menu(main, "纵断面分析ToolStripMenuItem"));
                Assert.Contains("请选择相连接的一条线上的管线！", texts);
                // The refusal leaves no profile window open.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FrmProfileAnalysis);
            });
        }
    }
}
