/*
 * Starts the application the way its entry point does: it logs in as admin, then shows the main
 * window. The tests then check what that window builds from the settings: the globe layers, the
 * layer tree and the ribbon tabs the role allows. The other UI test classes also call Start, so
 * every test there begins from the same login and a fully loaded globe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GeoScene.Globe;
using Xunit;

namespace Zallavo.Tests
{
    [Collection("ui")]
    public class MainWindowTests
    {
        /// <summary>The start as Program runs it: the login, then the main window.</summary>
        internal static MainFrm Start(string role = null)
        {
            // Each start stands for a new process: the settings tables SetParams fills are static.
            Utility.Query_Fields.Clear();
            Utility.Pipe_Code.Clear();
            FrmLogin login = new FrmLogin();
            login.Show();
            TestUi.Pump();
            TestUi.Field<TextBox>(login, "txtUser").Text = "admin";
            TestUi.Field<TextBox>(login, "textBoxPassWord").Text = "admin123";
            TestUi.Field<Button>(login, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, login.DialogResult);
            // An optional role replaces the one the login loaded, and it is set before MainFrm is
            // built so the ribbon is made for that role; RoleWithoutARightHasNoSuchTab relies on
            // this order.
            if (role != null) Utility.userRole = role;
            MainFrm main = new MainFrm();
            main.Show();
            TestUi.Pump();
            // The layers load on a background thread.
            GSOLayers layers = TestUi.Field<GSOGlobeControl>(main, "globeControl1").Globe.Layers;
            // Waits at most 100 rounds of 50 ms, about five seconds, until every configured layer
            // child has a layer with its caption. On timeout it returns anyway, and the later
            // assertions fail.
            for (int i = 0; i < 100 && Utility.LayerChilds.Any(c => layers.GetLayerByCaption(c.attriLabel) == null); i++)
            {
                System.Threading.Thread.Sleep(50);
                TestUi.Pump();
            }
            return main;
        }

        /// <summary>
        /// Walks the tree depth first, yielding each node before its children, so nested layer
        /// nodes are found too.
        /// </summary>
        static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in All(n.Nodes)) yield return c;
            }
        }

        [Fact]
        public void MainWindowShowsTheConfiguredLayersAndTheRibbonOfTheRole()
        {
            MainFrm main = Start();
            try
            {
                GSOGlobeControl globe = TestUi.Field<GSOGlobeControl>(main, "globeControl1");
                var captions = Enumerable.Range(0, globe.Globe.Layers.Count).Select(i => globe.Globe.Layers[i].Caption).ToList();
                var tree = All(TestUi.Field<TreeView>(main, "layerTree").Nodes).Select(n => n.Text).ToList();
                Assert.NotEmpty(Utility.LayerChilds);
                foreach (LayerChild child in Utility.LayerChilds)
                {
                    Assert.Contains(child.attriLabel, captions);
                    Assert.Contains(child.attriLabel, tree);
                }
                // Beyond the captions, the 给水管线 layer must actually hold loaded features.
                Assert.True(globe.Globe.Layers.GetLayerByCaption("给水管线").GetAllFeatures().Length > 0);
                RibbonControl ribbon = TestUi.Field<RibbonControl>(main, "ribbonControl1");
                Assert.Contains(ribbon.Items.Cast<object>(), i => (i as RibbonTabItem)?.Text == "管线探测");
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void RoleWithoutARightHasNoSuchTab()
        {
            // This role list names neither 管线探测 nor 权限管理, so neither tab may appear.
            MainFrm main = Start("基础工具,图层管理,查询");
            try
            {
                RibbonControl ribbon = TestUi.Field<RibbonControl>(main, "ribbonControl1");
                Assert.DoesNotContain(ribbon.Items.Cast<object>(), i => (i as RibbonTabItem)?.Text == "管线探测");
                Assert.DoesNotContain(ribbon.Items.Cast<object>(), i => (i as RibbonTabItem)?.Text == "权限管理");
            }
            finally
            {
                main.Close();
            }
        }
    }
}
