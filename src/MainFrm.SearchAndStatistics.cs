/*
 * Handlers on the main form for the search, statistics, spacing-analysis and clear buttons, all
 * working on globeControl1 and the result grid dataGridViewX1. Most handlers first log the action
 * under Utility.userName. Each then does one of three things: opens a query or statistics form and
 * hands it the globe, the grid, the table panel and the status labels; sets the shared trackflag
 * string and puts the globe into polygon or polyline tracking; or opens an analysis panel in
 * sideBar1. buttonItemClear_Click undoes the results of all of these.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
	public partial class MainFrm : Office2007Form
	{
		/// <summary>
		/// Passes the grid, its panel and both status labels so the basic query form can write its
		/// results and counts straight into the main window.
		/// </summary>
		private void buttonItemSearch6_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, buttonItem106.Text);
			FrmBasicQuery.ShowForm(this.globeControl1, this.dataGridViewX1, this.panelOfTable, this.toolStripNumbers, this.toolStripFeatureLength);
		}

		private void buttonItemSearch7_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, buttonItem107.Text);
			// Empties an old result set and resets the status text to a zero count before the SQL
			// query form opens.
			if (dataGridViewX1.DataSource != null)
			{
				dataGridViewX1.DataSource = null;
				toolStripNumbers.Text = " 管线类型： " + m_CurrentQueryLayer + "|| 共有：" + 0 + " 条记录 || ";
			}
			List<string> list = new List<string>();
			// Collects layer names from the Tag of each child of the "新添加图层" node, where the name
			// is the second '|'-separated field. A Tag must be non-null and hold at least one '|',
			// or this line throws. Only names containing "管线" for which HasFields is true are
			// kept, and they are not de-duplicated.
			foreach (TreeNode treeNode in layerTree.Nodes)
			{
				if (treeNode.Text == "新添加图层")
				{
					foreach (TreeNode node in treeNode.Nodes)
					{
						if (node.Tag.ToString().Split('|')[1].ToString().Contains("管线") && HasFields(node.Tag.ToString().Split('|')[1].ToString()))
						{
							list.Add(node.Tag.ToString().Split('|')[1].ToString());
						}
					}
				}
			}
			// The user string "admin" and the collected layer names are handed to the SQL query
			// form.
			FrmQuerySQL.ShowForm(this.globeControl1, this.dataGridViewX1, "admin", list);
		}

		private void buttonItemSearch8_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, 关联查询buttonItem140.Text);
			// Exactly one selected object is required, so the loop below runs once.
			if (globeControl1.Globe.SelObjectCount != 1)
			{
				MessageBox.Show("请选中一个对象！", "提示");
			}
			else
			{
				GSOFeatures gSOFeatures = new GSOFeatures();
				// Buffer distance handed to every CreateBuffer call in this handler.
				double num = 1.0;
				for (int i = 0; i < globeControl1.Globe.SelObjectCount; i++)
				{
					GSOFeature gSOFeature = null;
					GSOLayer gSOLayer = null;
					globeControl1.Globe.GetSelectObject(i, out gSOFeature, out gSOLayer);
					if (gSOFeature != null && gSOFeature.Geometry != null)
					{
						// For a polyline, features from the four accessory layer lists that lie
						// near either end point of the line are highlighted.
						if (gSOFeature.Geometry.Type == EnumGeometryType.GeoPolyline3D)
						{
							GSOGeoPolyline3D gSOGeoPolyline3D = gSOFeature.Geometry as GSOGeoPolyline3D;
							double spaceLength = gSOGeoPolyline3D.GetSpaceLength(false, FPubVar.g_dRadius);
							List<string> list = new List<string>();
							// Merges the four name lists in order and skips names already present.
							// For example, a caption found in both valueLayerNames and
							// workwellLayerNames is added once, so each layer is searched once per
							// end point.
							for (int j = 0; j < valueLayerNames.Count; j++)
							{
								if (!list.Contains(valueLayerNames[j]))
								{
									list.Add(valueLayerNames[j]);
								}
							}
							for (int k = 0; k < workwellLayerNames.Count; k++)
							{
								if (!list.Contains(workwellLayerNames[k]))
								{
									list.Add(workwellLayerNames[k]);
								}
							}
							for (int l = 0; l < instrumenLayerNames.Count; l++)
							{
								if (!list.Contains(instrumenLayerNames[l]))
								{
									list.Add(instrumenLayerNames[l]);
								}
							}
							for (int m = 0; m < pipefittingLayerNames.Count; m++)
							{
								if (!list.Contains(pipefittingLayerNames[m]))
								{
									list.Add(pipefittingLayerNames[m]);
								}
							}
							// First vertex of the first part, which is the start of the line.
							GSOPoint3d gSOPoint3d = gSOGeoPolyline3D[0][0];
							GSOGeoPolyline3D gSOGeoPolyline3D2 = new GSOGeoPolyline3D();
							GSOPoint3ds gSOPoint3ds = new GSOPoint3ds();
							gSOPoint3ds.Add(gSOPoint3d);
							// The same point is added as a second vertex after X is reduced by
							// 5.0E-10. This gives CreateBuffer a line of almost zero length, so
							// the buffer is a small polygon around the point with distance num.
							gSOPoint3d.X = gSOPoint3d.X - 5.0E-10;
							gSOPoint3ds.Add(gSOPoint3d);
							gSOGeoPolyline3D2.AddPart(gSOPoint3ds);
							GSOGeoPolygon3D gSOGeoPolygon3D = gSOGeoPolyline3D2.CreateBuffer(num, true, 5.0, true, false);
							for (int n = 0; n < list.Count; n++)
							{
								// Captions with no matching layer on the globe are skipped.
								GSOLayer layerByCaption = globeControl1.Globe.Layers.GetLayerByCaption(list[n]);
								if (layerByCaption != null)
								{
									GSOFeatures gSOFeatures2 = layerByCaption.FindFeaturesInPolygon(gSOGeoPolygon3D, false);
									if (gSOFeatures2 != null && gSOFeatures2.Length > 0)
									{
										for (int num2 = 0; num2 < gSOFeatures2.Length; num2++)
										{
											gSOFeatures.Add(gSOFeatures2[num2]);
										}
									}
								}
							}
							// Last vertex of the last part, which is the end of the line. It is
							// buffered the same way as the start point.
							GSOPoint3d gSOPoint3d2 = gSOGeoPolyline3D[gSOGeoPolyline3D.PartCount - 1][gSOGeoPolyline3D[gSOGeoPolyline3D.PartCount - 1].Count - 1];
							gSOGeoPolyline3D2 = new GSOGeoPolyline3D();
							gSOPoint3ds = new GSOPoint3ds();
							gSOPoint3ds.Add(gSOPoint3d2);
							gSOPoint3d2.X = gSOPoint3d2.X - 5.0E-10;
							gSOPoint3ds.Add(gSOPoint3d2);
							gSOGeoPolyline3D2.AddPart(gSOPoint3ds);
							gSOGeoPolygon3D = gSOGeoPolyline3D2.CreateBuffer(num, true, 5.0, true, false);
							for (int i2 = 0; i2 < list.Count; i2++)
							{
								GSOLayer layerByCaption2 = globeControl1.Globe.Layers.GetLayerByCaption(list[i2]);
								if (layerByCaption2 != null)
								{
									GSOFeatures gSOFeatures3 = layerByCaption2.FindFeaturesInPolygon(gSOGeoPolygon3D, false);
									if (gSOFeatures3 != null && gSOFeatures3.Length > 0)
									{
										for (int num3 = 0; num3 < gSOFeatures3.Length; num3++)
										{
											gSOFeatures.Add(gSOFeatures3[num3]);
										}
									}
								}
							}
							// Results for both end points accumulate in one collection, so a
							// feature near both ends appears twice. Setting HighLight a second
							// time has no further effect.
							for (int j2 = 0; j2 < gSOFeatures.Length; j2++)
							{
								GSOFeature gSOFeature2 = gSOFeatures[j2];
								if (gSOFeature2 != null)
								{
									gSOFeature2.HighLight = true;
								}
							}
						}
						else if (gSOFeature.Geometry.Type != EnumGeometryType.GeoPolygon3D && gSOFeature.Geometry.Type != EnumGeometryType.GeoModel)
						{
							// Reached only for geometry that is not a polyline, a GeoPolygon3D or
							// a GeoModel. Polygons and models fall through, and nothing is
							// highlighted for them. Here the center point is buffered the same
							// way, and pipeline features inside the buffer are highlighted at once
							// instead of being collected first.
							GSOPoint3d gSOPoint3d3 = gSOFeature.Geometry.GeoCenterPoint;
							GSOLayer gSOLayer2 = null;
							GSOGeoPolyline3D gSOGeoPolyline3D3 = new GSOGeoPolyline3D();
							GSOPoint3ds gSOPoint3ds2 = new GSOPoint3ds();
							gSOPoint3ds2.Add(gSOPoint3d3);
							gSOPoint3d3.X = gSOPoint3d3.X - 5.0E-10;
							gSOPoint3ds2.Add(gSOPoint3d3);
							gSOGeoPolyline3D3.AddPart(gSOPoint3ds2);
							GSOGeoPolygon3D gSOGeoPolygon3D2 = gSOGeoPolyline3D3.CreateBuffer(num, true, 5.0, true, false);
							int m3 = 0;
							while (m3 < m_PipelineLayerNames.Count)
							{
								gSOLayer2 = globeControl1.Globe.Layers.GetLayerByCaption(m_PipelineLayerNames[m3]);
								if (gSOLayer2 != null)
								{
									GSOFeatures gSOFeatures4 = gSOLayer2.FindFeaturesInPolygon(gSOGeoPolygon3D2, false);
									if (gSOFeatures4 != null && gSOFeatures4.Length > 0)
									{
										for (int num4 = 0; num4 < gSOFeatures4.Length; num4++)
										{
											GSOFeature gSOFeature3 = gSOFeatures4[num4];
											if (gSOFeature3 != null)
											{
												gSOFeature3.HighLight = true;
											}
										}
									}
								}
								m3++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Resets the globe and the main form after queries and analyses: measurements, temporary
		/// and memory features, the result table, analysis overlays, pits, annotation layers,
		/// highlights and the current action.
		/// </summary>
		private void buttonItemClear_Click(object sender, EventArgs e)
		{
			globeControl1.Globe.ClearMeasure();
			layerTemp.RemoveAllFeature();
			string name = layerTemp.Name;
			buttonItemLS5.Checked = false;
			dataGridViewX1.DataSource = null;
			panelOfTable.Visible = false;
			globeControl1.Globe.MemoryLayer.RemoveAllFeature();
			globeControl1.Globe.ClearAnalysis();
			// Other click handlers are called with null sender and args, so they must not use
			// those parameters.
			buttonX2_Click(null, null);
			buttonX8_Click(null, null);
			buttonX15_Click(null, null);
			buttonX16_Click(null, null);
			buttonClearAnalysisResult_Click(null, null);
			ClearConnexityAnalysis();
			ClearCloseValvesAnalysis();
			ClearBoosterValvesAnalysis();
			ClearAffectedPipeLine();
			// The two distance features are removed only when they exist and have a non-zero ID.
			if (disFeature != null)
			{
				if (disFeature.ID != 0)
				{
					globeControl1.Globe.MemoryLayer.RemoveFeatureByID(disFeature.ID);
				}
			}
			if (featureDis != null)
			{
				if (featureDis.ID != 0)
				{
					globeControl1.Globe.MemoryLayer.RemoveFeatureByID(featureDis.ID);
				}
			}
			// Only the first memory-layer feature with this name is removed. The result is read
			// without a null check.
			GSOFeatures featureByName = globeControl1.Globe.MemoryLayer.GetFeatureByName("粒子要素", true);
			if (featureByName.Length > 0)
			{
				globeControl1.Globe.MemoryLayer.RemoveFeatureByID(featureByName[0].ID);
			}
			globeControl1.Globe.UnderGroundFloor.Visible = false;
			ClearUpDownTraceAnalysis();
			globeControl1.Globe.RemoveAllPits();
			// Captions of the nine annotation layers whose features are all removed. Each caption
			// must resolve to a layer, because the lookup result is used without a null check.
			string[] array = new string[9]
			{
				"标高标注",
				"管径标注",
				"埋深标注",
				"坐标标注",
				"坡度标注",
				"属性标注",
				"自定义标注",
				"距离标注",
				"扯旗标注"
			};
			for (int i = 0; i < array.Length; i++)
			{
				GSOLayer layerByCaption = globeControl1.Globe.Layers.GetLayerByCaption(array[i]);
				layerByCaption.RemoveAllFeature();
			}
			if (layerMarkerTree != null && layerMarkerTree.Nodes.Count > 0)
			{
				// Clears the grandchildren under the first root of the marker tree and keeps its
				// category nodes.
				for (int j = 0; j < layerMarkerTree.Nodes[0].Nodes.Count; j++)
				{
					layerMarkerTree.Nodes[0].Nodes[j].Nodes.Clear();
				}
			}
			clearFeatureHighLight();
			globeControl1.Refresh();
			// The globe action is set back to none last, after all layers and overlays are
			// cleared.
			globeControl1.Globe.Action = EnumAction3D.geNone;
		}

		private void buttonItemTJ1_ALL_Click(object sender, EventArgs e)
		{
			// Layer-wide pipe length statistics. pipeLineDis is emptied and passed to the form
			// with one feature set per pipeline layer.
			LogManager.saveLog(Utility.userName, "管线长度统计");
			this.pipeLineDis.Clear();
            List<GSOFeatures> list = new List<GSOFeatures>();
			for (int i = 0; i < this.m_PipelineLayerNames.Count; i++)
			{
				// Intersects_Pipeline is called with a null first argument. Null results are
				// skipped, so the list can be shorter than m_PipelineLayerNames.
				GSOFeatures gSOFeatures = this.Intersects_Pipeline(null, this.m_PipelineLayerNames[i]);
				if (gSOFeatures != null)
				{
					list.Add(gSOFeatures);
				}
			}
			// The first constructor argument 0 selects the form's mode for layer-wide statistics.
			FrmAllPipelineStatis frmGradePoints = new FrmAllPipelineStatis(0, this.pipeLineDis, list, dataGridViewX1, toolStripNumbers, toolStripFeatureLength, globeControl1, panelOfTable);
			frmGradePoints.Show(this);
		}

		private void buttonItemTJ1_DRAW_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "管线长度统计");
			// The drawn-area variant only stores "PipelineDistanceStatistics" in trackflag and
			// starts manual polygon tracking. No form is opened here.
			trackflag = "PipelineDistanceStatistics";
			globeControl1.Globe.Action = EnumAction3D.TrackPolygon;
			globeControl1.Globe.TrackPolygonTool.TrackMode = EnumTrackMode.geManualTrack;
		}

		private void buttonItemTJ2_ALL_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "阀门数量统计");
			// workWellLen is shared with the manhole statistics handler and is cleared before each
			// run.
			workWellLen.Clear();
            List<GSOFeatures> list = new List<GSOFeatures>();
			if (Utility.LayerNamesList != null)
			{
				ArrayList layerNamesList = Utility.LayerNamesList;
				for (int i = 0; i < layerNamesList.Count; i++)
				{
					// Only layers named 给水, 天然气 or 燃气 are searched for the 阀门 type. Unlike the
					// pipeline statistics, a null result is still added to the list.
					if ((string)Utility.LayerNamesList[i] == "给水" || (string)Utility.LayerNamesList[i] == "天然气" || (string)Utility.LayerNamesList[i] == "燃气")
					{
						GSOFeatures item = Intersect_PointLayerByType(null, (string)Utility.LayerNamesList[i], "阀门");
						list.Add(item);
					}
				}
			}
			FrmValveStatistics frmGradePoints = new FrmValveStatistics(workWellLen, list, dataGridViewX1, toolStripNumbers, globeControl1, panelOfTable);
			frmGradePoints.Show(this);
			globeControl1.Globe.Action = EnumAction3D.geNone;
		}

		private void buttonItemTJ2_DRAW_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "阀门数量统计");
			trackflag = "valvequery";
			globeControl1.Globe.Action = EnumAction3D.TrackPolygon;
			globeControl1.Globe.TrackPolygonTool.TrackMode = EnumTrackMode.geManualTrack;
		}

		private void buttonItemTJ3_ALL_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "井盖数量统计");
			workWellLen.Clear();
			List<GSOFeatures> list = new List<GSOFeatures>();
			if (Utility.LayerNamesList != null)
			{
				foreach (string layerNames in Utility.LayerNamesList) {
					// The table name is built as the layer name plus "管线附属物". The query returns
					// each accessory name in that table once.
					string sql = "select 附属物名称 from " + layerNames + "管线附属物 group by 附属物名称";
					DataSet dataSet = OledbHelper.getDataSet(sql, layerNames + "管线附属物");
					// A layer whose query returns no DataSet is skipped. Otherwise Tables[0] is
					// assumed to exist.
					if (dataSet != null)
					{
						for (int j = 0; j < dataSet.Tables[0].Rows.Count; j++)
						{
							string text = dataSet.Tables[0].Rows[j][0].ToString();
							// Every name holding 井, 孔 or 篦 is counted, also one starting with it ("井盖").
							if (text.IndexOf("井") >= 0 || text.IndexOf("孔") >= 0 || text.IndexOf("篦") >= 0)
							{
								// Each matching accessory name is searched on its own, so the list
								// gets one entry per matching name per layer. For example, a layer
								// with 阀门, 检修井 and 消防栓 gives one entry, for 检修井.
								GSOFeatures item = this.Intersect_PointLayerByType(null, layerNames, dataSet.Tables[0].Rows[j][0].ToString());
								list.Add(item);
							}

						}
					}
				}
			}
			FrmAllWorkWellStatis frmGradePoints = new FrmAllWorkWellStatis(workWellLen, list, dataGridViewX1, toolStripNumbers, globeControl1, panelOfTable);
			frmGradePoints.Show(this);
		}

		private void buttonItemTJ3_DRAW_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "井盖数量统计");
			trackflag = "workwellquery";
			globeControl1.Globe.Action = EnumAction3D.TrackPolygon;
			globeControl1.Globe.TrackPolygonTool.TrackMode = EnumTrackMode.geManualTrack;
		}

		private void buttonItemTJ4_ALL_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "管径分段统计");
			// In each ALL/DRAW pair below, the ALL handler passes mode 0 and the DRAW handler
			// passes mode 1 with the same arguments. The DRAW handler also sets trackflag to null
			// first.
			Frmpipediameterstatis.ShowForm(globeControl1, m_PipelineLayerNames, 0);
		}

		private void buttonItemTJ4_DRAW_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "管径分段统计");
			trackflag = null;
			Frmpipediameterstatis.ShowForm(globeControl1, m_PipelineLayerNames, 1);
		}

		private void buttonItemTJ5_ALL_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "埋深分段统计");
			FrmpipeDeepstatis.ShowForm(globeControl1, m_PipelineLayerNames, 0);
		}

		private void buttonItemTJ5_DRAW_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "埋深分段统计");
			trackflag = null;
			FrmpipeDeepstatis.ShowForm(globeControl1, m_PipelineLayerNames, 1);
		}

		private void buttonItemTJ6_ALL_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "管径分类汇总");
			FrmpipeDiametergather.ShowForm(globeControl1, m_PipelineLayerNames, 0);
		}

		private void buttonItemTJ6_DRAW_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "管径分类汇总");
			trackflag = null;
			FrmpipeDiametergather.ShowForm(globeControl1, m_PipelineLayerNames, 1);
		}

		private void buttonItemTJ7_ALL_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "材质分类汇总");
			FrmpipeMaterialGather.ShowForm(globeControl1, m_PipelineLayerNames, 0);
		}

		private void buttonItemTJ7_DRAW_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "材质分类汇总");
			trackflag = null;
			FrmpipeMaterialGather.ShowForm(globeControl1, m_PipelineLayerNames, 1);
		}

		private void buttonItemTJ8_ALL_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "附属物分类汇总");
			// Accessory statistics take instrumenLayerNames instead of the pipeline layer names.
			FrmAccessoriesgather.ShowForm(globeControl1, instrumenLayerNames, 0);
		}

		private void buttonItemTJ8_DRAW_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, "附属物分类汇总");
			trackflag = null;
			FrmAccessoriesgather.ShowForm(globeControl1, instrumenLayerNames, 1);
		}

		private void buttonItemFX1_1_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, buttonItemFX4_4.Text);
			// Each of the five spacing-analysis handlers follows the same steps. It sizes its two
			// grids, clears temporary features and highlights, and shows the side bar. It then
			// titles sideBarPanelItem4, sets trackflag to the analysis key, hosts the analysis
			// panel in controlContainerItem5 and expands that panel.
			dataGridViewX4.Size = new Size(195, 92);
			dataGridViewX5.Size = new Size(195, 120);
			layerTemp.RemoveAllFeature();
			clearFeatureHighLight();
			globeControl1.Refresh();
			sideBar1.Visible = true;
			sideBarPanelItem3.Visible = true;
			buttonItem1.Checked = true;
			controlContainerItem3.Visible = true;
			sideBarPanelItem4.Visible = true;
			sideBarPanelItem4.Text = "碰撞分析";
			trackflag = "collision";
			// controlContainerItem5 holds one panel at a time, and each analysis handler replaces
			// it with its own panel.
			controlContainerItem5.Control = panel2;
			panel2.Dock = DockStyle.Fill;
			panel2.Visible = true;
			sideBar1.ExpandedPanel = sideBarPanelItem4;
			sideBar1.Refresh();
			Refresh();
		}

		private void buttonItemFX1_2_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, buttonItemFX5_1.Text);
			dataGridViewX6.Size = new Size(195, 92);
			dataGridViewX7.Size = new Size(195, 120);
			layerTemp.RemoveAllFeature();
			clearFeatureHighLight();
			globeControl1.Refresh();
			sideBar1.Visible = true;
			sideBarPanelItem3.Visible = true;
			buttonItem1.Checked = true;
			controlContainerItem3.Visible = true;
			sideBarPanelItem4.Visible = true;
			sideBarPanelItem4.Text = "覆土分析";
			trackflag = "ftAnalysis";
			controlContainerItem5.Control = panel4;
			panel4.Visible = true;
			panel4.Dock = DockStyle.Fill;
			sideBar1.ExpandedPanel = sideBarPanelItem4;
			sideBar1.Refresh();
			Refresh();
		}

		private void buttonItemFX1_3_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, buttonItemFX1_3.Text);
			dataGridViewLineList.Size = new Size(185, 92);
			dataGridViewAnalysisResult.Size = new Size(185, 120);
			layerTemp.RemoveAllFeature();
			clearFeatureHighLight();
			globeControl1.Refresh();
			sideBar1.Visible = true;
			sideBarPanelItem3.Visible = true;
			buttonItem1.Checked = true;
			controlContainerItem3.Visible = true;
			sideBarPanelItem4.Visible = true;
			sideBarPanelItem4.Text = "间距分析";
			trackflag = "spacing";
			controlContainerItem5.Control = panelSpacingAnalysis;
			panelSpacingAnalysis.Dock = DockStyle.Fill;
			panelSpacingAnalysis.Visible = true;
			sideBar1.ExpandedPanel = sideBarPanelItem4;
			sideBar1.Refresh();
			Refresh();
		}

		private void buttonItemFX1_4_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, buttonItemFX1_4.Text);
			dataGridViewX2.Size = new Size(185, 92);
			dataGridViewX3.Size = new Size(185, 120);
			layerTemp.RemoveAllFeature();
			clearFeatureHighLight();
			globeControl1.Refresh();
			sideBar1.Visible = true;
			sideBarPanelItem3.Visible = true;
			buttonItem1.Checked = true;
			controlContainerItem3.Visible = true;
			sideBarPanelItem4.Visible = true;
			sideBarPanelItem4.Text = "垂直净距分析";
			trackflag = "vertical";
			controlContainerItem5.Control = panel1;
			panel1.Dock = DockStyle.Fill;
			panel1.Visible = true;
			sideBar1.ExpandedPanel = sideBarPanelItem4;
			sideBar1.Refresh();
			Refresh();
		}

		private void buttonItemFX1_5_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, buttonItemFX4_6.Text);
			dataGridViewX8.Size = new Size(185, 92);
			dataGridViewX9.Size = new Size(185, 120);
			layerTemp.RemoveAllFeature();
			clearFeatureHighLight();
			globeControl1.Refresh();
			sideBar1.Visible = true;
			sideBarPanelItem3.Visible = true;
			buttonItem1.Checked = true;
			controlContainerItem3.Visible = true;
			sideBarPanelItem4.Visible = true;
			sideBarPanelItem4.Text = "水平净距分析";
			trackflag = "horizontal";
			controlContainerItem5.Control = panel5;
			panel5.Dock = DockStyle.Fill;
			panel5.Visible = true;
			sideBar1.ExpandedPanel = sideBarPanelItem4;
			sideBar1.Refresh();
			Refresh();
		}

		private void buttonItemFX2_1_Click(object sender, EventArgs e)
		{
			LogManager.saveLog(Utility.userName, buttonItemFX2_1.Text);
			// The button works as a toggle. When it is unchecked, polyline tracking starts with
			// vertical lines shown, and this button is checked while buttonItemFX2_3 and
			// buttonItemFX2_4 are unchecked. When it is already checked, tracking stops and it is
			// unchecked.
			if (!buttonItemFX2_1.Checked)
			{
				trackflag = "PolylineAnalysis";
				globeControl1.Globe.Action = EnumAction3D.TrackPolyline;
				globeControl1.Globe.TrackPolylineTool.VerticalLineVisible = true;
				globeControl1.Globe.TrackPolylineTool.TrackMode = EnumTrackMode.geManualTrack;
				buttonItemFX2_1.Checked = true;
				buttonItemFX2_3.Checked = false;
				buttonItemFX2_4.Checked = false;
			}
			else
			{
				globeControl1.Globe.Action = EnumAction3D.geNone;
				buttonItemFX2_1.Checked = false;
				globeControl1.Globe.TrackPolylineTool.VerticalLineVisible = false;
			}
			// Called in both branches, after the check states have changed.
			ActionToolMenuChecked();
		}
	}
}
