/*
 * Runs pipeline clearance checks on the 3D globe and shows their results in grids that the user
 * can double-click to fly to a hit or export to a tab-separated .xls file. The horizontal check
 * buffers a selected pipe and lists pipes from other layers that the buffer finds. The collision
 * check hands each selected pipe to VerticalDistanceAnalysis. The cover-depth check flags pipes
 * whose first vertices come within a typed depth. The horizontal and collision checks share the
 * per-layer dictionaries featCount and featLenth, the temporary layer layerTemp and the flag
 * selectState, and buttonX5_Click clears that state before a run and builds the listBox2 summary
 * after it. Cancel buttons reset each panel, and a few handlers toggle globe overlays or rebuild
 * the data source tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;

namespace Zallavo
{
    public partial class MainFrm : DevComponents.DotNetBar.Office2007Form
    {
        #region
        /// <summary>
        /// 水平距离功能（DataGridView绑定的数据）
        /// </summary>
        private void HorizontalDistanceAnalysis(GSOFeature selectedFeature, List<string> _pipelineLayerNames, double dis)
        {
            // A null selection resets selectState to 0, so a caller that checks selectState
            // afterwards sees that no analysis ran.
            if (selectedFeature==null)
            {
                selectState = 0;
                MessageBox.Show("请选择一条管线！");
                return;
            }
            else
            {
                // Only polyline geometries are treated as pipes, and any other geometry is
                // rejected with the same prompt.
                GSOGeoPolyline3D pLine = selectedFeature.Geometry as GSOGeoPolyline3D;
                if (pLine == null)
                {
                    selectState = 0;
                    MessageBox.Show("请选择一条管线！");
                    return;
                }
                // The selected pipe's own dataset caption is kept so that the layer loop below
                // skips its layer and only compares pipes in other layers.
                string currentName = selectedFeature.Dataset.Caption;
                // Builds a buffer polygon at distance dis around the selected pipe, and pipes
                // later found against this polygon are the ones reported as within that horizontal
                // distance.
                GSOGeoPolygon3D _polygon = pLine.CreateBuffer(dis, true, 5, true);

                //记录缓冲区分析
                GSOFeature feature = new GSOFeature();
                // The buffer is kept as a feature in polygonJingJuAnalysises and drawn in
                // layerTemp so the searched area is visible, and buttonX5_Click empties both
                // before a new run.
                feature.Geometry = _polygon;
                polygonJingJuAnalysises.Add(feature);

                layerTemp.AddFeature(feature);

                // Layers are matched by caption, and a name with no loaded layer is skipped by the
                // null check below.
                for (int i = 0; i < _pipelineLayerNames.Count; i++)
                {
                    if (currentName == _pipelineLayerNames[i])
                        continue;
                    GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(_pipelineLayerNames[i]);
                    if (layer != null)
                    {
                        GSOFeatureLayer lyr = layer as GSOFeatureLayer;
                        GSOFeatureDataset ds = lyr.Dataset as GSOFeatureDataset;
                        // Polygon_Contain_PointAnalysis returns the candidate features of this
                        // layer for the buffer polygon, and each one still has to pass the
                        // geometry and style checks below.
                        GSOFeatures ps = Polygon_Contain_PointAnalysis(_polygon, _pipelineLayerNames[i]);
                        for (int k = 0; k < ps.Length; k++)
                        {
                            GSOFeature temp = ps[k];

                            GSOGeoPolyline3D pLine2 = ps[k].Geometry as GSOGeoPolyline3D;
                            if (pLine2 == null)
                                continue;
                            // Both the selected pipe and the candidate must carry a pipe line
                            // style, otherwise the candidate gets no row and adds nothing to the
                            // totals.
                            GSOPipeLineStyle3D pStyle1 = pLine.Style as GSOPipeLineStyle3D;
                            GSOPipeLineStyle3D pStyle2 = pLine2.Style as GSOPipeLineStyle3D;

                            if (pStyle1 == null || pStyle2 == null)
                                continue;
                            // Each accepted pipe is highlighted, and its grid row keeps the
                            // feature in Tag so dataGridViewX9_MouseDoubleClick can fly to it.
                            temp.HighLight = true;
                            int index = dataGridViewX9.Rows.Add();
                            dataGridViewX9.Rows[index].Tag = temp;
                            dataGridViewX9.Rows[index].Cells[0].Value = currentName;
                            dataGridViewX9.Rows[index].Cells[1].Value = selectedFeature.Name;
                            dataGridViewX9.Rows[index].Cells[2].Value = layer.Caption;
                            dataGridViewX9.Rows[index].Cells[3].Value = ps[k].Name;
                            // Column 4 shows the requested buffer distance rather than a measured
                            // gap, so dis 1.5 is shown as "1.50" for every hit of this call.
                            dataGridViewX9.Rows[index].Cells[4].Value = dis.ToString("0.00");

                            // The count is kept per layer caption and is never cleared in this
                            // method, so two hits in layer A in one call and one more in a later
                            // call leave featCount["A"] at 3 until the caller clears it.
                            if (featCount.ContainsKey(layer.Caption))
                            {
                                featCount[layer.Caption] = featCount[layer.Caption] + 1;
                            }
                            else
                            {
                                featCount.Add(layer.Caption, 1);
                            }

                            // The length total adds the spatial length of each hit pipe, computed
                            // with FPubVar.g_dRadius, into the same per-caption key used for the
                            // count.
                            if (featLenth.ContainsKey(layer.Caption))
                            {
                                featLenth[layer.Caption] = featLenth[layer.Caption] + pLine2.GetSpaceLength(true, FPubVar.g_dRadius);
                            }
                            else
                            {
                                featLenth.Add(layer.Caption, pLine2.GetSpaceLength(true, FPubVar.g_dRadius));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Flies to the feature kept in the double-clicked row's Tag, and a click outside any row
        /// gives RowIndex -1 and is ignored.
        /// </summary>
        private void dataGridViewX9_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo info = dataGridViewX9.HitTest(e.X, e.Y);
                if (info.RowIndex > -1)
                {
                    GSOFeature feature = dataGridViewX9.Rows[info.RowIndex].Tag as GSOFeature;
                    if (feature != null)
                    {
                        // For a polyline, the target is the point at half its length, so a 100 m
                        // pipe gives GetSegment(0, 50) and the camera goes to that segment's end
                        // at the 50 m mark.
                        if (feature.Geometry != null && feature.Geometry.Type == EnumGeometryType.GeoPolyline3D)
                        {
                            GSOGeoPolyline3D pline = feature.Geometry as GSOGeoPolyline3D;
                            double Length = pline.GetSpaceLength(true);
                            GSOGeoPolyline3D subPline1 = pline.GetSegment(0, Length / 2);
                            // Takes the last point of the last part of the half segment, which is
                            // where the half length ends.
                            GSOPoint3d pt = subPline1[subPline1.PartCount - 1][subPline1[subPline1.PartCount - 1].Count - 1];
                            globeControl1.Globe.JumpToPosition(pt, EnumAltitudeMode.AbsoluteGround);
                        }
                        else
                            globeControl1.Globe.JumpToFeature(feature);
                    }
                }
            }
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 垂直净距分析处理
        /// </summary>
        private void buttonX5_Click(object sender, EventArgs e)//垂直净距分析处理
        {
            // One of the two modes must be ticked: checkBoxX3 uses the pipes listed in
            // dataGridViewX4, and checkBoxX4 uses every feature of the layer chosen in
            // comboBoxEx2.
            if (!checkBoxX3.Checked && !checkBoxX4.Checked)
            {
                MessageBox.Show("请确定是选择管线还是选择图层！", "提示");
                return;
            }
            // In both modes dataGridViewX4 must have rows before anything runs, otherwise only the
            // prompt in the else branch is shown.
            if (dataGridViewX4.Rows.Count > 0)
            {
                // Clears the shared totals, the summary, the temporary layer, the buffers, the
                // result grid, the highlights and the position lookup, so that the summary built
                // below reflects only this run.
                featLenth.Clear();
                featCount.Clear();
                listBox2.Items.Clear();
                layerTemp.RemoveAllFeature();
                polygonJingJuAnalysises.RemoveAll();

                dataGridViewX5.Rows.Clear();
                clearFeatureHighLight();
                m_FeaturesWithBianhao.Clear();

                // Stops any interactive globe action so that picking cannot change the selection
                // while the analysis runs.
                globeControl1.Globe.Action = EnumAction3D.None;
                this.Cursor = Cursors.WaitCursor;
                if (checkBoxX3.Checked)
                {
                    for (int i = 0; i < dataGridViewX4.Rows.Count; i++)
                    {
                        // Rows whose Tag holds no feature are skipped.
                        GSOFeature feature = dataGridViewX4.Rows[i].Tag as GSOFeature;
                        if (feature != null)
                        {
                            // selectState is set to 1 before each call, and the "no collision"
                            // message at the end depends on it still being 1.
                            selectState = 1;
                            // Results of each call are read afterwards from dataGridViewX5,
                            // featCount and featLenth.
                            VerticalDistanceAnalysis("碰撞分析", feature, m_PipelineLayerNames, 0, 0);
                        }
                    }
                }
                else if (checkBoxX4.Checked)
                {
                    // Layer mode reads the layer caption from comboBoxEx2, and an unknown caption
                    // ends the handler at once.
                    GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(comboBoxEx2.SelectedItem.ToString());
                    if (layer == null)
                        return;
                    GSOFeatureLayer lyr = layer as GSOFeatureLayer;
                    GSOFeatureDataset ds = lyr.Dataset as GSOFeatureDataset;
                    GSOFeatures _features = lyr.GetAllFeatures();
                    for (int i = 0; i < _features.Length; i++)
                    {
                        selectState = 1;
                        VerticalDistanceAnalysis("碰撞分析", _features[i], m_PipelineLayerNames, 0, 0);
                    }
                }
                // Writes one summary line per layer in m_PipelineLayerNames order, and only for
                // layers present in both dictionaries, for example "layerA:3条，共12.50米".
                if (featCount.Count > 0)
                {
                    for (int i = 0; i < m_PipelineLayerNames.Count; i++)
                    {
                        if (featCount.ContainsKey(m_PipelineLayerNames[i]) && featLenth.ContainsKey(m_PipelineLayerNames[i]))
                        {
                            listBox2.Items.Add(m_PipelineLayerNames[i] + ":" + featCount[m_PipelineLayerNames[i]] + "条，共" + featLenth[m_PipelineLayerNames[i]].ToString("0.00") + "米");
                        }
                    }
                }
                // The message appears only when the run produced no rows and selectState still
                // marks that an analysis ran.
                if (dataGridViewX5.Rows.Count == 0 && selectState == 1)
                {
                    MessageBox.Show("没有发生碰撞的管线！", "提示");
                }

            }
            else
                MessageBox.Show("请选中要进行碰撞分析的管线！", "提示");
            // The globe refresh and the cursor reset also run on the path that only showed the
            // selection prompt.
            globeControl1.Refresh();
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// 垂直距离分析结果定位处理
        /// </summary>
        private void dataGridViewX5_MouseDoubleClick(object sender, MouseEventArgs e)//垂直净距分析,定位处理
        {
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo info = dataGridViewX5.HitTest(e.X, e.Y);
                if (info.RowIndex > -1)
                {
                    // The lookup key is the trimmed cell 1 and cell 3 values joined by "-", so
                    // "A01" and "B07" give "A01-B07", and this must match how
                    // m_FeaturesWithBianhao was filled.
                    string key = dataGridViewX5.Rows[info.RowIndex].Cells[1].Value.ToString().Trim() + "-" + dataGridViewX5.Rows[info.RowIndex].Cells[3].Value.ToString().Trim();
                    if (m_FeaturesWithBianhao.ContainsKey(key))
                    {
                        // The stored value is a position, so the camera jumps straight to it, and
                        // a key with no entry does nothing.
                        globeControl1.Globe.JumpToPosition(m_FeaturesWithBianhao[key], EnumAltitudeMode.AbsoluteGround);
                    }
                }
            }
        }
        /// <summary>
        /// 覆土分析管线选择框事件
        /// </summary>
        //管线选择框选中状态变化事件
        private void checkBoxX5_CheckedChanged(object sender, EventArgs e)
        {
            // Pipe-pick mode for cover analysis clears the previous analysis, the temporary
            // features and both grids, then puts the globe into GradTrack interaction tagged with
            // trackflag "ftAnalysis".
            clearFeatureHighLight();
            if (checkBoxX5.Checked == true)
            {
                globeControl1.Globe.ClearAnalysis();
                layerTemp.RemoveAllFeature();
                globeControl1.Refresh();
                comboBoxEx3.Enabled = false;
                dataGridViewX6.Rows.Clear();
                dataGridViewX7.Rows.Clear();
                trackflag = "ftAnalysis";
                globeControl1.Globe.Action = EnumAction3D.GradTrack;

            }
            else
            {
                // Unticking re-enables the layer combo but leaves the globe action and trackflag
                // unchanged.
                comboBoxEx3.Enabled = true;
            }
        }
        //图层选择框选中状态变化事件
        private void checkBoxX6_CheckedChanged(object sender, EventArgs e)
        {
            // The layer combo is usable only while layer mode is ticked.
            clearFeatureHighLight();
            comboBoxEx3.Enabled = checkBoxX6.Checked;
            if (checkBoxX6.Checked == true)
            {
                globeControl1.Globe.Action = EnumAction3D.None;
                trackflag = "";
                dataGridViewX6.Rows.Clear();
                dataGridViewX7.Rows.Clear();
                // Resetting the combo to -1 makes comboBoxEx3_SelectedIndexChanged skip loading,
                // so the user has to pick a layer again.
                comboBoxEx3.SelectedIndex = -1;
            }
            // Analysis graphics and temporary features are cleared whether the box was ticked or
            // unticked.
            globeControl1.Globe.ClearAnalysis();
            layerTemp.RemoveAllFeature();
            globeControl1.Refresh();
        }
        /// <summary>
        /// 覆土分析图层选择框选中改变事件
        /// </summary>
        //图层选择框选中改变事件
        private void comboBoxEx3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 comes from the resets in checkBoxX6_CheckedChanged and buttonX11_Click, and
            // it loads nothing.
            if (comboBoxEx3.SelectedIndex > -1)
            {
                dataGridViewX6.Rows.Clear();
                dataGridViewX7.Rows.Clear();

                GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(comboBoxEx3.SelectedItem.ToString());
                if (layer == null)
                    return;
                GSOFeatureLayer lyr = layer as GSOFeatureLayer;
                GSOFeatureDataset ds = lyr.Dataset as GSOFeatureDataset;
                GSOFeatures _features = lyr.GetAllFeatures();
                // Lists every feature of the chosen layer by caption and name, and these rows
                // carry no Tag because buttonX9_Click re-reads the layer itself in layer mode.
                for (int i = 0; i < _features.Length; i++)
                {
                    int index = dataGridViewX6.Rows.Add();
                    dataGridViewX6.Rows[index].Cells[0].Value = comboBoxEx3.SelectedItem.ToString();
                    dataGridViewX6.Rows[index].Cells[1].Value = _features[i].Name;
                }
            }
        }
        /// <summary>
        /// 覆土分析处理
        /// </summary>

        private void buttonX9_Click(object sender, EventArgs e)
        {
            // Checks in order: a mode is ticked, the depth text is not blank, and it parses as a
            // double, and each failure stops with its own prompt.
            if (!checkBoxX5.Checked && !checkBoxX6.Checked)
            {
                MessageBox.Show("请确定是选择管线还是选择图层！", "提示");
                return;
            }
            if (textBoxX3.Text.Trim() == "")
            {
                MessageBox.Show("覆土深度不能为空！", "提示");
                return;
            }
            double a = 0;
            if (!double.TryParse(textBoxX3.Text.Trim(), out a))
            {
                MessageBox.Show("请输入正确的覆土深度！", "提示");
                return;
            }
            // dataGridViewX6 must have rows in both modes, although only pipe mode takes its
            // features from those rows.
            if (dataGridViewX6.Rows.Count > 0)
            {
                layerTemp.RemoveAllFeature();
                dataGridViewX7.Rows.Clear();
                clearFeatureHighLight();

                this.Cursor = Cursors.WaitCursor;
                if (checkBoxX5.Checked)
                {
                    for (int i = 0; i < dataGridViewX6.Rows.Count; i++)
                    {
                        GSOFeature feature = dataGridViewX6.Rows[i].Tag as GSOFeature;
                        if (feature != null)
                        {
                            // The reported identifier is the value of featureIDFieldName when
                            // isFeatureContainsBianhao accepts the feature, otherwise the feature
                            // name.
                            string bianhao = "";
                            if (isFeatureContainsBianhao(feature))
                            {
                                bianhao = feature.GetValue(featureIDFieldName).ToString();
                            }
                            else
                            {
                                bianhao = feature.Name;
                            }
                            GSOGeoPolyline3D pLine = feature.Geometry as GSOGeoPolyline3D;
                            if (pLine == null)
                                continue;
                            GSOPipeLineStyle3D pStyle = pLine.Style as GSOPipeLineStyle3D;
                            if (pStyle == null)
                                continue;
                            // Only the first part of the polyline is examined, and a polyline with
                            // no parts gives no row.
                            if (pLine.PartCount > 0)
                            {
                                GSOPoint3ds pnts = pLine[0];
                                for (int j = 0; j < pnts.Count; j++)
                                {
                                    // The cover value is |Z + Radius| at each vertex, so Z -1.2
                                    // with radius 0.3 gives 0.90, and with a threshold of 1.0 that
                                    // pipe is flagged with "0.90".
                                    if (Math.Abs(pnts[j].Z + pStyle.Radius) < Convert.ToDouble(textBoxX3.Text.Trim()))//判断覆土深度是否在设定值以内
                                    {
                                        feature.HighLight = true;
                                        int index = dataGridViewX7.Rows.Add();
                                        dataGridViewX7.Rows[index].Tag = feature;
                                        dataGridViewX7.Rows[index].Cells[0].Value = feature.Dataset.Caption;
                                        dataGridViewX7.Rows[index].Cells[1].Value = bianhao;
                                        dataGridViewX7.Rows[index].Cells[2].Value = Math.Abs(pnts[j].Z + pStyle.Radius).ToString("0.00");
                                        // Stopping at the first vertex under the threshold gives
                                        // each pipe at most one row, showing that vertex's value.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (checkBoxX6.Checked)
                {
                    // Layer mode takes every feature of the comboBoxEx3 layer and applies the same
                    // identifier and first-part vertex test as pipe mode.
                    GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(comboBoxEx3.SelectedItem.ToString());
                    if (layer == null)
                        return;
                    GSOFeatureLayer lyr = layer as GSOFeatureLayer;
                    GSOFeatureDataset ds = lyr.Dataset as GSOFeatureDataset;
                    GSOFeatures _features = lyr.GetAllFeatures();
                    for (int i = 0; i < _features.Length; i++)
                    {
                        string bianhao = "";
                        if (isFeatureContainsBianhao(_features[i]))
                        {
                            bianhao = _features[i].GetValue(featureIDFieldName).ToString();
                        }
                        else
                        {
                            bianhao = _features[i].Name;
                        }
                        GSOGeoPolyline3D pLine = _features[i].Geometry as GSOGeoPolyline3D;
                        if (pLine == null)
                            continue;
                        GSOPipeLineStyle3D pStyle = pLine.Style as GSOPipeLineStyle3D;
                        if (pStyle == null)
                            continue;
                        if (pLine.PartCount > 0)
                        {
                            GSOPoint3ds pnts = pLine[0];
                            for (int j = 0; j < pnts.Count; j++)
                            {
                                if (Math.Abs(pnts[j].Z + pStyle.Radius) < Convert.ToDouble(textBoxX3.Text.Trim()))//判断覆土深度是否在设定值以内
                                {
                                    _features[i].HighLight = true;
                                    int index = dataGridViewX7.Rows.Add();
                                    dataGridViewX7.Rows[index].Tag = _features[i];
                                    dataGridViewX7.Rows[index].Cells[0].Value = layer.Caption;
                                    dataGridViewX7.Rows[index].Cells[1].Value = bianhao;
                                    dataGridViewX7.Rows[index].Cells[2].Value = Math.Abs(pnts[j].Z + pStyle.Radius).ToString("0.00");
                                    break;
                                }
                            }
                        }
                    }
                }
                // The message appears only when no pipe was flagged.
                globeControl1.Refresh();
                if (dataGridViewX7.Rows.Count == 0)
                {
                    MessageBox.Show("所有管线满足覆土净距标准！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("请选中要进行覆土分析的管线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Uses the same half-length flight as dataGridViewX9_MouseDoubleClick for the cover
        /// results.
        /// </summary>
        private void dataGridViewX7_MouseDoubleClick(object sender, MouseEventArgs e)//覆土分析结果定位
        {
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo info = dataGridViewX7.HitTest(e.X, e.Y);
                if (info.RowIndex > -1)
                {
                    GSOFeature feature = dataGridViewX7.Rows[info.RowIndex].Tag as GSOFeature;
                    if (feature != null)
                    {
                        if (feature.Geometry != null && feature.Geometry.Type == EnumGeometryType.GeoPolyline3D)
                        {
                            GSOGeoPolyline3D pline = feature.Geometry as GSOGeoPolyline3D;
                            double Length = pline.GetSpaceLength(true);
                            GSOGeoPolyline3D subPline1 = pline.GetSegment(0, Length / 2);
                            GSOPoint3d pt = subPline1[subPline1.PartCount - 1][subPline1[subPline1.PartCount - 1].Count - 1];
                            globeControl1.Globe.JumpToPosition(pt, EnumAltitudeMode.AbsoluteGround);
                        }
                        else
                            globeControl1.Globe.JumpToFeature(feature);
                    }
                }
            }
        }
        #endregion

        #region 导出Excel==========================
        //覆土分析结果导出
        private void buttonX10_Click(object sender, EventArgs e)
        {
            // Cover results are exported without a summary list box, so the file's first line
            // carries only the title and date.
            if (dataGridViewX7.Rows.Count > 0)
            {
                ExportExcel("覆土分析", dataGridViewX7, null);
            }
            else
            {
                MessageBox.Show("表格内容为空！", "提示");
            }
        }
        //取消功能-------------------------
        //覆土分析取消按钮
        private void buttonX11_Click(object sender, EventArgs e)
        {
            // Closes the cover panel and the side bar and resets its mode boxes, combo and grids.
            // Unticking checkBoxX5 and checkBoxX6 raises their CheckedChanged handlers when the
            // state actually changes, so their clearing steps run too.
            trackflag = "";
            globeControl1.Globe.Action = EnumAction3D.None;
            sideBarPanelItem4.Visible = false;
            panel4.Visible = false;
            checkBoxX5.Checked = false;
            checkBoxX6.Checked = false;
            comboBoxEx3.SelectedIndex = -1;
            dataGridViewX6.Rows.Clear();
            dataGridViewX7.Rows.Clear();
            buttonItem1.Checked = false;
            sideBar1.Visible = false;
            this.Refresh();
        }
        //垂直净距分析取消
        private void buttonX2_Click(object sender, EventArgs e)
        {
            // Resets the vertical panel's picks, combo and grids, restores the distance text to
            // "1" and removes temporary features, but leaves the panel visible.
            trackflag = "";
            globeControl1.Globe.Action = EnumAction3D.None;
            checkBoxX1.Checked = false;
            checkBoxX2.Checked = false;
            comboBoxEx1.SelectedIndex = -1;
            comboBoxEx1.Enabled = false;
            textBoxX2.Text = "1";
            dataGridViewX2.Rows.Clear();
            dataGridViewX3.Rows.Clear();
            listBox1.Items.Clear();
            layerTemp.RemoveAllFeature();
            globeControl1.Refresh();
        }
        //水平距离分析取消
        private void buttonX15_Click(object sender, EventArgs e)
        {
            // Resets the horizontal panel's picks, combo, grids and summary, restores the distance
            // text to "1" and removes temporary features, but leaves the panel visible.
            trackflag = "";
            globeControl1.Globe.Action = EnumAction3D.None;
            checkBoxX7.Checked = false;
            checkBoxX8.Checked = false;
            comboBoxEx4.SelectedIndex = -1;
            comboBoxEx4.Enabled = false;
            textBoxX4.Text = "1";
            dataGridViewX8.Rows.Clear();
            dataGridViewX9.Rows.Clear();
            listBox3.Items.Clear();
            layerTemp.RemoveAllFeature();
            globeControl1.Refresh();
        }
        //碰撞分析取消按钮
        private void buttonX3_Click(object sender, EventArgs e)
        {
            // Hides the collision panel and side bar after clearing the checkBoxX1/X2 picks, combo
            // and grids, and removes temporary features only when layerTemp exists.
            trackflag = "";
            globeControl1.Globe.Action = EnumAction3D.None;
            sideBarPanelItem4.Visible = false;
            panel2.Visible = false;
            checkBoxX1.Checked = false;
            checkBoxX2.Checked = false;
            comboBoxEx1.SelectedIndex = -1;
            dataGridViewX2.Rows.Clear();
            dataGridViewX3.Rows.Clear();
            if (layerTemp != null)
            {
                layerTemp.RemoveAllFeature();
            }
            sideBar1.Visible = false;
            this.Refresh();
        }
        //碰撞分析取消按钮
        private void buttonX14_Click(object sender, EventArgs e)
        {
            // Hides panel5 and the side bar, unticks checkBoxX3/X4, resets comboBoxEx2 and clears
            // dataGridViewX8 and dataGridViewX9.
            trackflag = "";
            globeControl1.Globe.Action = EnumAction3D.None;
            sideBarPanelItem4.Visible = false;
            panel5.Visible = false;
            checkBoxX3.Checked = false;
            checkBoxX4.Checked = false;
            comboBoxEx2.SelectedIndex = -1;
            dataGridViewX8.Rows.Clear();
            dataGridViewX9.Rows.Clear();
            sideBar1.Visible = false;
            buttonItem1.Checked = false;
            this.Refresh();
        }
        /// <summary>
        /// 导出结果到excel
        /// </summary>
        /// <param name="type"></param>
        /// <param name="_dataGridView"></param>
        /// <param name="_listBox"></param>
        private void ExportExcel(string type, DataGridView _dataGridView, ListBox _listBox)
        {
            // Writes tab-separated text under an .xls name: a title line with type, date and an
            // optional summary, then a header row, then one line per grid row. The default file
            // name is the type plus today's date as eight digits.
            if (_dataGridView.Rows.Count > 0)
            {
                SaveFileDialog fd = new SaveFileDialog();
                fd.Filter = "Excel files (*.xls)|*.xls";
                fd.FilterIndex = 0;
                fd.RestoreDirectory = true;
                fd.Title = "保存为Excel文件";
                fd.FileName = type + "-" + DateTime.Now.ToString("yyyyMMdd") + ".xls";
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    Stream myStream;
                    myStream = fd.OpenFile();
                    // Code page 0 selects the system default encoding for the written text.
                    StreamWriter sw = new StreamWriter(myStream, Encoding.GetEncoding(0));
                    string str = "";
                    try
                    {
                        if (_listBox != null)
                        {
                            string sumary = "";
                            for (int i = 0; i < _listBox.Items.Count; i++)
                            {
                                // Summary entries are joined with a trailing "/", so two items
                                // give "A:2条，共3.00米/B:1条，共1.20米/".
                                sumary = sumary + _listBox.Items[i].ToString() + "/";
                            }
                            sw.WriteLine("内容：" + type + "  日期：" + DateTime.Now.ToString("yyyy-MM-dd") + " 结果：" + sumary);
                        }
                        else
                        {
                            sw.WriteLine("内容：" + type + "  日期：" + DateTime.Now.ToString("yyyy-MM-dd"));
                        }
                        //写标题  
                        for (int i = 0; i < _dataGridView.ColumnCount; i++)
                        {
                            if (i > 0)
                            {
                                str += "\t";
                            }
                            // Header cells come from each column's HeaderText, separated by tabs,
                            // with no tab before the first.
                            str += _dataGridView.Columns[i].HeaderText;
                        }
                        sw.WriteLine(str);

                        for (int j = 0; j < _dataGridView.Rows.Count; j++)
                        {
                            string tempStr = "";
                            for (int k = 0; k < _dataGridView.Columns.Count; k++)
                            {
                                if (k > 0)
                                {
                                    tempStr += "\t";
                                }
                                // A null cell leaves an empty field, because tempStr ?? "" keeps
                                // tempStr unchanged, while other values are trimmed before
                                // writing.
                                if (_dataGridView.Rows[j].Cells[k].Value == null)
                                {
                                    tempStr = tempStr ?? "";
                                }
                                else
                                {
                                    tempStr += _dataGridView.Rows[j].Cells[k].Value.ToString().Trim();
                                }
                            }
                            sw.WriteLine(tempStr);
                        }
                        sw.Close();
                        myStream.Close();
                        // After the file is closed, answering Yes opens it through the shell with
                        // whatever program is associated with .xls.
                        if (MessageBox.Show("导出Excel文件成功！是否打开？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start(fd.FileName);
                        }
                    }
                    catch (Exception)
                    {

                    }
                    finally
                    {
                        // Any exception while writing is swallowed without a message, and the
                        // finally block still closes the writer and stream on that path.
                        sw.Close();
                        myStream.Close();
                    }
                }
            }
        }
        //垂直净距分析结果导出
        private void buttonX4_Click(object sender, EventArgs e)
        {
            // Vertical results are exported with listBox1 as the summary line.
            if (dataGridViewX3.Rows.Count > 0)
            {
                ExportExcel("垂直净距分析", dataGridViewX3, listBox1);
            }
            else
            {
                MessageBox.Show("表格内容为空！", "提示");
            }
        }
        //水平净距分析结果导出
        private void buttonX4_Click_shuiping(object sender, EventArgs e)
        {
            // Horizontal results come from dataGridViewX9, the grid HorizontalDistanceAnalysis
            // fills, with listBox3 as the summary line.
            if (dataGridViewX9.Rows.Count > 0)
            {
                ExportExcel("水平净距分析", dataGridViewX9, listBox3);
            }
            else
            {
                MessageBox.Show("表格内容为空！", "提示");
            }
        }
        #endregion

        #region 工具=========================

        private void buttonItem3_Click(object sender, EventArgs e)//删除贴地对象
        {
            // Logs the button text under the current user before removing all pits from the globe.
            LogManager.saveLog(Utility.userName, buttonItem3.Text);
            globeControl1.Globe.RemoveAllPits();
        }

        /// <summary>
        /// 切换显示大气
        /// </summary>
        private void buttonItem17_Click_1(object sender, EventArgs e)
        {
            // Each overlay toggle flips the globe flag and then copies the new state into its menu
            // check so the two stay in step.
            globeControl1.Globe.Atmosphere.Visible = !globeControl1.Globe.Atmosphere.Visible;
            buttonItemSH1.Checked = globeControl1.Globe.Atmosphere.Visible;
            globeControl1.Refresh();
        }
        /// <summary>
        /// 切换显示经纬网
        /// </summary>
        private void buttonItem20_Click(object sender, EventArgs e)
        {
            globeControl1.Globe.LatLonGrid.Visible = !globeControl1.Globe.LatLonGrid.Visible;
            buttonItemSH3.Checked = globeControl1.Globe.LatLonGrid.Visible;
            globeControl1.Globe.Refresh();
        }
        /// <summary>
        /// 切换显示视图信息
        /// </summary>
        private void buttonItem21_Click_1(object sender, EventArgs e)
        {
            globeControl1.Globe.StatusBar.Visible = !globeControl1.Globe.StatusBar.Visible;
            buttonItemSH4.Checked = globeControl1.Globe.StatusBar.Visible;
            globeControl1.Globe.Refresh();
        }

        /// <summary>
        /// Rebuilds the children of the first tree node: one checked node per data source, each
        /// with one checked child per dataset, and each node's Tag holding its source or dataset
        /// object. layerTree needs a root node at index 0 before this runs.
        /// </summary>
        private void RefreshDataTree()
        {
            layerTree.Nodes[0].Nodes.Clear();
            int count = 0;
            int len = globeControl1.Globe.DataManager.DataSourceCount;
            for (count = 0; count < len; count++)
            {
                GSODataSource dataSource = globeControl1.Globe.DataManager[count];
                TreeNode dataSourceNode = new TreeNode();
                dataSourceNode.Text = dataSource.Name;
                dataSourceNode.ImageIndex = 0;
                dataSourceNode.SelectedImageIndex = 0;
                dataSourceNode.Checked = true;
                dataSourceNode.Tag = dataSource;
                for (int i = 0, iCOUNT = dataSource.DatasetCount; i < iCOUNT; i++)
                {
                    GSODataset dataset = dataSource[i];
                    TreeNode datasetNode = new TreeNode();
                    datasetNode.Text = dataset.Name;
                    datasetNode.ImageIndex = 0;
                    datasetNode.SelectedImageIndex = 0;
                    datasetNode.Checked = true;
                    datasetNode.Tag = dataset;
                    dataSourceNode.Nodes.Add(datasetNode);
                }
                layerTree.Nodes[0].Nodes.Add(dataSourceNode);
            }
        }
        #endregion
    }

}
