/*
 * Drives the main window and its globe control the way a user would, reaching private fields,
 * protected input handlers and modal dialogs through reflection and the message loop. Every fact
 * opens a window with Open, which waits for the layers and the layer-tree check marks to load, and
 * closes it in finally so the next fact starts fresh. Input and Key go through the control's own
 * handlers, and each ends with TestUi.Pump so queued work runs before an assertion. Driving and
 * Saving start a UI-thread timer before an action that blocks in a modal loop, and the timer fills
 * in the dialog once it becomes visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;
using Xunit;

namespace Zallavo.Tests
{
    /// <summary>The main window and its globe: balloons, views, quick locate, layer tree, result grid, exports, clear, closing.</summary>
    [Collection("ui")]
    public class GlobeTests
    {
        /// <summary>
        /// Reads the private globeControl1 field; every helper below reaches the globe through it.
        /// </summary>
        static GSOGlobeControl Globe(MainFrm main) { return TestUi.Field<GSOGlobeControl>(main, "globeControl1"); }

        static GSOFeature Feature(MainFrm main, string layer, string name)
        {
            // Indexes [0] without a check, so a missing layer or feature name fails here with an
            // exception rather than with a null further on.
            return Globe(main).Globe.Layers.GetLayerByCaption(layer).GetFeatureByName(name, true)[0];
        }

        /// <summary>Opens the main window and waits for its layers and their tree check marks to load.</summary>
        static MainFrm Open()
        {
            // Builds the window and then polls it, since layers and tree check marks appear only
            // as queued work runs.
            MainFrm main = MainWindowTests.Start();
            TreeView tree = TestUi.Field<TreeView>(main, "layerTree");
            // Polls at most 200 times at 25 ms each, about 5 seconds, until the 道路 layer exists
            // and the 实测数据 root node is ticked. On timeout it returns anyway, and the failure
            // shows up in the caller's assertions.
            for (int i = 0; i < 200 && !(Globe(main).Globe.Layers.GetLayerByCaption("道路") != null && tree.Nodes.Cast<TreeNode>().Any(n => n.Text == "实测数据" && n.Checked)); i++)
            {
                Thread.Sleep(25);
                Application.DoEvents();
            }
            return main;
        }

        /// <summary>Raises a control's own mouse or key handling (OnMouseDown, OnKeyDown, …) as the user's input does.</summary>
        static void Input(Control c, string method, EventArgs e)
        {
            // Looks up the non-public overload whose single parameter matches the runtime type of
            // e, so a MouseEventArgs selects OnMouseMove(MouseEventArgs) and not some other
            // overload.
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
            TestUi.Pump();
        }

        /// <summary>A key pressed while the control has the focus.</summary>
        static void Key(Control c, Keys key)
        {
            // 0x100 is WM_KEYDOWN with the key code as wParam. Reading c.Handle creates the window
            // handle if none exists, and sending the message through WndProc lets the control's
            // full key handling run, including the TreeView space-bar toggle and the form's
            // F5/Escape handling.
            object[] message = { Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero) };
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, message);
            TestUi.Pump();
        }

        /// <summary>
        /// The click count is always 1. delta matters only for OnMouseWheel, where -120 is one
        /// notch toward the user.
        /// </summary>
        static MouseEventArgs At(int x, int y, MouseButtons button = MouseButtons.Left, int delta = 0) { return new MouseEventArgs(button, 1, x, y, delta); }

        /// <summary>Runs an action that opens a modal window of type T and drives that window once it shows.</summary>
        static void Driving<T>(Action<T> drive, Action action, string typeName = null) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while action sits
            // in the dialog's modal loop pumping messages.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // typeName matches the end of the full type name, so "+DialogForm" finds a nested
                // dialog type. Forms that exist but are not yet visible are skipped until a later
                // tick.
                T form = Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault(f => typeName == null || f.GetType().FullName.EndsWith(typeName));
                if (form == null || !form.Visible) return;
                // Stops before calling drive so the dialog is driven only once, even when drive
                // itself pumps messages.
                timer.Stop();
                drive(form);
            };
            timer.Start();
            // The finally stops and disposes the timer even when the dialog never shows, so a
            // stray tick cannot drive a window in a later fact.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>Runs an action whose save dialog is answered with this file name.</summary>
        static void Saving(string path, Action action)
        {
            Driving<Form>(form =>
            {
                // Reads the dialog form's private owner field to reach its FileDialog, types the
                // path into the private file-name box and presses the private open/save button by
                // its field name.
                FileDialog dialog = (FileDialog)form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            }, () => TestUi.Answering(action), "+DialogForm");
        }

        static string Temp(string name)
        {
            // Creates a per-machine folder first because File.Delete throws when the directory is
            // missing. Deleting any old copy means the assertions can only pass on a file written
            // by this run.
            string dir = Path.Combine(Path.GetTempPath(), "zallavo-globe");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.Delete(path);
            return path;
        }

        static List<string> Cells(string balloon)
        {
            // The non-greedy match takes each <td …><center>…</center></td> cell in document
            // order, so labels and values alternate. For example, a row with 编号 and JS002 yields
            // "编号", "JS002". Cells without a center element are not captured.
            return Regex.Matches(balloon, "<td[^>]*><center>(.*?)</center></td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        [Fact]
        public void HoverAndClickPickAPointOverALineAndALineOverTheRoadAroundIt()
        {
            MainFrm main = Open();
            try
            {
                GSOGlobeControl globe = Globe(main);
                // Places the camera 200 above a point on pipe JS002, so the centre of the control
                // is over that pipe.
                globe.Globe.JumpToPosition(new GSOPoint3d(116.392, 39.90053, 0), EnumAltitudeMode.Absolute, 200);
                // A move with no button pressed is a hover; it sets the featureTooltip balloon
                // text to the name under the cursor.
                Input(globe, "OnMouseMove", At(globe.Width / 2, globe.Height / 2, MouseButtons.None));
                Assert.Equal("JS002", TestUi.Field<GSOBalloon>(main, "featureTooltip").Text);
                Input(globe, "OnMouseClick", At(globe.Width / 2, globe.Height / 2));
                Assert.Equal("JS002", globe.Globe.SelectedObject.Name);

                // Hides these two point layers so that the click at the valve's position can pick
                // the 给水阀门 feature.
                globe.Globe.Layers.GetLayerByCaption("给水井").Visible = false;
                globe.Globe.Layers.GetLayerByCaption("给水特征管点").Visible = false;
                globe.Globe.JumpToFeature(Feature(main, "给水阀门", "JS-V03"), 200);
                Input(globe, "OnMouseClick", At(globe.Width / 2, globe.Height / 2));
                Assert.Equal("JS-V03", globe.Globe.SelectedObject.Name);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void ClickingAFeatureShowsTheConfiguredFieldsAndItsNumber()
        {
            MainFrm main = Open();
            try
            {
                GSOFeature pipe = Feature(main, "给水管线", "JS002");
                // PickFeature both selects and highlights the feature and fills balloonEx with
                // HTML, which the assertions read as text.
                Globe(main).PickFeature(pipe);
                string balloon = TestUi.Field<GSOBalloonEx>(main, "balloonEx").Text;
                Assert.True(pipe.HighLight);
                Assert.Contains(">给水   JS002</th>", balloon);
                List<string> cells = Cells(balloon);
                // The first 12 cells are six label/value pairs in the configured field order.
                // Numeric fields come formatted, for example 300.00 for 管径_毫米.
                Assert.Equal(new[] { "编号", "JS002", "编码", "JS", "材质", "球墨铸铁", "压力", "0.4MPa", "管径_毫米", "300.00", "埋深_米", "1.35" }, cells.Take(12));
                // 图片编码 is listed nowhere among the cells, neither as a label nor as a value.
                Assert.DoesNotContain("图片编码", cells);

                // Picking a second feature must clear the first one's highlight and rebuild the
                // balloon for the new feature.
                Globe(main).PickFeature(Feature(main, "标识器", "BSQ002"));
                Assert.False(pipe.HighLight);
                Assert.Contains("   BSQ002</th>", TestUi.Field<GSOBalloonEx>(main, "balloonEx").Text);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void BalloonListsTheConfiguredFieldsInTheirOrderWithTheirOwnValues()
        {
            MainFrm main = Open();
            // Query_Fields is static and shared by every window, so the original entry is saved
            // here and restored in finally.
            object configured = Utility.Query_Fields["给水管线"];
            try
            {
                // Five configured names give only four label/value pairs: three named ones in the
                // order given, then an empty pair. 图片编码 never becomes a row.
                Utility.Query_Fields["给水管线"] = "所属道路,图片编码,管径_毫米,权属单位,对象编号";
                Globe(main).PickFeature(Feature(main, "给水管线", "JS004"));
                Assert.Equal(new[] { "所属道路", "人民路", "管径_毫米", "200.00", "权属单位", "市自来水公司", "", "" },
                    Cells(TestUi.Field<GSOBalloonEx>(main, "balloonEx").Text));
            }
            finally
            {
                Utility.Query_Fields["给水管线"] = configured;
                main.Close();
            }
        }

        [Fact]
        public void BalloonShowsThePhotoNamedByThePictureCode()
        {
            var listener = new HttpListener();
            // A random port in 20000–40000 lowers the chance of clashing with another listener.
            // The page only has to answer requests, and its content is never checked.
            int port = new Random().Next(20000, 40000);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            AsyncCallback answer = null;
            // The callback re-arms BeginGetContext before replying, so every request gets an empty
            // 200. The catch lets the pending callback end quietly once Stop runs in finally.
            answer = r => { try { HttpListenerContext c = listener.EndGetContext(r); listener.BeginGetContext(answer, null); c.Response.StatusCode = 200; c.Response.Close(); } catch (Exception) { } };
            listener.BeginGetContext(answer, null);
            MainFrm main = Open();
            string root = Utility.PicRootURL;
            try
            {
                // Points picture URLs at the local listener; PicRootURL is static too, so it is
                // restored in finally.
                Utility.PicRootURL = "http://127.0.0.1:" + port + "/pic/";
                Globe(main).PickFeature(Feature(main, "给水管线", "JS003"));
                // The img src is the root followed by JS003.jpg.
                Assert.Contains("src='http://127.0.0.1:" + port + "/pic/JS003.jpg'", TestUi.Field<GSOBalloonEx>(main, "balloonEx").Text);
            }
            finally
            {
                Utility.PicRootURL = root;
                listener.Stop();
                main.Close();
            }
        }

        [Fact]
        public void HudButtonsSetTheActionAndCameraMovesHideTheBalloon()
        {
            MainFrm main = Open();
            try
            {
                GSOGlobeControl globe = Globe(main);
                // The HUD buttons sit at fixed pixels in the top-left corner: (20,50) switches to
                // Select and (20,15) to Roam.
                Input(globe, "OnMouseDown", At(20, 50));
                Assert.Equal(EnumAction3D.Select, globe.Globe.Action);
                // Hovering over a HUD button sets the tooltip1 text for the globe control.
                Input(globe, "OnMouseMove", At(20, 15, MouseButtons.None));
                Assert.Equal("浏览对象", TestUi.Field<ToolTip>(main, "tooltip1").GetToolTip(globe));
                Input(globe, "OnMouseDown", At(20, 15));
                Assert.Equal(EnumAction3D.Roam, globe.Globe.Action);

                GSOFeature pipe = Feature(main, "给水管线", "JS001");
                globe.PickFeature(pipe);
                Assert.True(TestUi.Field<GSOBalloonEx>(main, "balloonEx").IsVisible());
                // Starting just under the limit, one wheel notch outward must clamp the distance
                // at 20000000. The same camera move also hides the balloon and clears the picked
                // pipe's highlight.
                globe.Globe.CameraState.Distance = 19000000;
                Input(globe, "OnMouseWheel", At(300, 300, MouseButtons.None, -120));
                Assert.False(TestUi.Field<GSOBalloonEx>(main, "balloonEx").IsVisible());
                Assert.False(pipe.HighLight);
                Assert.Equal(20000000, globe.Globe.CameraState.Distance);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void ViewModesSetTheCameraModeAndKeepTheCameraOnTheirSide()
        {
            MainFrm main = Open();
            try
            {
                GSOGlobe globe = Globe(main).Globe;
                // buttonItem27 sets ObliqueView, buttonItem87 sets PlanView with tilt 0, and
                // buttonItem88 sets FPSView with tilt 180. Only the last pressed of 87 and 88
                // stays checked.
                TestUi.Field<ButtonItem>(main, "buttonItem27").PerformClick();
                Assert.Equal(EnumCameraMode.ObliqueView, globe.CameraMode);
                TestUi.Field<ButtonItem>(main, "buttonItem87").PerformClick();
                Assert.Equal(EnumCameraMode.PlanView, globe.CameraMode);
                Assert.Equal(0, globe.CameraState.Tilt);
                TestUi.Field<ButtonItem>(main, "buttonItem88").PerformClick();
                Assert.Equal(EnumCameraMode.FPSView, globe.CameraMode);
                Assert.Equal(180, globe.CameraState.Tilt);
                Assert.True(TestUi.Field<ButtonItem>(main, "buttonItem88").Checked);
                Assert.False(TestUi.Field<ButtonItem>(main, "buttonItem87").Checked);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void QuickLocateFliesToAPlaceOrTypedCoordinates()
        {
            MainFrm main = Open();
            try
            {
                GSOGlobe globe = Globe(main).Globe;
                // buttonItem91 opens FrmFlyToPosition modally, so the dialog is driven from
                // Driving's timer while PerformClick is still blocked.
                Driving<FrmFlyToPosition>(f =>
                {
                    ComboBox places = TestUi.Field<ComboBox>(f, "comboBoxLocation");
                    places.SelectedIndex = places.Items.IndexOf("人民路");
                    TestUi.Field<Button>(f, "buttonFly").PerformClick();
                }, () => TestUi.Field<ButtonItem>(main, "buttonItem91").PerformClick());
                // Choosing 人民路 flies to 116.3925, 39.9025; the comparison uses 6 decimal places.
                Assert.Equal(116.3925, globe.CameraState.Longitude, 6);
                Assert.Equal(39.9025, globe.CameraState.Latitude, 6);

                List<string> messages = null;
                Driving<FrmFlyToPosition>(f =>
                {
                    // Non-numeric longitude text must raise the error message box, which Answering
                    // closes and records. The same dialog then accepts valid values and flies.
                    TestUi.Field<TextBox>(f, "textBoxLon").Text = "东经";
                    messages = TestUi.Answering(() => TestUi.Field<Button>(f, "buttonFly").PerformClick());
                    TestUi.Field<TextBox>(f, "textBoxLon").Text = "116.391";
                    TestUi.Field<TextBox>(f, "textBoxLat").Text = "39.901";
                    TestUi.Field<Button>(f, "buttonFly").PerformClick();
                }, () => TestUi.Field<ButtonItem>(main, "buttonItem91").PerformClick());
                Assert.Contains("请输入正确的经度、纬度和高度！", messages);
                Assert.Equal(116.391, globe.CameraState.Longitude, 6);
                Assert.Equal(39.901, globe.CameraState.Latitude, 6);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void LayerTreeShowsAndItsCheckBoxesHideALayerGroup()
        {
            MainFrm main = Open();
            try
            {
                // buttonItem1 shows sideBar1 together with the layer tree.
                TestUi.Field<ButtonItem>(main, "buttonItem1").PerformClick();
                TreeView tree = TestUi.Field<TreeView>(main, "layerTree");
                Assert.True(TestUi.Field<SideBar>(main, "sideBar1").Visible && tree.Visible);
                TreeNode root = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "实测数据");
                TreeNode water = root.Nodes.Cast<TreeNode>().First(n => n.Text == "给水");
                GSOLayers layers = Globe(main).Globe.Layers;
                tree.SelectedNode = water;
                // Space on the selected node toggles its check box. Unticking the 给水 group unticks
                // every child node and hides each child's layer, while the root stays ticked and
                // other groups such as 燃气 stay visible.
                Key(tree, Keys.Space);
                Assert.All(water.Nodes.Cast<TreeNode>(), n => Assert.False(n.Checked || layers.GetLayerByCaption(n.Text).Visible));
                Assert.True(root.Checked && layers.GetLayerByCaption("燃气管线").Visible);

                TreeNode gasPipes = root.Nodes.Cast<TreeNode>().First(n => n.Text == "燃气").Nodes.Cast<TreeNode>().First(n => n.Text == "燃气管线");
                tree.SelectedNode = gasPipes;
                // Unticking a single leaf hides only its own layer.
                Key(tree, Keys.Space);
                Assert.False(layers.GetLayerByCaption("燃气管线").Visible);
                tree.SelectedNode = water;
                // Ticking the group again ticks its children and shows their layers again.
                Key(tree, Keys.Space);
                Assert.True(layers.GetLayerByCaption("给水阀门").Visible && water.Nodes[0].Checked);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void LegendAndFullScreenToggle()
        {
            MainFrm main = Open();
            try
            {
                // btnlegendSet toggles both the legend HUD button and its own Checked state.
                TestUi.Field<ButtonItem>(main, "btnlegendSet").PerformClick();
                Assert.True(TestUi.Field<GSOHudButton>(main, "legend").Visible && TestUi.Field<ButtonItem>(main, "btnlegendSet").Checked);
                TestUi.Field<ButtonItem>(main, "btnlegendSet").PerformClick();
                Assert.False(TestUi.Field<GSOHudButton>(main, "legend").Visible);

                GSOGlobeControl globe = Globe(main);
                // F5 on the globe makes the window borderless and hides the ribbon and status
                // strip; Escape restores a sizable border and the ribbon.
                Key(globe, Keys.F5);
                Assert.Equal(FormBorderStyle.None, main.FormBorderStyle);
                Assert.False(TestUi.Field<RibbonControl>(main, "ribbonControl1").Visible || TestUi.Field<StatusStrip>(main, "statusStrip1").Visible);
                Key(globe, Keys.Escape);
                Assert.Equal(FormBorderStyle.Sizable, main.FormBorderStyle);
                Assert.True(TestUi.Field<RibbonControl>(main, "ribbonControl1").Visible);
            }
            finally { main.Close(); }
        }
            [Fact]
        public void GroundTransparencySetsTheGroundAndRoadOpacity()
        {
            MainFrm main = Open();
            try
            {
                GSOGlobe globe = Globe(main).Globe;
                // Transparency 30 gives opacity 100 - 30 = 70 for the ground and for the 道路 layer,
                // and the same value is copied to sliderGroundTransSet1.
                TestUi.Field<SliderItem>(main, "slider4ground").Value = 30;
                Assert.Equal(70, globe.GroundOpaque);
                Assert.Equal(70, globe.Layers.GetLayerByCaption("道路").Opaque);
                Assert.Equal(30, TestUi.Field<SliderItem>(main, "sliderGroundTransSet1").Value);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void ExportPictureWritesTheGlobeAreaInTheChosenType()
        {
            MainFrm main = Open();
            try
            {
                // The upper-case .PNG extension must still select the PNG format.
                string path = Temp("施工图.PNG");
                Saving(path, () => TestUi.Field<ButtonItem>(main, "btn_constructMap").PerformClick());
                using (Image image = Image.FromFile(path))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, image.RawFormat);
                    Control panel = TestUi.Field<Control>(main, "panelEx5");
                    // The image must be at least half and at most the full size of panelEx5, the
                    // panel around the globe.
                    Assert.InRange(image.Width, panel.Width / 2, panel.Width);
                    Assert.InRange(image.Height, panel.Height / 2, panel.Height);
                }
            }
            finally { main.Close(); }
        }

        /// <summary>Fills the result grid as the query forms do: the layer's features with their 编号, and the layer named.</summary>
        static DataGridView FillGrid(MainFrm main, string layer)
        {
            var table = new DataTable();
            table.Columns.Add("编号");
            table.Columns.Add("材质");
            // Takes the layer's first six features, so a layer with fewer than six fails with an
            // index error. Rows follow feature order, so row 1 is JS002 and row 3 is JS004.
            foreach (GSOFeature f in Enumerable.Range(0, 6).Select(i => Globe(main).Globe.Layers.GetLayerByCaption(layer).GetAllFeatures()[i]))
                table.Rows.Add(f.GetFieldAsString("编号"), f.GetFieldAsString("材质"));
            DataGridView grid = TestUi.Field<DataGridView>(main, "dataGridViewX1");
            grid.DataSource = table;
            // m_CurrentQueryLayer is static; it tells the grid's menus and double-click which
            // layer the rows' 编号 values belong to.
            MainFrm.m_CurrentQueryLayer = layer;
            // The panel must be visible and pumped, or GetCellDisplayRectangle returns an empty
            // rectangle and RowPoint gives a point outside the rows.
            TestUi.Field<Control>(main, "panelOfTable").Visible = true;
            TestUi.Pump();
            return grid;
        }

        static Point RowPoint(DataGridView grid, int row)
        {
            // Takes the centre of the first column's cell in the zero-based row.
            Rectangle r = grid.GetCellDisplayRectangle(0, row, false);
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        static void Ticks(Func<bool> until)
        {
            // Polls at most 60 times at 50 ms, about 3 seconds, because flashing turns highlights
            // on from a timer and not at once. It returns on timeout, and the caller then asserts.
            for (int i = 0; i < 60 && !until(); i++)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
        }

        [Fact]
        public void ResultGridLocatesAndFlashesTheRowsFeature()
        {
            MainFrm main = Open();
            try
            {
                DataGridView grid = FillGrid(main, "给水管线");
                GSOGlobe globe = Globe(main).Globe;
                Point p = RowPoint(grid, 1);
                // A right click on a row stores that row's feature in the context menu's Tag. The
                // menu is then closed so it does not stay open over later input.
                Input(grid, "OnMouseClick", At(p.X, p.Y, MouseButtons.Right));
                ContextMenuStrip menu = TestUi.Field<ContextMenuStrip>(main, "contextMenuStrip1");
                menu.Close();
                GSOFeature js002 = Feature(main, "给水管线", "JS002");
                Assert.Same(js002, menu.Tag);
                TestUi.Field<ToolStripMenuItem>(main, "FlyToMenu").PerformClick();
                Assert.Equal(js002.Geometry.GeoCenterPoint.X, globe.CameraState.Longitude, 6);
                // Waits for the flashing feature to be highlighted before asserting.
                Ticks(() => js002.HighLight);
                Assert.True(js002.HighLight);

                p = RowPoint(grid, 3);
                // A double click on row 3 flies to JS004 and also puts it in menu.Tag.
                Input(grid, "OnMouseDoubleClick", At(p.X, p.Y));
                GSOFeature js004 = Feature(main, "给水管线", "JS004");
                Assert.Equal(js004.Geometry.GeoCenterPoint.Y, globe.CameraState.Latitude, 6);
                Assert.Same(js004, menu.Tag);
                Ticks(() => js004.HighLight);
                Assert.True(js004.HighLight);

                // AllLightMenuItem highlights every feature of the query layer, not only the six
                // rows in the grid.
                TestUi.Field<ToolStripMenuItem>(main, "AllLightMenuItem").PerformClick();
                GSOFeatures pipes = globe.Layers.GetLayerByCaption("给水管线").GetAllFeatures();
                Ticks(() => Enumerable.Range(0, pipes.Length).All(i => pipes[i].HighLight));
                Assert.True(Enumerable.Range(0, pipes.Length).All(i => pipes[i].HighLight));
            }
            finally { main.Close(); }
        }

        [Fact]
        public void ExportXlsWritesTheGridUnderTheLayerTitle()
        {
            MainFrm main = Open();
            try
            {
                FillGrid(main, "给水管线");
                ToolStripItem status = TestUi.Field<ToolStripItem>(main, "toolStripNumbers");
                // The title is the status text between the colon and the bar. Here that is 给水管线
                // with its trailing space, and with the two spaces before 日期 this gives three
                // spaces. The file then has a title line, a tab-separated header, and one line per
                // row: 1 + 1 + 6 = 8.
                status.Text = " 管线类型：给水管线 | 共有：6条记录";
                string path = Temp("result.xls");
                Saving(path, () => TestUi.Field<ToolStripItem>(main, "toolStripDropDownButton3").PerformClick());
                string[] lines = File.ReadAllLines(path);
                Assert.StartsWith("内容：给水管线   日期：", lines[0]);
                Assert.Equal(new[] { "编号\t材质", "JS001\t球墨铸铁" }, lines.Skip(1).Take(2));
                Assert.Equal(8, lines.Length);

                // With no colon and no bar, the whole status text becomes the title, followed by
                // only two spaces.
                status.Text = "管线类型";
                path = Temp("title.xls");
                Saving(path, () => TestUi.Field<ToolStripItem>(main, "toolStripDropDownButton3").PerformClick());
                Assert.StartsWith("内容：管线类型  日期：", File.ReadAllLines(path)[0]);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void ClearAnalysisClearsEveryResult()
        {
            MainFrm main = Open();
            try
            {
                GSOGlobe globe = Globe(main).Globe;
                FillGrid(main, "给水管线");
                GSOFeature pipe = Feature(main, "给水管线", "JS001");
                // Seeds one of each kind of result: a highlight, features in layerTemp, the memory
                // layer and 标高标注, a pit, a tracking action, and a valve labelled through the
                // private booster-valve fields.
                pipe.HighLight = true;
                TestUi.Field<GSOLayer>(main, "layerTemp").AddFeature(new GSOFeature { Geometry = pipe.Geometry.Clone() });
                globe.MemoryLayer.AddFeature(new GSOFeature { Geometry = pipe.Geometry.Clone() });
                globe.Layers.GetLayerByCaption("标高标注").AddFeature(new GSOFeature { Geometry = pipe.Geometry.Clone() });
                globe.AddPit("pit", new GSOGeoPit());
                globe.Action = EnumAction3D.TrackPolygon;
                GSOFeature valve = globe.Layers.GetLayerByCaption("给水阀门").GetAllFeatures()[0];
                valve.Label = new GSOLabel { Text = "需关闭" };
                typeof(MainFrm).GetField("m_BoosterValvesAnalyResFeatures", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, new[] { valve });
                TestUi.Field<System.Collections.ArrayList>(main, "m_BoosterValvesList").Add(valve);
                // A single click must undo all of them: the valve label is blanked, the grid is
                // unbound and hidden, the highlight goes off, the three layers are emptied and the
                // action leaves TrackPolygon.
                TestUi.Field<ToolStripMenuItem>(main, "清除分析ToolStripMenuItem").PerformClick();
                Assert.Equal("", valve.Label.Text);
                Assert.Null(TestUi.Field<DataGridView>(main, "dataGridViewX1").DataSource);
                Assert.False(TestUi.Field<Control>(main, "panelOfTable").Visible || pipe.HighLight);
                Assert.Equal(0, TestUi.Field<GSOLayer>(main, "layerTemp").GetAllFeatures().Length + globe.MemoryLayer.GetAllFeatures().Length
                    + globe.Layers.GetLayerByCaption("标高标注").GetAllFeatures().Length);
                Assert.NotEqual(EnumAction3D.TrackPolygon, globe.Action);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void ClosingSavesTheMemoryLayerAsMyPlace()
        {
            MainFrm main = Open();
            string path = Path.Combine(Application.StartupPath, "MyPlace.kml");
            // Deletes any earlier MyPlace.kml so only the save made by this Close can satisfy the
            // assertion.
            File.Delete(path);
            GSOGeoPolyline3D line = (GSOGeoPolyline3D)Feature(main, "给水管线", "JS001").Geometry.Clone();
            Globe(main).Globe.MemoryLayer.AddFeature(new GSOFeature { Name = "我的红线", Geometry = line });
            main.Close();
            // The saved text holds the feature name, three tabs, then a LINESTRING that starts at
            // JS001's first vertex.
            Assert.Contains("我的红线\t\t\tLINESTRING (116.389 39.90053 -1.2", File.ReadAllText(path));
        }
    }
}
