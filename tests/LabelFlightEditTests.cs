/*
 * Drives the right-click label, flight, join and export commands of the main window against the
 * seeded pipe layers, and checks the features, labels, camera values and files they produce. Run
 * opens the window without waiting for layers and always closes it. Click and WithDialog wrap each
 * command in TestUi.Answering, so the texts of message boxes come back as a list for assertions.
 * WithDialog fills in modal dialogs from a UI-thread timer while the command is blocked in the
 * dialog's loop, and Invoke reaches non-public handlers such as OnAfterCheck and OnNodeMouseClick.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;
using Xunit;

namespace Zallavo.Tests
{
    /// <summary>Right-click 标注, 飞行 and 编辑 on the seeded pipes.</summary>
    [Collection("ui")]
    public class LabelFlightEditTests
    {
        static GSOGlobeControl Globe(MainFrm main) { return TestUi.Field<GSOGlobeControl>(main, "globeControl1"); }

        static GSOFeature Pipe(MainFrm main, string name)
        {
            // Throws when JS names are missing, since [0] is taken without a check.
            return Globe(main).Globe.Layers.GetLayerByCaption("给水管线").GetFeatureByName(name, true)[0];
        }

        static List<string> Click(MainFrm main, string item)
        {
            // Returns the message-box texts the command raised, for example the prompt shown when
            // nothing is selected.
            return TestUi.Answering(() => TestUi.Field<ToolStripMenuItem>(main, item).PerformClick());
        }

        static List<GSOFeature> Features(MainFrm main, string layer)
        {
            GSOFeatures all = Globe(main).Globe.Layers.GetLayerByCaption(layer).GetAllFeatures();
            // Copies GSOFeatures into a list by index so LINQ can be used on it.
            return Enumerable.Range(0, all.Length).Select(i => all[i]).ToList();
        }

        static List<string> Labels(MainFrm main, string layer)
        {
            // Skips features without a label, such as flag cords or distance lines, so only label
            // texts are compared.
            return Features(main, layer).Where(f => f.Label != null).Select(f => f.Label.Text).ToList();
        }

        /// <summary>Runs action, which opens a dialog T; drive fills it in and closes it. Message boxes are closed.</summary>
        static List<string> WithDialog<T>(Action<T> drive, Action action) where T : Form
        {
            bool done = false;
            // Timer here is the Windows Forms timer, because System.Threading is not imported. It
            // ticks on the UI thread while the modal dialog pumps messages.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The done flag makes drive run once, even though the timer keeps ticking until
                // the action returns.
                T dialog = done ? null : Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                done = true;
                drive(dialog);
            };
            timer.Start();
            try { return TestUi.Answering(action); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        static void Invoke(object target, Type type, string method, params object[] args)
        {
            // Looks the method up on the given type, so typeof(Control) reaches a base-class OnX
            // handler that the concrete type does not declare.
            type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        static void Run(Action<MainFrm> test)
        {
            // Unlike Open in GlobeTests, this does not wait for the layer tree to finish loading.
            MainFrm main = MainWindowTests.Start();
            try { test(main); }
            finally { main.Close(); }
        }

        [Theory]
        [InlineData("标高标注ToolStripMenuItem", "标高标注", "起点标高：0米|终点标高：0米")]
        [InlineData("管径标注ToolStripMenuItem", "管径标注", "管径：300毫米")]
        [InlineData("埋深标注ToolStripMenuItem", "埋深标注", "起点埋深：1.2米|终点埋深：1.3米")]
        [InlineData("坐标标注ToolStripMenuItem", "坐标标注", "起点坐标：(116.39,39.90,-1.20)|终点坐标：(116.39,39.90,-1.30)")]
        [InlineData("坡度标注ToolStripMenuItem", "坡度标注", "坡度：-0.0008   坡角:-0.0447度")]
        public void PipeLabelShowsTheValuesOfTheSelectedPipe(string item, string layer, string texts)
        {
            Run(main =>
            {
                // Without a selected pipe, the command only shows the prompt.
                Assert.Contains("请选中一根管线", Click(main, item));
                Globe(main).PickFeature(Pipe(main, "JS001"));
                Click(main, item);
                // One label feature per expected text, in layer order: depth labels give 起点埋深 1.2
                // and 终点埋深 1.3 as two features, and the diameter label gives one.
                Assert.Equal(texts.Split('|'), Labels(main, layer));
            });
        }

        [Fact]
        public void DistanceLabelMeasuresTheDrawnLineOnce()
        {
            Run(main =>
            {
                Click(main, "距离标注ToolStripMenuItem");
                // Finishing a track from latitude 39.90 to 39.901 measures 0.001°, about 111.32 m.
                // That adds two features, one of them carrying the label.
                Globe(main).EndTrack(new GSOPoint3d(116.39, 39.90, 0), new GSOPoint3d(116.39, 39.901, 0));
                Assert.Equal(new[] { "111.32米" }, Labels(main, "距离标注"));
                Assert.Equal(2, Features(main, "距离标注").Count);
                // A later line of another tool (选中对象) is no distance label.
                TestUi.Field<ButtonItem>(main, "buttonItemBJ5").PerformClick();
                // buttonItemBJ5 switches tools, so this later track must not add to 距离标注.
                Globe(main).EndTrack(new GSOPoint3d(116.39, 39.90, 0), new GSOPoint3d(116.391, 39.90, 0));
                Assert.Equal(2, Features(main, "距离标注").Count);
            });
        }

        [Fact]
        public void CustomLabelShowsTheTypedText()
        {
            Run(main =>
            {
                Globe(main).PickFeature(Pipe(main, "JS002"));
                WithDialog<FrmCustomLabel>(d =>
                {
                    TestUi.Field<TextBox>(d, "textBoxLabel").Text = "检修中";
                    TestUi.Field<ButtonX>(d, "buttonOK").PerformClick();
                }, () => TestUi.Field<ToolStripMenuItem>(main, "自定义标注ToolStripMenuItem").PerformClick());
                Assert.Equal(new[] { "检修中" }, Labels(main, "自定义标注"));
            });
        }

        [Fact]
        public void FlagLabelHangsOverTheSelectedPipesWithACordToEach()
        {
            Run(main =>
            {
                Globe(main).PickFeature(Pipe(main, "JS001"));
                // The second pick passes true and so adds JS002 to the selection instead of
                // replacing JS001.
                Globe(main).PickFeature(Pipe(main, "JS002"), true);
                WithDialog<FrmMarker>(d =>
                {
                    TestUi.Field<TextBox>(d, "textBoxLabel").Text = "中山路给水";
                    TestUi.Field<ButtonX>(d, "buttonOK").PerformClick();
                }, () => TestUi.Field<ToolStripMenuItem>(main, "扯旗标注ToolStripMenuItem").PerformClick());
                List<GSOFeature> flag = Features(main, "扯旗标注");
                Assert.Equal(new[] { "中山路给水" }, Labels(main, "扯旗标注"));
                // The flag consists of three features named 扯旗标注0: the labelled anchor point
                // first, then one cord per selected pipe.
                Assert.Equal(3, flag.Count(f => f.Name == "扯旗标注0"));
                var anchor = (GSOGeoPoint3D)flag[0].Geometry;
                // The anchor hangs 5 above JS001's start height of -1.2.
                Assert.Equal(-1.2 + 5, anchor.Z, 6);
                var cord = (GSOGeoPolyline3D)flag[1].Geometry;
                // Each cord ends at the anchor: its second vertex has the anchor's X.
                Assert.Equal(anchor.X, cord[0][1].X, 9);
                Assert.Equal(EnumAltitudeMode.Absolute, cord.AltitudeMode);
                // Another label kind hides the flags and unticks their node (the tree lists the label layers in the same order).
                Click(main, "管径标注ToolStripMenuItem");
                TreeNode flagNode = TestUi.Field<TreeView>(main, "layerMarkerTree").Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "扯旗标注");
                Assert.False(Globe(main).Globe.Layers.GetLayerByCaption("扯旗标注").Visible);
                Assert.False(flagNode.Checked);
            });
        }

        [Fact]
        public void AttributeLabelListsTheTickedFields()
        {
            Run(main =>
            {
                Globe(main).PickFeature(Pipe(main, "JS004"));
                WithDialog<FrmPropertiesMarker>(d =>
                {
                    CheckedListBox fields = TestUi.Field<CheckedListBox>(d, "listFields");
                    fields.SetItemChecked(fields.Items.IndexOf("材质"), true);
                    fields.SetItemChecked(fields.Items.IndexOf("所属道路"), true);
                    TestUi.Field<ButtonX>(d, "buttonOK").PerformClick();
                }, () => TestUi.Field<ToolStripMenuItem>(main, "属性标注ToolStripMenuItem").PerformClick());
                // Ticked fields appear in list order as name：value lines joined by CRLF.
                Assert.Equal(new[] { "材质：PE\r\n所属道路：人民路" }, Labels(main, "属性标注"));
            });
        }

        [Fact]
        public void RedLineToolMarksTheDrawnAreaAsUnderConstruction()
        {
            Run(main =>
            {
                TestUi.Field<ButtonItem>(main, "buttonItemBZ10").PerformClick();
                GSOGlobeControl globe = Globe(main);
                // Three tracked points outline the area, and the double click that follows ends
                // the drawing and creates the single red-line zone.
                globe.EndTrack(new GSOPoint3d(116.39, 39.90, 0), new GSOPoint3d(116.391, 39.90, 0), new GSOPoint3d(116.391, 39.901, 0));
                Invoke(globe, typeof(Control), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0));
                GSOFeature zone = Features(main, "红线工具").Single();
                Assert.Equal("此区域正在施工中!", zone.Geometry.Label.Text);
                Assert.Equal(System.Drawing.Color.Red, ((GSOSimplePolygonStyle3D)zone.Geometry.Style).FillColor);
            });
        }

        [Fact]
        public void LabelPanelShowsHidesRefreshesAndDeletesLabels()
        {
            Run(main =>
            {
                Click(main, "标注管理ToolStripMenuItem");
                Assert.True(TestUi.Field<Panel>(main, "panel3").Visible);
                TreeView tree = TestUi.Field<TreeView>(main, "layerMarkerTree");
                // The ten label layers come in this fixed order, so Nodes[2] below is 埋深标注.
                Assert.Equal(new[] { "标高标注", "管径标注", "埋深标注", "坐标标注", "坡度标注", "属性标注", "自定义标注", "距离标注", "红线工具", "扯旗标注" },
                    tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Globe(main).PickFeature(Pipe(main, "JS001"));
                Click(main, "埋深标注ToolStripMenuItem");
                TreeNode node = tree.Nodes[0].Nodes[2];
                GSOLayer layer = Globe(main).Globe.Layers.GetLayerByCaption("埋深标注");

                // Setting Checked alone is followed by invoking OnAfterCheck with ByMouse, so the
                // handler sees the same action as a user's click.
                node.Checked = false;
                Invoke(tree, typeof(TreeView), "OnAfterCheck", new TreeViewEventArgs(node, TreeViewAction.ByMouse));
                Assert.False(layer.Visible);

                // Right-clicking a node selects it for the context menu; toolStripMenuItem1 then
                // lists its labels as children numbered 1 and 2.
                Invoke(tree, typeof(TreeView), "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 5, 5));
                TestUi.Field<ToolStripMenuItem>(main, "toolStripMenuItem1").PerformClick();
                Assert.Equal(new[] { "1", "2" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));

                Invoke(tree, typeof(TreeView), "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node.Nodes[0], MouseButtons.Right, 1, 5, 5));
                // Deleting child 1 removes the start-depth label and leaves only the end-depth
                // one.
                TestUi.Field<ToolStripMenuItem>(main, "toolStripMenuItem2").PerformClick();
                Assert.Equal(new[] { "2" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "终点埋深：1.3米" }, Labels(main, "埋深标注"));

                Invoke(tree, typeof(TreeView), "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 5, 5));
                // Deleting from the layer node removes all its children and every feature of the
                // layer.
                TestUi.Field<ToolStripMenuItem>(main, "删除ToolStripMenuItem1").PerformClick();
                Assert.Empty(node.Nodes);
                Assert.Empty(Features(main, "埋深标注"));
            });
        }

        [Fact]
        public void FlightsTakeTheTypedTargetAndSettings()
        {
            Run(main =>
            {
                GSOGlobe globe = Globe(main).Globe;
                Click(main, "飞行到目标点ToolStripMenuItem");
                // The target dialog opens modeless, so Click returns and the form is found and
                // closed here.
                Form target = Application.OpenForms.OfType<FrmSetFlytoPos>().Single();
                TestUi.Field<TextBox>(target, "textBoxLon").Text = "116.3925";
                TestUi.Field<TextBox>(target, "textBoxLat").Text = "39.9015";
                TestUi.Field<TextBox>(target, "textBoxHeight").Text = "800";
                TestUi.Field<ButtonX>(target, "buttonFly").PerformClick();
                target.Close();
                Assert.Equal(new[] { 116.3925, 39.9015, 800 }, new[] { globe.CameraState.Longitude, globe.CameraState.Latitude, globe.CameraState.Distance });

                Assert.Contains("请先选中一条线！", Click(main, "自定义飞行ToolStripMenuItem"));
                Globe(main).PickFeature(Pipe(main, "JS002"));
                string shown = null;
                Action<string, string, string> fly = (above, speed, rotate) => WithDialog<FrmFlySetDlg>(d =>
                {
                    // shown records the values the dialog offers before typing: first the defaults
                    // 1,50,50, later the last accepted 20,30,40.
                    shown = TestUi.Field<TextBox>(d, "textBoxAbove").Text + "," + TestUi.Field<TextBox>(d, "textBoxSpeed").Text + "," + TestUi.Field<TextBox>(d, "textBoxRotateSpeed").Text;
                    TestUi.Field<TextBox>(d, "textBoxAbove").Text = above;
                    TestUi.Field<TextBox>(d, "textBoxSpeed").Text = speed;
                    TestUi.Field<TextBox>(d, "textBoxRotateSpeed").Text = rotate;
                    TestUi.Field<ButtonX>(d, "buttonOK").PerformClick();
                    // If OK does not close the dialog, it is closed here so the modal call
                    // returns.
                    if (d.DialogResult != DialogResult.OK) d.Close();
                }, () => TestUi.Field<ToolStripMenuItem>(main, "自定义飞行ToolStripMenuItem").PerformClick());
                fly("20", "30", "40");
                Assert.Equal("1,50,50", shown);
                Assert.Equal(new[] { 30.0, 40.0 }, new[] { globe.FlyAlongLineSpeed, globe.FlyAlongLineRotateSpeed });
                fly("25", "0", "40");
                Assert.Equal("20,30,40", shown);
                // After typing speed 0, the fly-along speed stays at the earlier 30.
                Assert.Equal(30, globe.FlyAlongLineSpeed);

                Click(main, "绕中心点飞行ToolStripMenuItem");
                // Each circling command sets its own CurFlyID: 1 around the centre point, 2 around
                // the eye.
                Assert.Equal(1, globe.CurFlyID);
                Click(main, "绕眼睛飞行ToolStripMenuItem");
                Assert.Equal(2, globe.CurFlyID);
            });
        }

        [Fact]
        public void JoinAddsAPipeBetweenTheNearestEndsOfTheTwoSelectedPipes()
        {
            Run(main =>
            {
                Globe(main).PickFeature(Pipe(main, "JS001"));
                Assert.Contains("对不起，请至少选中2个对象！", Click(main, "连接管段ToolStripMenuItem"));
                Globe(main).PickFeature(Pipe(main, "JS005"), true);
                Click(main, "连接管段ToolStripMenuItem");
                GSOFeature joint = Features(main, "给水管线").Single(f => f.Name == "JS001-JS005");
                GSOGeoPolyline3D line = (GSOGeoPolyline3D)joint.Geometry;
                // The new pipe runs from (116.3905, 39.90053, -1.30) to (116.39245, 39.9015,
                // -1.35), takes the name JS001-JS005 and gets 管径_毫米 300.
                Assert.Equal(new[] { 116.3905, 39.90053, -1.30, 116.39245, 39.9015, -1.35 }, new[] { line[0][0].X, line[0][0].Y, line[0][0].Z, line[0][1].X, line[0][1].Y, line[0][1].Z });
                Assert.Equal(300, joint.GetFieldAsDouble("管径_毫米"));
            });
        }

        [Fact]
        public void ExportsWriteTheChosenLayerToCadAndVectorFiles()
        {
            Run(main =>
            {
                string dir = Path.Combine(Path.GetTempPath(), "zallavo-export");
                Directory.CreateDirectory(dir);
                string dxf = Path.Combine(dir, "pipes.dxf");
                List<string> said = WithDialog<FrmExportCADS>(d =>
                {
                    CheckedListBox layers = TestUi.Field<CheckedListBox>(d, "listLayers");
                    layers.SetItemChecked(layers.Items.IndexOf("给水管线"), true);
                    TestUi.Field<TextBox>(d, "textBoxFile").Text = dxf;
                    TestUi.Field<ButtonX>(d, "buttonExport").PerformClick();
                }, () => TestUi.Field<ToolStripMenuItem>(main, "导出CADToolStripMenuItem").PerformClick());
                Assert.Contains("导出完成！", said);
                string[] lines = File.ReadAllLines(dxf);
                // Six pipes give six POLYLINE entries with two VERTEX entries each, 12 in all.
                Assert.Equal(6, lines.Count(l => l == "POLYLINE"));
                Assert.Equal(12, lines.Count(l => l == "VERTEX"));
                // After the first VERTEX and the two lines that follow it come the DXF group codes
                // 10, 20 and 30 with X, Y and Z, here JS001's first point.
                Assert.Equal(new[] { "10", "116.389", "20", "39.90053", "30", "-1.2" }, lines.SkipWhile(l => l != "VERTEX").Skip(3).Take(6));
                Assert.Equal("EOF", lines.Last());

                WithDialog<FrmExportVector>(d =>
                {
                    CheckedListBox layers = TestUi.Field<CheckedListBox>(d, "listLayers");
                    layers.SetItemChecked(layers.Items.IndexOf("给水管线"), true);
                    TestUi.Field<TextBox>(d, "textBoxFile").Text = dir;
                    TestUi.Field<ButtonX>(d, "buttonExport").PerformClick();
                }, () => TestUi.Field<ToolStripMenuItem>(main, "导出文件ToolStripMenuItem1").PerformClick());
                // The vector export writes one file per ticked layer, named after it, into the
                // chosen folder. Loading that file back must give all six features with their
                // attributes.
                GSOLayer copy = Globe(main).Globe.Layers.Add(Path.Combine(dir, "给水管线.lgd"));
                Assert.Equal(6, copy.GetAllFeatures().Length);
                Assert.Equal("球墨铸铁", copy.GetFeatureByName("JS001", true)[0].GetFieldAsString("材质"));
            });
        }
    }
}
