/*
 * Rebuilds the globe's layer stack and handles the ribbon buttons for design review, data
 * management and editing on the main form. refreshGlobe1 removes every layer except those whose
 * name contains "fttp:". It then reloads the label files, the user's last-opened datasets, the
 * temp layer and the city-line files, and moves the kept layers back to the front of the
 * collection. The four review buttons share one sequence: clear layerTemp and highlights, show the
 * side bar, set the trackflag mode string and host a panel in controlContainerItem5. The import
 * buttons depend on the shared ds field and offer a connection when it is null. The export buttons
 * first merge several layer-name lists into one list without duplicates.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using Zallavo.Forms;
using ZedGraph;
using System.IO;
using System.Drawing;

namespace Zallavo
{
    public partial class MainFrm : Office2007Form
    {
        /// <summary>
        /// Clears and reloads the globe's layers, then empties the layer manager tree without
        /// refilling it. The layerTemp field is reassigned on every call, so anything holding the
        /// old temp layer loses it.
        /// </summary>
        private void refreshGlobe1()
        {
            //先移除除了图片图层以外的所有图层
            int numPictures = 0;
            // Walks the collection backwards so that removing layer i does not shift the indices
            // still to be visited.
            for (int i = globeControl1.Globe.Layers.Count - 1; i >= 0; i--)
            {
                GSOLayer curLayer = globeControl1.Globe.Layers[i];
                // Layers whose name contains "fttp:" stay in place and are counted, so the
                // reordering loop below knows how many layers to move.
                if (curLayer.Name.Contains("fttp:"))
                {
                    numPictures++;
                    continue;
                }
                // Each removed layer's dataset is closed before the layer is taken out of the
                // collection.
                curLayer.Dataset.Close();
                globeControl1.Globe.Layers.Remove(curLayer);
            }
            //添加标注
            string[] labellayername={"标高标注","管径标注","埋深标注","坐标标注","坡度标注","属性标注","自定义标注","距离标注","扯旗标注"};
            for (int i = 0; i < labellayername.Length; i++)
            {
                  // Each of the nine label files is loaded only if it exists under the 标注管理
                  // folder. A missing file is skipped without any message.
                  if (System.IO.File.Exists(Application.StartupPath + "\\标注管理\\" + labellayername[i] + ".lgd"))
                 {
                      GSOLayer addlayer1 = globeControl1.Globe.Layers.Add(Application.StartupPath + "\\标注管理\\" + labellayername[i] + ".lgd");
                 }
            }
            //g1layername存储的是用户最后一次打开的图层名，一直存储着，即使切换系统，tab页，用户退出等....
            for (int i = 0; i < g1layername.Count; i++)
            {
                string curLayerName = g1layername[i];
                // The names in g1layername are looked up in the shared data source, one dataset
                // per name, in list order.
                GSODataset curDataSet = Utility.dataSource.GetDatasetByName(curLayerName);
                GSOLayer addlayer = globeControl1.Globe.Layers.Add(curDataSet);
                addlayer.MaxVisibleAltitude = -1;//坑，一定要数据赋值到图层，不然控制不了图层的显示比例尺
            }
            //添加一个存储临时要素的图层
            layerTemp = globeControl1.Globe.Layers.Add(Application.StartupPath + "\\tempLgdData.lgd");//修改图层
            //添加城市七线
            globeControl1.Globe.Layers.Add(Application.StartupPath + "/城市七线/城市红线.lgd");
            globeControl1.Globe.Layers.Add(Application.StartupPath + "/城市七线/城市橙线.lgd");
            globeControl1.Globe.Layers.Add(Application.StartupPath + "/城市七线/城市黄线.lgd");
            globeControl1.Globe.Layers.Add(Application.StartupPath + "/城市七线/城市绿线.lgd");
            globeControl1.Globe.Layers.Add(Application.StartupPath + "/城市七线/城市蓝线.lgd");
            globeControl1.Globe.Layers.Add(Application.StartupPath + "/城市七线/城市紫线.lgd");
            globeControl1.Globe.Layers.Add(Application.StartupPath + "/城市七线/城市黑线.lgd");
            globeControl1.Globe.Layers.Add(Application.StartupPath + "/隧道.lgd");
            //将新加入的图层移到最上边
            for (int i = 0; i < numPictures; i++)
            {
                // Each pass moves the layer at the last index to index 0. With 2 kept layers and
                // collection [A,…,Y,Z], pass one gives [Z,A,…,Y] and pass two gives [Y,Z,A,…], so
                // the last numPictures layers move to the front in their original order.
                globeControl1.Globe.Layers.MoveTo(globeControl1.Globe.Layers.Count-1, 0);
            }
            //刷新图层管理树
            if (this.layerManagerNode.Nodes.Count > 0)
            {
                // Nodes are removed from the end so that the remaining indices stay valid. The
                // tree is left empty here.
                for (int i = this.layerManagerNode.Nodes.Count - 1; i >= 0; i--)
                {
                    this.layerManagerNode.Nodes[i].Remove();
                }
            }
            this.globeControl1.Refresh();
        }        
        /// <summary>
        /// Opens the collision review panel. Every review button follows the same sequence: size
        /// the two result grids, clear temporary features and highlights, show the side bar, set
        /// trackflag and host the review panel.
        /// </summary>
        private void buttonItemSH1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSH1.Text);
            dataGridViewX4.Size = new System.Drawing.Size(185, 92);
            dataGridViewX5.Size = new System.Drawing.Size(185, 120);

            // layerTemp must already exist, which refreshGlobe1 guarantees once it has run.
            layerTemp.RemoveAllFeature();
            this.clearFeatureHighLight();
            this.globeControl1.Refresh();
            this.sideBar1.Visible = true;
            this.sideBarPanelItem3.Visible = true;
            this.buttonItem1.Checked = true;
            this.controlContainerItem3.Visible = true;
            this.sideBarPanelItem4.Visible = true;
            this.sideBarPanelItem4.Text = "碰撞审查";
            // trackflag records which review mode is active; each review button writes its own
            // value here.
            trackflag = "collision";
            // The panel is attached to the container before it is docked and shown, so Fill
            // docking applies inside the side-bar item.
            this.controlContainerItem5.Control = this.panel2;
            panel2.Dock = DockStyle.Fill;
            this.panel2.Visible = true;
            this.sideBar1.ExpandedPanel = this.sideBarPanelItem4;
            this.sideBar1.Refresh();
            this.Refresh();
        }

        /// <summary>
        /// Opens the cover-depth review with trackflag "ftAnalysis" and panel4. The other panels
        /// are not hidden here, because replacing controlContainerItem5.Control changes which panel
        /// is hosted.
        /// </summary>
        private void buttonItemSH2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSH2.Text);
            dataGridViewX6.Size = new System.Drawing.Size(185, 92);
            dataGridViewX7.Size = new System.Drawing.Size(185, 120);

            layerTemp.RemoveAllFeature();
            this.clearFeatureHighLight();
            this.globeControl1.Refresh();
            this.sideBar1.Visible = true;
            sideBarPanelItem3.Visible = true;
            this.buttonItem1.Checked = true;
            this.controlContainerItem3.Visible = true;
            this.sideBarPanelItem4.Visible = true;
            this.sideBarPanelItem4.Text = "覆土审查";
            trackflag = "ftAnalysis";
            this.controlContainerItem5.Control = this.panel4;
            this.panel4.Visible = true;
            this.panel4.Dock = DockStyle.Fill;
            this.sideBar1.ExpandedPanel = this.sideBarPanelItem4;
            this.sideBar1.Refresh();
            this.Refresh();
        }

        /// <summary>
        /// Opens the horizontal clearance review with trackflag "horizontal". Its grids are 190
        /// pixels wide, not the 185 the other review buttons use.
        /// </summary>
        private void buttonItemSH3_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSH3.Text);
            dataGridViewX8.Size = new System.Drawing.Size(190, 92);
            dataGridViewX9.Size = new System.Drawing.Size(190, 120);

            this.layerTemp.RemoveAllFeature();
            this.clearFeatureHighLight();
            this.globeControl1.Refresh();
            this.sideBar1.Visible = true;
            this.sideBarPanelItem3.Visible = true;
            this.buttonItem1.Checked = true;
            this.controlContainerItem3.Visible = true;
            this.sideBarPanelItem4.Visible = true;
            this.sideBarPanelItem4.Text = "水平净距审查";
            trackflag = "horizontal";
            this.controlContainerItem5.Control = this.panel5;
            panel5.Dock = DockStyle.Fill;
            this.panel5.Visible = true;
            this.sideBar1.ExpandedPanel = this.sideBarPanelItem4;
            this.sideBar1.Refresh();
            this.Refresh();
        }

        /// <summary>
        /// Opens the vertical clearance review with trackflag "vertical". It is the only review
        /// button that makes its grids visible and hides panels 2 to 5 before hosting panel1.
        /// </summary>
        private void buttonItemSH4_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSH4.Text);
            this.dataGridViewX2.Visible = true;
            this.dataGridViewX3.Visible = true;

            dataGridViewX2.Size = new System.Drawing.Size(185, 92);
            dataGridViewX3.Size = new System.Drawing.Size(185, 120);

            this.layerTemp.RemoveAllFeature();
            this.clearFeatureHighLight();
            this.globeControl1.Refresh();
            this.sideBar1.Visible = true;
            this.sideBarPanelItem3.Visible = true;
            this.buttonItem1.Checked = true;
            this.controlContainerItem3.Visible = true;
            this.sideBarPanelItem4.Visible = true;
            this.sideBarPanelItem4.Text = "垂直净距审查";
            trackflag = "vertical";
            this.panel2.Visible = false;
            this.panel3.Visible = false;
            this.panel5.Visible = false;
            this.panel4.Visible = false;
            this.controlContainerItem5.Control = this.panel1;
            panel1.Dock = DockStyle.Fill;
            this.panel1.Visible = true;
            this.sideBar1.ExpandedPanel = this.sideBarPanelItem4;
            this.sideBar1.Refresh();
            this.Refresh();
        }

        /// <summary>
        /// Opens the city line analysis form without blocking, owned by the main form, and hands it
        /// the globe and the pipeline layer names.
        /// </summary>
        private void buttonItemSH5_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSH5.Text);
            FrmCityServerLineAnalysis frm = new FrmCityServerLineAnalysis(globeControl1, m_PipelineLayerNames);
            frm.Show(this); 
        }

        /// <summary>
        /// Opens the data check form as a modal dialog on the globe.
        /// </summary>
        private void buttonItemSJGL2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSJGL2.Text);
            FrmValiData frm = new FrmValiData(globeControl1);
            frm.ShowDialog();
        }

        private void buttonItemSJGL3_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSJGL3.Text);
            FrmEditShapeFile frm = new FrmEditShapeFile(this.globeControl1);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// After OK, the connection is read from the static ds of the settings form, so the main
        /// form and that dialog share the same object.
        /// </summary>
        private void buttonItemSJGL4_1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSJGL4_1.Text);
            FrmDatabaseParaSetting frm = new FrmDatabaseParaSetting(globeControl1);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ds = FrmDatabaseParaSetting.ds;
                if (ds != null)//避免打开数据库，但是没有选择数据库表
                {
                    // IsCloseSaved is turned off on the new connection; a cancelled dialog leaves
                    // ds untouched.
                    ds.IsCloseSaved = false;
                }
            }
        }

        /// <summary>
        /// Imports pipeline models into the database. When no connection exists, it warns, offers
        /// ConnectDB, and checks ds again because the user may close that dialog without
        /// connecting.
        /// </summary>
        private void buttonItemSJGL4_2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSJGL4_2.Text);
            if (ds == null)
            {
                MessageBox.Show("请先连接数据库", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ConnectDB(null, null);
            }
            if (ds == null) return;
            Zallavo.Forms.FrmPipelineModelDB frm = new Zallavo.Forms.FrmPipelineModelDB(this.globeControl1, ds);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Only a confirmed import adds the dialog's rukuLayer to the layer manager tree.
                this.addNodeToLayerManagerNode(frm.rukuLayer);
            }
        }

        /// <summary>
        /// Same connect-then-import sequence as the pipeline import, here for well shape data.
        /// </summary>
        private void buttonItemSJGL4_3_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSJGL4_3.Text);
            if (ds == null)
            {
                MessageBox.Show("请先连接数据库!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ConnectDB(null, null);
            }
            if (ds == null) return;
            FrmAddWellShp frm = new FrmAddWellShp(globeControl1, ds);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.addNodeToLayerManagerNode(frm.rukuLayer);
            }
        }

        /// <summary>
        /// Same connect-then-import sequence again, for FrmAddYuBiZiShp.
        /// </summary>
        private void buttonItemSJGL4_4_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSJGL4_4.Text);
            if (ds == null)
            {
                MessageBox.Show("请先连接数据库", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ConnectDB(null, null);
            }
            if (ds == null) return; 
            FrmAddYuBiZiShp frm = new FrmAddYuBiZiShp(globeControl1, ds);
           
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.addNodeToLayerManagerNode(frm.rukuLayer);
            }
        }

        /// <summary>
        /// Opens the project form as a modal dialog, with no globe or connection passed in.
        /// </summary>
        private void buttonItemSJGL5_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSJGL5.Text);

            FrmProject frm = new FrmProject();
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the metadata form modally.
        /// </summary>
        private void buttonItemSJGL6_1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSJGL6_1.Text);
            FrmMetadata frm = new FrmMetadata();
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the metadata statistics form modally.
        /// </summary>
        private void buttonItemSJGL6_2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSJGL6_2.Text);
            FrmMetadataStat frm = new FrmMetadataStat();
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the operation log form modally.
        /// </summary>
        private void buttonItemSJGL7_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSJGL7.Text);
            FrmLogOper frm = new FrmLogOper();
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens FrmMDDictory modally.
        /// </summary>
        private void buttonItemSJGL8_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSJGL8.Text);
            FrmMDDictory frm = new FrmMDDictory();
            frm.ShowDialog();
        }

        private void buttonItemSJGL9_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemSJGL9.Text);
            // Shown without blocking and without an owner, so this handler returns at once.
            FrmBACKORACLE frm = new FrmBACKORACLE();
            frm.Show();
        }

        /// <summary>
        /// Adds instruments. The user first picks a target layer from instrumenLayerNames;
        /// TreeNodeFeatureLayer then supplies the layer, and a null layer ends the handler
        /// silently.
        /// </summary>
        private void buttonItemBJ2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemBJ2.Text);
            FrmSetGoalLayer frm = new FrmSetGoalLayer(this.globeControl1, instrumenLayerNames);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                 GSOLayer destLayer = TreeNodeFeatureLayer();
                 if (destLayer == null)
                 {
                     return;
                 }
                // The add form runs without blocking and is owned by the main form, so the user
                // can keep working on the globe while it is open.
                FrmAddInstrument frmInstrument = new FrmAddInstrument(this.globeControl1, destLayer);
                 frmInstrument.Show(this); 
            }
        }

        /// <summary>
        /// Same target-layer sequence as the instrument button, using pipefittingLayerNames and the
        /// pipe fitting form.
        /// </summary>
        private void buttonItemBJ3_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemBJ3.Text);
            FrmSetGoalLayer frm = new FrmSetGoalLayer(this.globeControl1, pipefittingLayerNames);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                GSOLayer destLayer = TreeNodeFeatureLayer();
                if (destLayer == null)
                {
                    return;
                }
                FrmAddPipeFitting frmPipeFittinge = new FrmAddPipeFitting(this.globeControl1, destLayer);
                frmPipeFittinge.Show(this);
            }
        }

        /// <summary>
        /// Starts drawing a city line. The drawing action is cleared and the other drawing flags
        /// are turned off, so only the city-line mode stays active.
        /// </summary>
        private void buttonItemBJ4_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemBJ4.Text);
            Zallavo.Forms.FrmCitySevenLineType frm = new Zallavo.Forms.FrmCitySevenLineType();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.globeControl1.Globe.Action = EnumAction3D.DrawNone;
                this.m_isDrawCitySevenLine = true;
                m_isDrawTunnel = false;
                m_AddPipeLine = false;
                //尝试获取要素添加图层；
                citySevenLineType = frm.citySevenLineType;
                cityServerLineName = frm.citySevenLineName;
                // Each case looks up the layer whose caption equals the chosen type, makes it the
                // target for new features and makes it editable. A type outside the seven cases,
                // or a caption with no layer, leaves DestLayerFeatureAdd unchanged.
                switch (frm.citySevenLineType)
                {
                    case "城市红线":
                        GSOLayer redLayer = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (redLayer != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = redLayer;
                            redLayer.Editable = true;
                        }                            
                        break;
                    case "城市橙线":
                        GSOLayer orangeLayer = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (orangeLayer != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = orangeLayer;
                            orangeLayer.Editable = true;
                        }
                        break;
                    case "城市黄线":
                        GSOLayer yellowLayer = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (yellowLayer != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = yellowLayer;
                            yellowLayer.Editable = true;
                        }
                        break;
                    case "城市绿线":
                        GSOLayer greenLayer = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (greenLayer != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = greenLayer;
                            greenLayer.Editable = true;
                        }
                        break;
                    case "城市蓝线":
                        GSOLayer blueLayer = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (blueLayer != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = blueLayer;
                            blueLayer.Editable = true;
                        }
                        break;
                    case "城市紫线":
                        GSOLayer purpleLayer = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (purpleLayer != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = purpleLayer;
                            purpleLayer.Editable = true;
                        }
                        break;
                    case "城市黑线":
                        GSOLayer blackLayer = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (blackLayer != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = blackLayer;
                            blackLayer.Editable = true;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Switches the globe to polyline tracking.
        /// </summary>
        private void buttonItemBJ5_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemBJ5.Text);
            this.globeControl1.Globe.Action = EnumAction3D.TrackPolyLine;
        }

        /// <summary>
        /// Switches the globe to point-label placement on features.
        /// </summary>
        private void buttonItemBJ6_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemBJ6.Text);
            this.globeControl1.Globe.Action = EnumAction3D.FeaturePointLabel;
        }

        /// <summary>
        /// Switches the globe to section drawing.
        /// </summary>
        private void buttonItemBJ7_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemBJ7.Text);
            this.globeControl1.Globe.Action = EnumAction3D.DrawSection;
        }

        /// <summary>
        /// Switches the globe to the DrawMIndPile action.
        /// </summary>
        private void buttonItemBJ8_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemBJ8.Text);
            this.globeControl1.Globe.Action = EnumAction3D.DrawMIndPile;
        }

        /// <summary>
        /// At least two objects must be selected before InsertJointPipeline is called; with fewer,
        /// only a warning appears.
        /// </summary>
        private void buttonItemBJ9_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemBJ9.Text);
            if (globeControl1.Globe.SelObjectCount < 2)
            {
                MessageBox.Show("对不起，请至少选中2个对象！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                globeControl1.Globe.InsertJointPipeline(false);
        }

        /// <summary>
        /// Undoes the last globe edit; it is not logged like the other buttons.
        /// </summary>
        private void buttonItemBJ11_Click(object sender, EventArgs e)
        {
            this.globeControl1.Globe.UnDoEdit();
        }

        /// <summary>
        /// Redoes the last undone globe edit.
        /// </summary>
        private void buttonItemBJ12_Click(object sender, EventArgs e)
        {
            this.globeControl1.Globe.ReDoEdit();
        }

        /// <summary>
        /// Deletes every selected feature. Each deletion is also written to the globe's edit
        /// history with its layer; when the layer is null the feature is still deleted but not
        /// recorded.
        /// </summary>
        private void buttonItemBJ13_Click(object sender, EventArgs e)
        {
            if (globeControl1.Globe.SelObjectCount > 0)
            {
                for (int i = 0; i < globeControl1.Globe.SelObjectCount; i++)
                {
                    GSOFeature feat = null; GSOLayer layer = null;
                    globeControl1.Globe.GetSelectObject(i, out feat, out layer);
                    if (feat != null)
                    {
                        feat.Delete();
                        if (layer != null)
                        {
                            globeControl1.Globe.AddToEditHistroy(layer, feat, EnumEditType.Delete);
                        }
                        this.globeControl1.Refresh();
                    }
                }
            }
            else
            {
                MessageBox.Show("请选中要删除的模型！", "提示");
            }
            // The globe action is reset to DoNothing whether or not anything was deleted.
            this.globeControl1.Globe.Action = EnumAction3D.DoNothing;
        }


        /// <summary>
        /// Binds a red-line review result to the bottom grid and shows the panel 200 pixels high
        /// with the row count. A null or empty table leaves the grid and panel as they were.
        /// </summary>
        private void AddDatagridView(DataTable table)
        {
            if (table != null && table.Rows.Count > 0)
            {
                this.dataGridViewX1.DataSource = table;
                this.panelOfTable.Visible = true;
                this.panelOfTable.Height = 200;
                this.toolStripNumbers.Text = "红线审核结果"; ;
                this.toolStripFeatureLength.Text = " 共有：" + table.Rows.Count + "条";
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// 根据选中要素分类，根据属性里面的指定字段值去重
        /// </summary>
        private GSOFeatures getFeaturesByFilter(GSOFeatures features, string fieldName)
        {
            // A null collection returns null, and an empty one returns an empty collection.
            if (features == null)
            {
                return null;
            }
            GSOFeatures temFeatures = new GSOFeatures();
            for (int i = 0; i < features.Length; i++)
            {
                GSOFeature curFeat = features[i];
                // Values are compared after Trim, so " A" and "A " count as the same.
                string curGCBH = curFeat.GetValue(fieldName).ToString().Trim();
                bool isSame = false;
                // Checks the value against every feature kept so far. The result is quadratic in
                // the input size, and the first feature seen for each value is the one kept.
                for (int j = temFeatures.Length - 1; j >= 0; j--)
                {
                    GSOFeature temFeat = temFeatures[j];
                    string temGCBH = temFeat.GetValue(fieldName).ToString().Trim();
                    if (curGCBH.Equals(temGCBH))
                    {
                        isSame = true;
                        break;
                    }
                }
                if (!isSame)
                {
                    // For the values " A", "B" and "A ", the result holds two entries: the clone
                    // of the first A feature and the clone of B.
                    temFeatures.Add(curFeat.Clone());
                }
            }
            return temFeatures;
        }

        /// <summary>
        /// Stops any globe action and opens the identifier statistics form, owned by the main form,
        /// without blocking.
        /// </summary>
        private void 标识器分类统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.globeControl1.Globe.Action = EnumAction3D.DoNothing;
            FrmBSQStatis frm = new FrmBSQStatis();
            frm.Show(this);
        }

        private void 标识器分类统计ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Sets the mode string before the lasso starts, so the selection result can be handled
            // as a polygon statistics request.
            trackflag = "BSQDuoBianXiangStatis";
            this.globeControl1.Globe.Action = EnumAction3D.SelectContourLine;//多边形统计的套索选择
        }

        /// <summary>
        /// Exports to CAD. Layer names are gathered in a fixed order: pipeline, value, work well,
        /// instrument, then pipe fitting. Each name is added only once.
        /// </summary>
        private void buttonItemBJ10_1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemBJ10_1.Text);
            List<string> layerNames = new List<string>();//由于要素库下面有同名的要素类(多个工点同名的要素类)，所以用列表存储要素类名，之后在确定导出DWG是否存在同名图层；目前是存在过滤，不会导出同名图层

            for (int i = 0; i < m_PipelineLayerNames.Count; i++)
            {
                // The seven excluded names are filtered only from the pipeline list; the same name
                // in a later list is still added.
                if (m_PipelineLayerNames[i] == "移动" || m_PipelineLayerNames[i] == "联通" || m_PipelineLayerNames[i] == "电信" || m_PipelineLayerNames[i] == "共通" ||
                    m_PipelineLayerNames[i] == "有线电视" ||
                    m_PipelineLayerNames[i] == "交通信号" || m_PipelineLayerNames[i] == "供电")
                {
                    continue;
                }
                else if (!layerNames.Contains(m_PipelineLayerNames[i]))
                {
                    layerNames.Add(m_PipelineLayerNames[i]);
                }
            }
            // Example: pipeline ["供电","给水","给水"] and value ["给水","阀门"] give ["给水","阀门"].
            for (int i = 0; i < valueLayerNames.Count; i++)
            {
                if (!layerNames.Contains(valueLayerNames[i]))
                {
                    layerNames.Add(valueLayerNames[i]);
                }
            }
            for (int i = 0; i < workwellLayerNames.Count; i++)
            {
                if (!layerNames.Contains(workwellLayerNames[i]))
                {
                    layerNames.Add(workwellLayerNames[i]);
                }
            }
            for (int i = 0; i < instrumenLayerNames.Count; i++)
            {
                if (!layerNames.Contains(instrumenLayerNames[i]))
                {
                    layerNames.Add(instrumenLayerNames[i]);
                }
            }
            for (int i = 0; i < pipefittingLayerNames.Count; i++)
            {
                if (!layerNames.Contains(pipefittingLayerNames[i]))
                {
                    layerNames.Add(pipefittingLayerNames[i]);
                }
            }
            // The dialog gets the merged names and the globe, and runs modally.
            FrmExportCADS frmCADS = new FrmExportCADS(this.globeControl1, layerNames);            
            frmCADS.ShowDialog();
        }

        /// <summary>
        /// Builds the same merged, duplicate-free name list as the CAD export and passes it to the
        /// vector export dialog. A change to one list must be made in both handlers.
        /// </summary>
        private void buttonItemBJ10_2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, this.buttonItemBJ10_2.Text);
            List<string> layerNames = new List<string>();//由于要素库下面有同名的要素类(多个工点同名的要素类)，所以用列表存储要素类名，之后在确定导出DWG是否存在同名图层；目前是存在过滤，不会导出同名图层
            for (int i = 0; i < m_PipelineLayerNames.Count; i++)
            {
                if (m_PipelineLayerNames[i] == "移动" || m_PipelineLayerNames[i] == "联通" || m_PipelineLayerNames[i] == "电信" || m_PipelineLayerNames[i] == "共通" ||
                    m_PipelineLayerNames[i] == "有线电视" ||
                    m_PipelineLayerNames[i] == "交通信号" || m_PipelineLayerNames[i] == "供电")
                {
                    continue;
                }
                else if (!layerNames.Contains(m_PipelineLayerNames[i]))
                {
                    layerNames.Add(m_PipelineLayerNames[i]);
                }
            }
            for (int i = 0; i < valueLayerNames.Count; i++)
            {
                if (!layerNames.Contains(valueLayerNames[i]))
                {
                    layerNames.Add(valueLayerNames[i]);
                }
            }
            for (int i = 0; i < workwellLayerNames.Count; i++)
            {
                if (!layerNames.Contains(workwellLayerNames[i]))
                {
                    layerNames.Add(workwellLayerNames[i]);
                }
            }
            for (int i = 0; i < instrumenLayerNames.Count; i++)
            {
                if (!layerNames.Contains(instrumenLayerNames[i]))
                {
                    layerNames.Add(instrumenLayerNames[i]);
                }
            }
            for (int i = 0; i < pipefittingLayerNames.Count; i++)
            {
                if (!layerNames.Contains(pipefittingLayerNames[i]))
                {
                    layerNames.Add(pipefittingLayerNames[i]);
                }
            }
            // Runs modally with the globe and the merged layer names.
            FrmExportVector frm = new FrmExportVector(this.globeControl1, layerNames);            
            frm.ShowDialog();
        }
    }
}
