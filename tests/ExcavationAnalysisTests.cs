/*
 * Drives the globe's analysis and measuring tools from the main window's menu items, found by
 * field name. Each test hands the engine a shape through EndTrack or simulated mouse events, and
 * fills in any dialog that opens. It then checks the areas and volumes on labels, the engine's
 * action, the result grids or the features added to layers. The shapes are built in metres around
 * a fixed origin on flat ground, so every expected number can be worked out by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;
using Xunit;

namespace Zallavo.Tests
{
    /// <summary>开挖分析, 视域分析, 区域分析 and 量算 from the globe's right-click menu, on the seeded layers.</summary>
    [Collection("ui")]
    public class ExcavationAnalysisTests
    {
        /// <summary>
        /// M is metres per degree of latitude on a sphere of radius 6378137 m, about 111319.5.
        /// </summary>
        const double Lon0 = 116.391, Lat0 = 39.9005, M = 6378137 * Math.PI / 180;

        /// <summary>A point east/north metres from (Lon0, Lat0), on the flat ground.</summary>
        static GSOPoint3d P(double east, double north)
        {
            // A degree of longitude shrinks with cos(latitude). At Lat0, cos is about 0.767, so
            // P(10, 0) moves east by about 10 / 85380, or 0.000117 degrees.
            return new GSOPoint3d(Lon0 + east / (M * Math.Cos(Lat0 * Math.PI / 180)), Lat0 + north / M, 0);
        }

        /// <summary>20 m × 10 m around (Lon0, Lat0): 200 m².</summary>
        static readonly GSOPoint3d[] Rect = { P(-10, -5), P(10, -5), P(10, 5), P(-10, 5) };

        static GSOGlobeControl Globe(MainFrm main) { return TestUi.Field<GSOGlobeControl>(main, "globeControl1"); }

        static void Menu(MainFrm main, string item) { TestUi.Field<ToolStripMenuItem>(main, item).PerformClick(); }

        /// <summary>A control of a form, declared in its class or a base class.</summary>
        static T Ctl<T>(Form form, string name)
        {
            // Each step looks only at fields declared on one type, going from the form's own type
            // to its base types. Private fields of a base class are not returned through the
            // derived type.
            for (Type t = form.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(form);
            }
        }

        static string Text(Form form, string control) { return Ctl<Control>(form, control).Text; }

        static void Type(Form form, string control, string text) { Ctl<Control>(form, control).Text = text; }

        static void Click(Form form, string button) { Ctl<ButtonX>(form, button).PerformClick(); }

        /// <summary>
        /// OpenForms lists forms in the order they opened, so Last gives the newest form of exactly
        /// type T.
        /// </summary>
        static T Open<T>() where T : Form { return (T)Application.OpenForms.Cast<Form>().Last(f => f.GetType() == typeof(T)); }

        static List<GSOGeoPit> Pits(GSOGlobeControl globe) { return TestUi.Field<List<GSOGeoPit>>(globe.Globe, "Pits"); }

        /// <summary>The values of a column of the form's result grid, sorted.</summary>
        static List<string> Column(Form form, int column)
        {
            // Cell values are cast to string and sorted, so the checks do not depend on the grid's
            // row order.
            return Ctl<DataGridViewX>(form, "dataGridViewX1").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[column].Value).OrderBy(v => v, StringComparer.Ordinal).ToList();
        }

        static List<string> Sorted(params string[] values) { return values.OrderBy(v => v, StringComparer.Ordinal).ToList(); }

        /// <summary>
        /// Copies the engine's feature collection into a list by index so that LINQ can be used on
        /// it.
        /// </summary>
        static List<GSOFeature> Features(GSOLayer layer) { GSOFeatures all = layer.GetAllFeatures(); return Enumerable.Range(0, all.Length).Select(i => all[i]).ToList(); }

        /// <summary>Runs act; the dialog T it opens is driven by drive as soon as it shows.</summary>
        static void Dialog<T>(Action act, Action<T> drive) where T : Form
        {
            bool done = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Dialogs are found by type, not as new forms. The first open form of type T is
                // driven once.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (done || form == null) return;
                done = true;
                drive(form);
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            // Fails the test if the expected dialog never appeared while act ran.
            Assert.True(done);
        }

        /// <summary>A left mouse event of the globe at a point (the camera is centred on it).</summary>
        static void Mouse(GSOGlobeControl globe, string on, GSOPoint3d at)
        {
            // Moving the camera to the point at 50 m makes the control's centre pixel fall on it,
            // so the event is sent at Width/2, Height/2.
            globe.Globe.JumpToPosition(at, EnumAltitudeMode.Absolute, 50);
            // The protected method is taken from Control and invoked on the globe control, so any
            // override it has is the one that runs.
            typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(globe, new object[] { new MouseEventArgs(MouseButtons.Left, 1, globe.Width / 2, globe.Height / 2, 0) });
        }

        static GSOFeature Feature(GSOGlobeControl globe, string layer, string name)
        {
            // Takes the first feature with that name in the layer with that caption.
            return globe.Globe.Layers.GetLayerByCaption(layer).GetFeatureByName(name, true)[0];
        }

        [Fact]
        public void PolygonPitShowsAreaAndVolumeAndHidesTheRoad()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                GSOGlobeControl globe = Globe(main);
                Menu(main, "多边形开挖ToolStripMenuItem");
                // The polygon dialog opens while EndTrack is running, so Dialog fills in the depth
                // and confirms it.
                Dialog<FrmTackPolygonDlg>(() => globe.EndTrack(Rect), dlg => { Type(dlg, "textBoxDepth", "3"); Click(dlg, "buttonOK"); });
                GSOGeoPit pit = Pits(globe).Single();
                Assert.Equal(3, pit.PitDepth);
                // The rectangle is 20 m by 10 m, 200 m². At 3 m deep that gives 600 m³.
                Assert.Contains("面积(平方米)：200.00", pit.PitPolygon.Label.Text);
                Assert.Contains("挖方量(立方米):600.00", pit.PitPolygon.Label.Text);
                // The 道路 layer must be hidden once the pit is made.
                Assert.False(globe.Globe.Layers.GetLayerByCaption("道路").Visible);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void CutAndFillAgainstTheDesignHeight()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                Menu(main, "挖方量分析ToolStripMenuItem");
                Globe(main).EndTrack(Rect);
                DigFillAnalysisDlg dlg = Open<DigFillAnalysisDlg>();
                // A design height of -2 below the flat ground means digging: 200 m² × 2 m = 400 m³
                // cut and no fill.
                Type(dlg, "textBoxHeight", "-2");
                Click(dlg, "buttonAnalysis");
                Assert.Equal("挖方量(立方米)：400.00", Text(dlg, "labelDig"));
                Assert.Equal("填方量(立方米)：0.00", Text(dlg, "labelFill"));
                // At 1.5 m the ground has to be raised: 200 m² × 1.5 m = 300 m³ fill and no cut.
                Type(dlg, "textBoxHeight", "1.5");
                Click(dlg, "buttonAnalysis");
                Assert.Equal("挖方量(立方米)：0.00", Text(dlg, "labelDig"));
                Assert.Equal("填方量(立方米)：300.00", Text(dlg, "labelFill"));
                dlg.Close();
            }
            finally { main.Close(); }
        }

        static GSOGeoPit Trench(MainFrm main, bool byDepth, string value)
        {
            GSOGlobeControl globe = Globe(main);
            // The settings dialog opens from the menu item before any line is drawn, so it is
            // driven first.
            Dialog<FrmDigPitSetting>(() => Menu(main, "沿线开挖ToolStripMenuItem"), dlg =>
            {
                // The radio button picks how the value is read: as a depth, or as an altitude for
                // the bottom.
                Ctl<RadioButton>(dlg, byDepth ? "radioByDepth" : "radioByAlt").Checked = true;
                Type(dlg, "textBoxValue", value);
                Type(dlg, "textBoxWidth", "2");
                Click(dlg, "buttonOK");
            });
            // The track runs 100 m due east through the origin.
            globe.EndTrack(P(-50, 0), P(50, 0));
            return Pits(globe).Single();
        }

        [Fact]
        public void TrenchAlongALineIsAsWideAsSetAndDugToTheDepth()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                GSOGeoPit pit = Trench(main, true, "3");
                Assert.Equal("挖深(米)：3\r\n长度(米)：100.00\r\n面积(平方米)：200.00\r\n挖方量(立方米):600.00", pit.PitPolygon.Label.Text);
                Assert.True(pit.PitDepthUsing);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void TrenchToABottomAltitudeDigsFromTheGround()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                GSOGeoPit pit = Trench(main, false, "-2.5");
                // Ground is at 0, so a bottom at -2.5 means 2.5 m deep: 200 m² × 2.5 m = 500 m³.
                Assert.Equal(-2.5, pit.PitBottomAlt);
                Assert.Contains("挖深(米)：2.5\r\n", pit.PitPolygon.Label.Text);
                Assert.Contains("挖方量(立方米):500.00", pit.PitPolygon.Label.Text);
            }
            finally { main.Close(); }
        }

        static void DrawTunnel(MainFrm main, Action<FrmCreateTunnel> answer)
        {
            GSOGlobeControl globe = Globe(main);
            Menu(main, "创建隧道ToolStripMenuItem");
            // Two clicks 20 m north of the origin set the ends of a 100 m line.
            Mouse(globe, "OnMouseClick", P(-50, 20));
            Mouse(globe, "OnMouseClick", P(50, 20));
            // The double-click on the last point ends the drawing and opens the tunnel dialog,
            // which answer then handles.
            Dialog(() => Mouse(globe, "OnMouseDoubleClick", P(50, 20)), answer);
        }

        [Fact]
        public void TunnelIsKeptOnOkRemovedOnCancelThenHiddenAndDeleted()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                GSOGlobeControl globe = Globe(main);
                GSOLayer tunnels = globe.Globe.Layers.GetLayerByCaption("隧道");
                // Cancelling must leave no feature on the 隧道 layer.
                DrawTunnel(main, dlg => Click(dlg, "buttonCancel"));
                Assert.Equal(0, tunnels.GetAllFeatures().Length);
                DrawTunnel(main, dlg => { Type(dlg, "textBoxName", "一号隧道"); Type(dlg, "textBoxRadius", "4"); Click(dlg, "buttonOK"); });
                GSOFeature tunnel = tunnels.GetAllFeatures()[0];
                Assert.Equal("一号隧道", tunnel.Name);
                Assert.Equal(4, ((GSOPipeLineStyle3D)tunnel.Geometry.Style).Radius);
                // Only the two clicked points make up the line; the double-click adds no third
                // vertex.
                Assert.Equal(2, ((GSOGeoPolyline3D)tunnel.Geometry)[0].Count);

                Menu(main, "隐藏隧道ToolStripMenuItem");
                Assert.False(tunnels.Visible);
                // The tunnel is picked first; the delete menu item acts on the picked feature.
                globe.PickFeature(tunnel);
                Menu(main, "删除隧道ToolStripMenuItem");
                Assert.Equal(0, tunnels.GetAllFeatures().Length);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void ViewAndMeasuringToolsArmTheEngineTools()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                GSOGlobe globe = Globe(main).Globe;
                // Each menu item is paired with the engine action it must arm, checked by reading
                // globe.Action right after the click.
                var actions = new[]
                {
                    Tuple.Create("通视分析ToolStripMenuItem", EnumAction3D.MeasureLength), Tuple.Create("可视域分析ToolStripMenuItem", EnumAction3D.emFlyControl),
                    Tuple.Create("可视包络分析ToolStripMenuItem", EnumAction3D.emRoadWalk), Tuple.Create("水平距离ToolStripMenuItem1", EnumAction3D.emNorthMeasure),
                    Tuple.Create("垂直距离ToolStripMenuItem1", EnumAction3D.emHeightMeasure), Tuple.Create("地表面积ToolStripMenuItem1", EnumAction3D.emAreaMeasure),
                };
                foreach (var a in actions)
                {
                    Menu(main, a.Item1);
                    Assert.Equal(a.Item2, globe.Action);
                }
                // Space measuring is checked off first, so the later assert shows that the
                // horizontal-area item turned it on.
                Assert.False(globe.AreaRuler.SpaceMeasure);
                Menu(main, "空间距离ToolStripMenuItem1");
                Assert.True(globe.DistanceRuler.SpaceMeasure);
                Menu(main, "水平面积ToolStripMenuItem1");
                Assert.True(globe.AreaRuler.SpaceMeasure);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void HeightMeasuringDrawsFromTheGroundToTheClickedPipe()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                GSOGlobeControl globe = Globe(main);
                // The road layer is hidden so the click lands on the pipe below it, not on the
                // road.
                globe.Globe.Layers.GetLayerByCaption("道路").Visible = false;
                Menu(main, "高度量算ToolStripMenuItem1");
                Mouse(globe, "OnMouseClick", new GSOPoint3d(116.389, 39.90053, 0));
                // The measured height line is the newest feature on the temporary layer.
                GSOFeature height = Features(TestUi.Field<GSOLayer>(main, "layerTemp")).Last();
                Assert.Equal("高度：-1.20米", height.Label.Text);
                GSOPoint3ds line = ((GSOGeoPolyline3D)height.Geometry)[0];
                // The line runs from ground level down to the pipe at -1.2 m, as the label also
                // says.
                Assert.Equal(0, line[0].Z);
                Assert.Equal(-1.2, line[1].Z);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void BufferOfAPipeListsWhatLiesWithinTheRadius()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                GSOGlobeControl globe = Globe(main);
                // The pipe is picked before the buffer tool opens, so the buffer is built around
                // that feature.
                globe.PickFeature(Feature(globe, "给水管线", "JS001"));
                Menu(main, "缓冲区分析ToolStripMenuItem");
                FrmBufferAnalysis frm = Open<FrmBufferAnalysis>();
                Type(frm, "textBoxRadius", "5");
                Click(frm, "buttonAnalysis");
                Assert.Equal(Sorted("BSQ001", "JS002", "JS006", "JS-F01", "JS-J01", "JS-T01", "JS-V01", "中山路"), Column(frm, 1));
                Assert.Equal("缓冲区内共8个要素", Text(frm, "labelCount"));
                // Exactly one polygon, the buffer outline, is added to the temporary layer.
                Assert.Single(Features(TestUi.Field<GSOLayer>(main, "layerTemp")), f => f.Geometry is GSOGeoPolygon3D);
                frm.Close();
            }
            finally { main.Close(); }
        }

        [Fact]
        public void BufferAroundTheClickedPointListsWhatLiesWithinTheRadius()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                GSOGlobeControl globe = Globe(main);
                // This click point selects the road 中山路, so the buffer opens around the clicked
                // point and uses FrmBufferAnalysisBSQ.
                Mouse(globe, "OnMouseClick", new GSOPoint3d(116.3912, 39.9005, 0));
                Assert.Equal("中山路", globe.Globe.SelectedObject.Name);
                Menu(main, "缓冲区分析ToolStripMenuItem");
                FrmBufferAnalysisBSQ frm = Open<FrmBufferAnalysisBSQ>();
                Type(frm, "textBoxRadius", "4");
                Click(frm, "buttonAnalysis");
                Assert.Equal(Sorted("BSQ002", "JS002", "中山路"), Column(frm, 1));
                frm.Close();
            }
            finally { main.Close(); }
        }

        [Fact]
        public void AccessoriesOfTheClickedPipeAreListedAndBalloonsComeBackOnClose()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                GSOGlobeControl globe = Globe(main);
                Menu(main, "附属物分析ToolStripMenuItem");
                FrmAccessoryAnalysis frm = Open<FrmAccessoryAnalysis>();
                // The static analysisBool flag is set while the accessory form is open and cleared
                // when it closes.
                Assert.True(MainFrm.analysisBool);
                // Picking the pipe after the form is open fills its grid with that pipe's
                // accessories.
                globe.PickFeature(Feature(globe, "给水管线", "JS001"));
                Assert.Equal(Sorted("BSQ001", "JS-F01", "JS-J01"), Column(frm, 1));
                Assert.Equal(Sorted("标识器", "阀门井", "阀门井"), Column(frm, 2));
                frm.Close();
                Assert.False(MainFrm.analysisBool);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void FloodBelowTheWaterLevel()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                Menu(main, "无源淹没分析ToolStripMenuItem");
                Globe(main).EndTrack(Rect);
                FrmFloodAnalysis frm = Open<FrmFloodAnalysis>();
                // A water level of 1.5 m over the 200 m² flat rectangle floods all of it: 200 ×
                // 1.5 = 300 m³.
                Type(frm, "textBoxLevel", "1.5");
                Click(frm, "buttonAnalysis");
                Assert.Equal("淹没面积(平方米)：200.00", Text(frm, "labelArea"));
                Assert.Equal("淹没水量(立方米)：300.00", Text(frm, "labelVolume"));
                // A level below the ground floods nothing, so the volume falls to zero.
                Type(frm, "textBoxLevel", "-1");
                Click(frm, "buttonAnalysis");
                Assert.Equal("淹没水量(立方米)：0.00", Text(frm, "labelVolume"));
                frm.Close();
            }
            finally { main.Close(); }
        }
    }
}
