/*
 * Runs two analyses on the 3D globe: closing-valve analysis on a pipe network topology, and
 * vertical or horizontal clearance checks between pipes of different pipeline layers. For a
 * clearance run, one checkbox selects pick mode and another selects layer mode, and the layer
 * combo lists the chosen layer's features in a grid. The run button checks the input, resets the
 * result state it shares with VerticalDistanceAnalysis, analyses each chosen pipe, and then writes
 * a per-layer summary. The shared state is featCount, featLenth, layerTemp, the highlights and the
 * m_FeaturesWithBianhao jump dictionary. Double-clicking a vertical result row uses that
 * dictionary to fly the globe to the pair's label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;

namespace Zallavo
{
   /// <summary>
    /// 主窗体
    /// </summary>
   public partial class MainFrm : DevComponents.DotNetBar.Office2007Form
   {
       /// <summary>
       /// Returns false when the feature is not a 3D polyline, when its dataset or data source is
       /// missing, when there is no network topology, when the analysis throws, or when the valve
       /// layer is absent. Otherwise it returns true, including when no valve has to be closed.
       /// </summary>
       private bool NetworkBoosterValvesAnalysis(GeoScene.Data.GSOFeature lineFeature, GeoScene.Data.GSOPoint3d pntBreak, GeoScene.Globe.GSOLayer lineLayer)
       {
           // Only a 3D polyline with a layer is analysed, and any other input returns false before
           // earlier results are cleared.
           if (lineLayer == null || lineFeature == null || lineFeature.Geometry == null || lineFeature.Geometry.Type != GeoScene.Data.EnumGeometryType.GeoPolyline3D)
           {
               return false;
           }

           GeoScene.Engine.GSODataset ds = lineLayer.Dataset;
           if (ds == null || ds.DataSource == null)
               return false;

           string netLayerName = ds.Name;
           // The topology is found by naming convention: a dataset in the same data source, named
           // after the line dataset plus "Network". For example, dataset "给水" needs "给水Network".
           GeoScene.Engine.GSONetworkDataset ndataset = ds.DataSource.GetDatasetByName(netLayerName + "Network") as  GSONetworkDataset;
           if (ndataset == null)
           {
               System.Windows.Forms.MessageBox.Show("该图层没有创建网络拓扑，请先创建网络拓扑信息再进行分析！", "提示");
               return false;
           }
           // Earlier valve results and affected-pipe highlights are cleared only after the
           // topology check passes. A failed lookup therefore leaves the previous result on
           // screen.
           this.ClearBoosterValvesAnalysis();

           ClearAffectedPipeLine();

           int[] junctionids = null;
           int[] linkids = null;
           // If the valve analysis throws, the exception is shown and the method returns false.
           try
           {
               // The analysis starts from the feature's ID. The valve lookup further down uses the
               // ids returned in linkids.
               ndataset.CloseValveAnalysis(lineFeature.ID, out junctionids, out linkids, false, true);
           }
           catch (System.Exception ex)
           {
               System.Windows.Forms.MessageBox.Show(ex.Message, "提示");
               return false;
           }
           string valveLayerName = lineLayer.Name;
           // The valve layer is found by name. The line layer's name is cut before its first "管线"
           // and "阀门" is appended, so "给水管线" gives "给水阀门". A name without "管线" is used whole, so
           // "给水" also gives "给水阀门".
           int pipeWordIndex = valveLayerName.IndexOf("管线");
           if (pipeWordIndex > -1)
               valveLayerName = valveLayerName.Substring(0, pipeWordIndex);
           GeoScene.Globe.GSOLayer valveLayer = this.globeControl1.Globe.Layers[valveLayerName + "阀门"];
           if (valveLayer == null)
           {
               System.Windows.Forms.MessageBox.Show("和选中对象所在管线图层相关联的阀门图层不存在！", "提示");
               return false;
           }
           else
           {
               // The valve features are kept in m_BoosterValvesAnalyResFeatures, which is handed
               // to the valve form below.
               this.m_BoosterValvesAnalyResFeatures = valveLayer.GetFeaturesByIDs(linkids);
               if (m_BoosterValvesAnalyResFeatures == null || m_BoosterValvesAnalyResFeatures.Length < 1)
               {
                   System.Windows.Forms.MessageBox.Show("没有找到要关闭的阀门!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                   // When no valve needs closing, an open valve form is closed so it stops showing
                   // the previous result. The method still returns true in this case.
                   if (frmbooster != null)
                   {
                       frmbooster.Close();
                   }
               }
               else
               {
                   int cnt = this.m_BoosterValvesAnalyResFeatures.Length;
                   if (cnt > 0)
                   {
                       // AffectedPipeLine runs before getForm, and m_AffectedPipeLines is passed
                       // to getForm. The form therefore receives whatever that call left in the
                       // field.
                       AffectedPipeLine(false);
                       frmbooster = FrmBoosterValvers.getForm(globeControl1, m_BoosterValvesAnalyResFeatures, m_BoosterValvesList, m_AffectedPipeLines);
                       frmbooster.setLstValvesName();
                       // Show is called only while the form is hidden, so repeated analyses reuse
                       // a form that is already visible.
                       if (!frmbooster.Visible)
                       {
                           frmbooster.Show(this);
                       }
                   }
               }
           }
           return true;
       }

       #region 净距分析
       /// <summary>
       /// Layer mode of the vertical analysis. The layer combo is enabled only while this box is
       /// checked. Checking it also leaves feature picking (Action null, trackflag empty), empties
       /// both grids and clears the combo selection.
       /// </summary>
       private void checkBoxX2_CheckedChanged(object sender, EventArgs e)
       {

           clearFeatureHighLight();
           
           comboBoxEx1.Enabled = this.checkBoxX2.Checked;
           if (this.checkBoxX2.Checked)
           {
               globeControl1.Globe.Action = EnumAction3D.ActionNull;
               trackflag = "";
               
               this.dataGridViewX2.Rows.Clear();
               this.dataGridViewX3.Rows.Clear();
               this.comboBoxEx1.SelectedIndex = -1;
           }

           // Analysis graphics and temporary labels are removed on both check and uncheck, so
           // switching modes leaves no old results on the globe.
           globeControl1.Globe.ClearAnalysis();
           layerTemp.RemoveAllFeature();

           this.globeControl1.Refresh();
       }
       /// <summary>
       /// Horizontal counterpart of the handler above. It reads checkBoxX8 and drives comboBoxEx4
       /// and grids X8 and X9.
       /// </summary>
       private void checkBoxX2_CheckedChanged_shuiping(object sender, EventArgs e)
       {

           clearFeatureHighLight();

           comboBoxEx4.Enabled = this.checkBoxX8.Checked;
           if (this.checkBoxX8.Checked)
           {
               globeControl1.Globe.Action = EnumAction3D.ActionNull;
               trackflag = "";
               this.dataGridViewX8.Rows.Clear();
               this.dataGridViewX9.Rows.Clear();
               this.comboBoxEx4.SelectedIndex = -1;
           } 
           globeControl1.Globe.ClearAnalysis();
           layerTemp.RemoveAllFeature();

           this.globeControl1.Refresh();
       }

       /// <summary>
       /// Pick mode of the vertical analysis. Checking it clears the scene and both grids, disables
       /// the layer combo and puts the globe into feature selection. It sets the shared trackflag
       /// to "vertical", a value the layer-mode handler resets to empty.
       /// </summary>
       private void checkBoxX1_CheckedChanged(object sender, EventArgs e)
       {
           clearFeatureHighLight();
           if (this.checkBoxX1.Checked)
           {
               this.globeControl1.Globe.ClearAnalysis();
               layerTemp.RemoveAllFeature();

               this.globeControl1.Refresh();


               this.comboBoxEx1.Enabled = false;
               this.dataGridViewX2.Rows.Clear();
               this.dataGridViewX3.Rows.Clear();

               trackflag = "vertical";
               globeControl1.Globe.Action = EnumAction3D.SelectFeature;
           }
           else
           {
               // Unchecking only re-enables the combo. The globe stays in feature selection until
               // another handler changes Action.
               this.comboBoxEx1.Enabled = true;
           }
       }

       /// <summary>
       /// Horizontal pick mode. It takes the same steps as the vertical one, using checkBoxX7,
       /// comboBoxEx4, grids X8 and X9, and trackflag "horizontal".
       /// </summary>
       private void checkBoxX1_CheckedChanged_shuiping(object sender, EventArgs e)
       {
           clearFeatureHighLight();
           if (this.checkBoxX7.Checked)
           {
               this.globeControl1.Globe.ClearAnalysis();
               layerTemp.RemoveAllFeature();

               this.globeControl1.Refresh();


               this.comboBoxEx4.Enabled = false;
               this.dataGridViewX8.Rows.Clear();
               this.dataGridViewX9.Rows.Clear();

               trackflag = "horizontal";
               globeControl1.Globe.Action = EnumAction3D.SelectFeature;
           }
           else
           {
               this.comboBoxEx4.Enabled = true;
           }
       }
       #endregion
       #region 垂直净距分析
       /// <summary>
       /// Lists every feature of the chosen layer in dataGridViewX2, with only the layer caption
       /// and feature name. These rows get no Tag, and the layer-mode run reads the features from
       /// the layer again rather than from the rows.
       /// </summary>
       private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
       {
           // The checkbox handlers set SelectedIndex to -1, and that reset does not refill the
           // grid.
           if (this.comboBoxEx1.SelectedIndex > -1)
           {
               this.dataGridViewX2.Rows.Clear();
               this.dataGridViewX3.Rows.Clear();
               listBox1.Items.Clear();
               GeoScene.Globe.GSOLayer layer = this.globeControl1.Globe.Layers.GetLayerByCaption(this.comboBoxEx1.SelectedItem.ToString());
               if (layer == null) return;
               GeoScene.Globe.GSOFeatureLayer featureLayer = layer as GeoScene.Globe.GSOFeatureLayer;
               GeoScene.Engine.GSOFeatureDataset ds = featureLayer.Dataset as GeoScene.Engine.GSOFeatureDataset;
               GeoScene.Data.GSOFeatures fes = featureLayer.GetAllFeatures();
               for (int i = 0; i < fes.Length; i++)
               {

                   int index = this.dataGridViewX2.Rows.Add();
                   this.dataGridViewX2.Rows[index].Cells[0].Value = this.comboBoxEx1.SelectedItem.ToString();
                   this.dataGridViewX2.Rows[index].Cells[1].Value = fes[i].Name;

               }
           }
       }
       /// <summary>
       /// Same listing for the horizontal analysis. It fills dataGridViewX8 from comboBoxEx4 and
       /// also empties listBox3.
       /// </summary>
       private void comboBoxEx1_SelectedIndexChanged_shuiping(object sender, EventArgs e)
       {
           if (this.comboBoxEx4.SelectedIndex > -1)
           {
               this.dataGridViewX8.Rows.Clear();
               this.dataGridViewX9.Rows.Clear();
               listBox3.Items.Clear();
               GeoScene.Globe.GSOLayer layer = this.globeControl1.Globe.Layers.GetLayerByCaption(this.comboBoxEx4.SelectedItem.ToString());
               if (layer == null) return;
               GeoScene.Globe.GSOFeatureLayer featureLayer = layer as GeoScene.Globe.GSOFeatureLayer;
               GeoScene.Engine.GSOFeatureDataset ds = featureLayer.Dataset as GeoScene.Engine.GSOFeatureDataset;
               GeoScene.Data.GSOFeatures fes = featureLayer.GetAllFeatures();
               for (int i = 0; i < fes.Length; i++)
               {

                   int index = this.dataGridViewX8.Rows.Add();
                   this.dataGridViewX8.Rows[index].Cells[0].Value = this.comboBoxEx4.SelectedItem.ToString();
                   this.dataGridViewX8.Rows[index].Cells[1].Value = fes[i].Name;

               }
           }
       }

       /// <summary>
       /// Vertical clearance run. It validates the mode and the standard, resets all shared result
       /// state, and checks each chosen pipe against every other pipeline layer. It then writes a
       /// per-layer summary to listBox1.
       /// </summary>
       private void buttonX1_Click(object sender, EventArgs e)
       {
           if (this.checkBoxX1.Checked == false && this.checkBoxX2.Checked == false)
           {
               MessageBox.Show("请确定是选择管线还是选择图层！", "提示");
               return;
           }
           else if (this.textBoxX2.Text.Trim() == "")
           {
               MessageBox.Show("净距标准不能为空！", "提示");
               return;
           }
           double _verticalDistance = 0;
           // The standard is parsed with the current culture, so "0.5" gives 0.5. Text that does
           // not parse stops the run here, before any state is changed.
           if (!double.TryParse(this.textBoxX2.Text.Trim(), out _verticalDistance))
           {
               MessageBox.Show("请输入正确的净距标准！", "提示");
               return;
           }
           // dataGridViewX2 must have rows in either mode. In layer mode these are the listing
           // rows, so a layer without features is refused here.
           if (this.dataGridViewX2.Rows.Count > 0)
           {
               // VerticalDistanceAnalysis only appends to the counters, labels, highlights and
               // jump dictionary. They are emptied before each run so results from different runs
               // do not pile up.
               featCount.Clear();
               featLenth.Clear();
               listBox1.Items.Clear();
               layerTemp.RemoveAllFeature();
               polygonJingJuAnalysises.RemoveAll();
               this.clearFeatureHighLight();
               this.dataGridViewX3.Rows.Clear();
               m_FeaturesWithBianhao.Clear();
               this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

               if (this.checkBoxX1.Checked)
               {
                   // Pick mode takes the features from the row Tags, and rows whose Tag holds no
                   // feature are skipped.
                   for (int i = 0; i < this.dataGridViewX2.Rows.Count; i++)
                   {
                       GeoScene.Data.GSOFeature fe = this.dataGridViewX2.Rows[i].Tag as GeoScene.Data.GSOFeature;
                       if (fe == null) continue;
                       // selectState is set to 1 before each call, and VerticalDistanceAnalysis
                       // sets it to 0 when the feature is not a line. After the loop it therefore
                       // reflects only the last feature analysed.
                       selectState = 1;
                       VerticalDistanceAnalysis("垂直净距分析", fe, m_PipelineLayerNames, _verticalDistance, 0);
                   }
               }
               else if (this.checkBoxX2.Checked)
               {
                   if (this.comboBoxEx1.SelectedItem == null)
                   {
                       MessageBox.Show("请选择一个图层！", "提示");
                       return;
                   }
                   // Layer mode reads the layer's features directly rather than from the grid
                   // rows.
                   GeoScene.Globe.GSOLayer layer = this.globeControl1.Globe.Layers.GetLayerByCaption(this.comboBoxEx1.SelectedItem.ToString());
                   if (layer == null)
                       return;
                   GeoScene.Globe.GSOFeatureLayer featureLayer = layer as GeoScene.Globe.GSOFeatureLayer;
                   GeoScene.Engine.GSOFeatureDataset ds = featureLayer.Dataset as GeoScene.Engine.GSOFeatureDataset;
                   GeoScene.Data.GSOFeatures fes = featureLayer.GetAllFeatures();
                   for (int i = 0; i < fes.Length; i++)
                   {
                       selectState = 1;
                       VerticalDistanceAnalysis("垂直净距分析", fes[i], m_PipelineLayerNames, _verticalDistance, 0);
                   }
               }

              
               // Summary lines follow the order of m_PipelineLayerNames and list only layers that
               // had hits. For example, three pipes totalling 125.4 m in layer "燃气" give
               // "燃气:3条，共125.40米".
               if (this.featCount.Count > 0)
               {
                   for (int i = 0; i < m_PipelineLayerNames.Count; i++)
                   {
                       if (featCount.ContainsKey(m_PipelineLayerNames[i]) && featLenth.ContainsKey(m_PipelineLayerNames[i]))
                       {

                           listBox1.Items.Add(m_PipelineLayerNames[i] + ":" + featCount[m_PipelineLayerNames[i]] + "条，共" +
                               featLenth[m_PipelineLayerNames[i]].ToString("0.00") + "米");
                       }
                   }
               }
               // The all-clear message needs selectState to be 1, so it is not shown when the last
               // analysed feature was rejected as not a line.
               if (this.dataGridViewX3.Rows.Count == 0 && selectState == 1)
               {
                   MessageBox.Show("没有不符合净距标准的管线！", "提示");
               }
           }
          
           else
           {
               MessageBox.Show("请选中要进行垂直净距分析的管线！", "提示");
           }

           this.globeControl1.Refresh();
           this.Cursor = System.Windows.Forms.Cursors.Default;
       }
       /// <summary>
       /// 标注垂直净距分析的结果，返回标注的位置
       /// </summary>
       /// <param name="markerLayer"></param>
       /// <param name="pntIntersect1"></param>
       /// <param name="pntIntersect2"></param>
       /// <param name="distance"></param>
       /// <returns></returns>
       private GeoScene.Data.GSOPoint3d LabelVerticalDistance(GeoScene.Globe.GSOLayer markerLayer, GeoScene.Data.GSOPoint3d pntIntersect1, GeoScene.Data.GSOPoint3d pntIntersect2, double distance,
           bool markerVisible)
       {
           bool b = true;
           //制作垂直净距线
           GeoScene.Data.GSOGeoPolyline3D line = new GeoScene.Data.GSOGeoPolyline3D();
           // The line joins the two points passed in. It is drawn with absolute altitude so it
           // sits at the given heights, not on the terrain.
           GeoScene.Data.GSOPoint3ds part = new GeoScene.Data.GSOPoint3ds();
           part.Add(pntIntersect1);
           part.Add(pntIntersect2);
           line.AddPart(part);
           GSOSimpleLineStyle3D lineStyle = new GSOSimpleLineStyle3D();
           lineStyle.LineColor = Color.GreenYellow;
           lineStyle.LineWidth = 3;
           lineStyle.VertexVisible = true;
           line.Style = lineStyle;
           line.AltitudeMode = GeoScene.Data.EnumAltitudeMode.Absolute;

           GeoScene.Data.GSOFeature fe = new GSOFeature();
           fe.Geometry = line;

           GeoScene.Data.GSOGeoMarker m = new GSOGeoMarker();
           m.X = pntIntersect1.X;
           m.Y = pntIntersect1.Y;
           // The label sits above the first point in plan view, but halfway between the two
           // heights. For example, heights -1.2 and -2.0 put it at -1.6.
           m.Z = (pntIntersect1.Z + pntIntersect2.Z) / 2;
           // Zero is tested on the rounded text, so a distance such as 0.004 shows as "交叉". Other
           // values keep two decimals and their sign, so -0.25 gives "-0.25米".
           string tempdis = distance.ToString("0.00");
           if (tempdis != "0.00")
           {
               m.Text = distance.ToString("0.00") + "米";
           }
           else
           {
               m.Text = "交叉";
           }
           m.AltitudeMode = GeoScene.Data.EnumAltitudeMode.Absolute;

           GeoScene.Data.GSOMarkerStyle3D markerStyle = new GSOMarkerStyle3D();
           GeoScene.Data.GSOTextStyle ts = new GSOTextStyle();
           ts.IsSizeFixed = true;
           ts.ForeColor = Color.White;
           ts.FontSize = 20;
           markerStyle.TextStyle = ts;
           m.Style = markerStyle;

           GeoScene.Data.GSOFeature m_fe = new GSOFeature();
           m_fe.Geometry = m;
           // The line and its label share one visibility flag. The collision run adds them hidden,
           // while the vertical run shows them.
           fe.Visible = m_fe.Visible = markerVisible;

           markerLayer.AddFeature(fe);
           markerLayer.AddFeature(m_fe);

           // The label position is returned so the caller can store it as the jump target for the
           // result row.
           return m.Position;
       }
       /// <summary>
       /// 净距分析
       /// </summary>
       /// <param name="type"></param>
       /// <param name="selectedFeature"></param>
       /// <param name="_pipelineLayerNames"></param>
       /// <param name="verticalDistance"></param>
       /// <param name="horizontalDistance"></param>
       private void VerticalDistanceAnalysis(string type, GSOFeature selectedFeature, List<string> _pipelineLayerNames, double verticalDistance, double horizontalDistance)
       {
           // A null or non-line feature resets selectState to 0 and shows a message box. A layer
           // run over several non-line features shows one box per feature.
           if (selectedFeature == null)
           {
               selectState = 0;
               MessageBox.Show("请选择一条管线！");
               return;
           }
           GSOGeoPolyline3D pl3dSelected = selectedFeature.Geometry as GSOGeoPolyline3D;
           if (pl3dSelected == null)
           {
               selectState = 0;
               MessageBox.Show("请选择一条管线！");
               return;
           }
           // A narrow buffer (0.1) around the selected line is used to collect candidate pipes
           // from each other layer through Polygon_Contain_PointAnalysis.
           GSOGeoPolygon3D pg3d = pl3dSelected.CreateBuffer(0.1, true, 5, true, false);
           // Layers are compared by dataset caption. The selected pipe's own layer is skipped
           // below, so pipes are only compared with other pipeline layers.
           string layerName = selectedFeature.Dataset.Caption;

           // The four output points are reused for every candidate. Only the first two are read,
           // as the ends of the vertical gap.
           GSOPoint3d pntIntersect1 = new GSOPoint3d();
           GSOPoint3d pntIntersect2 = new GSOPoint3d();
           GSOPoint3d pntIntersect3 = new GSOPoint3d();
           GSOPoint3d pntIntersect4 = new GSOPoint3d();
           for (int i = 0; i < _pipelineLayerNames.Count; i++)
           {
               if (layerName == _pipelineLayerNames[i])
                   continue;
               GeoScene.Globe.GSOLayer layer = this.globeControl1.Globe.Layers.GetLayerByCaption(_pipelineLayerNames[i]);
               if (layer == null)
                   continue;
               GeoScene.Globe.GSOFeatureLayer featureLayer = layer as GeoScene.Globe.GSOFeatureLayer;
               GeoScene.Engine.GSOFeatureDataset ds = featureLayer.Dataset as GeoScene.Engine.GSOFeatureDataset;

               GeoScene.Data.GSOFeatures markerFeatures = Polygon_Contain_PointAnalysis(pg3d, _pipelineLayerNames[i]);
               for (int j = 0; j < markerFeatures.Length; j++)
               {
                   GSOFeature fe = markerFeatures[j];
                   GSOGeoPolyline3D ph = markerFeatures[j].Geometry as GSOGeoPolyline3D;
                   if (ph == null)
                       continue;

                   // Both pipes need a pipe style because the clearance subtracts their radii.
                   // Candidates without one are skipped.
                   GSOPipeLineStyle3D thisStyle = pl3dSelected.Style as GSOPipeLineStyle3D;
                   GSOPipeLineStyle3D style = ph.Style as GSOPipeLineStyle3D;
                   if (thisStyle == null || style == null)
                   {
                       continue;
                   }
                   double dis = -1;
                   dis = globeControl1.Globe.Analysis3D.ComputeHorizonDistance(pl3dSelected, ph, out pntIntersect1, out pntIntersect2, out pntIntersect3, out pntIntersect4, false);
                   // A return of -1 counts as no result for the pair. Any larger value goes on to
                   // the vertical check.
                   if (dis > -1)
                   {
                       // The clearance is measured surface to surface: the height gap between the
                       // two points minus both radii. For example, heights -1.5 and -2.3 with
                       // radii 0.2 and 0.15 give 0.8 - 0.35 = 0.45. Overlapping pipes give a
                       // negative value.
                       dis = System.Math.Abs(pntIntersect1.Z - pntIntersect2.Z) - thisStyle.Radius - style.Radius;
                       // Only pairs strictly below the standard are recorded. With a standard of
                       // 0.5, the 0.45 above is kept and a clearance of exactly 0.5 is not.
                       if (dis < verticalDistance)
                       {
                           int gvRowIndex = -1;
                           GeoScene.Data.GSOPoint3d ph3d3 = new GeoScene.Data.GSOPoint3d();
                           // type chooses the output. The vertical run draws a visible label and
                           // adds a row to dataGridViewX3. The double-click handler reads columns
                           // 1 and 3 of that grid back to build its jump key.
                           if (type == "垂直净距分析")
                           {
                               fe.HighLight = true;
                               ph3d3 = LabelVerticalDistance(layerTemp, pntIntersect1, pntIntersect2, dis, true);
                               gvRowIndex = this.dataGridViewX3.Rows.Add();
                               this.dataGridViewX3.Rows[gvRowIndex].Cells[0].Value = layerName;
                               this.dataGridViewX3.Rows[gvRowIndex].Cells[1].Value = selectedFeature.Name;
                               this.dataGridViewX3.Rows[gvRowIndex].Cells[2].Value = featureLayer.Caption;
                               this.dataGridViewX3.Rows[gvRowIndex].Cells[3].Value = fe.Name;
                               this.dataGridViewX3.Rows[gvRowIndex].Cells[4].Value = dis.ToString("0.00");
                           }
                           #region 碰撞分析
                           else if (type == "碰撞分析")
                           {
                               // The collision run draws the label hidden and highlights both
                               // pipes. It takes the analysed name from the first row of
                               // dataGridViewX4, so that grid needs at least one row.
                               fe.HighLight = true;
                               ph3d3 = LabelVerticalDistance(layerTemp, pntIntersect1, pntIntersect2, dis, false);
                               selectedFeature.HighLight = true;
                               gvRowIndex = this.dataGridViewX5.Rows.Add();
                               this.dataGridViewX5.Rows[gvRowIndex].Cells[0].Value = this.dataGridViewX4.Rows[0].Cells[0].Value.ToString();
                               this.dataGridViewX5.Rows[gvRowIndex].Cells[1].Value = selectedFeature.Name;
                               this.dataGridViewX5.Rows[gvRowIndex].Cells[2].Value = featureLayer.Caption;
                               this.dataGridViewX5.Rows[gvRowIndex].Cells[3].Value = fe.Name;
                           }

                           #endregion
                           #region 间距分析
                           else if (type == "间距分析")
                           {
                               // The spacing run adds a second test: it builds a buffer from
                               // horizontalDistance around the candidate and searches the
                               // candidate's layer inside it. The pair is recorded only if the
                               // candidate's own ID is among the features found. No label is drawn
                               // here, so the jump target stored below stays a default point.
                               GeoScene.Data.GSOGeoPolygon3D pg3dHorizon = ph.CreateBuffer(horizontalDistance, true, 5, false, false);
                               if (pg3dHorizon != null)
                               {


                                   GeoScene.Data.GSOFeatures markerFeaturesL = featureLayer.FindFeaturesInPolygon(pg3dHorizon,false);

                                   if (markerFeaturesL != null)
                                   {
                                       for (int k = 0; k < markerFeaturesL.Length; k++)
                                       {
                                           GeoScene.Data.GSOFeature fFeture = markerFeaturesL[k];
                                           if (fFeture != null)
                                           {
                                               if (fFeture.ID == fe.ID)
                                               {
                                                   fe.HighLight = true;

                                                   gvRowIndex = this.dataGridViewAnalysisResult.Rows.Add();
                                                   this.dataGridViewAnalysisResult.Rows[gvRowIndex].Tag = fe;

                                                   this.dataGridViewAnalysisResult.Rows[gvRowIndex].Cells[0].Value = this.dataGridViewLineList.Rows[0].Cells[0].Value.ToString();//被分析的管线
                                                   this.dataGridViewAnalysisResult.Rows[gvRowIndex].Cells[1].Value = selectedFeature.Name;
                                                   this.dataGridViewAnalysisResult.Rows[gvRowIndex].Cells[2].Value = featureLayer.Caption;
                                                   this.dataGridViewAnalysisResult.Rows[gvRowIndex].Cells[3].Value = fe.Name;
                                                   this.dataGridViewAnalysisResult.Rows[gvRowIndex].Cells[4].Value = dis.ToString("0.00");
                                                   this.dataGridViewAnalysisResult.Rows[gvRowIndex].Cells[5].Value = horizontalDistance.ToString("0.00");
                                                   // The search stops at the first match, so each pair
                                                   // adds at most one row.
                                                   break;
                                               }
                                           }
                                       }
                                   }
                               }
                           }
                           #endregion
                           // Pairs are keyed as "selected name-candidate name". The first position
                           // stored for a key is kept, so pairs with the same names share one jump
                           // target.
                           if (!m_FeaturesWithBianhao.ContainsKey(selectedFeature.Name + "-" + markerFeatures[j].Name))
                           {
                               m_FeaturesWithBianhao.Add(selectedFeature.Name + "-" + markerFeatures[j].Name, ph3d3);
                           }

                           // Counts are kept per candidate layer caption and per pair. A pipe that
                           // falls short against two selected pipes is therefore counted, and its
                           // length added, twice.
                           if (featCount.ContainsKey(featureLayer.Caption))
                           {
                               featCount[featureLayer.Caption] = featCount[featureLayer.Caption] + 1;
                           }
                           else
                           {
                               featCount.Add(featureLayer.Caption, 1);
                           }
                           if (featLenth.ContainsKey(featureLayer.Caption))
                           {
                               // Adds the candidate's whole line length, not only the stretch near
                               // the selected pipe.
                               featLenth[featureLayer.Caption] = featLenth[featureLayer.Caption] + ph.GetSpaceLength(true, FPubVar.g_dRadius);
                           }
                           else
                           {
                               featLenth.Add(featureLayer.Caption, ph.GetSpaceLength(true, FPubVar.g_dRadius));
                           }
                       }
                   }
                   // Each candidate's native wrappers are released after its comparison, and the
                   // candidate collection is released after each layer.
                   ph.ReleaseInnerPointer();
                   fe.ReleaseInnerPointer();
               }
               markerFeatures.ReleaseInnerPointer();
           }
           // The selected line and feature are released last, once every layer has been compared.
           pl3dSelected.ReleaseInnerPointer();
           selectedFeature.ReleaseInnerPointer();
       }
       #endregion
       #region 水平净距分析
       /// <summary>
       /// A left double-click on a result row flies the globe to that pair's label. The key is
       /// rebuilt from the trimmed selected-name and other-name columns in the "a-b" form used by
       /// VerticalDistanceAnalysis. Rows without a stored key do nothing.
       /// </summary>
       private void dataGridViewX3_MouseDoubleClick(object sender, MouseEventArgs e)
       {
           if (e.Button == System.Windows.Forms.MouseButtons.Left)
           {
               System.Windows.Forms.DataGridView.HitTestInfo hitInfo = this.dataGridViewX3.HitTest(e.X, e.Y);
               if (hitInfo.RowIndex > -1)
               {
                   string key = this.dataGridViewX3.Rows[hitInfo.RowIndex].Cells[1].Value.ToString().Trim() + "-" + this.dataGridViewX3.Rows[hitInfo.RowIndex].Cells[3].Value.ToString().Trim();
                   if (this.m_FeaturesWithBianhao.ContainsKey(key))
                   {
                       this.globeControl1.Globe.JumpToPosition(this.m_FeaturesWithBianhao[key], EnumAltitudeMode.Absolute, 5);
                   }
               }
           }
       }

       /// <summary>
       /// 水平净距分析
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void buttonX1_Click_shuiping(object sender, EventArgs e)
       {
           if (this.checkBoxX7.Checked == false && this.checkBoxX8.Checked == false)
           {
               MessageBox.Show("请确定是选择管线还是选择图层！", "提示");
               return;
           }
           else if (this.textBoxX4.Text.Trim() == "")
           {
               MessageBox.Show("净距标准不能为空！", "提示");
               return;
           }
           double horizontalDistance = 0;
           // Same validation as the vertical run, with the standard taken from textBoxX4.
           if (!double.TryParse(this.textBoxX4.Text.Trim(), out horizontalDistance))
           {
               MessageBox.Show("请输入正确的净距标准！", "提示");
               return;
           }
           else
           {
               if (this.dataGridViewX8.Rows.Count > 0)
               {
                   // The shared counters, labels and highlights are reset as in the vertical run,
                   // but m_FeaturesWithBianhao is left as it is.
                   featCount.Clear();
                   featLenth.Clear();
                   listBox3.Items.Clear();
                   layerTemp.RemoveAllFeature();
                   polygonJingJuAnalysises.RemoveAll();
                   this.clearFeatureHighLight();
                   this.dataGridViewX9.Rows.Clear();
                   this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                   if (this.checkBoxX7.Checked)
                   {
                       for (int i = 0; i < this.dataGridViewX8.Rows.Count; i++)
                       {
                           // Pick mode takes the features from the row Tags and skips rows whose
                           // Tag holds no feature.
                           GeoScene.Data.GSOFeature fe = this.dataGridViewX8.Rows[i].Tag as GeoScene.Data.GSOFeature;
                           if (fe == null) continue;
                           selectState = 1;
                           HorizontalDistanceAnalysis(fe, m_PipelineLayerNames, horizontalDistance);
                       }
                   }
                   else if (this.checkBoxX8.Checked)
                   {
                       GeoScene.Globe.GSOLayer layer = this.globeControl1.Globe.Layers.GetLayerByCaption(this.comboBoxEx4.SelectedItem.ToString());
                       if (layer == null)
                           return;
                       GeoScene.Globe.GSOFeatureLayer featureLayer = layer as GeoScene.Globe.GSOFeatureLayer;
                       GeoScene.Engine.GSOFeatureDataset ds = featureLayer.Dataset as GeoScene.Engine.GSOFeatureDataset;
                       // Layer mode analyses every feature of the layer selected in comboBoxEx4.
                       GeoScene.Data.GSOFeatures fes = featureLayer.GetAllFeatures();
                       for (int i = 0; i < fes.Length; i++)
                       {

                           HorizontalDistanceAnalysis(fes[i], m_PipelineLayerNames, horizontalDistance);
                       }
                   }
                   // The summary in listBox3 is built from featCount and featLenth as they stand
                   // after the loop, in the same format as listBox1.
                   if (this.featCount.Count > 0)
                   {
                       for (int i = 0; i < m_PipelineLayerNames.Count; i++)
                       {
                           if (featCount.ContainsKey(m_PipelineLayerNames[i]) && featLenth.ContainsKey(m_PipelineLayerNames[i]))
                           {

                               listBox3.Items.Add(m_PipelineLayerNames[i] + ":" + featCount[m_PipelineLayerNames[i]] + "条，共" +
                                   featLenth[m_PipelineLayerNames[i]].ToString("0.00") + "米");
                           }
                       }
                   }
                   // The all-clear message is shown only if dataGridViewX9 is still empty after
                   // the loop.
                   if (this.dataGridViewX9.Rows.Count == 0 && selectState == 1)
                   {
                       MessageBox.Show("没有不符合净距标准的管线！", "提示");
                   }
               }
               else
               {
                   MessageBox.Show("请选中要进行水平净距分析的管线！", "提示");
               }



               this.globeControl1.Refresh();
               this.Cursor = System.Windows.Forms.Cursors.Default;
           }
       }
       #endregion
   }
}
