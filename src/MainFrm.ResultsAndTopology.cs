/*
 * Handles the main form's query-result grid and its pipe-network analyses on the globe. A right
 * click on a grid row uses the row's 编号 value (or 标识器编号 when there is no 编号 column) to find a
 * feature in the current query layer and stores it in contextMenuStrip1.Tag. The context menu, the
 * double-click handler and timer1 then fly to that feature and flash it, either alone or together
 * with every row of the grid. Other handlers set drawing, editing, selecting and saving on layers
 * named in layer-tree node tags, and sum pipe lengths. The rest run connectivity,
 * upstream/downstream trace, burst and valve-closing analyses through a network dataset named
 * after the layer's dataset plus "Network". Each analysis keeps its result features in a field
 * that a matching Clear method un-highlights and resets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using GeoScene.Engine;
using GeoScene.Data;
using GeoScene.Globe;

using System.Collections;
using System.Data;

namespace Zallavo
{
    public partial class MainFrm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// 获取查询结果的总长度
        /// </summary>
        /// <param name="currentQlayer">当前查询图层名称</param>
        /// <param name="totalLength">初始长度</param>
        /// <returns>累加后的总长度</returns>
        public double PipeLength(string currentQlayer, double totalLength)
        {
            // The loop runs over every row except the last, so a grid with only one row adds
            // nothing and returns the starting length unchanged.
            if (dataGridViewX1.Rows.Count - 1 != 0)
            {
                // With 4 grid rows, rows 0, 1 and 2 are summed and row 3 is skipped.
                for (int i = 0; i < dataGridViewX1.Rows.Count - 1; i++)
                {
                    string id = "";

                    // The key column is chosen per row, and it is 编号 whenever that column exists.
                    // A null cell value would throw at ToString.
                    if (dataGridViewX1.Columns.Contains("编号"))
                    {
                        id = dataGridViewX1.Rows[i].Cells["编号"].Value.ToString().Trim();
                    }
                    else
                    {
                        id = dataGridViewX1.Rows[i].Cells["标识器编号"].Value.ToString().Trim();
                    }

                    // The layer is looked up again on every row, by the caption passed in, not by
                    // m_CurrentQueryLayer.
                    GSOLayer tmplayer = globeControl1.Globe.Layers.GetLayerByCaption(currentQlayer);
                    // The name match is not exact, so the features returned need not all carry
                    // exactly this id. Their lengths are all added.
                    GSOFeatures feas = tmplayer.GetFeatureByName(id, false);

                    for (int j = 0; j < feas.Length; j++)
                    {
                        GSOFeature fea = feas[j];

                        // Features whose geometry is not a 3D polyline add no length.
                        GSOGeoPolyline3D line = fea.Geometry as GSOGeoPolyline3D;
                        if (line == null)
                        {
                            continue;
                        }

                        // The length is the spatial length measured with the radius in
                        // FPubVar.g_dRadius, and it is added to the running total.
                        double spaceLength = line.GetSpaceLength(true, FPubVar.g_dRadius);

                        totalLength = totalLength + spaceLength;
                    }
                }
            }

            // The result is the caller's starting value plus the summed lengths. Callers can chain
            // calls across layers by passing the previous result back in.
            return totalLength;
        }

        /// <summary>
        /// Flies to the feature stored by the grid's right-click handler, then starts it flashing.
        /// </summary>
        private void FlyToMenu_Click(object sender, EventArgs e)
        {
            GSOFeature feature = contextMenuStrip1.Tag as GSOFeature;
            if (feature == null) return;

            // For a pipe, the camera target is the point halfway along the line rather than the
            // feature as a whole.
            if (feature.Geometry != null && feature.Geometry.Type == GSOGeoType.GeoPolyline3D)
            {
                GSOGeoPolyline3D polyline = feature.Geometry as GSOGeoPolyline3D;
                double len = polyline.GetSpaceLength(true, FPubVar.g_dRadius);

                // The segment starts at the line's start and ends at half its length. For a
                // 200-unit pipe that is 0 to 100, so the segment's end is the pipe's midpoint.
                GSOGeoPolyline3D polylineSeg = polyline.GetSegment(0, len / 2d);

                // This takes the last point of the segment's last part, which is the far end of
                // the half-length segment.
                GSOPoint3d point = polylineSeg[polylineSeg.PartCount - 1][polylineSeg[polylineSeg.PartCount - 1].Count - 1];

                // Flies to the midpoint relative to the ground, with heading 0 and tilt 45. The
                // last argument is 5 here, against 3 in the non-polyline branch.
                globeControl1.Globe.FlyToPosition(point, EnumAltitudeMode.RelativeToGround, 0.0, 45.0, 5.0);
            }
            else
            {
                globeControl1.Globe.FlyToFeature(feature, 0, 45, 3);
            }

            // Flashing starts after the flight has been requested, using the same feature in the
            // menu Tag.
            LightMenu_Click(sender, e);
        }

        /// <summary>
        /// Only sets the mode and starts the timer; timer1_Tick does the flashing.
        /// </summary>
        private void LightMenu_Click(object sender, EventArgs e)
        {
            // flashflag is compared with "single" and "all" in timer1_Tick, so these exact strings
            // must match there.
            this.flashflag = "single";
            timer1.Start();
        }

        /// <summary>
        /// Flashes every feature listed in the grid rather than only the right-clicked one.
        /// </summary>
        private void AllLightMenuItem_Click(object sender, EventArgs e)
        {
            this.flashflag = "all";
            timer1.Start();
        }

        /// <summary>
        /// 控制定位图层的闪烁
        /// </summary>
        /// <param name="sender">控件对象</param>
        /// <param name="e">eventargs</param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Both modes, including "all", need a feature in the menu Tag before a tick has any
            // effect.
            GSOFeature feature = contextMenuStrip1.Tag as GSOFeature;
            if (feature == null) return;

            // count runs from 0 to 40, one step per tick. Odd counts turn highlighting on and even
            // counts turn it off, so there are 20 on/off cycles.
            if (count < 40)
            {
                count++;
                // Tracing a single-feature flash: tick 1 sets HighLight true, tick 2 false, and so
                // on up to tick 40 (false). The feature therefore ends unhighlighted.
                if (flashflag == "single")
                {
                    if (feature != null)
                    {
                        if (count % 2 != 0)
                        {
                            feature.HighLight = true;
                            globeControl1.Refresh();
                        }
                        else
                        {
                            feature.HighLight = false;
                            globeControl1.Refresh();
                        }
                    }
                }
                else if (flashflag == "all")
                {
                    // The feature set is rebuilt from the grid's DataTable and the current query
                    // layer on every tick, so it follows the grid's contents while flashing.
                    GSOFeatures feas = Utility.Table2Features(dataGridViewX1.DataSource as DataTable, MainFrm.m_CurrentQueryLayer, globeControl1);

                    // An empty result still advances count, so the timer stops on schedule even
                    // with nothing to flash.
                    if (feas.Length > 0)
                    {
                        // All features switch together and the globe is refreshed once per tick,
                        // not once per feature.
                        if (count % 2 != 0)
                        {
                            for (int i = 0; i < feas.Length; i++)
                            {
                                GSOFeature fea = feas[i] as GSOFeature;
                                fea.HighLight = true;

                            }

                            globeControl1.Refresh();
                        }
                        else
                        {
                            for (int i = 0; i < feas.Length; i++)
                            {
                                GSOFeature fea = feas[i] as GSOFeature;
                                fea.HighLight = false;

                            }
                            globeControl1.Refresh();
                        }
                    }
                }
            }
            else
            {
                // The tick after count reaches 40 stops the timer and resets count, so the next
                // flash request starts a fresh 40-tick run.
                timer1.Stop();
                count = 0;
            }

        }

        #region 统计查询结果右击菜单定位事件

        /// <summary>
        /// Records the row of the last clicked cell in rowIndex.
        /// </summary>
        private void dataGridViewX1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.rowIndex = e.RowIndex;
        }

        /// <summary>
        /// 编写评定结果右键菜单单击事件
        /// </summary>
        /// <param name="sender">控件对象</param>
        /// <param name="e">MouseEventargs</param>
        private void dataGridViewX1_MouseClick(object sender, MouseEventArgs e)
        {

            // Any mouse click on the grid first turns off the highlight left on the previously
            // chosen feature, whichever button is pressed.
            GSOFeature oldFeature = contextMenuStrip1.Tag as GSOFeature;
            if (oldFeature != null && oldFeature.HighLight)
            {
                oldFeature.HighLight = false;
            }

            // Only a right click over a data row changes the chosen feature; other clicks just
            // clear the highlight.
            if (e.Button == MouseButtons.Right)
            {
                // The hit test uses the mouse position, so the row under the cursor is used even
                // if it was never selected.
                DataGridView.HitTestInfo hit = dataGridViewX1.HitTest(e.X, e.Y);
                if (hit.RowIndex > -1)
                {
                    string featureName = "";
                    // As in PipeLength, 编号 takes priority over 标识器编号 when both columns exist.
                    if (dataGridViewX1.Columns.Contains("编号"))
                    {
                        featureName = dataGridViewX1.Rows[hit.RowIndex].Cells["编号"].Value.ToString();
                    }
                    else
                    {
                        featureName = dataGridViewX1.Rows[hit.RowIndex].Cells["标识器编号"].Value.ToString();
                    }

                    // The menu is shown before the feature lookup below. If no match is found, the
                    // menu Tag keeps the earlier feature.
                    contextMenuStrip1.Show(dataGridViewX1, e.X, e.Y);

                    featureName = featureName.Trim();

                    GSOLayer layer = null;
                    // With no current query layer set, the caption is taken from the
                    // toolStripNumbers text.
                    if (m_CurrentQueryLayer == null)
                    {
                        layer = globeControl1.Globe.Layers.GetLayerByCaption(toolStripNumbers.Text);
                    }
                    else
                    {
                        layer = globeControl1.Globe.Layers.GetLayerByCaption(m_CurrentQueryLayer);
                    }
                    // A missing layer ends the handler with the menu already shown and the Tag
                    // unchanged.
                    if (layer == null) return;
                    // The name search is not exact, so the loop below keeps only the first feature
                    // whose name equals the trimmed row value.
                    GSOFeatures feas = layer.GetFeatureByName(featureName, false);

                    for (int i = 0; i < feas.Length; i++)
                    {
                        if (feas[i].Name == featureName)
                        {
                            // This Tag is the feature read by FlyToMenu_Click, LightMenu_Click and
                            // timer1_Tick.
                            contextMenuStrip1.Tag = feas[i];

                            break;
                        }
                    }

                }

            }
        }
        #endregion

        #region DataGridViewX1双击事件
        /// <summary>
        /// 编写评定结果数据网格控件双击事件
        /// </summary>
        /// <param name="sender">控件对象</param>
        /// <param name="e">MouseEventargs</param>
        private void dataGridViewX1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking a row with the left button flies to its feature. For pipes it also
            // makes that feature the one to flash.
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hit = dataGridViewX1.HitTest(e.X, e.Y);
                if (hit.RowIndex > -1)
                {
                    string featureName = "";
                    // The key column and layer are chosen by the same rules as in the right-click
                    // handler.
                    if (dataGridViewX1.Columns.Contains("编号"))
                    {
                        featureName = dataGridViewX1.Rows[hit.RowIndex].Cells["编号"].Value.ToString();
                    }
                    else
                    {
                        featureName = dataGridViewX1.Rows[hit.RowIndex].Cells["标识器编号"].Value.ToString();
                    }


                    featureName = featureName.Trim();

                    GSOLayer layer = null;
                    if (m_CurrentQueryLayer == null)
                    {
                        layer = globeControl1.Globe.Layers.GetLayerByCaption(toolStripNumbers.Text);
                    }
                    else
                    {
                        layer = globeControl1.Globe.Layers.GetLayerByCaption(m_CurrentQueryLayer);
                    }
                    // A missing layer leaves the double-click with no effect and no message.
                    if (layer != null)
                    {
                        // As in the right-click handler, only features whose name equals the row
                        // value exactly are acted on.
                        GSOFeatures feas = layer.GetFeatureByName(featureName, false);

                        for (int i = 0; i < feas.Length; i++)
                        {
                            if (feas[i].Name == featureName)
                            {
                                GSOFeature feature = feas[i];

                                if (feature == null)
                                {
                                    continue;
                                }

                                // Pipes are targeted at their midpoint, found the same way as in
                                // FlyToMenu_Click.
                                if (feature.Geometry != null && feature.Geometry.Type == GSOGeoType.GeoPolyline3D)
                                {
                                    GSOGeoPolyline3D polyline = feature.Geometry as GSOGeoPolyline3D;
                                    double len = polyline.GetSpaceLength(true, FPubVar.g_dRadius);

                                    GSOGeoPolyline3D polylineSeg = polyline.GetSegment(0, len / 2d);

                                    GSOPoint3d point = polylineSeg[polylineSeg.PartCount - 1][polylineSeg[polylineSeg.PartCount - 1].Count - 1];

                                    globeControl1.Globe.FlyToPosition(point, EnumAltitudeMode.RelativeToGround, 0.0, 45.0, 5.0);

                                    // The double-clicked feature becomes the one that flashes.
                                    // Only the polyline branch starts the flashing.
                                    contextMenuStrip1.Tag = feature;
                                    LightMenu_Click(sender, e);
                                }
                                else
                                {


                                    // Non-polyline features are flown to directly and are not
                                    // flashed.
                                    globeControl1.Globe.FlyToFeature(feature, 0, 45, 3);
                                }

                                // The loop goes on after a match, so every feature with exactly
                                // this name is handled in turn.
                                continue;
                            }

                        }

                    }

                }
            }
        }
        #endregion

        #region 添加不规则绘制线
        /// <summary>
        /// 编写添加线的鼠标左键单击事件
        /// </summary>
        /// <param name="sender">控件对象</param>
        /// <param name="e">eventargs</param>
        private void btnAddLine_Click(object sender, EventArgs e)
        {
            // Features drawn next go into the globe's memory layer, which MainFrm_FormClosing
            // saves to KML.
            this.globeControl1.Globe.DestLayerFeatureAdd = this.globeControl1.Globe.MemoryLayer;
            // Setting the action puts the globe into interactive polyline drawing.
            this.globeControl1.Globe.Action = EnumAction3D.DrawPolyline;
        }

        /// <summary>
        /// 编写添加面的鼠标左键单击事件
        /// </summary>
        /// <param name="sender">控件对象</param>
        /// <param name="e">eventargs</param>
        private void btnAddPolygon_Click(object sender, EventArgs e)
        {
            // Same target layer as btnAddLine_Click, but the globe now draws polygons.
            this.globeControl1.Globe.DestLayerFeatureAdd = this.globeControl1.Globe.MemoryLayer;
            this.globeControl1.Globe.Action = EnumAction3D.DrawPolygon;
        }
        #endregion

        #region 图层右键菜单
        /// <summary>
        /// 设置为可编辑
        /// </summary>
        /// <param name="sender">控件对象</param>
        /// <param name="e">eventargs</param>
        private void FeatureAddLayerMenuItem_Click(object sender, EventArgs e)
        {
            // Once checked, this item only points new features at a layer; clicking it again does
            // nothing, and nothing here unchecks it.
            if (!this.FeatureAddLayerMenuItem.Checked)
            {
                // The right-clicked tree node is kept in the context menu's Tag. Its own Tag holds
                // a '|'-separated string whose second field is the layer caption.
                TreeNode tab = this.layerNodeContexMenu.Tag as TreeNode;

                this.FeatureAddLayerMenuItem.Checked = true;

                // For a node tag "a|给水管线", Split('|')[1] gives the caption "给水管线". A tag without
                // '|' would throw here.
                GSOLayer layer = this.globeControl1.Globe.Layers.GetLayerByCaption(tab.Tag.ToString().Split('|')[1]);

                this.globeControl1.Globe.DestLayerFeatureAdd = layer;
            }
        }

        /// <summary>
        /// 设置为可选
        /// </summary>
        /// <param name="sender">控件对象</param>
        /// <param name="e">eventargs</param>
        private void LayerSelectableMenuItem_Click(object sender, EventArgs e)
        {

            TreeNode tab = this.layerNodeContexMenu.Tag as TreeNode;
            int index = tab.Index;
            // Unlike the other layer menu items, the layer is picked by the node's position among
            // its siblings. Tree order must therefore match the globe's layer order.
            GSOLayer layer = globeControl1.Globe.Layers[index];

            // The check mark is flipped first and then copied to the layer, so menu state and
            // layer state stay the same.
            this.LayerSelectableMenuItem.Checked = !this.LayerSelectableMenuItem.Checked;
            layer.Selectable = this.LayerSelectableMenuItem.Checked;
        }

        /// <summary>
        /// 单击编辑332上下文菜单中的“可编辑”菜单时的事件函数。
        /// </summary>
        /// <param name="sender">触发此事件的对象。</param>
        /// <param name="e">EventArgs 对象</param>
        private void LayerEditableMenuItem_Click(object sender, EventArgs e)
        {

            TreeNode tab = layerNodeContexMenu.Tag as TreeNode;

            // The layer is found from the caption in the node tag, as in
            // FeatureAddLayerMenuItem_Click.
            GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(tab.Tag.ToString().Split('|')[1]);

            // Each click toggles editing, and the menu check shows the new state.
            this.LayerEditableMenuItem.Checked = !this.LayerEditableMenuItem.Checked;
            layer.Editable = this.LayerEditableMenuItem.Checked;
        }


        /// <summary>
        /// 保存字段一致且增加的要素图层到工程里
        /// </summary>
        /// <param name="sender">触发此事件的对象。</param>
        /// <param name="e">EventArgs 对象</param>
        private void SaveLayerMenuItem_Click(object sender, EventArgs e)
        {

            TreeNode tab = this.layerNodeContexMenu.Tag as TreeNode;
            int index = tab.Index;

            // The caption is the second '|'-separated field of the node tag.
            string trueLayerName = tab.Tag.ToString().Split('|')[1];

            GSOLayer layer = this.globeControl1.Globe.Layers.GetLayerByCaption(trueLayerName) as GSOLayer;
            // Writes the layer's dataset, including features added or edited on it.
            layer.Dataset.Save();
        }
        #endregion

        #region 管线长度统计
        /// <summary>
        /// 统计管线图层在多边形范围内（为空时为全部）的管线长度
        /// </summary>
        /// <param name="polygon">统计范围，为空时统计全部</param>
        /// <param name="pipelineLayerCaption">管线图层名称</param>
        /// <returns>参与统计的管线要素</returns>
        private GSOFeatures Intersects_Pipeline(GSOGeoPolygon3D polygon, string pipelineLayerCaption)
        {
            // A missing layer returns null before anything is added to pipeLineDis.
            GSOLayer layer = this.globeControl1.Globe.Layers.GetLayerByCaption(pipelineLayerCaption);
            if (layer == null) return null;

            GSOFeatureLayer pipelineLayer = layer as GSOFeatureLayer;
            GSOFeatureDataset dataset = (pipelineLayer as GSOLayer).Dataset as GSOFeatureDataset;

            GSOFeatures feas = new GSOFeatures();

            // With no polygon, every feature in the layer is counted; otherwise only those the
            // polygon finds.
            if (polygon == null)
                feas = (pipelineLayer as GSOLayer).GetAllFeatures();
            else
                feas = (pipelineLayer as GSOLayer).FindFeaturesInPolygon(polygon, false);

            // The sum starts at 0.01 rather than 0 and is truncated below. Lengths 12.6 and 7.5
            // give 0.01 + 20.1 = 20.11, reported as 20.
            double dis = 0.01;

            for (int i = 0; i < feas.Length; i++)
            {
                GSOFeature fea = feas[i];

                GSOGeoPolyline3D line = fea.Geometry as GSOGeoPolyline3D;
                if (line == null)
                {
                    continue;
                }

                // Only 3D polylines add length, measured with the radius in FPubVar.g_dRadius.
                double spaceLength = line.GetSpaceLength(true, FPubVar.g_dRadius);

                dis = dis + spaceLength;

                // Features are highlighted only for a polygon search, so counting a whole layer
                // changes nothing on the globe.
                if (polygon != null)
                    fea.HighLight = true;
            }

            //显示统计数，取整数部分
            double disLen = Math.Truncate(dis);

            // The truncated total is stored under the layer caption. The returned features are all
            // those searched, including any non-polyline ones.
            pipeLineDis.Add(pipelineLayerCaption, disLen);

            return feas;


        }

        /// <summary>
        /// Returns the features of the named layer that the polygon finds, or all of them when the
        /// polygon is null.
        /// </summary>
        private GSOFeatures Polygon_Contain_PointAnalysis(GSOGeoPolygon3D polygon, string layername)
        {
            GSOFeatures outFeature = new GSOFeatures();

            GSOLayer layer = this.globeControl1.Globe.Layers.GetLayerByCaption(layername);
            // A missing layer gives an empty collection, not null, unlike Intersects_Pipeline.
            if (layer == null)
            {
                return outFeature;
            }

            GSOFeatureLayer featureLayer = layer as GSOFeatureLayer;
            if (featureLayer != null)
            {
                GSOFeatureDataset featureDataset = (featureLayer as GSOLayer).Dataset as GSOFeatureDataset;
            }


            // The layer found by caption is used through a cast to GSOFeatureLayer, so a layer of
            // another type would fail here.
            if (polygon == null)
            {
                outFeature = (featureLayer as GSOLayer).GetAllFeatures();
            }
            else
            {
                outFeature = (featureLayer as GSOLayer).FindFeaturesInPolygon(polygon, false);
            }

            return outFeature;

        }
        #endregion

        #region 清除拓扑分析结果
        /// <summary>
        /// 单击"拓扑分析"->"清除分析结果"菜单时的事件函数。
        /// </summary>
        /// <param name="sender">触发此事件的对象。</param>
        /// <param name="e">EventArgs 对象</param>
        private void buttonItem47_Click(object sender, EventArgs e)
        {
            // Clears the globe's analysis display, the result grid and panel, and then any feature
            // highlighting.
            this.globeControl1.Globe.ClearAnalysis();
            dataGridViewX1.DataSource = null;

            panelOfTable.Visible = false;

            clearFeatureHighLight();
        }
        #endregion

        #region 动作菜单检查状态
        /// <summary>
        /// 点击子菜单时，取消其他子菜单的选中状态
        /// </summary>
        private void ActionToolMenuChecked()
        {
            // Each block unchecks the menu buttons whose tool needs a globe action other than the
            // current one.
            if (globeControl1.Globe.Action != EnumAction3D.TrackPolyline)
            {
                buttonItemFX2_1.Checked = false;
                buttonItemFX2_4.Checked = false;
                buttonItemFX2_3.Checked = false;
                buttonItemFX4_3.Checked = false;
            }
            // Leaving object selection also removes connectivity and valve-closing results, since
            // those analyses rely on selected objects.
            if (globeControl1.Globe.Action != EnumAction3D.SelectObject)
            {
                buttonItemFX3_6.Checked = false;

                ClearConnexityAnalysis();

                buttonItemFX3_5.Checked = false;

                ClearCloseValvesAnalysis();
            }
            // The polygon-tracking buttons stay checked only while the action is TrackPolygon.
            if (globeControl1.Globe.Action != EnumAction3D.TrackPolygon)
            {
                buttonItemFX4_2.Checked = false;
                buttonItemFX4_1.Checked = false;

            }


        }
        #endregion

        #region 拓扑分析

        /// <summary>
        /// 执行连通分析
        /// </summary>
        private void ConnexityAnalysis()
        {
            // Needs m_ConnexityAnalysisFirstLayer and both connectivity features to be set first;
            // a null one would throw.
            GSODataset dataset = m_ConnexityAnalysisFirstLayer.Dataset;
            string datasetName = dataset.Name;
            // The network topology is a separate dataset in the same data source, named after the
            // layer's dataset with "Network" appended.
            GSONetworkDataset network = dataset.DataSource.GetDatasetByName(datasetName + "Network") as GSONetworkDataset;
            if (network == null)
            {
                MessageBox.Show("该图层没有创建网络拓扑，请先创建网络拓扑信息再进行分析！", "提示");
                return;
            }

            int[] NLT;
            // The analysis runs between the two chosen features' IDs and returns the IDs of the
            // connecting features in NLT.
            network.ConnexityAnalysis(m_ConnexityAnalysisFirstFeature.ID, m_ConnexityAnaylsisSecondFeature.ID, out NLT, false, true);

            // The IDs are resolved in the first feature's layer only, so both features are taken
            // to lie in that layer.
            m_ConnexityAnalyResFeatures = m_ConnexityAnalysisFirstLayer.GetFeaturesByIDs(NLT);
            // An empty or null result means the two pipes are not connected. The message names
            // both feature IDs.
            if (m_ConnexityAnalyResFeatures == null || m_ConnexityAnalyResFeatures.Length < 1)
            {
                string tips1 = "管线：" + m_ConnexityAnalysisFirstFeature.ID;
                string tips2 = "管线：" + m_ConnexityAnaylsisSecondFeature.ID;
                MessageBox.Show(tips1 + " 与 " + tips2 + " 不连通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int nCnt = m_ConnexityAnalyResFeatures.Length;
            // Each connecting feature is highlighted, and each polyline with a 3D line style gets
            // an animated arrow.
            for (int i = 0; i < nCnt; i++)
            {
                m_ConnexityAnalyResFeatures[i].HighLight = true;

                GSOGeoPolyline3D polyline = m_ConnexityAnalyResFeatures[i].Geometry as GSOGeoPolyline3D;
                if (polyline != null)
                {
                    GSOLineStyle3D pStyle = polyline.Style as GSOLineStyle3D;
                    if (pStyle != null)
                    {
                        // An existing arrow style is reused; only a missing one is created before
                        // its body length is set to 8.
                        if (pStyle.ArrowStyle == null)
                        {
                            pStyle.ArrowStyle = new GSOArrowStyle();
                        }
                        pStyle.ArrowStyle.BodyLen = 8f;
                        pStyle.ArrowVisible = true;

                        pStyle.ArrowStyle.Play();
                    }
                }
            }

            // One refresh after all features have been changed.
            globeControl1.Refresh();

            return;

        }

        #region 清除拓扑分析
        /// <summary>
        /// 清除连通性分析
        /// </summary>
        private void ClearConnexityAnalysis()
        {
            // Each step checks for null first, so this can run when no connectivity analysis was
            // made.
            if (m_ConnexityAnalysisFirstFeature != null)
            {
                m_ConnexityAnalysisFirstFeature.HighLight = false;
                m_ConnexityAnalysisFirstFeature.Label = null;
            }
            if (m_ConnexityAnaylsisSecondFeature != null)
            {
                m_ConnexityAnaylsisSecondFeature.HighLight = false;
                m_ConnexityAnaylsisSecondFeature.Label = null;
            }
            // Clearing both features and layers means a new analysis must pick both again.
            m_ConnexityAnalysisFirstFeature = null;
            m_ConnexityAnaylsisSecondFeature = null;

            m_ConnexityAnalysisFirstLayer = null;
            m_COnnexityAnalysisSecondLayer = null;

            // Arrows are hidden but their styles stay on the features, so a later analysis reuses
            // them.
            if (m_ConnexityAnalyResFeatures != null)
            {
                int nCnt = m_ConnexityAnalyResFeatures.Length;
                for (int i = 0; i < nCnt; i++)
                {
                    m_ConnexityAnalyResFeatures[i].HighLight = false;

                    GSOGeoPolyline3D polyline = m_ConnexityAnalyResFeatures[i].Geometry as GSOGeoPolyline3D;
                    if (polyline != null)
                    {
                        GSOLineStyle3D pStyle = polyline.Style as GSOLineStyle3D;
                        if (pStyle != null)
                        {
                            pStyle.ArrowVisible = false;
                        }
                    }
                }
                m_ConnexityAnalyResFeatures = null;
            }
        }

        /// <summary>
        /// 清除关阀分析
        /// </summary>
        private void ClearCloseValvesAnalysis()
        {
            // The valve labels are cleared only when result features exist; m_CloseValvesList
            // holds the features whose labels are reset.
            if (m_CloseValvesAnalyResFeatures != null)
            {
                // Each list entry is cast to GSOFeature and its Label is used directly, so every
                // entry needs a non-null label.
                for (int i = 0; i < m_CloseValvesList.Count; i++)
                {
                    GSOFeature fea = m_CloseValvesList[i] as GSOFeature;
                    fea.Label.Text = "";
                }

                globeControl1.Refresh();
                this.m_CloseValvesAnalyResFeatures = null;
                // A new empty list replaces the old one, so the next FrmCloseValves.getForm call
                // gets a fresh list.
                this.m_CloseValvesList = new ArrayList();
            }
        }

        /// <summary>
        /// 清除增压站分析
        /// </summary>
        private void ClearBoosterValvesAnalysis()
        {
            // Same steps as ClearCloseValvesAnalysis, for the booster-station results and list.
            if (m_BoosterValvesAnalyResFeatures != null)
            {
                for (int i = 0; i < m_BoosterValvesList.Count; i++)
                {
                    GSOFeature fea = m_BoosterValvesList[i] as GSOFeature;
                    fea.Label.Text = "";
                }

                globeControl1.Refresh();
                this.m_BoosterValvesAnalyResFeatures = null;
                this.m_BoosterValvesList = new ArrayList();
            }
        }

        /// <summary>
        /// 窗体关闭前保存memorylayer,下次打开可显示红线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainFrm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The memory layer, which holds drawn lines and polygons, is written to MyPlace.kml in
            // the application folder. Each close overwrites the previous file.
            globeControl1.Globe.MemoryLayer.SaveAs(Application.StartupPath + "/MyPlace.kml");
        }
        #endregion

        #region 回溯追踪分析
        /// <summary>
        /// 清除上游/下游回溯分析
        /// </summary>
        private void ClearUpDownTraceAnalysis()
        {
            // Undoes NetworkTraceUpDown: it turns off highlights and hides arrows, and leaves the
            // arrow styles in place.
            if (m_TraceUpDownAnalyResFeatures != null)
            {
                int nCnt = m_TraceUpDownAnalyResFeatures.Length;
                for (int i = 0; i < nCnt; i++)
                {
                    m_TraceUpDownAnalyResFeatures[i].HighLight = false;

                    GSOGeoPolyline3D polyline = m_TraceUpDownAnalyResFeatures[i].Geometry as GSOGeoPolyline3D;
                    if (polyline != null)
                    {
                        GSOLineStyle3D pStyle = polyline.Style as GSOLineStyle3D;
                        if (pStyle != null)
                        {
                            pStyle.ArrowVisible = false;
                        }
                    }
                }

                // Setting the field to null also keeps a second call from doing anything.
                m_TraceUpDownAnalyResFeatures = null;
            }
        }

        /// <summary>
        /// 清除爆管分析
        /// </summary>
        private void ClearAffectedPipeLine()
        {
            // Only highlights are turned off, since AffectedPipeLine adds no arrows.
            if (m_AffectedPipeLines != null)
            {
                int nCnt = m_AffectedPipeLines.Length;
                for (int i = 0; i < nCnt; i++)
                {
                    m_AffectedPipeLines[i].HighLight = false;
                }
                m_AffectedPipeLines = null;
            }
        }


        /// <summary>
        ///  网络回溯分析管理上下游
        /// </summary>
        /// <param name="bTraceUp">true为上游，false为下游</param>
        private void NetworkTraceUpDown(bool bTraceUp)
        {
            // The checks run in order: a selected object, a polyline geometry, a layer, a dataset
            // with a data source, then a network dataset. Each failure shows a message and stops.
            if (globeControl1.Globe.SelectedObject == null)
            {
                MessageBox.Show("请点击“编辑”—“选中对象”选择一条线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            GSOFeature fea = globeControl1.Globe.SelectedObject;

            if (fea.Geometry == null || fea.Geometry.Type != GSOGeoType.GeoPolyline3D)
            {
                MessageBox.Show("请点击“编辑”—“选中对象”选择一条线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (globeControl1.Globe.SelectedObjectLayer == null)
            {
                MessageBox.Show("选中管线所在图层为空！", "提示");
                return;
            }
            // A layer whose dataset has no data source cannot hold a network dataset, so it is
            // refused here.
            GSODataset dataset = globeControl1.Globe.SelectedObjectLayer.Dataset;
            if (dataset == null || dataset.DataSource == null)
            {
                MessageBox.Show("选中管线所在图层不是数据库图层！", "提示");
                return;
            }

            string datasetName = dataset.Name;
            // The network is found by the naming rule used in ConnexityAnalysis: dataset name plus
            // "Network".
            GSONetworkDataset network = dataset.DataSource.GetDatasetByName(datasetName + "Network") as GSONetworkDataset;
            if (network == null)
            {
                MessageBox.Show("选中管线所在图层没有创建拓扑！", "提示");
                return;
            }

            int[] FIDs;
            // bTraceUp chooses the direction: true traces upstream and false downstream from the
            // selected pipe.
            network.TraceUpDownAnalysis(fea.ID, out FIDs, bTraceUp, false, true);

            // The IDs are resolved in the selected layer and replace the previous trace results in
            // this field.
            this.m_TraceUpDownAnalyResFeatures = globeControl1.Globe.SelectedObjectLayer.GetFeaturesByIDs(FIDs);
            if (m_TraceUpDownAnalyResFeatures == null || m_TraceUpDownAnalyResFeatures.Length < 1)
            {
                string tips = "没有上游！";
                // The message names the direction that was asked for.
                if (!bTraceUp)
                {
                    tips = "没有下游！";
                }
                MessageBox.Show(tips);
                return;
            }

            int nCnt = m_TraceUpDownAnalyResFeatures.Length;
            for (int i = 0; i < nCnt; i++)
            {
                m_TraceUpDownAnalyResFeatures[i].HighLight = true;

                GSOGeoPolyline3D polyline = m_TraceUpDownAnalyResFeatures[i].Geometry as GSOGeoPolyline3D;
                if (polyline != null)
                {
                    GSOLineStyle3D pStyle = polyline.Style as GSOLineStyle3D;
                    if (pStyle != null)
                    {
                        // Arrow settings are applied only when the style has no arrow yet, so an
                        // existing arrow keeps its size, colour and speed.
                        if (pStyle.ArrowStyle == null)
                        {
                            pStyle.ArrowStyle = new GSOArrowStyle();
                            pStyle.ArrowStyle.BodyWidth = 2f;
                            pStyle.ArrowStyle.BodyLen = 6f;
                            pStyle.ArrowStyle.HeadWidth = 8f;
                            pStyle.ArrowStyle.HeadLen = 10f;

                            pStyle.ArrowStyle.OutlineVisible = true;
                            pStyle.ArrowStyle.OutlineColor = Color.Red;

                            // The speed is halved from the new arrow style's own starting value.
                            pStyle.ArrowStyle.Speed = pStyle.ArrowStyle.Speed / 2;
                        }

                        // Arrows are shown and played whether the style is new or reused.
                        pStyle.ArrowVisible = true;

                        pStyle.ArrowStyle.Play();
                    }
                }
            }
            globeControl1.Refresh();
        }
        #endregion

        #region 爆管分析

        /// <summary>
        /// 爆管分析主干函数
        /// </summary>
        /// <param name="bTraceUp">true为上游，false为下游</param>
        private void AffectedPipeLine(bool bTraceUp)
        {
            // Runs the same trace as NetworkTraceUpDown, but only highlights the results and fails
            // silently after the first two checks.
            if (globeControl1.Globe.SelectedObject == null)
            {
                MessageBox.Show("请点击“编辑”—“选中对象”选择一条线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            GSOFeature fea = globeControl1.Globe.SelectedObject;
            if (fea.Geometry == null || fea.Geometry.Type != GSOGeoType.GeoPolyline3D)
            {
                MessageBox.Show("请点击“编辑”—“选中对象”选择一条线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // From here on, a missing layer, dataset or network ends the analysis without a
            // message.
            if (globeControl1.Globe.SelectedObjectLayer == null)
            {
                return;
            }
            GSODataset dataset = globeControl1.Globe.SelectedObjectLayer.Dataset;
            if (dataset == null || dataset.DataSource == null)
            {
                return;
            }

            string datasetName = dataset.Name;
            GSONetworkDataset network = dataset.DataSource.GetDatasetByName(datasetName + "Network") as GSONetworkDataset;
            if (network == null)
            {
                return;
            }

            int[] FIDs;
            // bTraceUp gives the direction, as in NetworkTraceUpDown.
            network.TraceUpDownAnalysis(fea.ID, out FIDs, bTraceUp, false, true);

            // The results replace any earlier burst-analysis set. ClearAffectedPipeLine undoes
            // them.
            this.m_AffectedPipeLines = globeControl1.Globe.SelectedObjectLayer.GetFeaturesByIDs(FIDs);
            if (m_AffectedPipeLines == null || m_AffectedPipeLines.Length < 1)
            {
                return;
            }

            int nCnt = m_AffectedPipeLines.Length;
            for (int i = 0; i < nCnt; i++)
            {
                // Affected pipes are only highlighted; no arrows are added.
                m_AffectedPipeLines[i].HighLight = true;
            }


            globeControl1.Refresh();
        }
        #endregion

        #region 流向箭头
        /// <summary>
        /// Shows or hides flow arrows on every feature of the pipe layer named by the caption,
        /// creating arrow styles where missing.
        /// </summary>
        private void Flow(object sender, string pipelineNameCN, bool bShow)
        {
            GSOFeatureLayer pipelineLayer = this.globeControl1.Globe.Layers.GetLayerByCaption(pipelineNameCN) as GSOFeatureLayer;
            // All features are taken, and features without a 3D line style are skipped inside the
            // loop.
            GSOFeatures feas = (pipelineLayer as GSOLayer).GetAllFeatures();

            for (int i = 0; i < feas.Length; i++)
            {
                GSOFeature fea = feas[i];
                GSOLineStyle3D pStyle = fea.Geometry.Style as GSOLineStyle3D;
                if (pStyle != null)
                {
                    // The arrow is configured and started only once per style, so later calls just
                    // switch visibility.
                    if (pStyle.ArrowStyle == null)
                    {
                        pStyle.ArrowStyle = new GSOArrowStyle();
                        pStyle.ArrowStyle.BodyWidth = 2f;
                        pStyle.ArrowStyle.BodyLen = 6f;
                        pStyle.ArrowStyle.HeadWidth = 8f;
                        pStyle.ArrowStyle.HeadLen = 10f;

                        pStyle.ArrowStyle.OutlineVisible = true;
                        pStyle.ArrowStyle.OutlineColor = Color.Red;

                        // Halving the default speed slows the flow animation.
                        pStyle.ArrowStyle.Speed = pStyle.ArrowStyle.Speed / 2;

                        pStyle.ArrowStyle.Play();
                    }

                    // bShow alone decides visibility, so the same method turns flow arrows on and
                    // off.
                    pStyle.ArrowVisible = bShow;
                    // Clears the layer tree selection; this runs once for each styled feature.
                    layerTree.SelectedNode = null;
                }
            }


            globeControl1.Globe.Refresh();
        }
        #endregion

        #region 关阀分析
        /// <summary>
        /// 关阀分析
        /// </summary>
        /// <param name="lineFeature">爆管的管线</param>
        /// <param name="pntBreak">爆管点</param>
        /// <param name="lineLayer">管线所在图层</param>
        /// <returns>分析是否执行</returns>
        private bool NetworkCloseValvesAnalysis(GSOFeature lineFeature, GSOPoint3d pntBreak, GSOLayer lineLayer)
        {
            // Invalid input returns false without a message. Only a 3D polyline on a known layer
            // is analysed.
            if (lineLayer == null ||
                lineFeature == null ||
                lineFeature.Geometry == null ||
                lineFeature.Geometry.Type != GSOGeoType.GeoPolyline3D)
            {
                return false;
            }

            // The line layer needs a dataset with a data source, since the network dataset is
            // looked up in that source.
            GSODataset dataset = lineLayer.Dataset;
            if (dataset == null || dataset.DataSource == null)
            {
                MessageBox.Show("该图层不是要素图层！", "提示");
                return false;
            }

            string datasetName = dataset.Name;
            // As in the other analyses, the topology dataset is named after the pipe dataset plus
            // "Network".
            GSONetworkDataset network = dataset.DataSource.GetDatasetByName(datasetName + "Network") as GSONetworkDataset;
            if (network == null)
            {
                MessageBox.Show("该图层没有创建网络拓扑，请先创建网络拓扑信息再进行分析！", "提示");
                return false;
            }

            // The previous valve results are cleared before the new analysis fills the fields
            // again.
            ClearCloseValvesAnalysis();

            int[] FIDsFlowTo = null;
            int[] closeValvesFIDs = null;
            // An exception from the analysis is shown and the analysis counts as not run.
            try
            {
                // The first output receives the IDs of the features the flow reaches; the second
                // receives the IDs of the valves to close, resolved below in the valve layer.
                network.CloseValveAnalysis(lineFeature.ID, out FIDsFlowTo, out closeValvesFIDs, false, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
                return false;
            }


            string lineLayerCaption = lineLayer.Caption;

            // The valve layer is found by caption. The text before "管线" is kept and "阀门" is
            // appended, so "给水管线" leads to "给水阀门". A caption without "管线" is used whole.
            if (lineLayerCaption.IndexOf("管线") > -1) lineLayerCaption = lineLayerCaption.Substring(0, lineLayerCaption.IndexOf("管线"));

            // The valve layer is looked up by the derived caption through the layers' name
            // indexer.
            GSOLayer valveLayer = globeControl1.Globe.Layers[lineLayerCaption + "阀门"];

            if (valveLayer == null)
            {
                MessageBox.Show("和选中对象所在管线图层相关联的阀门图层不存在！", "提示");
                return false;
            }

            // The valve IDs are resolved in the valve layer, not in the pipe layer.
            this.m_CloseValvesAnalyResFeatures = valveLayer.GetFeaturesByIDs(closeValvesFIDs);

            // With no valves found, a warning is shown and any open valve form is closed.
            if (this.m_CloseValvesAnalyResFeatures == null || this.m_CloseValvesAnalyResFeatures.Length < 1)
            {
                MessageBox.Show("没有找到要关闭的阀门!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (frm != null)
                {
                    frm.Close();
                }
            }
            else
            {
                int nCnt = m_CloseValvesAnalyResFeatures.Length;
                if (nCnt > 0)
                {
                    // The form is obtained through FrmCloseValves.getForm with the globe, the
                    // valve features and m_CloseValvesList. It is shown, owned by this form, only
                    // if not already visible.
                    frm = FrmCloseValves.getForm(globeControl1, m_CloseValvesAnalyResFeatures, m_CloseValvesList);
                    if (!frm.Visible)
                    {
                        frm.Show(this);
                    }
                }
            }

            // true means the analysis ran, even when no valves were found.
            return true;
        }
        #endregion
        #endregion

    }
}
