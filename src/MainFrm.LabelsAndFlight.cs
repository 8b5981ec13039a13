/*
 * Click handlers on the main form for pipeline labels, camera flights, system administration and
 * thematic-map requests. Every handler first records the user name and the button caption through
 * LogManager.saveLog. Most label handlers work the same way. They take the selected pipe polyline
 * and pick a point on it: its centre, its end vertices, or a point above several pipes. They build
 * text from attributes, geometry or a dialog, then add a feature made by createLabel to a layer
 * found by caption. Before that they call setMarkerLayerUnVisible with the caption and check
 * getLabelName for -1. Flight handlers drive the globe's fly methods with a height and speeds kept
 * in form fields between calls. The administration and thematic-map handlers only open dialogs.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using System;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using DevComponents.DotNetBar.Ribbon;
using Zallavo;
using System.Security.Cryptography;

namespace Zallavo
{
    public partial class MainFrm : DevComponents.DotNetBar.Office2007Form
    {
        #region 标注
        /// <summary>
        /// 标高标注
        /// </summary>
        private void buttonItemBZ2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemBZ2.Text);
            #region 标注属性赋值
            // IsPipeLineOfSelectedObj supplies the feature to label or null. Null leads to the
            // warning in the else branch.
            GSOFeature pMgsFeature = IsPipeLineOfSelectedObj();//选中的该要素
            if (pMgsFeature != null)
            {
                GSOGeoPolyline3D pGeoPolyline3D = pMgsFeature.Geometry as GSOGeoPolyline3D;
                // The first part must hold at least two vertices. A line with fewer falls through
                // silently, with no label and no message.
                if (pGeoPolyline3D[0].Count > 1)
                {
                    setMarkerLayerUnVisible("管径标注");
                    // If no layer is captioned 管径标注, the label goes to the globe's MemoryLayer
                    // instead. The null test below then only fails when that fallback is also
                    // null.
                    GSOLayer pAttentMarkerLabels = this.globeControl1.Globe.Layers.GetLayerByCaption("管径标注");
                    if (pAttentMarkerLabels == null)
                        pAttentMarkerLabels = this.globeControl1.Globe.MemoryLayer;
                    GSOGeoPoint3D labelpt = new GSOGeoPoint3D();
                    // The label is anchored at GeoCenterPoint, copied field by field into a
                    // GSOGeoPoint3D, the point type passed to createLabel.
                    GSOPoint3d labelp = pGeoPolyline3D.GeoCenterPoint;//管线中心点
                    labelpt.X = labelp.X;
                    labelpt.Y = labelp.Y;
                    labelpt.Z = labelp.Z;
                    // The 管径_毫米 field is read as a float and concatenated with default formatting,
                    // so a value of 300 gives 管径：300毫米.
                    string labelValue = "管径：" + pMgsFeature.GetFieldAsFloat("管径_毫米") + "毫米";//管线标注
                    radiusMarkerFeature = new GSOFeature();
                    // Each label kind passes its own second value in this GSOPoint2d: 50 here, and
                    // 60, 100, 90, 80, 70 and 110 in the handlers below.
                    GSOPoint2d pt3D = new GSOPoint2d(0, 50);//标注方式参数
                    if (pAttentMarkerLabels != null && getLabelName(pAttentMarkerLabels) != -1)
                    {
                        // The new label is named one more than getLabelName returns for the layer,
                        // so a result of 4 names it "5". A result of -1 skips the label. The
                        // feature is kept in the form field radiusMarkerFeature, replacing any
                        // earlier reference.
                        radiusMarkerFeature = createLabel(pAttentMarkerLabels, radiusMarkerFeature, labelpt, labelValue, (getLabelName(pAttentMarkerLabels) + 1).ToString(), pt3D);
                        radiusMarkerFeature.Visible = true;
                        pAttentMarkerLabels.AddFeature(radiusMarkerFeature);
                    }
                    #endregion
                    this.globeControl1.Refresh();
                }
            }
            else
            {
                MessageBox.Show("请选中一根管线", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 管径标注
        /// </summary>
        private void buttonItemBZ3_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemBZ3.Text);
            #region 标注属性赋值
            GSOFeature pMgsFeature = IsPipeLineOfSelectedObj();//选中的该要素
            if (pMgsFeature != null)
            {
                GSOGeoPolyline3D pGeoPolyline3D = pMgsFeature.Geometry as GSOGeoPolyline3D;
                if (pGeoPolyline3D[0].Count > 1)
                {
                    // Unlike the diameter handler, there is no MemoryLayer fallback here. With no
                    // 埋深标注 layer both depth labels are skipped, yet the globe is still refreshed.
                    setMarkerLayerUnVisible("埋深标注");
                    GSOLayer pAttentMarkerLabels = this.globeControl1.Globe.Layers.GetLayerByCaption("埋深标注");
                    if (pAttentMarkerLabels != null)
                        pAttentMarkerLabels.Visible = true;
                    //起始埋深
                    GSOGeoPoint3D startPt = new GSOGeoPoint3D();
                    // The start label sits on the first vertex of the first part, the end label on
                    // its vertex Count - 1. A five-vertex line puts them at [0][0] and [0][4].
                    startPt.X = pGeoPolyline3D[0][0].X;//管线起点
                    startPt.Y = pGeoPolyline3D[0][0].Y;
                    startPt.Z = pGeoPolyline3D[0][0].Z;
                    // Depths are read as strings, so the field text appears exactly as stored,
                    // followed by 米.
                    string startPtLabelValue = "起点埋深：" + pMgsFeature.GetFieldAsString("起始埋深") + "米";//管线标注
                    // Both depth labels share this GSOPoint2d with second value 60.
                    GSOPoint2d pt3D = new GSOPoint2d(0, 60);//标注方式参数
                    if (pAttentMarkerLabels != null && getLabelName(pAttentMarkerLabels) != -1)
                    {
                        GSOFeature startLabelFeature = new GSOFeature();
                        startLabelFeature = createLabel(pAttentMarkerLabels, startLabelFeature, startPt, startPtLabelValue, (getLabelName(pAttentMarkerLabels) + 1).ToString(), pt3D);
                        pAttentMarkerLabels.AddFeature(startLabelFeature);
                    }

                    //终止埋深
                    GSOGeoPoint3D endPt = new GSOGeoPoint3D();
                    endPt.X = pGeoPolyline3D[0][pGeoPolyline3D[0].Count - 1].X;//管线终点
                    endPt.Y = pGeoPolyline3D[0][pGeoPolyline3D[0].Count - 1].Y;
                    endPt.Z = pGeoPolyline3D[0][pGeoPolyline3D[0].Count - 1].Z;
                    string endPtLabelValue = "终点埋深：" + pMgsFeature.GetFieldAsString("终止埋深") + "米";//管线标注
                    // getLabelName is called again after the start label has been added, so the
                    // end label's name comes from the layer as it stands at that point.
                    if (pAttentMarkerLabels != null && getLabelName(pAttentMarkerLabels) != -1)
                    {
                        GSOFeature endLabelFeature = new GSOFeature();
                        endLabelFeature = createLabel(pAttentMarkerLabels, endLabelFeature, endPt, endPtLabelValue, (getLabelName(pAttentMarkerLabels) + 1).ToString(), pt3D);
                        pAttentMarkerLabels.AddFeature(endLabelFeature);
                    }
                    #endregion
                    this.globeControl1.Refresh();
                }
            }
            else
            {
                MessageBox.Show("请选中一根管线", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 坐标标注
        /// </summary>
        private void buttonItemBZ4_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemBZ4.Text);
            #region 标注属性赋值
            GSOFeature pMgsFeature = IsPipeLineOfSelectedObj();//选中的该要素
            if (pMgsFeature != null)
            {
                GSOGeoPolyline3D pGeoPolyline3D = pMgsFeature.Geometry as GSOGeoPolyline3D;
                if (pGeoPolyline3D[0].Count > 1)
                {
                    setMarkerLayerUnVisible("坐标标注");
                    GSOLayer pAttentMarkerLabels = this.globeControl1.Globe.Layers.GetLayerByCaption("坐标标注");
                    if (pAttentMarkerLabels != null)
                        pAttentMarkerLabels.Visible = true;
                    //起始坐标
                    GSOGeoPoint3D startPt = new GSOGeoPoint3D();
                    // The label anchor and the text below both come from the same first vertex, so
                    // the label shows the coordinates of the point it sits on.
                    startPt.X = pGeoPolyline3D[0][0].X;//管线起点
                    startPt.Y = pGeoPolyline3D[0][0].Y;
                    startPt.Z = pGeoPolyline3D[0][0].Z;
                    // Each coordinate is formatted with two decimals in the current culture, e.g.
                    // an X of 512345.678 becomes 512345.68.
                    string startPtLabelValue = "起点坐标：(" + pGeoPolyline3D[0][0].X.ToString("0.00") + "," + pGeoPolyline3D[0][0].Y.ToString("0.00") + "," + pGeoPolyline3D[0][0].Z.ToString("0.00") + ")";//管线标注
                    // Value 100 is shared by both coordinate labels.
                    GSOPoint2d pt3D = new GSOPoint2d(0, 100);//标注方式参数
                    if (pAttentMarkerLabels != null && getLabelName(pAttentMarkerLabels) != -1)
                    {
                        GSOFeature startLabelFeature = new GSOFeature();
                        startLabelFeature = createLabel(pAttentMarkerLabels, startLabelFeature, startPt, startPtLabelValue, (getLabelName(pAttentMarkerLabels) + 1).ToString(), pt3D);
                        pAttentMarkerLabels.AddFeature(startLabelFeature);
                    }

                    //终止坐标
                    GSOGeoPoint3D endPt = new GSOGeoPoint3D();
                    endPt.X = pGeoPolyline3D[0][pGeoPolyline3D[0].Count - 1].X;//管线终点
                    endPt.Y = pGeoPolyline3D[0][pGeoPolyline3D[0].Count - 1].Y;
                    endPt.Z = pGeoPolyline3D[0][pGeoPolyline3D[0].Count - 1].Z;
                    // The end label repeats the start logic on vertex Count - 1 of the first part.
                    // Vertices of any further parts are not used.
                    string endPtLabelValue = "终点坐标：(" + pGeoPolyline3D[0][pGeoPolyline3D[0].Count - 1].X.ToString("0.00") + "," + pGeoPolyline3D[0][pGeoPolyline3D[0].Count - 1].Y.ToString("0.00") + "," + pGeoPolyline3D[0][pGeoPolyline3D[0].Count - 1].Z.ToString("0.00") + ")";//管线标注
                    if (pAttentMarkerLabels != null && getLabelName(pAttentMarkerLabels) != -1)
                    {
                        GSOFeature endLabelFeature = new GSOFeature();
                        endLabelFeature = createLabel(pAttentMarkerLabels, endLabelFeature, endPt, endPtLabelValue, (getLabelName(pAttentMarkerLabels) + 1).ToString(), pt3D);
                        pAttentMarkerLabels.AddFeature(endLabelFeature);
                    }
                    #endregion
                    this.globeControl1.Refresh();
                }
            }
            else
            {
                MessageBox.Show("请选中一根管线", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 距离标注
        /// </summary>
        private void buttonItemBZ5_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemBZ5.Text);
            // Switches the globe into its ViewDistance action and raises distanceMarker. Nothing
            // is added to a layer by this handler.
            this.globeControl1.Globe.Action = EnumAction3D.ViewDistance;
            distanceMarker = true;
        }
        /// <summary>
        /// 自定义标注
        /// </summary>
        private void buttonItemBZ6_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemBZ6.Text);
            // Requires exactly one selected object whose geometry is a 3D polyline. A
            // multi-selection shows the warning even when every item is a pipe.
            if (this.globeControl1.Globe.SelObjectCount == 1 && this.globeControl1.Globe.SelectedObject.Geometry != null && this.globeControl1.Globe.SelectedObject.Geometry.Type == EnumGeometryType.GeoPolyLine3D)
            {
                GSOFeature pMgsFeature = this.globeControl1.Globe.SelectedObject;
                // The dialog receives the globe control, the selected object's layer and the
                // feature. Its labelText is read only after OK; Cancel adds nothing.
                FrmCustomLabel dlgCustomLabel = new FrmCustomLabel(this.globeControl1, this.globeControl1.Globe.SelectedObjectLayer, pMgsFeature);
                if (dlgCustomLabel.ShowDialog() == DialogResult.OK)
                {
                    setMarkerLayerUnVisible("自定义标注");
                    GSOLayer pAttentMarkerLabels = this.globeControl1.Globe.Layers.GetLayerByCaption("自定义标注");
                    if (pAttentMarkerLabels != null)
                    {
                        pAttentMarkerLabels.Visible = true;
                        if (getLabelName(pAttentMarkerLabels) != -1)
                        {
                            GSOGeoPolyline3D pLine = pMgsFeature.Geometry as GSOGeoPolyline3D;
                            // A polyline with no parts produces no label and no message.
                            if (pLine.PartCount > 0)
                            {
                                GSOGeoPoint3D labelpt = new GSOGeoPoint3D();
                                GSOPoint3d labelp = pLine.GeoCenterPoint;
                                labelpt.X = labelp.X;
                                labelpt.Y = labelp.Y;
                                labelpt.Z = labelp.Z;

                                string labelValue = dlgCustomLabel.labelText;//管线标注
                                GSOFeature labelFeature = new GSOFeature();
                                // Value 90 for custom labels.
                                GSOPoint2d pt3D = new GSOPoint2d(0, 90);//标注方式参数
                                labelFeature = createLabel(pAttentMarkerLabels, labelFeature, labelpt, labelValue, (getLabelName(pAttentMarkerLabels) + 1).ToString(), pt3D);
                                pAttentMarkerLabels.AddFeature(labelFeature);
                                this.globeControl1.Refresh();
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("请选择一条管线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //扯旗标注
        private void buttonItemBZ7_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemBZ7.Text);
            // Any selection of one or more objects passes this check. Items that are not 3D
            // polylines are skipped inside the loop below.
            if (this.globeControl1.Globe.SelObjectCount < 1)
            {
                MessageBox.Show("请选中要标注的管线！", "提示");
                return;
            }
            FrmMarker dlgMarker = new FrmMarker();
            if (dlgMarker.ShowDialog() == DialogResult.OK)
            {
                string labelValue = dlgMarker.markerContent;

                setMarkerLayerUnVisible("扯旗标注");
                GSOLayer pAttentMarkerLabels = this.globeControl1.Globe.Layers.GetLayerByCaption("扯旗标注");
                pAttentMarkerLabels.Visible = true;
                GSOPoint3ds pPoints = new GSOPoint3ds();

                // The bounding-box accumulators start at the opposite extremes so the first pipe
                // overwrites them. zMax tracks the highest endpoint seen.
                double xMin = double.MaxValue, xMax = double.MinValue, yMin = double.MaxValue, yMax = double.MinValue, zMax = double.MinValue;
                for (int i = 0; i < this.globeControl1.Globe.SelObjectCount; i++)
                {
                    GSOFeature selFeature = null;
                    GSOLayer pLayer = null;
                    this.globeControl1.Globe.GetSelectObject(i, out selFeature, out pLayer);
                    if (selFeature == null || selFeature.Geometry == null || selFeature.Geometry.Type != EnumGeometryType.GeoPolyLine3D)
                    {
                        continue;
                    }
                    GSOGeoPolyline3D pline = selFeature.Geometry as GSOGeoPolyline3D;
                    // Only two points per pipe feed the box: the first vertex of the first part
                    // and the last vertex of the last part. Intermediate vertices are ignored.
                    GSOPoint3d startPoint = pline[0][0];
                    GSOPoint3d endPoint = pline[pline.PartCount - 1][pline[pline.PartCount - 1].Count - 1];
                    double tmpXMin = startPoint.X > endPoint.X ? endPoint.X : startPoint.X;
                    double tmpXMax = startPoint.X > endPoint.X ? startPoint.X : endPoint.X;
                    double tmpYMin = startPoint.Y > endPoint.Y ? endPoint.Y : startPoint.Y;
                    double tmpYMax = startPoint.Y > endPoint.Y ? startPoint.Y : endPoint.Y;
                    // Merges this pipe's extent into the running box. For example, a running xMin
                    // of 4 and a pipe xMin of 2 leave 2.
                    xMin = xMin > tmpXMin ? tmpXMin : xMin;
                    xMax = xMax > tmpXMax ? xMax : tmpXMax;
                    yMin = yMin > tmpYMin ? tmpYMin : yMin;
                    yMax = yMax > tmpYMax ? yMax : tmpYMax;
                    zMax = startPoint.Z > zMax ? startPoint.Z : zMax;
                    zMax = endPoint.Z > zMax ? endPoint.Z : zMax;

                    //管线中间坐标
                    double pLineLength = pline.GetSpaceLength(false, FPubVar.g_dRadius);
                    GSOGeoPolyline3D midlPointLine = pline.GetSegment(pLineLength / 2, pLineLength);
                    if (midlPointLine != null)
                    {
                        GSOPoint3d midlPoint = midlPointLine[0][0];
                        pPoints.Add(midlPoint);
                    }
                }
                // The flag label goes at the centre of the box, 5 above the highest endpoint.
                // Pipes (0,0,10)-(4,2,12) and (6,1,8)-(2,5,9) give x 0..6, y 0..5 and zMax 12, so
                // the label sits at (3, 2.5, 17). If no selected item is a polyline, X and Y
                // become (double.MaxValue + double.MinValue) / 2 = 0 and no cords are drawn.
                GSOGeoPoint3D gsoPoint3d = new GSOGeoPoint3D();
                gsoPoint3d.X = (xMax + xMin) / 2;
                gsoPoint3d.Y = (yMax + yMin) / 2;
                gsoPoint3d.Z = zMax + 5;
                GSOFeature labelFeature = new GSOFeature();
                GSOPoint2d pt3D = new GSOPoint2d(0, 80);
                if (getLabelName(pAttentMarkerLabels) != -1)
                {
                    // This label is named from the layer's current feature count, not from
                    // getLabelName + 1. A layer already holding 7 features yields 扯旗标注7.
                    string labelName = "扯旗标注" + pAttentMarkerLabels.GetAllFeatures().Length;
                    labelFeature = createLabel(pAttentMarkerLabels, labelFeature, gsoPoint3d, labelValue, labelName, pt3D);
                    pAttentMarkerLabels.AddFeature(labelFeature);

                    // One two-point leader line is added per collected midpoint, running from the
                    // pipe midpoint to the label point in absolute altitude mode. Each cord gets
                    // the label's Name, so the flag and its cords share one name.
                    for (int cordIndex = 0; cordIndex < pPoints.Count; cordIndex++)
                    {
                        GSOFeature cordLabelFeature = new GSOFeature();
                        cordLabelFeature.Name = labelName;
                        GSOGeoPolyline3D cordPolyline = new GSOGeoPolyline3D();
                        cordPolyline.AltitudeMode = EnumAltitudeMode.Absolute;
                        GSOPoint3ds cordPart = new GSOPoint3ds();
                        cordPart.Add(pPoints[cordIndex]);
                        cordPart.Add(new GSOPoint3d(gsoPoint3d.X, gsoPoint3d.Y, gsoPoint3d.Z));
                        cordPolyline.AddPart(cordPart);
                        cordLabelFeature.Geometry = cordPolyline;
                        pAttentMarkerLabels.AddFeature(cordLabelFeature);
                    }
                }
            }
        }

        // 坡度标注
        private void buttonItemBZ8_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemBZ8.Text);
            #region 标注属性赋值
            GSOFeature pMgsFeature = IsPipeLineOfSelectedObj();//选中的该要素
            if (pMgsFeature != null)
            {
                GSOGeoPolyline3D pGeoPolyline3D = pMgsFeature.Geometry as GSOGeoPolyline3D;
                // The slope uses only the first two vertices of the first part, which is why at
                // least two vertices are required.
                if (pGeoPolyline3D[0].Count > 1)
                {
                    setMarkerLayerUnVisible("坡度标注");
                    GSOLayer pMarkerLabels = this.globeControl1.Globe.Layers.GetLayerByCaption("坡度标注");
                    if (pMarkerLabels != null)
                    {
                        pMarkerLabels.Visible = true;
                        GSOGeoPoint3D labelpt = new GSOGeoPoint3D();
                        GSOPoint3d labelp = pGeoPolyline3D.GeoCenterPoint;//管线中心点
                        labelpt.X = labelp.X;
                        labelpt.Y = labelp.Y;
                        labelpt.Z = labelp.Z;
                        if (getLabelName(pMarkerLabels) != -1)
                        {
                            // A temporary two-point line is built from those vertices so
                            // GetSpaceLength measures just the first segment, not the whole pipe.
                            GSOPoint3ds spacepart = new GSOPoint3ds();
                            spacepart.Add(pGeoPolyline3D[0][0]);
                            spacepart.Add(pGeoPolyline3D[0][1]);
                            GSOGeoPolyline3D spaceline = new GSOGeoPolyline3D();
                            spaceline.AddPart(spacepart);
                            double length = spaceline.GetSpaceLength(true, FPubVar.g_dRadius);
                            // percent is the height difference over that length, and angle is its
                            // arctangent in degrees. A rise of 0.5 over a length of 50 gives
                            // 0.0100, and atan(0.01) * 180 / π ≈ 0.5729 degrees, both printed with
                            // four decimals. A falling pipe gives negative values.
                            double altitude = pGeoPolyline3D[0][1].Z - pGeoPolyline3D[0][0].Z;
                            double percent = Convert.ToDouble(altitude / length);
                            double angle = Math.Atan(percent) * 180 / Math.PI;
                            string labelValue = "坡度：" + pMgsFeature.GetFieldAsFloat("管径_毫米");//管线标注
                            radiusMarkerFeature = new GSOFeature();
                            GSOPoint2d pt3D = new GSOPoint2d(0, 70);//标注方式参数
                            // The displayed text is built inline from percent and angle. The
                            // feature is stored in radiusMarkerFeature, the same field the
                            // diameter handler writes.
                            radiusMarkerFeature = createLabel(pMarkerLabels, radiusMarkerFeature, labelpt, "坡度：" + percent.ToString("0.0000") + "   坡角:" + angle.ToString("0.0000") + "度", (getLabelName(pMarkerLabels) + 1).ToString(), pt3D);
                            pMarkerLabels.AddFeature(radiusMarkerFeature);
                            this.globeControl1.Refresh();
                        }
                    }
                }
            }
            #endregion
            else
            {
                // Reached when IsPipeLineOfSelectedObj returns null. The #endregion above is a
                // preprocessor line, so this else still pairs with that null test.
                MessageBox.Show("请选中一根管线", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // 属性标注
        private void buttonItemBZ9_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemBZ9.Text);
            // Only SelectedObject is checked here, not SelObjectCount.
            if (this.globeControl1.Globe.SelectedObject != null)
            {
                GSOFeature pMgsFeature = this.globeControl1.Globe.SelectedObject;
                // A non-polyline selection warns and returns. A layer that is not a FeatureLayer,
                // or a dataset that is not a GSOFeatureDataset, returns with no message.
                if (pMgsFeature.Geometry.Type != EnumGeometryType.GeoPolyLine3D)
                {

                    MessageBox.Show("请选择一条管线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                GSOLayer pLayer = this.globeControl1.Globe.SelectedObjectLayer;
                if (pLayer.Type != EnumLayerType.FeatureLayer)
                {
                    return;
                }
                GSOFeatureDataset pFDL = pLayer.Dataset as GSOFeatureDataset;
                if (pFDL == null)
                {
                    return;
                }

                // The dialog gets the globe, the pipe's source layer and the feature. Its
                // labelText is used only after OK.
                FrmPropertiesMarker dlgLabel = new FrmPropertiesMarker(this.globeControl1, pLayer, pMgsFeature);
                if (dlgLabel.ShowDialog() == DialogResult.OK)
                {
                    setMarkerLayerUnVisible("属性标注");
                    // pLayer is reused: from here on it refers to the 属性标注 label layer, not the
                    // pipe's source layer.
                    pLayer = this.globeControl1.Globe.Layers.GetLayerByCaption("属性标注");
                    if (pLayer != null)
                    {
                        pLayer.Visible = true;
                        if (getLabelName(pLayer) != -1)
                        {
                            GSOGeoPolyline3D pLine = pMgsFeature.Geometry as GSOGeoPolyline3D;
                            if (pLine.PartCount > 0)
                            {
                                GSOGeoPoint3D labelpt = new GSOGeoPoint3D();
                                GSOPoint3d labelp = pLine.GeoCenterPoint;//管线中心点
                                labelpt.X = labelp.X;
                                labelpt.Y = labelp.Y;
                                labelpt.Z = labelp.Z;
                                string labelValue = dlgLabel.labelText;//管线标注
                                GSOFeature labelFeature = new GSOFeature();
                                // Value 110 for attribute labels.
                                GSOPoint2d pt3D = new GSOPoint2d(0, 110);//标注方式参数
                                labelFeature = createLabel(pLayer, labelFeature, labelpt, labelValue, (getLabelName(pLayer) + 1).ToString(), pt3D);
                                pLayer.AddFeature(labelFeature);
                                this.globeControl1.Refresh();
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("请选择一条管线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // 红线工具标注
        private void buttonItemBZ10_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemBZ10.Text);
            setMarkerLayerUnVisible("红线工具");
            GSOLayer pLayerHongxian = globeControl1.Globe.Layers.GetLayerByCaption("红线工具");
            if (pLayerHongxian != null)
            {
                pLayerHongxian.Visible = true;
                // The target layer and editability are set before the draw action starts, so
                // drawn polygons are added to the red-line layer.
                this.globeControl1.Globe.DestLayerFeatureAdd = pLayerHongxian;
                pLayerHongxian.Editable = true;
                this.globeControl1.Globe.Action = EnumAction3D.DrawPolygon;
                // Raises m_isDrawRedPology together with the draw action. With no 红线工具 layer,
                // neither the action nor the flag changes.
                m_isDrawRedPology = true;
            }
        }

        //标注管理
        private void buttonItemBZ11_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemBZ11.Text);
            // The checked state is flipped first, so the branch below acts on the new state:
            // checked opens the label panel, unchecked closes it.
            buttonItemBZ11.Checked = !buttonItemBZ11.Checked;
            string[] markers = new string[] { "标高标注", "管径标注", "埋深标注", "坐标标注", "坡度标注", "属性标注", "自定义标注", "距离标注", "红线工具", "扯旗标注" };
            if (buttonItemBZ11.Checked)
            {
                // Shows the side bar and hosts panel3 full-size in controlContainerItem5, with
                // panels 1, 2, 4 and 5 hidden. It then expands sideBarPanelItem4, captioned 标注管理.
                // buttonItem1 is also checked, which decides where the bar returns on closing.
                this.sideBar1.Visible = true;
                this.sideBarPanelItem3.Visible = true;
                this.buttonItem1.Checked = true;
                this.controlContainerItem3.Visible = true;
                this.sideBarPanelItem4.Visible = true;
                this.sideBarPanelItem4.Text = "标注管理";
                this.panel2.Visible = false;
                this.panel1.Visible = false;
                this.panel4.Visible = false;
                this.panel5.Visible = false;
                this.controlContainerItem5.Control = this.panel3;
                this.panel3.Dock = DockStyle.Fill;
                this.panel3.Visible = true;
                this.sideBar1.ExpandedPanel = this.sideBarPanelItem4;
                this.sideBar1.Refresh();
                this.Refresh();
            }
            else
            {
                // Closing resets the globe action to Default, replacing any ViewDistance or
                // DrawPolygon action started by the other label tools.
                this.globeControl1.Globe.Action = EnumAction3D.Default;
                this.sideBarPanelItem4.Visible = false;
                this.panel3.Visible = false;
                // The side bar stays open on sideBarPanelItem3 while buttonItem1 is checked;
                // otherwise the whole bar is hidden.
                if (buttonItem1.Checked)
                {
                    this.sideBar1.ExpandedPanel = this.sideBarPanelItem3;
                }
                else
                {
                    this.sideBar1.Visible = false;
                }

                this.Refresh();
            }
        }
        #endregion

        #region 飞行
        private void buttonItemFXGJ1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemFXGJ1.Text);
            // ShowForm is called on the type with the globe control; no instance is created in
            // this handler.
            FrmSetFlytoPos.ShowForm(this.globeControl1);
        }

        private void buttonItemFXGJ2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemFXGJ2.Text);
            GSOGeoPolyline3D pGeoPolyline3D = null;
            // Either no selection or a selection that is not a 3D polyline leaves pGeoPolyline3D
            // null.
            GSOFeature pFeature = this.globeControl1.Globe.SelectedObject;
            if (pFeature != null)
            {
                pGeoPolyline3D = pFeature.Geometry as GSOGeoPolyline3D;
            }

            if (pGeoPolyline3D == null)
            {
                MessageBox.Show("请先选中一条线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // After the warning, the globe is switched to the FlyAlongPolyline action instead
                // of flying at once.
                this.globeControl1.Globe.Action = EnumAction3D.FlyAlongPolyline;
                return;
            }

            // The dialog is seeded from the form's stored height and speeds. On OK its values are
            // written back to those fields, so the next call starts from them. Cancel keeps the
            // old values and starts no flight.
            FrmFlySetDlg dlgAlongLine = new FrmFlySetDlg();
            dlgAlongLine.dFlyAboveLine = m_dFlyAboveLine;
            dlgAlongLine.dFlyAloneLineSpeed = m_dFlyAlongLineSpeed;
            dlgAlongLine.dFlyAloneLineRotateSpeed = m_dFlyAlongLineRotateSpeed;
            if (dlgAlongLine.ShowDialog() == DialogResult.OK)
            {
                m_dFlyAboveLine = dlgAlongLine.dFlyAboveLine;
                m_dFlyAlongLineSpeed = dlgAlongLine.dFlyAloneLineSpeed;
                m_dFlyAlongLineRotateSpeed = dlgAlongLine.dFlyAloneLineRotateSpeed;
                // Both speeds are applied to the globe before FlyEyeAlongWithLine starts the
                // flight at the stored height above the line.
                this.globeControl1.Globe.FlyAlongLineSpeed = m_dFlyAlongLineSpeed;
                this.globeControl1.Globe.FlyAlongLineRotateSpeed = m_dFlyAlongLineRotateSpeed;
                this.globeControl1.Globe.FlyEyeAlongWithLine(pGeoPolyline3D, m_dFlyAboveLine, 85, true, 0, false);
            }
        }

        private void buttonItemFXGJ3_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemFXGJ3.Text);
            // CurFlyID is set after the flight starts: 1 for this orbit around the centre, 2 for
            // the around-eye flight below.
            this.globeControl1.Globe.FlyAroundCenter(10000, EnumFlyRepeatValueType.Repeat_Cycle);
            this.globeControl1.Globe.CurFlyID = 1;
        }

        private void buttonItemFXGJ4_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemFXGJ4.Text);
            // Uses Repeat_Swing, where the centre orbit uses Repeat_Cycle.
            this.globeControl1.Globe.FlyAroundEye(720, EnumFlyRepeatValueType.Repeat_Swing);
            this.globeControl1.Globe.CurFlyID = 2;
        }
        #endregion

        #region 系统管理
        private void buttonItemXT1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemXT1.Text);
            FrmUserRoleMgr dlgRole = new FrmUserRoleMgr();
            // Each system-management handler opens its dialog modally and ignores the dialog
            // result.
            dlgRole.ShowDialog();
        }

        private void buttonItemXT2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemXT2.Text);
            FrmDbManager dlgPDB = new FrmDbManager();
            dlgPDB.ShowDialog();
        }
        private void buttonItemXT3_1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemXT3_1.Text);
            FrmUserManager dlgUser = new FrmUserManager();
            dlgUser.ShowDialog();
        }

        private void buttonItemXT3_2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemXT3_2.Text);
            FrmUserAdd dlgAddUser = new FrmUserAdd(-1);
            dlgAddUser.ShowDialog();
        }

        private void buttonItemXT4_2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemXT4_2.Text);
            FrmAppUSER frmapp = new FrmAppUSER();
            frmapp.ShowDialog();
        }

        private void buttonItemXT4_1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemXT4_1.Text);
            FrmAppUSERRESET frmapp = new FrmAppUSERRESET();
            frmapp.ShowDialog();
        }
        #endregion

        #region 专题图管理
        //专题图管理
        private void buttonItemZTT1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemZTT1.Text);
            // PATM is given the operation "Statistic" and its caption before it is shown modally.
            PATM dlg = new PATM();
            dlg.operation = "Statistic";
            dlg.Text = "统计专题图管理";
            dlg.ShowDialog();
        }
        //专题图统计
        private void buttonItemZTT2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemZTT2.Text);
            FrmHotFuncStat dlg = new FrmHotFuncStat();
            dlg.ShowDialog();
        }
        //专题图申请
        private void buttonItemZTT3_1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemZTT3_1.Text);
            // The same three dialog types serve thematic maps, printing and copying, differing
            // only in the string passed to their constructor.
            FrmAPP frmapp = new FrmAPP("专题图申请");
            frmapp.ShowDialog();
        }
        //专题图审核
        private void buttonItemZTT3_2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemZTT3_2.Text);
            FrmAPPFORASK frmaskapp = new FrmAPPFORASK("专题图审核");
            frmaskapp.ShowDialog();
        }
        //区域权限设定
        private void buttonItemZTT3_3_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemZTT3_3.Text);
            // The region dialogs receive the review caption (专题图审核 here, 打印审核 and 拷贝审核 below)
            // rather than a caption of their own.
            FrmAPPregion frmaskapp = new FrmAPPregion("专题图审核");
            frmaskapp.ShowDialog();
        }
        //打印申请
        private void buttonItemZTT4_1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemZTT4_1.Text);
            FrmAPP frmapp = new FrmAPP("打印申请");
            frmapp.ShowDialog();
        }
        //打印审核
        private void buttonItemZTT4_2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemZTT4_2.Text);
            FrmAPPFORASK frmaskapp = new FrmAPPFORASK("打印审核");
            frmaskapp.ShowDialog();
        }
        //打印区域权限
        private void buttonItemZTT4_3_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemZTT4_3.Text);
            FrmAPPregion frmaskapp = new FrmAPPregion("打印审核");
            frmaskapp.ShowDialog();
        }
        //拷贝申请
        private void buttonItemZTT5_1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemZTT5_1.Text);
            FrmAPP frmapp = new FrmAPP("拷贝申请");
            frmapp.ShowDialog();
        }
        //拷贝审核
        private void buttonItemZTT5_2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemZTT5_2.Text);
            FrmAPPFORASK frmaskapp = new FrmAPPFORASK("拷贝审核");
            frmaskapp.ShowDialog();
        }

        //拷贝区域权限
        private void buttonItemZTT5_3_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItemZTT5_3.Text);

            FrmAPPregion frmaskapp = new FrmAPPregion("拷贝审核");
            // Unlike the other region dialogs, which use ShowDialog, this one is opened with Show.
            // The handler returns at once, and the main form stays usable while the dialog is
            // open.
            frmaskapp.Show();
        }             
        #endregion
    }
}
