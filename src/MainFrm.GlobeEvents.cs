/*
 * Handles the mouse and tracking events of the 3D globe control on the main form. When a polygon
 * is finished, the current trackflag value chooses which analysis runs: each case gathers
 * intersected features layer by layer into a list, hands the list to a result form and puts the
 * globe back into DefaultAction. Double clicks end the drawing modes and style or name the feature
 * just drawn. Single clicks fill the pipe lists for the line analyses or draw a height line.
 * Hovering and clicking on features shows balloons, and isFeatureContainsBianhao sets the shared
 * featureIDFieldName that those balloons and the grids read.
 */
using System;
using System.Data;
using System.Web.Services.Protocols;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Collections.Generic;
using GeoScene.Data;
using WHC.Pager.Entity;
using DevComponents.DotNetBar;
using GeoScene.Globe;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using System.IO;
namespace Zallavo
{
    public partial class MainFrm : Office2007Form
    {
        
        /// <summary>
        /// Runs only when the globe is still in TrackPolygon mode and a polygon was given, so a
        /// polygon finished under any other action is ignored. The trackflag string, set before
        /// tracking began, picks the analysis. An unknown flag falls to the default case and leaves
        /// the globe's action unchanged.
        /// </summary>
        private void globeControl1_TrackPolygonEndEvent(object sender, TrackPolygonEndEventArgs e)
        {
            if (globeControl1.Globe.Action == GeoScene.Data.EnumAction3D.TrackPolygon && e.Polygon != null)
            {
                GeoScene.Data.GSOGeoPolygon3D polygon = e.Polygon;
                #region 管线分析
                switch (trackflag)
                {
                    // Valve statistics: only layers captioned 给水, 天然气 or 燃气 are searched, and only
                    // for point features of type 阀门. workWellLen is cleared first because the form
                    // receives that same list object and fills it again.
                    case "valvequery":
                        workWellLen.Clear();
                        List<GSOFeatures> temppipelineList1 = new List<GSOFeatures>();
                        // Utility.LayerNamesList may be null. In that case the form still opens,
                        // with an empty feature list.
                        if (Utility.LayerNamesList != null)
                        {
                            for (int i = 0; i < Utility.LayerNamesList.Count; i++)
                            {
                                string layerName = (string)Utility.LayerNamesList[i];
                                if (layerName == "给水" || layerName == "天然气" || layerName == "燃气")
                                {
                                    GSOFeatures f = Intersect_PointLayerByType(polygon, layerName, "阀门");
                                    // A null result means nothing in that layer fell inside the
                                    // polygon, so the layer adds no entry. The list holds one
                                    // GSOFeatures collection per layer that had hits.
                                    if (f != null)
                                        temppipelineList1.Add(f);
                                }
                            }
                        }

                        FrmValveStatistics frmvalvess = new FrmValveStatistics(workWellLen, temppipelineList1, dataGridViewX1, toolStripNumbers, globeControl1, panelOfTable);
                        frmvalvess.Show(this);
                        toolStripFeatureLength.Text="";

                        globeControl1.Globe.Action = EnumAction3D.DefaultAction;
                        break;
                    // Length statistics over every layer in m_PipelineLayerNames. The leading 0
                    // passed to FrmAllPipelineStatis selects its statistics mode, and the spatial
                    // query below passes 1 through ShowForm instead.
                    case "PipelineDistanceStatistics":
                        // pipeLineDis is shared with the form, so it must be emptied before a new
                        // polygon's results are collected.
                        pipeLineDis.Clear();

                      List<GSOFeatures> temppipelineList = new List<GSOFeatures>();
                      for (int i = 0; i < m_PipelineLayerNames.Count;i++ )
                      {
                          GSOFeatures f = Intersects_Pipeline(polygon, m_PipelineLayerNames[i]);
                          if (f != null)
                              temppipelineList.Add(f);
                      }
                      FrmAllPipelineStatis frmpistatis = new FrmAllPipelineStatis(0, pipeLineDis,temppipelineList, dataGridViewX1, toolStripNumbers, toolStripFeatureLength, globeControl1, panelOfTable);
                      frmpistatis.Show(this);
                      globeControl1.Globe.Action = EnumAction3D.DefaultAction;
                      break; 
                       
                    // Spatial query: the same layer-by-layer intersection as the length
                    // statistics, but each hit is also highlighted on the globe before the lists
                    // go to the form.
                    case "PipelineSpatialQuery":
                        pipeLineDis.Clear();
                        List<GSOFeatures> temppipelineList2 = new List<GSOFeatures>();

                        for (int i = 0; i < m_PipelineLayerNames.Count; i++)
                        {
                            GSOFeatures f = Intersects_Pipeline(polygon, m_PipelineLayerNames[i]);
                            if (f != null)
                            {
								// GSOFeatures is indexed from 0 to Length - 1, and null entries
								// are skipped, so only real features get HighLight set.
								for (int j = 0; j < f.Length; j++)
								{
									GSOFeature temp = f[j];
									if (temp != null)
									{
										temp.HighLight = true;
									}
								}
                                if (f != null)
                                    temppipelineList2.Add(f);
                            }
                        }     
                        // The form is opened through the static ShowForm rather than a new
                        // instance, with mode 1 for the spatial query.
                        FrmAllPipelineStatis.ShowForm(1, pipeLineDis, temppipelineList2, dataGridViewX1, toolStripNumbers, toolStripFeatureLength, globeControl1, panelOfTable);
						//清除选择
						globeControl1.Globe.ClearAnalysis();
                        globeControl1.Globe.Action = EnumAction3D.DefaultAction;
                        break;
                    // Work well statistics: each layer's 管线附属物 table is grouped by 附属物名称 to list
                    // the distinct fitting names. Each qualifying name is then intersected as its
                    // own point type, so one layer can add several collections to worktempList.
                    case "workwellquery":
                        workWellLen.Clear();
                        List<GSOFeatures> worktempList = new List<GSOFeatures>();
                        if (Utility.LayerNamesList != null)
                        {
                            for (int i = 0; i < Utility.LayerNamesList.Count; i++)
                            {
								string layerName = (string)Utility.LayerNamesList[i];
                                // The table name is built by appending 管线附属物 to the layer name.
                                // For example, layer 给水 is queried as 给水管线附属物.
                                string aqlStr = "select 附属物名称 from "+layerName+"管线附属物 group by 附属物名称";
                                DataSet datas = OledbHelper.getDataSet(aqlStr,layerName+"管线附属物");
                                // Tables[0] is read only after the DataSet is known to be
                                // non-null. A layer whose table yields no rows adds nothing.
                                if (datas !=null && datas.Tables[0].Rows.Count > 0)
                                {
                                    for (int j = 0; j < datas.Tables[0].Rows.Count; j++)
                                    {
                                        string fuShuName = datas.Tables[0].Rows[j][0].ToString();
                                        // Every name holding 井, 孔 or 篦 is counted as a well, also one
                                        // starting with it.
                                        if (fuShuName.IndexOf("井")>=0 || fuShuName.IndexOf("孔")>=0 || fuShuName.IndexOf("篦")>=0)
                                        {
                                            GSOFeatures f = Intersect_PointLayerByType(polygon, layerName, datas.Tables[0].Rows[j][0].ToString());
                                            if (f != null)
                                                worktempList.Add(f);
                                        }                                        
                                    }
                                }
                            }
                        }

                        FrmAllWorkWellStatis frmworkss = new FrmAllWorkWellStatis(workWellLen, worktempList, dataGridViewX1, toolStripNumbers, globeControl1, panelOfTable);
                        frmworkss.Show(this);

                        globeControl1.Globe.Action = EnumAction3D.DefaultAction;
                        break;        
                    // Excavation pit: a modal dialog asks for a depth, and only OK builds the pit.
                    // The label shows depth, area and cut volume, where volume is area times
                    // depth. For example, an area of 120.00 m² at depth 2.5 gives 300.00 m³.
                    case "pit":
                        FrmTackPolygonDlg frm = new FrmTackPolygonDlg();
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            double depth = frm.depth;
                            GSOLabel label = new GSOLabel();
                            // Area and volume are formatted to two decimals with F2, while depth
                            // is concatenated with its default formatting.
                            label.Text = "挖深(米)：" + depth + "\r\n面积(平方米)：" + polygon.Area.ToString("F2") + "\r\n挖方量(立方米):" + (polygon.Area * depth).ToString("F2");
                            label.Style = new GSOLabelStyle();
                            label.Style.Opaque = 0.8;
                            label.Style.TracktionLineType = GeoScene.Data.EnumTracktionLineType.TLT_Straight;
                            label.Style.TextStyle.FontHeight = 20;
                            label.Style.TextStyle.FontName = "黑体";
                            label.Style.TractionLineEndPos = new GSOPoint2d(80, 60);
                            polygon.Label = label;
                            GSOGeoPit geopit = new GSOGeoPit();
                            geopit.PitPolygon = polygon;
                            geopit.PitDepth = depth;
                            geopit.PitDepthUsing = true;
                            // The pit is added to the globe with an empty name and is cut with
                            // PitDepthUsing, so the entered depth is what the globe uses.
                            globeControl1.Globe.AddPit("", geopit);

                            // 隐藏道路层
                            GSOLayer roadLayer = globeControl1.Globe.Layers.GetLayerByCaption(roadLayerName);
                            // The layer captioned by roadLayerName is hidden only when it exists.
                            // It stays hidden after the pit is added.
                            if (roadLayer != null)
                            {
                                roadLayer.Visible = false;
                            }
                        }
                        // The tracked outline is cleared, and the action reset, whether the depth
                        // dialog was accepted or cancelled.
                        globeControl1.Globe.ClearLastTrackPolygon();
                        globeControl1.Globe.Action = EnumAction3D.DefaultAction;
                        break;
                    // Cut and fill analysis: the dialog receives the globe and the polygon through
                    // its public fields before it is shown. The globe's action is reset before
                    // Show, unlike most other cases.
                    case "digFillAnalysis":
                        DigFillAnalysisDlg dlg = new DigFillAnalysisDlg();
                        dlg.m_globe = globeControl1.Globe;
                        dlg.m_polygon3D = polygon;
                        globeControl1.Globe.Action = EnumAction3D.DefaultAction;
                        dlg.Show(this);
                        break;
                    // Flood analysis gets the globe and the polygon through its constructor and
                    // runs as a modeless form owned by the main form.
                    case "FloodAnalysis":
                        FrmFloodAnalysis floodDlg = new FrmFloodAnalysis(globeControl1.Globe, polygon);
                        floodDlg.Show(this);
                        globeControl1.Globe.Action = EnumAction3D.DefaultAction;
                        break;
                    // The drawn polygon is kept as a feature in the globe's MemoryLayer, clamped
                    // to the ground and then raised by 3 with MoveZ, so the outline stays visible
                    // while the 标识器 search results are shown.
                    case "BSQDuoBianXiangStatis":
                        GSOFeature fea = new GSOFeature();
                        fea.Geometry = e.Polygon;
                        fea.Geometry.AltitudeMode = EnumAltitudeMode.ClampToGround;
                        globeControl1.Globe.MemoryLayer.AddFeature(fea);
                        fea.Geometry.MoveZ(3);

                        workWellLen.Clear();
                        List<GSOFeatures> worktempList2= new List<GSOFeatures>();
                        
                        // PolygonIntersectAnalysis searches the 标识器 layer. Its result is added to
                        // the list only when non-null.
                        GSOFeatures gofeatures = PolygonIntersectAnalysis(e.Polygon, "标识器");
                        if (gofeatures!=null)
                            worktempList2.Add(gofeatures);
                        
                        FrmBSQDuoBianXingStatis frmworkss2 = new FrmBSQDuoBianXingStatis(workWellLen, globeControl1, worktempList2);
                        frmworkss2.Show(this);
                        globeControl1.Globe.Action = EnumAction3D.DefaultAction;
                        break; 
                    // Same memory-layer outline and 标识器 search as the case above. This form
                    // receives the single intersect result directly, which may be null, together
                    // with the globe control.
                    case "BSQDuoBianXingStreet":
                       GSOFeature features = new GSOFeature();
                        features.Geometry = e.Polygon;
                        features.Geometry.AltitudeMode = EnumAltitudeMode.ClampToGround;
                        globeControl1.Globe.MemoryLayer.AddFeature(features);
                        features.Geometry.MoveZ(3);

                        workWellLen.Clear();
                        List<GSOFeatures> worktempList3 = new List<GSOFeatures>();

                       GSOFeatures gofeature= PolygonIntersectAnalysis(e.Polygon, "标识器");
                       if (gofeature != null)
                           worktempList3.Add(gofeature);

                       FrmBSQDuoBianXingStreet frmworkss3 = new FrmBSQDuoBianXingStreet(globeControl1, gofeature);
                       frmworkss3.Show(this);
                        globeControl1.Globe.Action = EnumAction3D.DefaultAction;
                        break;
                    default:break;
                }
                #endregion
            }
        }

