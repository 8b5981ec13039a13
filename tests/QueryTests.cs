/*
 * Drives the main window's query menu the way a user would and checks what each query leaves
 * behind: the rows of the main window's result grid, the status-bar text, and which globe features
 * are highlighted. Each test starts a fresh main window with MainWindowTests.Start and opens a
 * query form by clicking its menu item. It then fills the form's combo boxes, looked up by field
 * name through TestUi.Field, and presses the form's button. The result is read back from the main
 * window's grid, not from the query form. Every test closes all open forms in a finally block, so
 * the next test in the shared "ui" collection starts with none open.
 */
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
    /// The ten entries of the right-click 查询 menu on the seed (给水 JS001-JS006, 燃气 RQ001-RQ005 with their valves,
    /// wells, accessories, feature points and markers BSQ001-BSQ009).
    /// </summary>
    [Collection("ui")]
    public class QueryTests
    {
        static void CloseAll()
        {
            // The open forms are copied into a list first because each Close removes a form from
            // Application.OpenForms, which would change the collection while it is being
            // enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Close();
        }

        static GSOGlobeControl Globe(MainFrm main)
        {
            // The globe control is read from MainFrm by its field name, just as every other
            // control these tests touch.
            return TestUi.Field<GSOGlobeControl>(main, "globeControl1");
        }

        static T Open<T>(MainFrm main, string menuItem) where T : Form
        {
            // The click opens the query form; Pump runs before the lookup so that form is listed
            // among the open forms.
            TestUi.Field<ToolStripMenuItem>(main, menuItem).PerformClick();
            TestUi.Pump();
            // Last takes the most recently added form of the type, so an older window of the same
            // kind cannot be picked up by mistake.
            return Application.OpenForms.OfType<T>().Last();
        }

        static ComboBoxEx Combo(Form frm, string name)
        {
            return TestUi.Field<ComboBoxEx>(frm, name);
        }

        static string Items(ComboBox combo)
        {
            // Joins the items with commas, so a layer combo holding 给水管线 and 燃气管线 yields
            // "给水管线,燃气管线", the form the expected strings use.
            return string.Join(",", combo.Items.Cast<object>());
        }

        /// <summary>Chooses the layer (and field), the condition and the value as a user does.</summary>
        static void Condition(Form frm, string layer, string field, string op, string value)
        {
            // The layer is chosen first because the other lists depend on it; the coding test
            // shows comboBoxValue refilled with the numbers of the chosen layer.
            Combo(frm, "comboBoxLayer").SelectedItem = layer;
            // A null field or operator leaves that combo untouched, for forms that have a single
            // fixed field or, like the keyword query, no operator.
            if (field != null)
                Combo(frm, "comboBoxField").SelectedItem = field;
            if (op != null)
                Combo(frm, "comboBoxOperator").SelectedItem = op;
            // The value is typed as Text rather than selected, so strings that are not in the
            // list, such as "RQ00" or "DN200", can still be entered.
            Combo(frm, "comboBoxValue").Text = value;
        }

        /// <summary>Runs the query and returns the first column (编号 or 标识器编号) of the main window's result grid.</summary>
        static string Query(MainFrm main, Form frm, string layer, string field, string op, string value)
        {
            Condition(frm, layer, field, op, value);
            // The query writes into the main window's grid, which is why the result is read from
            // main and not from frm.
            TestUi.Field<ButtonX>(frm, "buttonQuery").PerformClick();
            return Result(main);
        }

        static string Result(MainFrm main)
        {
            DataTable table = (DataTable)TestUi.Field<DataGridViewX>(main, "dataGridViewX1").DataSource;
            // Joins column 0 of every row of the grid's DataTable, so a query that matches nothing
            // gives "", as "=" with "RQ00" does.
            return string.Join(",", table.Rows.Cast<DataRow>().Select(r => r[0]));
        }

        static string Status(MainFrm main)
        {
            // The count label and the length label are concatenated; for point layers the length
            // label adds nothing, so those expectations end at 条记录.
            return TestUi.Field<ToolStripStatusLabel>(main, "toolStripNumbers").Text + TestUi.Field<ToolStripStatusLabel>(main, "toolStripFeatureLength").Text;
        }

        /// <summary>
        /// Collects the names of highlighted features layer by layer, in the order the captions are
        /// passed and then in each layer's feature order.
        /// </summary>
        static string Highlighted(MainFrm main, params string[] layers)
        {
            var names = new List<string>();
            foreach (string layer in layers)
            {
                GSOFeatures feas = Globe(main).Globe.Layers.GetLayerByCaption(layer).GetAllFeatures();
                for (int i = 0; i < feas.Length; i++)
                    if (feas[i].HighLight) names.Add(feas[i].Name);
            }
            return string.Join(",", names);
        }

        [Fact]
        public void SpatialQueryListsThePipesInTheDrawnPolygon()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                TestUi.Field<ToolStripMenuItem>(main, "空间查询ToolStripMenuItem").PerformClick();
                // The menu click arms the spatial query and EndTrack completes it with the
                // rectangle 116.392..116.395 x 39.9003..39.904 as the drawn polygon.
                Globe(main).EndTrack(new GSOPoint3d(116.392, 39.9003, 0), new GSOPoint3d(116.395, 39.9003, 0), new GSOPoint3d(116.395, 39.904, 0), new GSOPoint3d(116.392, 39.904, 0));
                TestUi.Pump();
                // Single also checks that the drawn area opens exactly one statistics window, and
                // that window carries the 空间查询 title.
                Form form = Application.OpenForms.OfType<FrmAllPipelineStatis>().Single();
                Assert.Equal("空间查询", form.Text);
                // The grid lists only the 给水 pipes, while the highlight check below shows that the
                // crossing 燃气 pipes are lit as well.
                Assert.Equal("JS002,JS003,JS004,JS005", Result(main));
                Assert.Equal(" 管线类型：给水管线 | 共有：4条记录 管线里程：573.86 米", Status(main));
                Assert.Equal("JS002,JS003,JS004,JS005,RQ002,RQ003,RQ004", Highlighted(main, "给水管线", "燃气管线"));
            }
            finally { CloseAll(); }
        }

        [Fact]
        public void CodingQueryFindsThePipeOfTheNumber()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                FrmCodingQuery frm = Open<FrmCodingQuery>(main, "编号查询ToolStripMenuItem");
                // Only the two pipe layers are offered for a number query.
                Assert.Equal("给水管线,燃气管线", Items(Combo(frm, "comboBoxLayer")));
                Combo(frm, "comboBoxLayer").SelectedItem = "燃气管线";
                // Choosing 燃气管线 fills the value list with all five gas pipe numbers.
                Assert.Equal("RQ001,RQ002,RQ003,RQ004,RQ005", Items(Combo(frm, "comboBoxValue")));
                Assert.Equal("RQ003", Query(main, frm, "燃气管线", null, "=", "RQ003"));
                Assert.Equal(" 管线类型：燃气管线 | 共有：1条记录 管线里程：123.83 米", Status(main));
                // The static m_CurrentQueryLayer records the layer of the last query, and the
                // table panel is made visible to show the result.
                Assert.Equal("燃气管线", MainFrm.m_CurrentQueryLayer);
                Assert.True(TestUi.Field<Control>(main, "panelOfTable").Visible);
                Assert.Equal("RQ003", Highlighted(main, "燃气管线"));
                // A text condition: "=" takes the whole number, 包含 a part of it.
                Assert.Equal("", Query(main, frm, "燃气管线", null, "=", "RQ00"));
                Assert.Equal("RQ001,RQ002,RQ003,RQ004,RQ005", Query(main, frm, "燃气管线", null, "包含", "RQ00"));
            }
            finally { CloseAll(); }
        }

        [Fact]
        public void CoordinateQueryFliesToTheTypedPoint()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                FrmSetLatLonPos frm = Open<FrmSetLatLonPos>(main, "坐标查询ToolStripMenuItem");
                TestUi.Field<TextBoxX>(frm, "textBoxLon").Text = "116.3925";
                TestUi.Field<TextBoxX>(frm, "textBoxLat").Text = "39.9015";
                TestUi.Field<ButtonX>(frm, "buttonLocate").PerformClick();
                // The camera position is compared to six decimal places, so the globe must fly to
                // the typed point itself.
                Assert.Equal(116.3925, Globe(main).Globe.CameraState.Longitude, 6);
                Assert.Equal(39.9015, Globe(main).Globe.CameraState.Latitude, 6);
                // A latitude of 95 lies outside -90..90; the click only shows the range message,
                // and the camera keeps its earlier latitude.
                TestUi.Field<TextBoxX>(frm, "textBoxLat").Text = "95";
                Assert.Contains("经度应在-180到180之间，纬度应在-90到90之间！", TestUi.Answering(() => TestUi.Field<ButtonX>(frm, "buttonLocate").PerformClick()));
                Assert.Equal(39.9015, Globe(main).Globe.CameraState.Latitude, 6);
            }
            finally { CloseAll(); }
        }

        [Fact]
        public void DiameterQueryComparesNumbers()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                FrmDiameterQuery frm = Open<FrmDiameterQuery>(main, "管径查询ToolStripMenuItem");
                // The diameter form offers numeric comparisons and the seeded diameters as ready
                // values.
                Assert.Equal("=,>,<,>=,<=", Items(Combo(frm, "comboBoxOperator")));
                Assert.Equal("100,150,200,300", Items(Combo(frm, "comboBoxValue")));
                // ">=" 200 is compared as a number, selecting JS001 to JS004; "<" 150 leaves only
                // JS006.
                Assert.Equal("JS001,JS002,JS003,JS004", Query(main, frm, "给水管线", null, ">=", "200"));
                Assert.Equal("JS006", Query(main, frm, "给水管线", null, "<", "150"));
                // "DN200" is not a number, so the query answers with a message instead of running.
                Assert.Contains("请输入数字！", TestUi.Answering(() => Query(main, frm, "给水管线", null, "=", "DN200")));
            }
            finally { CloseAll(); }
        }

        [Fact]
        public void MaterialQueryListsThePipesOfTheMaterial()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                FrmMaterialSel frm = Open<FrmMaterialSel>(main, "材质查询ToolStripMenuItem");
                // Choosing the gas layer fills the value list with the gas materials; the query
                // below then switches back to the water layer.
                Combo(frm, "comboBoxLayer").SelectedItem = "燃气管线";
                Assert.Equal("PE,钢", Items(Combo(frm, "comboBoxValue")));
                Assert.Equal("JS004,JS005,JS006", Query(main, frm, "给水管线", null, "=", "PE"));
                // Three water pipes with 333.96 m between them; the length is added up from the
                // pipes that the query returns.
                Assert.Equal(" 管线类型：给水管线 | 共有：3条记录 管线里程：333.96 米", Status(main));
            }
            finally { CloseAll(); }
        }

        [Fact]
        public void BasicQueryOnAnyConfiguredLayerAndField()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                FrmBasicQuery frm = Open<FrmBasicQuery>(main, "基本查询ToolStripMenuItem");
                // The layer list is every configured entry of Utility.LayerChilds, shown by its
                // attriLabel and kept in configuration order.
                Assert.Equal(string.Join(",", Utility.LayerChilds.Select(c => c.attriLabel)), Items(Combo(frm, "comboBoxLayer")));
                Assert.Equal("BSQ006,BSQ007,BSQ008,BSQ009", Query(main, frm, "标识器", "所属道路", "=", "人民路"));
                // Markers are points, so the status bar reports only a count and no length.
                Assert.Equal(" 管线类型：标识器 | 共有：4条记录", Status(main));
                Assert.Equal("标识器", MainFrm.m_CurrentQueryLayer);
                // The wells 1.8 deep are not below 1.8: the seed's REAL values are compared as stored.
                Assert.Equal("JS-J05,JS-J06", Query(main, frm, "给水井", "井深", "<", "1.8"));
            }
            finally { CloseAll(); }
        }

        /// <summary>
        /// Joining two conditions from the list with a third added later; the first entry has no
        /// join word, and each later entry is prefixed with the one chosen in comboBoxJoin.
        /// </summary>
        [Fact]
        public void CompoundQueryJoinsItsConditions()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                FrmQuerySQL frm = Open<FrmQuerySQL>(main, "复合查询ToolStripMenuItem");
                Assert.Equal("给水管线,燃气管线", Items(Combo(frm, "comboBoxLayer")));
                ButtonX add = TestUi.Field<ButtonX>(frm, "buttonAdd");
                Condition(frm, "给水管线", "材质", "=", "PE");
                add.PerformClick();
                Condition(frm, "给水管线", "管径_毫米", ">=", "150");
                add.PerformClick();
                // 并且 is already selected before any change, so the second condition is joined with
                // it.
                Assert.Equal("材质 = PE,并且 管径_毫米 >= 150", string.Join(",", TestUi.Field<ListBox>(frm, "listBoxConditions").Items.Cast<object>()));
                TestUi.Field<ButtonX>(frm, "buttonQuery").PerformClick();
                // PE and at least 150 mm matches JS004 and JS005.
                Assert.Equal("JS004,JS005", Result(main));
                Assert.StartsWith(" 管线类型：给水管线 | 共有：2条记录", Status(main));
                // The third condition is joined with 或者, so (PE and >= 150) or = 300 adds JS001
                // and JS002; the rows still come out in table order.
                Combo(frm, "comboBoxJoin").SelectedItem = "或者";
                Condition(frm, "给水管线", "管径_毫米", "=", "300");
                add.PerformClick();
                TestUi.Field<ButtonX>(frm, "buttonQuery").PerformClick();
                Assert.Equal("JS001,JS002,JS004,JS005", Result(main));
            }
            finally { CloseAll(); }
        }

        [Fact]
        public void RelatedQueryHighlightsWhatIsAttachedToThePipeOrThePoint()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                ToolStripMenuItem related = TestUi.Field<ToolStripMenuItem>(main, "关联查询ToolStripMenuItem");
                // With nothing picked on the globe, the related query only asks for a selection.
                Assert.Contains("请选中一个对象！", TestUi.Answering(() => related.PerformClick()));
                GSOLayers layers = Globe(main).Globe.Layers;
                // GetFeatureByName with true returns a list, and [0] takes its first match, which
                // is then picked as the globe's current feature.
                Globe(main).PickFeature(layers.GetLayerByCaption("给水管线").GetFeatureByName("JS001", true)[0]);
                related.PerformClick();
                // All nine point layers are searched, because a pipe's related features can lie on
                // any of them.
                string[] points = { "给水管线附属物", "燃气管线附属物", "给水阀门", "燃气阀门", "给水井", "燃气井", "给水特征管点", "燃气特征管点", "标识器" };
                Assert.Equal("JS-F01,JS-V01,JS-J01,JS-T01", Highlighted(main, points));
                // Picking a valve instead lights the gas pipes attached to it, RQ002 to RQ004.
                Globe(main).PickFeature(layers.GetLayerByCaption("燃气阀门").GetFeatureByName("RQ-V02", true)[0]);
                related.PerformClick();
                Assert.Equal("RQ002,RQ003,RQ004", Highlighted(main, "燃气管线"));
            }
            finally { CloseAll(); }
        }

        [Fact]
        public void KeywordQuerySearchesEveryField()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                FrmKeywordQuery frm = Open<FrmKeywordQuery>(main, "关键字查询ToolStripMenuItem");
                // The field combo is disabled because every field is searched, and no operator is
                // passed for the same reason.
                Assert.False(Combo(frm, "comboBoxField").Enabled);
                Assert.Equal("RQ004,RQ005", Query(main, frm, "燃气管线", null, null, "人民"));
                // "2010" matches a value in a field other than the number, and only JS003 has it.
                Assert.Equal("JS003", Query(main, frm, "给水管线", null, null, "2010"));
            }
            finally { CloseAll(); }
        }

        [Fact]
        public void FittingQuerySearchesTheAccessoryLayers()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                FrmFittingQuery frm = Open<FrmFittingQuery>(main, "附属物查询ToolStripMenuItem");
                // Both accessory layers and the marker layer are offered, and the value list shows
                // the water accessory names in sorted order.
                Assert.Equal("给水管线附属物,燃气管线附属物,标识器", Items(Combo(frm, "comboBoxLayer")));
                Assert.Equal("排气阀井,检查井,水表井,消防栓,阀门井", Items(Combo(frm, "comboBoxValue")));
                Assert.Equal("JS-F01,JS-F02,JS-F05", Query(main, frm, "给水管线附属物", null, "=", "阀门井"));
                Assert.Equal(" 管线类型：给水管线附属物 | 共有：3条记录", Status(main));
                Assert.Equal("JS-F01,JS-F02,JS-F05", Highlighted(main, "给水管线附属物"));
                // Querying the marker layer by its own name returns all nine markers.
                Assert.Equal(9, Query(main, frm, "标识器", null, "=", "标识器").Split(',').Length);
                // For markers the grid's first column is 标识器编号 rather than 编号, which is why Result
                // reads the grid by position.
                Assert.Equal("标识器编号", ((DataTable)TestUi.Field<DataGridViewX>(main, "dataGridViewX1").DataSource).Columns[0].ColumnName);
                // The marker query clears the highlight that the earlier accessory query left on
                // 给水管线附属物.
                Assert.Equal("", Highlighted(main, "给水管线附属物"));
            }
            finally { CloseAll(); }
        }

        [Fact]
        public void AnEmptyValueGetsAMessageAndLeavesTheGrid()
        {
            MainFrm main = MainWindowTests.Start();
            try
            {
                FrmMaterialSel frm = Open<FrmMaterialSel>(main, "材质查询ToolStripMenuItem");
                // A first valid query fills the grid so the check below can see that the next
                // query leaves it unchanged.
                Query(main, frm, "给水管线", null, "=", "PE");
                // A value of only a space counts as empty and is rejected with a message before
                // any query runs.
                Assert.Contains("请输入查询值！", TestUi.Answering(() => Query(main, frm, "给水管线", null, "=", " ")));
                Assert.Equal("JS004,JS005,JS006", Result(main));
            }
            finally { CloseAll(); }
        }
    }
}
