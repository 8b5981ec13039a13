/*
 * Builds the layer tree, keeps its check boxes in step with globe visibility, and handles the
 * globe's tracking, HUD and camera events. VisitFeature3Ds fills tree nodes from feature folders.
 * layerTree_AfterCheck applies a check to the layer or feature stored in the node's Tag, and
 * CheckControl then spreads the change down to children and up to parents. A finished tracked
 * polyline, depending on which ribbon button is checked, starts a pipe section analysis, a
 * baseline profile, a dig pit with a volume label, or a distance label. A finished tracked
 * rectangle saves a screen capture of that area to an image file.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data;
using System.IO;
using System.Drawing.Imaging;

using ZedGraph;
using DevComponents.DotNetBar;

namespace Zallavo
{
	public partial class MainFrm : DevComponents.DotNetBar.Office2007Form
	{

        /// <summary>
        /// Recursively adds one tree node per feature under node, storing the feature in the node's
        /// Tag so that later check and menu handlers can reach it. A child is checked only when its
        /// parent node is checked and the feature is visible, so a folder that is not checked shows
        /// its whole subtree as unchecked.
        /// </summary>
        private void VisitFeature3Ds(GeoScene.Data.GSOFeatures feature3ds, TreeNode node)
        {

            for (int i = 0; i < feature3ds.Length; ++i)
            {
                GeoScene.Data.GSOFeature feat = feature3ds[i];
                // Folders get image 1 and recurse into their own Features. For example, a folder
                // holding two points ends up as one node with two point children.
                if (feat.Type == GeoScene.Data.EnumFeatureType.Folder)
                {
                    TreeNode nd = new TreeNode();
                    nd.Text = feat.Name;
                    nd.ImageIndex = 1;
                    nd.SelectedImageIndex = 1;
                    nd.Checked = node.Checked ? feat.Visible : false;
                    nd.Tag = feat;
                    node.Nodes.Add(nd);
                    GeoScene.Data.GSOFeatureFolder feat_folder = (GeoScene.Data.GSOFeatureFolder)feat;
                    // The new folder node is added before the recursion, so its Checked value is
                    // already set when the children read it.
                    VisitFeature3Ds(feat_folder.Features, nd);
                }
                else
                {
                    TreeNode nd = new TreeNode();
                    nd.Text = feat.Name;
                    // Geometry types not listed below, and features with a null geometry, keep the
                    // node's default image.
                    if (feat.Geometry != null)
                    {
                        switch (feat.Geometry.Type)
                        {
                            case GeoScene.Data.EnumGeometryType.Point:
                            case GeoScene.Data.EnumGeometryType.Label:
                                {
                                    nd.ImageIndex = 3;
                                    nd.SelectedImageIndex = 3;
                                }
                                break;
                            case GeoScene.Data.EnumGeometryType.Polyline:
                                {
                                    nd.ImageIndex = 4;
                                    nd.SelectedImageIndex = 4;
                                }
                                break;
                            case GeoScene.Data.EnumGeometryType.Polygon:
                                {
                                    nd.ImageIndex = 5;
                                    nd.SelectedImageIndex = 5;
                                }
                                break;
                            case GeoScene.Data.EnumGeometryType.GridPoints:
                            case GeoScene.Data.EnumGeometryType.GeoScene3DModel:
                            case GeoScene.Data.EnumGeometryType.GeoScene3DCylinder:
                            case GeoScene.Data.EnumGeometryType.GeoScene3DCuboid:
                            case GeoScene.Data.EnumGeometryType.GeoScene3DTruncatedCone:
                            case GeoScene.Data.EnumGeometryType.GeoScene3DPyramid:
                            case GeoScene.Data.EnumGeometryType.GeoScene3DEllipsoid:
                            case GeoScene.Data.EnumGeometryType.GeoScene3DSphere:
                            case GeoScene.Data.EnumGeometryType.GeoScene3DPietro:
                            case GeoScene.Data.EnumGeometryType.GeoScene3DPolycylinder:
                            case GeoScene.Data.EnumGeometryType.GeoScene3DCone:
                            case GeoScene.Data.EnumGeometryType.GeoScene3DPrism:
                            case GeoScene.Data.EnumGeometryType.GeoScene3DTube:
                                {
                                    nd.ImageIndex = 6;
                                    nd.SelectedImageIndex = 6;
                                }
                                break;
                            case GeoScene.Data.EnumGeometryType.Volume:
                                {
                                    nd.ImageIndex = 7;
                                    nd.SelectedImageIndex = 7;
                                }
                                break;
                        }
                    }

                    nd.Checked = node.Checked ? feat.Visible : false;
                    nd.Tag = feat;

                    node.Nodes.Add(nd);
                }
            }
        }

        /// <summary>
        /// Returns true at once when the dataset already has a georeference. Otherwise it asks for
        /// an ESRI .prj file and returns the result of loading it. If the dialog is cancelled, the
        /// result is false.
        /// </summary>
        private bool CheckDatasetGeoReference(GeoScene.Engine.GSODataset dataset,string strDataPath)
        {
            bool bFlag = false;
            if (dataset.GeoReferenceType == GeoScene.Data.EnumGeoReferenceType.UnknownReferenced)
            {
                if (MessageBox.Show("数据没有空间参考信息，请设置空间参考信息!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // The dialog opens in the "Coordinate Systems" folder beside the executable.
                    string strCoordinateDir = Application.StartupPath + "\\Coordinate Systems";
                    OpenFileDialog oF = new OpenFileDialog();
                    oF.InitialDirectory = strCoordinateDir;
                    oF.RestoreDirectory = true;
                    oF.Filter = "投影文件|*.prj||";
                    if (oF.ShowDialog() == DialogResult.OK)
                    {
                        // The .prj is also converted to a proj4 string and wrapped in a
                        // one-project XML block, which is written next to the data as a sidecar
                        // file.
                        string strProj4 = GeoScene.Engine.GSODataEngineUtility.ConvertEsriPrjFileToProj4(oF.FileName);
                        string strlprj = "<Projects><Project><Index>0</Index><Type>prj4</Type><Param>" + strProj4 + "</Param></Project></Projects>";

                        bFlag = dataset.LoadProjectionFromESRIFile(oF.FileName);
                        //生成相应的Lprj文件
                        string strLprjFilePath = strDataPath.Substring(0, strDataPath.LastIndexOf(".")) + ".lprj";
                        StreamWriter sw = new StreamWriter(strLprjFilePath, false);
                        sw.Write(strlprj);
                        sw.Close();
                    }
                }
            }
            else
            {
                return true;
            }
            return bFlag;
        }

        /// <summary>
        /// Saves the screen pixels under a tracked rectangle to an image file, then puts the globe
        /// back into roam mode.
        /// </summary>
        private void globeControl1_TrackRectEndEvent(object sender, GeoScene.Globe.TrackRectEndEventArgs e)
        {
            if (e.Polygon != null)
            {
                // The track rectangle is cleared, and the frame is redrawn and swapped, before the
                // capture, so the rubber-band outline is not copied into the image.
                globeControl1.Globe.TrackRectTool.Clear();
                globeControl1.ImmediatelyRefresh();
                globeControl1.SwapBuffer();
                Point p1 = new Point(Convert.ToInt32(e.StartPos.X), Convert.ToInt32(e.StartPos.Y));
                Point p2 = new Point(Convert.ToInt32(e.EndPos.X), Convert.ToInt32(e.EndPos.Y));

                int x; int y;
                // The point returned here is the screen corner the copy starts from. The size
                // comes from e.Rect, so the bitmap is exactly the tracked width by height.
                Point p3 = getUpperLeftPoint(p1, p2, out x, out y);
                Image newImage = new Bitmap(Convert.ToInt32(e.Rect.Width), Convert.ToInt32(e.Rect.Height));
                Graphics gfx = Graphics.FromImage(newImage);
                gfx.CopyFromScreen(p3, new Point(0, 0), new Size(Convert.ToInt32(e.Rect.Width), Convert.ToInt32(e.Rect.Height)));
                SaveFileDialog sdg = new System.Windows.Forms.SaveFileDialog();
                sdg.Filter = "输出JPEG(*.jpg)|*.jpg|输出PNG(*.png)|*.png|输出BMP(*.bmp)|*.bmp|输出BMP(*.gif)|*.gif";
                string Ext;
                if (sdg.ShowDialog() == DialogResult.OK)
                {
                    // The extension match is case-sensitive and limited to the four listed ones,
                    // so any other extension writes no file.
                    Ext = System.IO.Path.GetExtension(sdg.FileName);
                    switch (Ext)
                    {
                        case (".jpg"):
                            {
                                newImage.Save(sdg.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                            }
                            break;
                        case (".png"):
                            {
                                newImage.Save(sdg.FileName, System.Drawing.Imaging.ImageFormat.Png);
                            }
                            break;
                        case (".bmp"):
                            {
                                newImage.Save(sdg.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                            }
                            break;
                        case (".gif"):
                            {
                                newImage.Save(sdg.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                            }
                            break;
                    }

                }
                globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.Roam;
                globeControl1.Globe.MouseRoamingEnable = true;
            }
        }

        /// <summary>
        /// Moves the camera to longitude x and latitude y at distance z, with tilt and heading both
        /// reset to 0.
        /// </summary>
        private void jumpToCameraState(double x, double y, double z)
        {
            GeoScene.Globe.GSOCameraState state = new GeoScene.Globe.GSOCameraState();
            state.Latitude = y;
            state.Longitude = x;
            state.Distance = z;
            state.Tilt = 0;
            state.Heading = 0;
            globeControl1.Globe.JumpToCameraState(state);
        }


		/// <summary>
		/// Removes the HUD tooltip when the mouse leaves a HUD control. The null check covers
		/// leaving before any control was ever entered.
		/// </summary>
		private void globeControl1_HudControlMouseOutEvent(object sender, GeoScene.Globe.HudControlMouseOutEventArgs e)
		{
			if (tooltip1 != null)
			{
				tooltip1.RemoveAll();
			}
		}

		/// <summary>
		/// A new ToolTip is created on every entry and replaces the field, and only HUD controls
		/// named "0" and "1" get text. The same names select the action in the mouse-down handler.
		/// </summary>
		private void globeControl1_HudControlMouseIntoEvent(object sender, GeoScene.Globe.HudControlMouseIntoEventArgs e)
		{           
			GeoScene.Globe.GSOHudButton hudControl = e.HudControl as GeoScene.Globe.GSOHudButton;                    
			tooltip1 = new ToolTip();
			switch(e.HudControl.Name)
			{
                case "0":
                    tooltip1.SetToolTip(((Control)globeControl1), "浏览对象");
                    break;
                case "1":
                    tooltip1.SetToolTip(((Control)globeControl1), "选择对象");
                    break;
            }
		}

		/// <summary>
		/// HUD control "0" switches the globe to roam and "1" switches it to select. Other names
		/// are ignored.
		/// </summary>
		private void globeControl1_HudControlMouseDownEvent(object sender, GeoScene.Globe.HudControlMouseDownEventArgs e)
		{
			switch(e.HudControl.Name)
			{
                case "0":
					globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.Roam;
					break;
				case "1":
					globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.Select;
					break;
			}
		}

		/// <summary>
		/// Applies a node's check state to what its Tag refers to. A string Tag of the form
		/// "x|caption" names a layer by the part after the bar, and a GSOLayer Tag is used
		/// directly. A GSOFeature Tag is applied only on leaf nodes, so folder features change
		/// through their children.
		/// </summary>
		private void layerTree_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Node.Tag != null)
			{
				if (e.Node.Tag.ToString().Contains("|"))
				{
					// Only element 1 of the split is used, so for "a|Roads|b" the caption looked
					// up is "Roads".
					string layerCaption = e.Node.Tag.ToString().Split('|')[1];
					GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(layerCaption);
					if (layer != null)
					{
						layer.Visible = e.Node.Checked;
						globeControl1.Globe.Refresh();
					}
				}
				if (e.Node.Tag is GeoScene.Globe.GSOLayer)
				{
					GeoScene.Globe.GSOLayer layer = e.Node.Tag as GeoScene.Globe.GSOLayer;

					layer.Visible = e.Node.Checked;
					globeControl1.Globe.Refresh();
				}
				if (e.Node.Tag is GeoScene.Data.GSOFeature)
				{
					if (e.Node.Nodes.Count == 0)
					{
						GeoScene.Data.GSOFeature feat = e.Node.Tag as GeoScene.Data.GSOFeature;
						feat.Visible = e.Node.Checked;
						globeControl1.Globe.Refresh();
					}
				}
			}
			// This runs for every node whose check changes, including nodes checked by code during
			// the cascade, so each of them also updates its own layer or feature.
			CheckControl(e);
		}

		/// <summary>
		/// Only checks made by the user spread to other nodes. Checked values set from code raise
		/// AfterCheck with TreeViewAction.Unknown, and skipping those keeps the cascade from
		/// starting again for every node it touches.
		/// </summary>
		private void CheckControl(TreeViewEventArgs e)
		{
			if (e.Action !=System.Windows.Forms.TreeViewAction.Unknown)
			{
				if ((e.Node != null) && !Convert.IsDBNull(e.Node))
				{
					// Parents are updated before children. Each changed node still raises its own
					// AfterCheck, which applies visibility through layerTree_AfterCheck.
					CheckParentNode(e.Node);

					if (e.Node.Nodes.Count > 0) //说明此节点具有子节点
					{
						CheckAllChildNodes(e.Node, e.Node.Checked);
					}
				}
			}
		}

		/// <summary>
		/// Sets every descendant, at any depth, to IsChecked.
		/// </summary>
		private void CheckAllChildNodes(TreeNode pn, bool IsChecked)     
		{
			foreach (System.Windows.Forms.TreeNode no in pn.Nodes)       
			{
				no.Checked = IsChecked;
				if (no.Nodes.Count>0)       
				{
					CheckAllChildNodes(no, IsChecked);
				}
			}
		}

		/// <summary>
		/// Walks up to the root. A parent is checked when at least one of its children is checked
		/// and unchecked when none are. For example, unchecking the last checked child of three
		/// unchecks the parent, and that change may in turn uncheck the grandparent.
		/// </summary>
		private void CheckParentNode(TreeNode curNode)
		{
			bool IsAllSameState = false;

			if (curNode.Parent != null)
			{
				foreach (TreeNode TN in curNode.Parent.Nodes)
				{
					if (TN.Checked)
					{
						IsAllSameState = true;
						break;
					}
				}
				
				if (IsAllSameState)
				{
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

        #region MenuItem按钮点击处理方法

        /// <summary>
        /// Deletes the selected node's object, depending on its parent folder. Under "临时图层" the
        /// GSOLayer is removed from the globe, and under "我的地标" the GSOFeature is deleted. The tree
        /// node is removed only after its object is gone, and nodes elsewhere are left unchanged.
        /// </summary>
        private void 删除ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            TreeNode curNode = layerTree.SelectedNode;
            if (curNode != null && curNode.Parent != null && curNode.Parent.Text.Trim() == "临时图层")
            {
                if (curNode.Tag is GeoScene.Globe.GSOLayer)
                {
                    GeoScene.Globe.GSOLayer layer = curNode.Tag as GeoScene.Globe.GSOLayer;
                    globeControl1.Globe.Layers.Remove(layer);
                    globeControl1.Globe.Refresh();
                    curNode.Remove();
                }
            }

            if (curNode != null && curNode.Parent != null && curNode.Parent.Text.Trim() == "我的地标")
            {
                if (curNode.Tag is GeoScene.Data.GSOFeature)
                {
                    GeoScene.Data.GSOFeature feat = curNode.Tag as GeoScene.Data.GSOFeature;
                    feat.Delete();
                    globeControl1.Globe.Refresh();
                    curNode.Remove();
                }

            }
        }

        /// <summary>
        /// Toggles the menu item's check mark and makes the selected temporary layer editable or
        /// read-only to match. Selections outside "临时图层" leave both unchanged.
        /// </summary>
        private void 可编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode curNode = layerTree.SelectedNode;
            if (curNode != null && curNode.Parent != null && curNode.Parent.Text.Trim() == "临时图层")
            {
                if (curNode.Tag is GeoScene.Globe.GSOLayer)
                {
                    GeoScene.Globe.GSOLayer layer = curNode.Tag as GeoScene.Globe.GSOLayer;
                    可编辑ToolStripMenuItem.Checked = !可编辑ToolStripMenuItem.Checked;
                    layer.Editable = 可编辑ToolStripMenuItem.Checked;                                     
                }
            }
        }

        /// <summary>
        /// The node comes from the context menu's Tag, not from the tree selection. Its text is
        /// used as a layer caption, and that layer's dataset is saved.
        /// </summary>
        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode curNode = contextMenuStripDeleteLayerNode.Tag as TreeNode;
            int index = curNode.Index;
            string name = curNode.Text.ToString();
            GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(name);
            layer.Dataset.Save();
        }
        #endregion
        /// <summary>
        /// When the camera starts moving, any open feature tooltip or balloon is hidden and the
        /// highlighted feature is cleared. Each popup is checked on its own, so either one can be
        /// open.
        /// </summary>
        private void globeControl1_CameraBeginMoveEvent(object sender, GeoScene.Globe.CameraBeginMoveEventArgs e)
        {
            if (featureTooltip.IsVisible())
            {
                featureTooltip.HideBalloon();
                if (boolFeature != null)
                {
                    boolFeature.HighLight = false;
                    boolFeature = null;
                }
            }
            if (balloonEx.IsVisible())
            {
                balloonEx.HideBalloon();
                if (boolFeature != null)
                {
                    boolFeature.HighLight = false;
                    boolFeature = null;
                }
            }
        }

        /// <summary>
        /// Caps camera distance at 20,000,000 after a wheel zoom. For example, a distance of
        /// 25,000,000 is reset to 20,000,000 and redrawn, while smaller distances are left
        /// unchanged.
        /// </summary>
        private void globeControl1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (globeControl1.Globe.CameraState.Distance > 20000000)
            {
                GeoScene.Globe.GSOCameraState state = globeControl1.Globe.CameraState;
                state.Distance = 20000000;
                globeControl1.Globe.CameraState = state;
                globeControl1.Globe.Refresh();
            }
        }

        #region 选择断面点击操作
        /// <summary>
        /// Handles a finished tracked polyline. Which ribbon button is checked chooses between
        /// section analysis, baseline profile, dig pit and distance labelling. Every branch except
        /// the early returns ends by resetting the globe to roam and refreshing the tool menu
        /// checks.
        /// </summary>
        private void globeControl1_TrackPolylineEndEvent(object sender, GeoScene.Globe.TrackPolylineEndEventArgs e)
        {
            // controlPoints and featureHDM grow together, so index i in each refers to the same
            // crossed pipe.
            ArrayList controlPoints = new ArrayList();//断点数组
            ArrayList featureHDM = new ArrayList();
            if (e.Polyline != null)
            {
                //断面分析
                if (buttonItemFX2_1.Checked || buttonItemFX2_3.Checked)
                {
                    #region 计算断面交点算法
                    if (m_PipelineLayerNames !=null)
                    {
                        // A 0.1 buffer around the drawn line is used to collect candidate pipes
                        // from each visible pipeline layer named in m_PipelineLayerNames.
                        GeoScene.Data.GSOGeoPolygon3D polygon = e.Polyline.CreateBuffer(0.1, true, 5, true, false);
                        for (int i = 0; i < m_PipelineLayerNames.Count; i++)
                        {
                            if (m_PipelineLayerNames[i] == null) continue;
                            GeoScene.Globe.GSOLayer pipelineLayer = globeControl1.Globe.Layers.GetLayerByCaption(m_PipelineLayerNames[i]);
                            if (pipelineLayer == null) continue;
                            if (!pipelineLayer.Visible) continue;
                            GeoScene.Globe.GSOFeatureLayer featureLayer = pipelineLayer as GeoScene.Globe.GSOFeatureLayer;

                            if (featureLayer != null)
                            {
                                GeoScene.Data.GSOFeatures featureGroup = featureLayer.FindFeaturesInPolygon(polygon, false);
                                if (featureGroup != null)
                                {
                                    for (int j = 0; j < featureGroup.Length; j++)
                                    {
                                        GeoScene.Data.GSOFeature feature = featureGroup[j];
                                        GeoScene.Data.GSOGeoPolyline3D geometry = feature.Geometry as GeoScene.Data.GSOGeoPolyline3D;
                                        if (geometry != null)
                                        {
                                            if (geometry.Style != null)
                                            {

                                                // The exact type comparison accepts only
                                                // GSOPipeLineStyle3D itself, not subclasses, so
                                                // other polyline styles are skipped.
                                                if (geometry.Style.GetType() == typeof(GeoScene.Data.GSOPipeLineStyle3D))
                                                {
                                                    GeoScene.Data.GSOPoint3d startPoint = new GeoScene.Data.GSOPoint3d();
                                                    GeoScene.Data.GSOPoint3d endPoint = new GeoScene.Data.GSOPoint3d();
                                                    double angle = 0;
                                                    double verticalDistance = 0;

                                                    // endPoint receives the point on the pipe found by
                                                    // the distance calculation, and it becomes the
                                                    // section's control point for that pipe.
                                                    double distance = globeControl1.Globe.Analysis3D.ComputeTwoGeoPolylineDistance(e.Polyline, geometry, out startPoint, out endPoint, out angle, out verticalDistance, false, false, 0);

                                                    globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.Roam;
                                                    if (distance > -1)
                                                    {
                                                        controlPoints.Add(endPoint);
                                                        featureHDM.Add(feature);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A null search result on any layer ends the handler here,
                                    // before the lines that clear the tracked line and reset the
                                    // action.
                                    MessageBox.Show("请重新绘制断面");
                                    return;
                                }
                            }
                        }
                    }
                    #endregion
                    //初步分析
                    if (buttonItemFX2_1.Checked)
                    {
                        // GetForm supplies the form with the collected points and features. It is
                        // shown only when isShowFirst is false, and its chart is reloaded every
                        // time, so a later line reuses the open window.
                        FrmHDMAnalysis3 roadHDM = FrmHDMAnalysis3.GetForm(controlPoints, featureHDM, e.Polyline, globeControl1);
                        if (!roadHDM.isShowFirst)
                        {
                            roadHDM.Show(this);
                        }
                        roadHDM.LoadChartEvent();
                    }
                    else//详细分析
                    {
                        // Same show-once, reload-every-time pattern for the detailed section form.
                        FrmRoadHDM roadHDM = FrmRoadHDM.GetForm(controlPoints, featureHDM, e.Polyline, globeControl1);
                        if (!roadHDM.isShowFirst)
                        {
                            roadHDM.Show(this);
                        }
                        roadHDM.LoadChartEvent();
                    }
                    globeControl1.Globe.ClearLastTrackPolyline();
                }
                else if (buttonItemFX2_4.Checked)
                {
                    FrmBaseLineProfillAnalysis frm4 = new FrmBaseLineProfillAnalysis(globeControl1.Globe,e.Polyline);
                    frm4.Show(this);
                    globeControl1.Globe.ClearLastTrackPolyline();
                }
                else
                {
                    if (buttonItemFX4_3.Checked)//挖方
                    {
                        // The buffer reaches half the width on each side of the line. Its area
                        // divided by the width gives the trench length, and area times the depth
                        // (the value, or the ground height less the bottom altitude) gives the
                        // volume. A width of 2 and an area of 50 give a length of 25, and with a
                        // depth of 3 a volume of 150. A width of 0 makes the length divide by zero.
                        GeoScene.Data.GSOGeoPolygon3D digPitWidthAlongLine = e.Polyline.CreateBuffer(m_dDigPitWidthAlongLine / 2,false,0,false,false);
                        // With m_bDigPitByDepth the value is the depth. Otherwise it is a bottom
                        // altitude, and the depth is the terrain height at the first vertex minus
                        // it: ground 105 and bottom 100 give 5.
                        double digDepth = m_bDigPitByDepth ? m_dDigPitValue : globeControl1.Globe.GetZ(e.Polyline[0][0].X, e.Polyline[0][0].Y) - m_dDigPitValue;
                        GeoScene.Data.GSOLabel label = new GeoScene.Data.GSOLabel();
                        label.Text = "挖深(米)：" + digDepth + "\r\n" + "长度(米)：" + ((double)digPitWidthAlongLine.Area / m_dDigPitWidthAlongLine).ToString("F2") + "\r\n" + "面积(平方米)：" + digPitWidthAlongLine.Area.ToString("F2") + "\r\n" + "挖方量(立方米):" + (digPitWidthAlongLine.Area * digDepth).ToString("F2");

                        label.Style = new GeoScene.Data.GSOLabelStyle();
                        label.Style.Opaque = 0.8;
                        label.Style.TracktionLineType = GeoScene.Data.EnumTracktionLineType.StraightLine;
                        label.Style.TextStyle.FontHeight = 20;
                        label.Style.TextStyle.FontName = "黑体";
                        label.Style.TractionLineEndPos = new GeoScene.Data.GSOPoint2d(80, 60);
                        digPitWidthAlongLine.Label = label;

                        // The pit is given either a depth or a bottom altitude, matching how
                        // digDepth was computed, and PitDepthUsing tells the globe which one to
                        // use.
                        GeoScene.Data.GSOGeoPit pit = new GeoScene.Data.GSOGeoPit();
                        pit.PitPolygon = digPitWidthAlongLine;
                        if (m_bDigPitByDepth)
                        {
                            pit.PitDepth = m_dDigPitValue;
                            pit.PitDepthUsing = true;
                        }
                        else
                        {
                            pit.PitBottomAlt = m_dDigPitValue;
                            pit.PitDepthUsing = false;
                        }
                        globeControl1.Globe.AddPit("",pit);

                        // The road layer named by roadLayerName is hidden so the pit can be seen.
                        // If no layer has that caption, nothing is hidden.
                        GeoScene.Globe.GSOLayer p_OilRoadLayer = globeControl1.Globe.Layers.GetLayerByCaption(roadLayerName);
                        if (p_OilRoadLayer != null)
                        {
                            p_OilRoadLayer.Visible = false;
                        }

                        globeControl1.Globe.ClearLastTrackPolyline();
                    }
                    else if(distanceMarker)
                    {
                        // The flag is cleared first, so each activation of distance marking labels
                        // one line only.
                        distanceMarker = false;
                        setMarkerLayerUnVisible("距离标注");
                        GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption("距离标注");
                        if (layer != null)
                        {
                            layer.Visible = true;
                            // A result of -1 adds nothing. Otherwise the line and its label are
                            // added to the "距离标注" layer.
                            int labelMarker = getLabelName(layer);
                            if (labelMarker != -1)
                            {
                                GeoScene.Data.GSOGeoPolyline3D l_PolyLine = e.Polyline;
                                if (l_PolyLine.PartCount>0)
                                {
                                    // Length in metres is measured with FPubVar.g_dRadius as the
                                    // sphere radius. A zero length returns before the tracked line
                                    // is cleared and before roam is restored.
                                    double dLength = l_PolyLine.GetSpaceLength(true, FPubVar.g_dRadius);
                                    if (dLength == 0)
                                    {
                                        return;
                                    }

                                    GeoScene.Data.GSOGeoPoint3D l_Point3D = new GeoScene.Data.GSOGeoPoint3D();
                                    // The label sits at the line's midpoint: the sub-line from 0
                                    // to half the length is taken, and its last vertex is used.
                                    // For example, a 120 m line gives the point at 60 m and the
                                    // text "120.00米".
                                    GeoScene.Data.GSOGeoPolyline3D l_SegLine = l_PolyLine.GetSegment(0, dLength / 2);
                                    GeoScene.Data.GSOPoint3d l_EndPoint = l_SegLine[l_SegLine.PartCount - 1][l_SegLine[l_SegLine.PartCount - 1].Count - 1];

                                    l_Point3D.X = l_EndPoint.X;
                                    l_Point3D.Y = l_EndPoint.Y;
                                    l_Point3D.Z = l_EndPoint.Z;
                                    string strR = string.Format("{0:F}", dLength);
                                    string strR1 = strR + "米";


                                    GeoScene.Data.GSOPoint2d TracktionLineEndPos = new GeoScene.Data.GSOPoint2d(0, 30);

                                    // The key is read again here, and this value is the one used.
                                    // If it is 4, the line feature is named "5-line" and its label
                                    // "5".
                                    int labelKey = getLabelName(layer);

                                    GeoScene.Data.GSOFeature l_Label1 = new GeoScene.Data.GSOFeature();
                                    l_Label1.Geometry = l_PolyLine;
                                    l_Label1.Name = (labelKey + 1).ToString()+"-line";
                                    layer.AddFeature(l_Label1);

                                    globeControl1.Globe.ClearLastTrackPolyline();

                                    GeoScene.Data.GSOFeature l_Label = new GeoScene.Data.GSOFeature();
                                    l_Label = createLabel(layer, l_Label, l_Point3D, strR1, (labelKey + 1).ToString(), TracktionLineEndPos);
                                    layer.AddFeature(l_Label);
                                    globeControl1.Refresh();
                                }
                            }
                        }
                        
                    }

                }

            }
            // Every path that does not return early ends in roam mode, with the menu check marks
            // updated to match.
            globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.Roam;
            ActionToolMenuChecked();
        }
        #endregion


        /// <summary>
        /// Returns the features of the layer whose caption is pipelinetype, or null when no such
        /// layer exists. A null polygon returns all of the layer's features, and any other polygon
        /// returns only the features inside it. The count is recorded in workWellLen under the
        /// layer caption.
        /// </summary>
        private GeoScene.Data.GSOFeatures PolygonIntersectAnalysis(GeoScene.Data.GSOGeoPolygon3D polygon, string pipelinetype)
        {
            GeoScene.Globe.GSOLayer pipelineLayer = globeControl1.Globe.Layers.GetLayerByCaption(pipelinetype);
            if (pipelineLayer == null)return null;
            GeoScene.Globe.GSOFeatureLayer featureLayer = pipelineLayer as GeoScene.Globe.GSOFeatureLayer;
            GeoScene.Engine.GSOFeatureDataset ds = featureLayer.Dataset as GeoScene.Engine.GSOFeatureDataset;
            GeoScene.Data.GSOFeatures features; 
            if (polygon == null)
            {
                features = featureLayer.GetAllFeatures(); 
            }
            else
            {
                features = featureLayer.FindFeaturesInPolygon(polygon, false);
            }
            workWellLen.Add(pipelinetype, features.Length);
            return features;
        }
    }
}