        /// <summary>
        /// Shows a tooltip balloon at the mouse position with the feature's ID field value when it
        /// has one, and otherwise its Name. Unnamed features without an ID field show nothing.
        /// </summary>
        private void globeControl1_FeatureMouseHoverEvent(object sender, FeatureMouseHoverEventArgs e)
        {
            try
            {
                if (e.Feature != null)
                {
                    // isFeatureContainsBianhao must run before GetValue, because it is what sets
                    // featureIDFieldName for this feature.
                    if (isFeatureContainsBianhao(e.Feature))
                    {
                        featureTooltip.ShowBalloon((int)e.MousePos.X, (int)e.MousePos.Y, e.Feature.GetValue(featureIDFieldName).ToString());
                    }
                    else if (e.Feature.Name != "")
                    {
                        featureTooltip.ShowBalloon((int)e.MousePos.X, (int)e.MousePos.Y, e.Feature.Name);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only left double clicks are handled. Each block ends one drawing mode by acting on the
        /// last feature in its target layer, which is the one just drawn.
        /// </summary>
        private void globeControl1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Pipeline drawing: the new line is the last feature of DestLayerFeatureAdd.
                // Setting DefaultAction here also stops the tunnel and city line blocks below from
                // running on this double click, since they require DrawPolyLine.
                if (m_AddPipeLine && globeControl1.Globe.Action == EnumAction3D.DrawPolyLine)
                {
                    //在活动图层上绘制的几何要素
                    GSOLayer layer = globeControl1.Globe.DestLayerFeatureAdd;
                    if (layer != null)
                    {
                        GSOFeatures allFeatures = layer.GetAllFeatures();
                        GSOFeature feature = allFeatures[allFeatures.Length - 1];
                        GSOGeoPolyline3D splitLine = feature.Geometry as GSOGeoPolyline3D;

                        //绘制管线结束
                        globeControl1.Globe.Action = EnumAction3D.DefaultAction;
                        //显示线坐标输入对话框
                        if (feature != null && feature.Geometry.Type == GSOGeometry.EnumGeometryType.GEOMETRY_TYPE_LINE)
                        {
                            FrmLineCoordinate frm = new FrmLineCoordinate(feature, globeControl1, layer.Caption);
                            frm.Show(this);
                        }

                        globeControl1.Refresh();
                    }
                }

                // Tunnel drawing: the last feature of the layer captioned 隧道 is offered to
                // FrmCreateTunnel. Cancelling removes that feature again, so only confirmed
                // tunnels stay in the layer.
                if (m_isDrawTunnel && globeControl1.Globe.Action == EnumAction3D.DrawPolyLine)
                {
                    GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption("隧道");
                    if (layer != null && layer.GetAllFeatures().Length > 0)
                    {
                        GSOFeature feature = layer.GetAt(layer.GetAllFeatures().Length - 1);
                        FrmCreateTunnel dlg = new FrmCreateTunnel(globeControl1, feature);
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                        }
                        else
                        {
                            layer.RemoveAt(layer.GetAllFeatures().Length - 1);
                        }
                    }

                    globeControl1.Refresh();
                }

                // City control lines: citySevenLineType names the target layer and picks the line
                // color, as in 城市红线 for red and 城市黑线 for black. The last feature in that layer is
                // named from cityServerLineName. Only the red line also sets LineWidth to 1, and a
                // caption outside the seven listed leaves the feature untouched.
                if (m_isDrawCitySevenLine && globeControl1.Globe.Action == EnumAction3D.DrawPolyLine)
                {
                    string layerName = citySevenLineType;
                    string featureName = cityServerLineName;
                    GSOFeature feature = null;

                    if (layerName.Equals("城市红线"))
                    {
                        GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(layerName);
                        if (layer != null && layer.GetAllFeatures().Length > 0)
                        {
                            feature = layer.GetAt(layer.GetAllFeatures().Length - 1);
                            if (feature != null)
                            {
                                feature.Name = featureName;
                                GeoScene.Data.GSOSimpleLineStyle3D linestyle = new GeoScene.Data.GSOSimpleLineStyle3D();
                                linestyle.LineColor = Color.Red;
                                linestyle.LineWidth = 1;
                                feature.Geometry.Style = linestyle;
                            }
                        }
                    }
                    else if (layerName.Equals("城市橙线"))
                    {
                        GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(layerName);
                        if (layer != null && layer.GetAllFeatures().Length > 0)
                        {
                            feature = layer.GetAt(layer.GetAllFeatures().Length - 1);
                            if (feature != null)
                            {
                                feature.Name = featureName;
                                GeoScene.Data.GSOSimpleLineStyle3D linestyle = new GeoScene.Data.GSOSimpleLineStyle3D();
                                linestyle.LineColor = Color.Orange;
                                feature.Geometry.Style = linestyle;
                            }
                        }
                    }
                    else if (layerName.Equals("城市黄线"))
                    {
                        GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(layerName);
                        if (layer != null && layer.GetAllFeatures().Length > 0)
                        {
                            feature = layer.GetAt(layer.GetAllFeatures().Length - 1);
                            if (feature != null)
                            {
                                feature.Name = featureName;
                                GeoScene.Data.GSOSimpleLineStyle3D linestyle = new GeoScene.Data.GSOSimpleLineStyle3D();
                                linestyle.LineColor = Color.Yellow;
                                feature.Geometry.Style = linestyle;
                            }
                        }
                    }
                    else if (layerName.Equals("城市绿线"))
                    {
                        GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(layerName);
                        if (layer != null && layer.GetAllFeatures().Length > 0)
                        {
                            feature = layer.GetAt(layer.GetAllFeatures().Length - 1);
                            if (feature != null)
                            {
                                feature.Name = featureName;
                                GeoScene.Data.GSOSimpleLineStyle3D linestyle = new GeoScene.Data.GSOSimpleLineStyle3D();
                                linestyle.LineColor = Color.Green;
                                feature.Geometry.Style = linestyle;
                            }
                        }
                    }
                    else if (layerName.Equals("城市蓝线"))
                    {
                        GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(layerName);
                        if (layer != null && layer.GetAllFeatures().Length > 0)
                        {
                            feature = layer.GetAt(layer.GetAllFeatures().Length - 1);
                            if (feature != null)
                            {
                                feature.Name = featureName;
                                GeoScene.Data.GSOSimpleLineStyle3D linestyle = new GeoScene.Data.GSOSimpleLineStyle3D();
                                linestyle.LineColor = Color.Blue;
                                feature.Geometry.Style = linestyle;
                            }
                        }
                    }
                    else if (layerName.Equals("城市紫线"))
                    {
                        GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(layerName);
                        if (layer != null && layer.GetAllFeatures().Length > 0)
                        {
                            feature = layer.GetAt(layer.GetAllFeatures().Length - 1);
                            if (feature != null)
                            {
                                feature.Name = featureName;
                                GeoScene.Data.GSOSimpleLineStyle3D linestyle = new GeoScene.Data.GSOSimpleLineStyle3D();
                                linestyle.LineColor = Color.Purple;
                                feature.Geometry.Style = linestyle;
                            }
                        }
                    }
                    else if (layerName.Equals("城市黑线"))
                    {
                        GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(layerName);
                        if (layer != null && layer.GetAllFeatures().Length > 0)
                        {
                            feature = layer.GetAt(layer.GetAllFeatures().Length - 1);
                            if (feature != null)
                            {
                                feature.Name = featureName;
                                GeoScene.Data.GSOSimpleLineStyle3D linestyle = new GeoScene.Data.GSOSimpleLineStyle3D();
                                linestyle.LineColor = Color.Black;
                                feature.Geometry.Style = linestyle;
                            }
                        }
                    }
                    // Clearing DestLayerFeatureAdd stops further drawn features from landing in
                    // the city line layer.
                    globeControl1.Globe.DestLayerFeatureAdd = null;
                }

                // The three line drawing flags are reset on every left double click, whether or
                // not their block ran, so each drawing mode serves one double click only.
                m_AddPipeLine = false;
                m_isDrawTunnel = false;
                m_isDrawCitySevenLine = false;

                // Red construction area: the last polygon drawn into DestLayerFeatureAdd is filled
                // red, named from getLabelName(layer) and labelled 此区域正在施工中! without a traction
                // line.
                if (m_isDrawRedPology && globeControl1.Globe.Action == EnumAction3D.DrawPolygon)
                {
                    GSOLayer layer = globeControl1.Globe.DestLayerFeatureAdd;
                    if (layer != null)
                    {
                        GSOFeatures allFeatures = layer.GetAllFeatures();
                        GSOFeature feature = allFeatures[allFeatures.Length - 1];
                        if (feature != null)
                        {
                            GSOGeoPolygon3D polygon = feature.Geometry as GSOGeoPolygon3D;
                            if (polygon != null)
                            {
                                GeoScene.Data.GSOSimplePolygonStyle3D plonstyle = new GeoScene.Data.GSOSimplePolygonStyle3D();
                                feature.Name = (getLabelName(layer) + 1).ToString();
                                plonstyle.FillColor = Color.Red;
                                polygon.Style = plonstyle;
                                GSOLabel labels = new GSOLabel();
                                labels.Text = "此区域正在施工中!";
                                labels.Style = new GSOLabelStyle();
                                labels.Style.HasTracktionLine = false;
                                polygon.Label = labels;
                                globeControl1.Refresh();
                            }
                        }


                    }
                }
                // Every left double click ends with the flag cleared and the globe in
                // DefaultAction, whichever mode was active.
                m_isDrawRedPology = false;
                globeControl1.Globe.Action = EnumAction3D.DefaultAction;
            }
        }

        /// <summary>
        /// Left clicks in MeasureLength mode only uncheck buttonItemFX5_1. In SelectObject mode,
        /// trackflag picks the grid that lists the selected pipes: vertical uses dataGridViewX2,
        /// spacing uses dataGridViewLineList, horizontal uses dataGridViewX8, collision uses
        /// dataGridViewX4 and ftAnalysis uses dataGridViewX6. Each of these branches returns early,
        /// so they skip the final Refresh.
        /// </summary>
        private void globeControl1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (globeControl1.Globe.Action == EnumAction3D.MeasureLength)
                {
                    buttonItemFX5_1.Checked = false;
                    return;
                }
                if (globeControl1.Globe.Action == EnumAction3D.SelectObject && trackflag == "vertical")
                {
                    // The grid is cleared only when something is selected, so a click on empty
                    // space keeps the previous list.
                    if (globeControl1.Globe.SelObjectCount > 0)
                    {
                        dataGridViewX2.Rows.Clear();
                    }
                    for (int i = 0; i < globeControl1.Globe.SelObjectCount; i++)
                    {
                        GSOLayer layer = null;
                        GSOFeature feature = null;
                        globeControl1.Globe.GetSelectObject(i, out feature, out layer);
                        // Only line features are listed. Each row keeps the feature in its Tag for
                        // the later analysis, the layer caption in cell 0, and the ID field value
                        // or, failing that, the feature name in cell 1.
                        if (feature != null && feature.Geometry.Type == GSOGeometry.EnumGeometryType.GEOMETRY_TYPE_LINE)
                        {
                            int rn = dataGridViewX2.Rows.Add();
                            dataGridViewX2.Rows[rn].Tag = feature;
                            dataGridViewX2.Rows[rn].Cells[0].Value = layer.Caption;
                            string bianhao = "";
                            if (isFeatureContainsBianhao(feature))
                            {
                                bianhao = feature.GetValue(featureIDFieldName).ToString();
                            }
                            else
                            {
                                bianhao = feature.Name;
                            }
                            dataGridViewX2.Rows[rn].Cells[1].Value = bianhao;
                        }
                    }
                    return;
                }
                else if (globeControl1.Globe.Action == EnumAction3D.SelectObject && trackflag == "spacing")
                {
                    if (globeControl1.Globe.SelObjectCount > 0)
                    {
                        dataGridViewLineList.Rows.Clear();

                    }
                    for (int i = 0; i < globeControl1.Globe.SelObjectCount; i++)
                    {
                        GSOLayer layer = null;
                        GSOFeature feature = null;
                        globeControl1.Globe.GetSelectObject(i, out feature, out layer);
                        if (feature != null && feature.Geometry.Type == GSOGeometry.EnumGeometryType.GEOMETRY_TYPE_LINE)
                        {
                            int rn = dataGridViewLineList.Rows.Add();
                            dataGridViewLineList.Rows[rn].Tag = feature;
                            dataGridViewLineList.Rows[rn].Cells[0].Value = layer.Caption;
                            string bianhao = "";
                            if (isFeatureContainsBianhao(feature))
                            {
                                bianhao = feature.GetValue(featureIDFieldName).ToString();
                            }
                            else
                            {
                                bianhao = feature.Name;
                            }
                            dataGridViewLineList.Rows[rn].Cells[1].Value = bianhao;
                        }
                    }
                    return;
                }
                else if (globeControl1.Globe.Action == EnumAction3D.SelectObject && trackflag == "horizontal")
                {
                    if (globeControl1.Globe.SelObjectCount > 0)
                    {
                        dataGridViewX8.Rows.Clear();
                    }
                    for (int i = 0; i < globeControl1.Globe.SelObjectCount; i++)
                    {
                        GSOLayer layer = null;
                        GSOFeature feature = null;
                        globeControl1.Globe.GetSelectObject(i, out feature, out layer);
                        if (feature != null && feature.Geometry.Type == GSOGeometry.EnumGeometryType.GEOMETRY_TYPE_LINE)
                        {
                            int rn = dataGridViewX8.Rows.Add();
                            dataGridViewX8.Rows[rn].Tag = feature;
                            dataGridViewX8.Rows[rn].Cells[0].Value = layer.Caption;
                            string bianhao = "";
                            if (isFeatureContainsBianhao(feature))
                            {
                                bianhao = feature.GetValue(featureIDFieldName).ToString();
                            }
                            else
                            {
                                bianhao = feature.Name;
                            }
                            dataGridViewX8.Rows[rn].Cells[1].Value = bianhao;
                        }
                    }
                    return;
                }
                else if (globeControl1.Globe.Action == EnumAction3D.SelectObject && trackflag == "collision")
                {
                    if (globeControl1.Globe.SelObjectCount > 0)
                    {
                        dataGridViewX4.Rows.Clear();
                    }
                    for (int i = 0; i < globeControl1.Globe.SelObjectCount; i++)
                    {
                       GSOLayer layer = null;
                        GSOFeature feature = null;
                        globeControl1.Globe.GetSelectObject(i, out feature, out layer);
                        if (feature != null && feature.Geometry.Type == GSOGeometry.EnumGeometryType.GEOMETRY_TYPE_LINE)
                        {
                            int rn = dataGridViewX4.Rows.Add();
                            dataGridViewX4.Rows[rn].Tag = feature;
                            dataGridViewX4.Rows[rn].Cells[0].Value = layer.Caption;
                            string bianhao = "";
                            if (isFeatureContainsBianhao(feature))
                            {
                                bianhao = feature.GetValue(featureIDFieldName).ToString();
                            }
                            else
                            {
                                bianhao = feature.Name;
                            }
                            dataGridViewX4.Rows[rn].Cells[1].Value = bianhao;
                        }
                    }
                    return;
                }
                else if (globeControl1.Globe.Action == EnumAction3D.SelectObject && trackflag == "ftAnalysis")
                {
                    if (globeControl1.Globe.SelObjectCount > 0)
                    {
                        dataGridViewX6.Rows.Clear();
                    }
                    for (int i = 0; i < globeControl1.Globe.SelObjectCount; i++)
                    {
                     GSOLayer layer = null;
                        GSOFeature feature = null;
                        globeControl1.Globe.GetSelectObject(i, out feature, out layer);
                        if (feature != null && feature.Geometry.Type == GSOGeometry.EnumGeometryType.GEOMETRY_TYPE_LINE)
                        {
                            int rn = dataGridViewX6.Rows.Add();
                            dataGridViewX6.Rows[rn].Tag = feature;
                            dataGridViewX6.Rows[rn].Cells[0].Value = layer.Caption;
                            string bianhao = "";
                            if (isFeatureContainsBianhao(feature))
                            {
                                bianhao = feature.GetValue(featureIDFieldName).ToString();
                            }
                            else
                            {
                                bianhao = feature.Name;
                            }
                            dataGridViewX6.Rows[rn].Cells[1].Value = bianhao;
                        }
                    }
                    return;
                }


				GSOPoint3d hitpoint;
				GSOLayer hitlayer;
				// An all-zero hit point is taken as a miss, and the point is then computed from
				// the screen position with ScreenToScene instead.
				GSOFeature hitfeature = globeControl1.Globe.HitTest(e.X, e.Y, out hitlayer, out hitpoint, false, true, 0);
				if (hitpoint.X == 0 && hitpoint.Y == 0 && hitpoint.Z == 0)
				{
					hitpoint = globeControl1.Globe.ScreenToScene(e.X, e.Y);
				}
				GSOGeoPoint3D pt = new GSOGeoPoint3D();
				pt.X = hitpoint.X;
				pt.Y = hitpoint.Y;
				pt.Z = hitpoint.Z;
				// bsqPT is updated on every left click that gets past the selection branches,
				// whatever the other button states.
				bsqPT = pt;
				// Height measuring runs only while buttonItemLS5 is checked and the globe is in
				// SelectObject mode. It adds a vertical line with a height label to layerTemp.
				if (buttonItemLS5.Checked)
				{
					if (globeControl1.Globe.Action == EnumAction3D.SelectObject)
					{
						// GetZ gives the ground height under the hit point. It is the lower end of
						// the line and the base of the label's difference.
						double Z = globeControl1.Globe.GetZ(hitpoint.X, hitpoint.Y);
						double ZZ = 0;

						if (hitfeature != null)
						{
							ZZ = hitfeature.Geometry.GeoBottomCenterPoint.Z;
						}

						GSOGeoPolyline3D polyline = new GSOGeoPolyline3D();
						GSOPoint3ds pts = new GSOPoint3ds();
						GSOPoint3d point;
						point.X = hitpoint.X;
						point.Y = hitpoint.Y;
						// The line runs from the ground up to the hit point, and the label shows
						// the difference. For example, a hit at 25.30 over ground at 20.00 gives
						// "高度：5.30米".
						point.Z = Z;
						pts.Add(point);
						pts.Add(hitpoint);
						polyline.AddPart(pts);
						// hitfeature is replaced by the new line feature, so the hit feature
						// itself is not changed.
						hitfeature = new GSOFeature();
						polyline.AltitudeMode = GeoScene.Data.EnumAltitudeMode.ClampToGround;
						hitfeature.Geometry = polyline;
						GSOLabel label = new GSOLabel();
						GSOLabelStyle style = new GSOLabelStyle();
						style.OutlineColor = Color.Transparent;
						style.HasTracktionLine = false;
						style.BackBeginColor = Color.Transparent;
						style.BackEndColor = Color.Transparent;
						style.BackMidColor = Color.Transparent;
						label.Style = style;
						label.Text = "高度：" + (hitpoint.Z - Z).ToString("0.00") + "米";
						hitfeature.Label = label;
						layerTemp.AddFeature(hitfeature);
					}
				}


            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // A right click unchecks buttonItemLS5 and so ends height measuring.
                if (buttonItemLS5.Checked)
                {
                    buttonItemLS5.Checked = false;
                }
            }
            globeControl1.Refresh();
        }

        //判断远程文件是否存在
        public static bool RemoteFileExists(string fileUrl)
        {	
            bool result = false;	//下载结果
            WebResponse response = null;	

            try
            {	
                WebRequest req = WebRequest.Create(fileUrl);		
                response = req.GetResponse();		
                result = response == null ? false : true;	
            }	
            catch (Exception)
            {		
                result = false;	
            }	
            finally
            {		
                if (response != null)
                {			
                    response.Close();		
                }	
            }
            return result;
        }

        /// <summary>
        /// Returns false when the feature has neither 编号 nor 标识器编号 and then leaves
        /// featureIDFieldName as it was. Otherwise it stores the field name in featureIDFieldName,
        /// preferring 标识器编号 when both exist. Callers read featureIDFieldName right after this call,
        /// so the two calls must stay paired.
        /// </summary>
        bool isFeatureContainsBianhao(GSOFeature feature)
        {
            bool result = true;
            if (feature.GetFieldDefn("编号") == null && feature.GetFieldDefn("标识器编号") == null)
            {
                result = false;
            }
            else if (feature.GetFieldDefn("标识器编号") != null)
            {
                featureIDFieldName = "标识器编号";
            }
            else if (feature.GetFieldDefn("编号") != null)
            {
                featureIDFieldName = "编号";
            }
            return result;
        }

        /// <summary>
        /// Does nothing while analysisBool is true. Otherwise it keeps at most one feature
        /// highlighted by turning off the previous boolFeature before highlighting the clicked one.
        /// </summary>
        private void globeControl1_FeatureMouseClickEvent(object sender, FeatureMouseClickEventArgs e)
        {
            if (analysisBool == true)
                return;
            GSOFeature feature = e.Feature;

            if (boolFeature != null)
            {
                boolFeature.HighLight = false;
                boolFeature = null;
            }


            feature.HighLight = true;
            boolFeature = feature;

            string info = "";
            if (feature != null)
            {
                // Features with a 图片编码 field get their bubble text plus a 440 by 350 image. The
                // image is the one at PicRootURL followed by the code when that URL answers, else
                // the default picture when that answers, else no image. Each check makes a request
                // and waits for its response.
                if (feature.GetFieldDefn("图片编码") != null)
                {
                    info = GetBubbleInfo(feature);
                    if (RemoteFileExists(Utility.PicRootURL + (feature.GetValue("图片编码")).ToString()))
                    {
                        info += "<img width='440' height='350' src='" + Utility.PicRootURL + (feature.GetValue("图片编码")).ToString() + "' />";
                    }
                    else if (RemoteFileExists(Utility.PicDefaultURL))
                    {
                        info += "<img width='440' height='350' src='" + Utility.PicDefaultURL + "' />";
                    }
                }
                else if (isFeatureContainsBianhao(feature))
                {
                    info = GetBubbleInfo(feature);
                }
                if (info != "")
                {
                    // Both balloons are hidden first, so the hover tooltip and an earlier bubble
                    // don't stay on screen. The sizes are set before ShowBalloon places the new
                    // bubble at the click.
                    featureTooltip.HideBalloon();
                    balloonEx.HideBalloon();
                    balloonEx.SetSize(EnumSizeIndexEx.SizeIndex_4, 480);
                    balloonEx.SetSize(EnumSizeIndexEx.SizeIndex_5, 420);
                    balloonEx.ShowBalloon((int)e.MousePos.X, (int)e.MousePos.Y, info);
                }
            }
        }      
    }
}
