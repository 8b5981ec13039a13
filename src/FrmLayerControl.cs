/*
 * Shows two side-by-side checkbox trees that mirror the layers and terrains of two globe controls:
 * the left tree mirrors globeControl1 and the right tree mirrors globeControl2. On load, each tree
 * gets a layer root and a terrain root. The layer root is filled with category nodes read from an
 * XML file, followed by two fixed folders. RefreshLayerAndTerrainTree then files every globe layer
 * under a category and every terrain under the terrain root. A user check on a node sets Visible
 * on the tagged layer or terrain, pushes the state down through the children, and recomputes the
 * ancestors' state with CheckParentNode. Context-menu handlers act on the node stored in their
 * menu's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OracleClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GeoScene.Engine;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// The form shows no icon, stays on top, and holds both trees in one split container whose left
    /// panel is layerTree1 and right panel is layerTree2.
    /// </summary>
    public class FrmLayerControl : DevComponents.DotNetBar.Office2007Form
    {
        TreeView treeView1 = null;
        GSOGlobeControl globeControl1 = null;
        GSOGlobeControl globeControl2 = null;
        /// <summary>
        /// The two globe controls must be non-null before Load runs, because
        /// RefreshLayerAndTerrainTree reads Globe.Layers and Globe.Terrains from both at load time.
        /// </summary>
        public FrmLayerControl(TreeView t, GSOGlobeControl ctl1, GSOGlobeControl ctl2)
        {
            InitializeComponent();
            treeView1 = t;
            globeControl1 = ctl1;
            globeControl2 = ctl2;
        }


        /// <summary>
        /// The fields without the 1 suffix are the roots of the right tree (layerTree2), and the
        /// fields with the 1 suffix are the roots of the left tree (layerTree1).
        /// </summary>
        TreeNode terrainManagerNode = null; // 地形管理树节点
        TreeNode layerManagerNode = null; // 图层管理树节点
        TreeNode terrainManagerNode1 = null; // 地形管理树节点
        TreeNode layerManagerNode1 = null; // 图层管理树节点
        List<string> listGroupName = new List<string>();
        /// <summary>
        /// Order matters here: the layer root is added before the terrain root, so Nodes[0] is
        /// always the layer root and Nodes[1] the terrain root, and category nodes must exist
        /// before RefreshLayerAndTerrainTree sorts layers into them.
        /// </summary>
        private void FrmLayerControl_Load(object sender, EventArgs e)
        {
            //启动时清除初始treeview结点
            layerTree1.Nodes.Clear();
            layerTree2.Nodes.Clear();

            //添加图层和地形管理树节点
            layerManagerNode1 = new TreeNode();
            layerManagerNode1.ImageIndex = 0;
            layerManagerNode1.SelectedImageIndex = 0;
            layerManagerNode1.Checked = false;
            layerManagerNode1.Text = "图层管理";
            layerTree1.Nodes.Add(layerManagerNode1);

            layerManagerNode = new TreeNode();
            layerManagerNode.ImageIndex = 0;
            layerManagerNode.SelectedImageIndex = 0;
            layerManagerNode.Checked = false;
            layerManagerNode.Text = "图层管理";
            layerTree2.Nodes.Add(layerManagerNode);

            //添加地形管理供用户删除地形使用
            terrainManagerNode1 = new TreeNode();
            terrainManagerNode1.ImageIndex = 0;
            terrainManagerNode1.SelectedImageIndex = 0;
            terrainManagerNode1.Checked = false;
            terrainManagerNode1.Text = "地形管理";
            layerTree1.Nodes.Add(terrainManagerNode1);

            terrainManagerNode = new TreeNode();
            terrainManagerNode.ImageIndex = 0;
            terrainManagerNode.SelectedImageIndex = 0;
            terrainManagerNode.Checked = false;
            terrainManagerNode.Text = "地形管理";
            layerTree2.Nodes.Add(terrainManagerNode);


            // Any failure inside the try, such as a missing XML file or a child element without a
            // label attribute, shows the exception text and skips every node not yet added,
            // including the two fixed folders. The refresh below still runs either way.
            try
            {
                //1、添加树节点
                XmlDocument doc = new XmlDocument();
                doc.Load(Application.StartupPath + "\\双屏设置.xml");
                XmlNodeList listNodeHead = doc.SelectNodes("/Params/layers");
                foreach (XmlNode nodeHead in listNodeHead)
                {
                    // Each child element of each /Params/layers element becomes one category in
                    // both trees, in document order, so the two trees keep matching category
                    // lists.
                    foreach (XmlNode node in nodeHead)
                    {
                        //图层1树节点
                        TreeNode tn1 = new TreeNode();
                        string name = node.Attributes["label"].Value;
                        tn1.Text = name;
                        layerTree1.Nodes[0].Nodes.Add(tn1);
                        //图层2树节点
                        TreeNode tn2 = new TreeNode();
                        // The same label is read a second time so the right tree gets its own
                        // TreeNode, because a TreeNode can belong to only one tree.
                        string name2 = node.Attributes["label"].Value;
                        tn2.Text = name2;
                        layerTree2.Nodes[0].Nodes.Add(tn2);
                    }
                }

                //增加'基础数据'、'其它'文件夹节点
                TreeNode tn11 = new TreeNode();
                string name11 = "基础数据";
                tn11.Text = name11;
                layerTree1.Nodes[0].Nodes.Add(tn11);
                TreeNode tn21 = new TreeNode();
                string name21 = "基础数据";
                tn21.Text = name21;
                layerTree2.Nodes[0].Nodes.Add(tn21);
                TreeNode tn12 = new TreeNode();
                string name12 = "其它";
                tn12.Text = name12;
                layerTree1.Nodes[0].Nodes.Add(tn12);
                TreeNode tn22 = new TreeNode();
                string name22 = "其它";
                tn22.Text = name22;
                layerTree2.Nodes[0].Nodes.Add(tn22);
            }
            catch (Exception ea)
            {
                MessageBox.Show(ea.ToString());
            }
            RefreshLayerAndTerrainTree();
        }

        /// <summary>
        /// Appends nodes to the trees without clearing them first, and is called from Load. Every
        /// new node keeps its layer or terrain in Tag and starts with its check box matching that
        /// object's Visible.
        /// </summary>
        private void RefreshLayerAndTerrainTree()
        {


            #region 左图层树
            //添加用户自己添加的图层
            int layerCount = globeControl1.Globe.Layers.Count;
            int terrainCount = globeControl1.Globe.Terrains.Count;
            int i = 0;
            // Layers are visited in Layers order, and null entries are skipped without adding a
            // node.
            for (i = 0; i < layerCount; i++)
            {
                GSOLayer layer = globeControl1.Globe.Layers[i];
                if (layer != null)
                {
                    string layerName = layer.Name;
                    TreeNode node = new TreeNode();
                    node.Tag = layer;
                    node.Text = layer.Caption;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    node.Checked = layer.Visible;
                    bool isAdded = false;
                    // The fttp: test does not depend on j, so it decides on the first pass.
                    // Otherwise a layer goes to the first category, in tree order, whose trimmed
                    // text is a substring of the layer's Name. For example, with categories 道路 and
                    // 水系, a layer named 道路_主干 goes under 道路. Because the fixed folders also take
                    // part in this match, a name containing 其它 lands in 其它.
                    for (int j = 0; j < layerTree1.Nodes[0].Nodes.Count; j++)
                    {
                        // Any layer whose name contains fttp: goes straight to the second-to-last
                        // category, which is 基础数据 when the fixed folders were added.
                        if (layerName.Contains("fttp:"))
                        {
                            layerTree1.Nodes[0].Nodes[layerTree1.Nodes[0].Nodes.Count - 2].Nodes.Add(node);
                            isAdded = true;
                            break;
                        }
                        else if (layerName.Contains(layerTree1.Nodes[0].Nodes[j].Text.Trim()))//区分哪些是基础图层中的
                        {
                            layerTree1.Nodes[0].Nodes[j].Nodes.Add(node);
                            isAdded = true;
                            break;
                        }
                    }
                    // Nothing matched, so the layer falls back to the last child, 其它, or to the
                    // root itself when there are no categories.
                    if (!isAdded)
                    {
                        (layerTree1.Nodes[0].Nodes.Count > 0 ? layerTree1.Nodes[0].Nodes[layerTree1.Nodes[0].Nodes.Count - 1] : layerTree1.Nodes[0]).Nodes.Add(node);
                    }
                }
            }

            // A category is checked when at least one of its layers is visible. Nothing here
            // unchecks a category, so categories without a visible layer keep the default false.
            foreach (TreeNode item in layerTree1.Nodes[0].Nodes)
            {
                foreach (TreeNode child in item.Nodes)
                {
                    GSOLayer temp = child.Tag as GSOLayer;
                    if (temp != null && temp.Visible)
                    {
                        item.Checked = true;
                        break;
                    }
                }
            }

            // The layer root is checked when any category is checked, which gives a three-level
            // summary: layer, then category, then root.
            foreach (TreeNode item in layerTree1.Nodes[0].Nodes)
            {
                if (item.Checked)
                {
                    layerTree1.Nodes[0].Checked = true;
                    break;
                }
            }

            ////添加用户自己添加的地形
            for (i = 0; i < terrainCount; i++)
            {
                GSOTerrain terrain = globeControl1.Globe.Terrains[i];
                if (terrain != null)
                {
                    TreeNode node = new TreeNode();
                    node.Tag = terrain;
                    node.Text = terrain.Caption;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    node.Checked = terrain.Visible;
                    terrainManagerNode1.Nodes.Add(node);
                }
            }

            foreach (TreeNode item in layerTree1.Nodes[1].Nodes)
            {
                foreach (TreeNode child in item.Nodes)
                {
                    GSOTerrain temp = child.Tag as GSOTerrain;
                    if (temp != null && temp.Visible)
                    {
                        item.Checked = true;
                        break;
                    }
                }
            }
            #endregion

            #region 右图层树
            //添加用户自己添加的图层
            int layerCount2 = globeControl2.Globe.Layers.Count;
            int terrainCount2 = globeControl2.Globe.Terrains.Count;
            for (i = 0; i < layerCount2; i++)
            {
                GSOLayer layer = globeControl2.Globe.Layers[i];
                if (layer != null)
                {
                    string layerName = layer.Name;
                    TreeNode node = new TreeNode();
                    node.Tag = layer;
                    node.Text = layer.Caption;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    node.Checked = layer.Visible;
                    bool isAdded = false;
                    for (int j = 0; j < layerTree2.Nodes[0].Nodes.Count; j++)
                    {
                        if (layerName.Contains("fttp:"))
                        {
                            layerTree2.Nodes[0].Nodes[layerTree2.Nodes[0].Nodes.Count - 2].Nodes.Add(node);
                            isAdded = true;
                            break;
                        }
                        else if (layerName.Contains(layerTree2.Nodes[0].Nodes[j].Text.Trim()))//区分哪些是基础图层中的
                        {
                            layerTree2.Nodes[0].Nodes[j].Nodes.Add(node);
                            isAdded = true;
                            break;
                        }
                    }
                    if (!isAdded)
                    {
                        (layerTree2.Nodes[0].Nodes.Count > 0 ? layerTree2.Nodes[0].Nodes[layerTree2.Nodes[0].Nodes.Count - 1] : layerTree2.Nodes[0]).Nodes.Add(node);
                    }
                }
            }

            foreach (TreeNode item in layerTree2.Nodes[0].Nodes)
            {
                foreach (TreeNode child in item.Nodes)
                {
                    GSOLayer temp = child.Tag as GSOLayer;
                    if (temp != null && temp.Visible)
                    {
                        item.Checked = true;
                        break;
                    }
                }
            }

            foreach (TreeNode item in layerTree2.Nodes[0].Nodes)
            {
                if (item.Checked)
                {
                    layerTree2.Nodes[0].Checked = true;
                    break;
                }
            }

            ////添加用户自己添加的地形
            for (i = 0; i < terrainCount2; i++)
            {
                GSOTerrain terrain = globeControl2.Globe.Terrains[i];
                if (terrain != null)
                {
                    TreeNode node = new TreeNode();
                    node.Tag = terrain;
                    node.Text = terrain.Caption;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    node.Checked = terrain.Visible;
                    terrainManagerNode.Nodes.Add(node);
                }
            }

            foreach (TreeNode item in layerTree2.Nodes[1].Nodes)
            {
                foreach (TreeNode child in item.Nodes)
                {
                    GSOTerrain temp = child.Tag as GSOTerrain;
                    if (temp != null && temp.Visible)
                    {
                        item.Checked = true;
                        break;
                    }
                }
            }
            #endregion

            // The four roots are expanded last, after all their children have been added, so
            // categories and terrains are visible as soon as the form opens.
            layerManagerNode1.Expand();
            terrainManagerNode1.Expand();
            layerManagerNode.Expand();
            terrainManagerNode.Expand();
        }

        /// <summary>
        /// Replaces every child of the right tree's layer root, categories included, with a flat
        /// list holding one node per layer of globeControl2. Each node is tagged with the layer's
        /// dataset rather than the layer itself and starts checked whatever the layer's visibility.
        /// </summary>
        void RefreshDataTree()
        {
            //添加用户自己添加的数据源
            layerTree2.Nodes[0].Nodes.Clear();
            int layerCount = globeControl2.Globe.Layers.Count;
            int i = 0;
            for (i = 0; i < layerCount; i++)
            {
                GSODataset dataset = globeControl2.Globe.Layers[i].Dataset;
                TreeNode datasetNode = new TreeNode();
                datasetNode.Text = dataset.Name;
                datasetNode.ImageIndex = 0;
                datasetNode.SelectedImageIndex = 0;
                datasetNode.Checked = true;
                datasetNode.Tag = dataset;
                layerTree2.Nodes[0].Nodes.Add(datasetNode);
            }
        }

        /// <summary>
        /// 树节点右键菜单事件
        /// </summary>
        private void FeatureAddLayerMenuItem_Click(object sender, EventArgs e)
        {
            // 设置为添加目标图层，即添加矢量要素，捕获矢量要素时的图层
            if (!FeatureAddLayerMenuItem.Checked)
            {
                TreeNode node = layerNodeContexMenu.Tag as TreeNode;

                FeatureAddLayerMenuItem.Checked = true;

                // The caption is the text after the first '|' in the string form of the node's
                // Tag. For example, a Tag rendering as a|道路 gives 道路, which is looked up in
                // globeControl1's layers.
                GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(node.Tag.ToString().Split('|')[1]);
                globeControl1.Globe.DestLayerFeatureAdd = layer;
            }
        }

        /// <summary>
        /// Left-tree menu: toggles whether the clicked node's layer can be selected on
        /// globeControl1.
        /// </summary>
        private void LayerSelectableMenuItem_Click(object sender, EventArgs e)
        {
            // 设置图层可选。
            TreeNode node = layerNodeContexMenu.Tag as TreeNode;
            // The layer in the node's Tag is used; otherwise the node's position among its
            // siblings is used as an index into Layers, and both must list layers in the same order.
            int nodeIndex = node.Index;
            GSOLayer layer = node.Tag as GSOLayer ?? globeControl1.Globe.Layers[nodeIndex];

            // The new value comes from flipping the menu item's own Checked state, which is shared
            // by all nodes, rather than from the layer's current Selectable value.
            LayerSelectableMenuItem.Checked = !LayerSelectableMenuItem.Checked;
            layer.Selectable = LayerSelectableMenuItem.Checked;
        }

        /// <summary>
        /// Uses the same toggle pattern as LayerSelectableMenuItem_Click, but finds the layer by
        /// the caption after the first '|' in the Tag's string form, and writes Editable instead.
        /// </summary>
        private void LayerEditableMenuItem_Click(object sender, EventArgs e)
        {
            // 设置图层可编辑。
            TreeNode node = layerNodeContexMenu.Tag as TreeNode;
            GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(node.Tag.ToString().Split('|')[1]);
            LayerEditableMenuItem.Checked = !LayerEditableMenuItem.Checked;
            layer.Editable = LayerEditableMenuItem.Checked;
        }

        /// <summary>
        /// Finds the layer on globeControl1 by the caption after the first '|' in the Tag's string
        /// form and writes its dataset through Dataset.Save.
        /// </summary>
        private void SaveLayerMenuItem_Click(object sender, EventArgs e)
        {
            // 保存图层到磁盘。
            TreeNode node = layerNodeContexMenu.Tag as TreeNode;

            int nodeIndex = node.Index;

            string layerCaption = node.Tag.ToString().Split('|')[1];

            GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(layerCaption);
            layer.Dataset.Save();
        }

        /// <summary>
        /// 对图层树的点击检测设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void layerTree2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked from code raises AfterCheck with Action Unknown. Returning here
            // keeps the cascades below from re-entering this handler, so only user clicks change
            // visibility and redraw the globe.
            if (e.Action == TreeViewAction.Unknown)
                return;

            // A node tagged with a layer or terrain applies its new check state as that object's
            // Visible on globeControl2. Category and root nodes have no Tag and skip this.
            if (e.Node.Tag != null)
            {
                if (e.Node.Tag is GSOLayer)
                {
                    GSOLayer layer = e.Node.Tag as GSOLayer;
                    if (layer != null)
                    {
                        layer.Visible = e.Node.Checked;
                        globeControl2.Globe.Refresh();
                    }
                }
                if (e.Node.Tag is GSOTerrain)
                {
                    GSOTerrain terrain = e.Node.Tag as GSOTerrain;
                    terrain.Visible = e.Node.Checked;
                    globeControl2.Globe.Refresh();
                }
            }

            // 检查子节点的兄弟节点
            CheckParentNode(e.Node);
            if (e.Node.Nodes.Count > 0)
            {
                checkChildrenNodeLayertree2(e.Node, e.Node.Checked);
            }
        }
        /// <summary>
        /// Walks the subtree depth first, giving every descendant the parent's state and copying it
        /// to each tagged layer or terrain on globeControl1. The globe is refreshed once per tagged
        /// node, not once per call.
        /// </summary>
        private void checkChildrenNodeLayertree1(TreeNode parentNode, bool isChecked)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                childNode.Checked = isChecked;
                if (childNode.Tag is GSOLayer)
                {
                    GSOLayer layer = childNode.Tag as GSOLayer;
                    if (layer != null)
                    {
                        layer.Visible = isChecked;
                        globeControl1.Globe.Refresh();
                    }
                }
                if (childNode.Tag is GSOTerrain)
                {
                    GSOTerrain terrain = childNode.Tag as GSOTerrain;
                    terrain.Visible = isChecked;
                    globeControl1.Globe.Refresh();
                }

                if (childNode.Nodes.Count > 0)
                {
                    checkChildrenNodeLayertree1(childNode, isChecked);
                }

            }
        }

        /// <summary>
        /// Right-tree counterpart of checkChildrenNodeLayertree1: the same depth-first walk, but
        /// visibility changes and refreshes go to globeControl2.
        /// </summary>
        private void checkChildrenNodeLayertree2(TreeNode parentNode, bool isChecked)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                childNode.Checked = isChecked;
                if (childNode.Tag is GSOLayer)
                {
                    GSOLayer layer = childNode.Tag as GSOLayer;
                    if (layer != null)
                    {
                        layer.Visible = isChecked;
                        globeControl2.Globe.Refresh();
                    }
                }
                if (childNode.Tag is GSOTerrain)
                {
                    GSOTerrain terrain = childNode.Tag as GSOTerrain;
                    terrain.Visible = isChecked;
                    globeControl2.Globe.Refresh();
                }

                if (childNode.Nodes.Count > 0)
                {
                    checkChildrenNodeLayertree2(childNode, isChecked);
                }

            }
        }
        /// <summary>
        /// Applies the state to a whole subtree, then refreshes both globes once at the end, since
        /// CheckChildTreeNode itself never refreshes.
        /// </summary>
        private void CheckTreeNode(TreeNode node, bool bChecked)
        {
            CheckChildTreeNode(node, bChecked);
            globeControl1.Globe.Refresh();
            globeControl2.Globe.Refresh();
        }
        /// <summary>
        /// Starts with the node itself and then recurses into each child in order. A null node ends
        /// the call at once.
        /// </summary>
        private void CheckChildTreeNode(TreeNode node, bool bChecked)
        {
            if (node == null)
            {
                return;
            }
            if (node.Tag != null)
            {
                // Exact type comparison is used here, so only tags whose runtime type is
                // GSOFeatureFolder or GSOFeature take this branch, and other types fall to the
                // layer and terrain checks.
                if (node.Tag.GetType() == typeof(GeoScene.Data.GSOFeatureFolder)
                    || node.Tag.GetType() == typeof(GeoScene.Data.GSOFeature))
                {
                    ((GeoScene.Data.GSOFeature)(node.Tag)).SetVisibleDirectly(bChecked);
                }
                else
                {
                    GSOLayer layer = node.Tag as GSOLayer;
                    GSOTerrain terrain = node.Tag as GSOTerrain;
                    if (layer != null)
                    {
                        layer.Visible = bChecked;
                    }
                    else if (terrain != null)
                    {
                        terrain.Visible = bChecked;
                    }
                }
            }
            // Children get Checked set from code before their own recursive call, so their
            // AfterCheck events carry Action Unknown and are ignored by the tree handlers.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = bChecked;
                CheckChildTreeNode(node.Nodes[i], bChecked);
            }
        }





        /// <summary>
        /// Right-tree version of FeatureAddLayerMenuItem_Click, with one difference: the layer is
        /// found on globeControl2 by the node's visible Text rather than by its Tag.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // 设置为添加目标图层，即添加矢量要素，捕获矢量要素时的图层
            if (!toolStripMenuItem1.Checked)
            {
                TreeNode node = contextMenuStrip1.Tag as TreeNode;

                toolStripMenuItem1.Checked = true;

                GSOLayer layer = globeControl2.Globe.Layers.GetLayerByCaption(node.Text.ToString());
                globeControl2.Globe.DestLayerFeatureAdd = layer;
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // 设置图层可选。
            TreeNode node = contextMenuStrip1.Tag as TreeNode;
            // Same rule as the left menu: the layer in the Tag, else the sibling index must equal
            // the layer's index in globeControl2.Globe.Layers.
            int nodeIndex = node.Index;
            GSOLayer layer = node.Tag as GSOLayer ?? globeControl2.Globe.Layers[nodeIndex];

            // As in the left menu, the menu item's toggled Checked state becomes the layer's
            // Selectable value.
            toolStripMenuItem2.Checked = !toolStripMenuItem2.Checked;
            layer.Selectable = toolStripMenuItem2.Checked;
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // 设置图层可编辑。
            TreeNode node = contextMenuStrip1.Tag as TreeNode;
            // The caption is the node's Text, which RefreshLayerAndTerrainTree copied from the
            // layer's Caption.
            GSOLayer layer = globeControl2.Globe.Layers.GetLayerByCaption(node.Text.ToString());
            toolStripMenuItem3.Checked = !toolStripMenuItem3.Checked;
            layer.Editable = toolStripMenuItem3.Checked;
        }

        /// <summary>
        /// Finds the layer on globeControl2 by the node's Text and writes its dataset through
        /// Dataset.Save.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // 保存图层到磁盘。
            TreeNode node = contextMenuStrip1.Tag as TreeNode;

            int nodeIndex = node.Index;

            string layerCaption = node.Text.ToString();

            GSOLayer layer = globeControl2.Globe.Layers.GetLayerByCaption(layerCaption);
            layer.Dataset.Save();
        }

        /// <summary>
        /// Removes the clicked node's layer or terrain from globeControl2. A node tagged with a
        /// layer is located in Layers by the layer's name; otherwise the node's sibling index
        /// is taken as its position in Layers or Terrains.
        /// </summary>
        private void 移除图层ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode tn = contextMenuStrip1.Tag as TreeNode;
            TreeNode parent = tn.Parent;
            int index = tn.Index;
            GSOLayer tagLayer = tn.Tag as GSOLayer;
            if (tagLayer != null)
            {
                // Does a linear search by Name, and the first matching layer wins. If no layer
                // matches, index keeps the node's sibling index.
                for (int k = 0; k < globeControl2.Globe.Layers.Count; k++)
                {
                    if (globeControl2.Globe.Layers[k] != null && globeControl2.Globe.Layers[k].Name == tagLayer.Name)
                    {
                        index = k;
                        break;
                    }
                }
            }
            // Nodes that sit directly under the layer root, or are tagged with a layer, count as
            // layers. Any other node is treated as a terrain.
            if (parent == layerManagerNode || tagLayer != null)
            {
                // The name is read before Remove, because afterwards the same index points at the
                // next layer. The name is then used to drop the matching data source from
                // DataManager.
                string layername = globeControl2.Globe.Layers[index].Name;
                globeControl2.Globe.Layers.Remove(index);
                globeControl2.Globe.DataManager.DeleteDataSourceByName(layername);
            }
            else
            {
                globeControl2.Globe.Terrains.Remove(index);
            }

            // The tree node is removed only after the globe entry is gone, and the globe is
            // redrawn once at the end.
            tn.Remove();
            globeControl2.Globe.Refresh();
        }
        /// <summary>
        /// 图层管理的地方
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void layerTree1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Left-tree counterpart of layerTree2_AfterCheck. Code-driven check changes return
            // here, and user changes apply Visible and refresh on globeControl1 only.
            if (e.Action == TreeViewAction.Unknown)
                return;

            if (e.Node.Tag != null)
            {
                if (e.Node.Tag is GSOLayer)
                {
                    GSOLayer layer = e.Node.Tag as GSOLayer;
                    if (layer != null)
                    {
                        layer.Visible = e.Node.Checked;
                        globeControl1.Globe.Refresh();
                    }
                }
                if (e.Node.Tag is GSOTerrain)
                {
                    GSOTerrain terrain = e.Node.Tag as GSOTerrain;
                    terrain.Visible = e.Node.Checked;
                    globeControl1.Globe.Refresh();
                }
            }

            // 检查子节点的兄弟节点
            CheckParentNode(e.Node);
            if (e.Node.Nodes.Count > 0)
            {
                checkChildrenNodeLayertree1(e.Node, e.Node.Checked);
            }
        }

        /// <summary>
        /// Returns on Action Unknown for the same reason as the AfterCheck handlers. Otherwise it
        /// recomputes the ancestors and then pushes the node's state down through
        /// CheckAllChildNodes.
        /// </summary>
        private void CheckControl(TreeViewEventArgs e)
        {
            // 如果是代码取消选中节点直接返回
            if (e.Action == TreeViewAction.Unknown)
            {
                return;
            }

            // 如果不是代码取消选中节点且节点不为空，则检查其子节点
            if (e.Node != null && !Convert.IsDBNull(e.Node))
            {
                // 检查子节点的兄弟节点
                CheckParentNode(e.Node);
                // 如果节点不为空，则取消子节点的选择
                if (e.Node.Nodes.Count > 0)
                {
                    CheckAllChildNodes(e.Node, e.Node.Checked);
                }
            }
        }
        /// <summary>
        /// Visits every descendant depth first. Every descendant reached must have a non-null Tag,
        /// because Tag.ToString() is called on each one.
        /// </summary>
        private void CheckAllChildNodes(TreeNode pn, bool IsChecked)
        {

            foreach (TreeNode tn in pn.Nodes)
            {
                tn.Checked = IsChecked;

                // 获取图层。
                if (tn.Tag.ToString().Contains("|"))
                {
                    string layerCaption = tn.Tag.ToString().Split('|')[1];
                    GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(layerCaption);
                    if (layer != null)
                    {
                        layer.Visible = IsChecked;
                        globeControl1.Globe.Refresh();
                    }
                }
                // 设置要素集显示隐藏。
                if (tn.Tag is GeoScene.Data.GSOFeature)
                {
                    // Only leaf feature nodes get Visible set directly. A feature node that has
                    // children is handled through the recursion below.
                    if (tn.Nodes.Count == 0)
                    {
                        GeoScene.Data.GSOFeature folder = tn.Tag as GeoScene.Data.GSOFeature;
                        // 设置要素显示与隐藏。
                        folder.Visible = IsChecked;
                        globeControl1.Globe.Refresh();
                    }
                }

                // 如果从 treeView 中传进来的节点含有子节点，则一直检查到子节点中没有子节点为止
                if (tn.Nodes.Count > 0)
                {
                    CheckAllChildNodes(tn, IsChecked);
                }
        
            }
        }
        /// <summary>
        /// The parent becomes checked when at least one of its children, curNode included, is
        /// checked, and unchecked otherwise. The rule is then applied again one level up until the
        /// root is reached. For example, unchecking the last visible layer of a category unchecks
        /// that category, and the root too if no other category is still checked.
        /// </summary>
        private void CheckParentNode(TreeNode curNode)
        {
            if (curNode.Parent != null)
            {
                // 检查父节点的另一个子节点是否也被选中
                bool IsAnyChecked = false;
                foreach (TreeNode tn in curNode.Parent.Nodes)
                {
                    if (tn.Checked)
                    {
                        IsAnyChecked = true;
                        break;
                    }
                }

                // 如果检查到另一个子节点也被选中，则选中父节点，否则取消选择父节点
                if (IsAnyChecked)
                {
                    // This change comes from code, so the tree handlers ignore the resulting
                    // AfterCheck: a parent's new state never changes visibility, only its
                    // appearance.
                    curNode.Parent.Checked = true;
                    CheckParentNode(curNode.Parent);
                }
                else
                {
                    curNode.Parent.Checked = false;
                    CheckParentNode(curNode.Parent);
                }
            }
        }

        private TreeView layerTree1;
        private SplitContainer splitContainer1;
        private TreeView layerTree2;
        private ContextMenuStrip layerNodeContexMenu;
        private ToolStripMenuItem FeatureAddLayerMenuItem;
        private ToolStripMenuItem LayerSelectableMenuItem;
        private ToolStripMenuItem LayerEditableMenuItem;
        private ToolStripMenuItem SaveLayerMenuItem;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem 移除图层ToolStripMenuItem;
        private IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, which owns both context menus, before the
        /// base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the split layout, wires AfterCheck on both trees and Click on every menu item,
        /// and sets up the two context menus. Each menu's handlers read their target node from that
        /// menu's Tag, so whatever opens a menu must store the clicked node there first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layerTree1 = new System.Windows.Forms.TreeView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.layerTree2 = new System.Windows.Forms.TreeView();
            this.layerNodeContexMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.FeatureAddLayerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LayerSelectableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LayerEditableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveLayerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.移除图层ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.layerNodeContexMenu.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // layerTree1
            // 
            this.layerTree1.CheckBoxes = true;
            this.layerTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layerTree1.ItemHeight = 16;
            this.layerTree1.Location = new System.Drawing.Point(0, 0);
            this.layerTree1.Name = "layerTree1";
            this.layerTree1.Size = new System.Drawing.Size(184, 312);
            this.layerTree1.TabIndex = 2;
            this.layerTree1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.layerTree1_AfterCheck);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.layerTree1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.layerTree2);
            this.splitContainer1.Size = new System.Drawing.Size(365, 312);
            this.splitContainer1.SplitterDistance = 184;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 3;
            // 
            // layerTree2
            // 
            this.layerTree2.CheckBoxes = true;
            this.layerTree2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layerTree2.ItemHeight = 16;
            this.layerTree2.Location = new System.Drawing.Point(0, 0);
            this.layerTree2.Name = "layerTree2";
            this.layerTree2.Size = new System.Drawing.Size(180, 312);
            this.layerTree2.TabIndex = 3;
            this.layerTree2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.layerTree2_AfterCheck);
            // 
            // layerNodeContexMenu
            // 
            this.layerNodeContexMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FeatureAddLayerMenuItem,
            this.LayerSelectableMenuItem,
            this.LayerEditableMenuItem,
            this.SaveLayerMenuItem});
            this.layerNodeContexMenu.Name = "layerNodeContexMenu";
            this.layerNodeContexMenu.Size = new System.Drawing.Size(127, 92);
            // 
            // FeatureAddLayerMenuItem
            // 
            this.FeatureAddLayerMenuItem.Name = "FeatureAddLayerMenuItem";
            this.FeatureAddLayerMenuItem.Size = new System.Drawing.Size(126, 22);
            this.FeatureAddLayerMenuItem.Text = "目标图层";
            this.FeatureAddLayerMenuItem.Click += new System.EventHandler(this.FeatureAddLayerMenuItem_Click);
            // 
            // LayerSelectableMenuItem
            // 
            this.LayerSelectableMenuItem.Name = "LayerSelectableMenuItem";
            this.LayerSelectableMenuItem.Size = new System.Drawing.Size(126, 22);
            this.LayerSelectableMenuItem.Text = "可选择";
            this.LayerSelectableMenuItem.Click += new System.EventHandler(this.LayerSelectableMenuItem_Click);
            // 
            // LayerEditableMenuItem
            // 
            this.LayerEditableMenuItem.Name = "LayerEditableMenuItem";
            this.LayerEditableMenuItem.Size = new System.Drawing.Size(126, 22);
            this.LayerEditableMenuItem.Text = "可编辑";
            this.LayerEditableMenuItem.Click += new System.EventHandler(this.LayerEditableMenuItem_Click);
            // 
            // SaveLayerMenuItem
            // 
            this.SaveLayerMenuItem.Name = "SaveLayerMenuItem";
            this.SaveLayerMenuItem.Size = new System.Drawing.Size(126, 22);
            this.SaveLayerMenuItem.Text = "保存";
            this.SaveLayerMenuItem.Click += new System.EventHandler(this.SaveLayerMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.移除图层ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4});
            this.contextMenuStrip1.Name = "layerNodeContexMenu";
            this.contextMenuStrip1.Size = new System.Drawing.Size(127, 114);
            // 
            // 移除图层ToolStripMenuItem
            // 
            this.移除图层ToolStripMenuItem.Name = "移除图层ToolStripMenuItem";
            this.移除图层ToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.移除图层ToolStripMenuItem.Text = "移除图层";
            this.移除图层ToolStripMenuItem.Click += new System.EventHandler(this.移除图层ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(126, 22);
            this.toolStripMenuItem1.Text = "目标图层";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(126, 22);
            this.toolStripMenuItem2.Text = "可选择";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(126, 22);
            this.toolStripMenuItem3.Text = "可编辑";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(126, 22);
            this.toolStripMenuItem4.Text = "保存";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // FrmLayerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 312);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FrmLayerControl";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图层控制";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmLayerControl_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.layerNodeContexMenu.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
