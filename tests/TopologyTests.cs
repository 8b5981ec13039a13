/*
 * Runs the topology analyses of the main window on the seeded water and gas networks. Topology
 * builds a network for a pipe layer through its creation form and then picks pipes by feature ID
 * on the globe. The analysis menu items run through Click, which closes and collects every message
 * box they open. Lit reads the outcome back from the layer, either the highlighted features or
 * those whose line style shows arrows, sorted by name. Each test starts its own main window and
 * closes it in finally.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using Xunit;

namespace Zallavo.Tests
{
    /// <summary>拓扑分析 on the seeded networks. 给水: JS001 A→B, JS002 B→C, JS003 C→D, JS004 C→E, JS005 E→F, JS006 B→G,
    /// valves JS-V01..03 on B, C, E. 燃气: RQ001 a→b, RQ002 b→c, RQ003 c→d, RQ004 c→e, RQ005 e→f, valves RQ-V01..03 on b, c, e.</summary>
    [Collection("ui")]
    public class TopologyTests
    {
        static GSOGlobeControl Globe(MainFrm main) { return TestUi.Field<GSOGlobeControl>(main, "globeControl1"); }
        static GSOLayer Layer(MainFrm main, string caption) { return Globe(main).Globe.Layers.GetLayerByCaption(caption); }

        /// <summary>
        /// Appends "ToolStripMenuItem" to the given caption and returns the texts of the message
        /// boxes the click opened, an empty list when none opened.
        /// </summary>
        static List<string> Click(MainFrm main, string item)
        {
            return TestUi.Answering(() => TestUi.Field<ToolStripMenuItem>(main, item + "ToolStripMenuItem").PerformClick());
        }

        /// <summary>创建拓扑 for a pipe layer (its valve layer is chosen with it), then picks the given pipes on the globe.</summary>
        static List<string> Topology(MainFrm main, string pipes, params int[] picked)
        {
            Click(main, "创建拓扑");
            FrmGenAndFaMenTopu form = Application.OpenForms.OfType<FrmGenAndFaMenTopu>().Last();
            // Lets the form's Load run so its layer list is filled before an item is selected.
            TestUi.Pump();
            TestUi.Field<ComboBoxEx>(form, "cboxPipeLayer").SelectedItem = pipes;
            // The success message of the OK button is collected rather than left open.
            List<string> texts = TestUi.Answering(() => TestUi.Field<ButtonX>(form, "btnOK").PerformClick());
            // The second argument is false only for the first pick and true for the rest, as
            // connectivity needs two picked pipes.
            for (int i = 0; i < picked.Length; i++) Globe(main).PickFeature(Layer(main, pipes).GetFeatureByID(picked[i]), i > 0);
            return texts;
        }

        /// <summary>The highlighted pipes (the picked ones too), or those showing the result's flow arrows.</summary>
        static string[] Lit(MainFrm main, string caption, bool arrows = false)
        {
            GSOFeatures all = Layer(main, caption).GetAllFeatures();
            // Every feature of the layer must carry a GSOLineStyle3D, or the cast throws. Sorting
            // makes the comparison independent of layer order.
            return Enumerable.Range(0, all.Length).Select(i => all[i]).Where(f => arrows ? ((GSOLineStyle3D)f.Geometry.Style).ArrowVisible : f.HighLight)
                .Select(f => f.Name).OrderBy(n => n).ToArray();
        }

        static string[] Items(Form form, string list) { return TestUi.Field<ListBox>(form, list).Items.Cast<string>().ToArray(); }

        [Fact]
        public void CreateTopologyMakesTheNetworkDatasetOfThePipeLayerThatANewStartFindsAgain()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                // The network dataset is named after the layer caption plus "Network", and the
                // creation form closes after success.
                Assert.Contains("拓扑创建成功：给水管线Network", Topology(main, "给水管线"));
                Assert.Empty(Application.OpenForms.OfType<FrmGenAndFaMenTopu>());
            }
            finally { main.Close(); }
            // A second start of the main window finds the dataset by that name in the layer's data
            // source, so it outlives the first window.
            main = MainWindowTests.Start();
            try { Assert.IsType<GSONetworkDataset>(Layer(main, "给水管线").Dataset.DataSource.GetDatasetByName("给水管线Network")); }
            finally { main.Close(); }
        }

        [Fact]
        public void UpstreamOfAPipeAreThePipesTheFlowComesThrough()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                Topology(main, "给水管线", 5);
                Assert.Empty(Click(main, "上游分析"));
                // JS005 starts at E. E is fed by JS004 from C, C by JS002 from B and B by JS001
                // from A, while the branches JS003 and JS006 are left out.
                Assert.Equal(new[] { "JS001", "JS002", "JS004" }, Lit(main, "给水管线", true));
            }
            finally { main.Close(); }
        }

        [Fact]
        public void DownstreamOfAPipeAreThePipesItFeedsAndAnEndPipeHasNone()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                Topology(main, "燃气管线", 2);
                Click(main, "下游分析");
                // RQ002 ends at c, which feeds RQ003 and RQ004, and RQ004 feeds RQ005 through e.
                Assert.Equal(new[] { "RQ003", "RQ004", "RQ005" }, Lit(main, "燃气管线", true));
                Globe(main).PickFeature(Layer(main, "燃气管线").GetFeatureByID(3));
                // RQ003 ends at d, which feeds nothing, so a message box reports it and no arrows
                // remain.
                Assert.Contains("没有下游！", Click(main, "下游分析"));
                Assert.Empty(Lit(main, "燃气管线", true));
            }
            finally { main.Close(); }
        }

        [Fact]
        public void FlowShowsArrowsOnEveryPipeOfTheLayer()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                Click(main, "流向分析");
                FrmFlow form = Application.OpenForms.OfType<FrmFlow>().Last();
                TestUi.Pump();
                TestUi.Field<ComboBoxEx>(form, "cboxLayer").SelectedItem = "燃气管线";
                TestUi.Field<ButtonX>(form, "buttonX1").PerformClick();
                GSOFeatures pipes = Layer(main, "燃气管线").GetAllFeatures();
                // Every gas pipe shows arrows, while the water layer, which was not chosen, stays
                // without them.
                Assert.All(Enumerable.Range(0, pipes.Length), i => Assert.True(((GSOLineStyle3D)pipes[i].Geometry.Style).ArrowVisible));
                Assert.False(((GSOLineStyle3D)Layer(main, "给水管线").GetFeatureByID(1).Geometry.Style).ArrowVisible);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void CloseValvesListsTheFirstValvesAroundThePipeAndClearAnalysisRemovesTheirLabels()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                Topology(main, "给水管线", 4);
                Click(main, "关阀分析");
                FrmCloseValves form = Application.OpenForms.OfType<FrmCloseValves>().Single();
                // JS004 runs from C to E, so the valves on C and E isolate it. JS-V01 on B is not
                // listed because C's valve is met first.
                Assert.Equal(new[] { "JS-V02", "JS-V03" }, Items(form, "lstValves"));
                GSOLayer valves = Layer(main, "给水阀门");
                Assert.Equal("JS-V03", valves.GetFeatureByID(3).Label.Text);
                Assert.Null(valves.GetFeatureByID(1).Label);
                Click(main, "清除分析");
                // Clearing leaves the label in place with empty text.
                Assert.Equal("", valves.GetFeatureByID(3).Label.Text);
                Layer(main, "给水管线").Caption = "给水";
                Assert.Empty(Click(main, "关阀分析"));
                // After the layer caption is renamed, the analysis still runs without a message
                // box and labels JS-V03 again.
                Assert.Equal("JS-V03", valves.GetFeatureByID(3).Label.Text);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void ConnectivityHighlightsThePathBetweenTwoPipes()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                Topology(main, "给水管线", 1, 5);
                Assert.Empty(Click(main, "连通分析"));
                // From JS001 at A to JS005 at F, the path runs through B, C and E, adding JS002
                // and JS004.
                Assert.Equal(new[] { "JS001", "JS002", "JS004", "JS005" }, Lit(main, "给水管线", true));
            }
            finally { main.Close(); }
        }

        [Fact]
        public void PipesOfTwoNetworksAreNotConnected()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                Topology(main, "给水管线", 1);
                Globe(main).PickFeature(Layer(main, "燃气管线").GetFeatureByID(1), true);
                Assert.Contains("不在同一个图层！", Click(main, "连通分析"));
                // The water layer ends with no highlighted pipe after the refusal.
                Assert.Empty(Lit(main, "给水管线"));
            }
            finally { main.Close(); }
        }

        [Fact]
        public void BurstListsTheValvesToCloseAndTheAffectedPipes()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                Topology(main, "燃气管线", 2);
                Click(main, "爆管分析");
                FrmBoosterValvers form = Application.OpenForms.OfType<FrmBoosterValvers>().Single();
                // RQ002 runs from b to c, so the valves on b and c isolate the burst.
                Assert.Equal(new[] { "RQ-V01", "RQ-V02" }, Items(form, "lstValves"));
                // The affected pipes are those fed through c, and the burst pipe itself is
                // highlighted along with them.
                Assert.Equal(new[] { "RQ003", "RQ004", "RQ005" }, Items(form, "lstPipes"));
                Assert.Equal(new[] { "RQ002", "RQ003", "RQ004", "RQ005" }, Lit(main, "燃气管线"));
                Click(main, "清除分析");
                Assert.Equal("", Layer(main, "燃气阀门").GetFeatureByID(1).Label.Text);
                Assert.Empty(Lit(main, "燃气管线"));
            }
            finally { main.Close(); }
        }
    }
}
