/*
 * Runs queries and analyses on the 3D globe. It finds pipeline fittings by type, either across a
 * layer or inside a polygon. It works out the distance from a point to a pipe segment and the foot
 * of the perpendicular, using slopes in a projected plane. It links line features that share
 * endpoints into paths and keeps the longest, which the clipping handlers cut with a polygon. It
 * marks the nearest and farthest red-line results, imports and exports files, and opens the query
 * forms. The globe's MemoryLayer is shared: drawCLine and the clipping handlers add to it, and
 * getInDistance empties it as scratch space.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using ZedGraph;
using Zallavo.PED_logicfile;
using Zallavo.udfiles;

namespace Zallavo
{
    public partial class MainFrm : Office2007Form
    {
        //获取管线附属物图层
        private GSOFeatures Intersect_PointLayerByType(GSOGeoPolygon3D polygon, string pointLayerName,string type)
        {
            // Looks up the layer captioned pointLayerName followed by 管线附属物. A missing layer
            // returns null before workWellLen is touched, so callers must handle null.
            GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(pointLayerName + "管线附属物");
            if (layer == null)
                return null;

            GSOFeatureLayer featureLayer = layer as GSOFeatureLayer;
            GSOFeatureDataset pointLayerDataset = featureLayer.Dataset as GSOFeatureDataset;
            GSOFeatures features;
            GSOFeatures pointFeatures;
            // The requested type is mapped to a name: 阀门 becomes 阀门井, and every other value, 井
            // included, is used unchanged.
            string strType = "";
            if (polygon == null)
            {
                if (type == "阀门")
                {
                    strType = "阀门井";
                }
                else if (type == "井")
                {
                    strType = type;
                }
                else
                {
                    strType = type;
                }
                // With no polygon, the whole layer is searched through the 附属物名称 field for
                // strType, so the result is not limited to any area.
                features = featureLayer.GetFeatureByFieldValue("附属物名称", strType, true);
                pointFeatures = features;
            }
            else
            {
             features = featureLayer.FindFeaturesInPolygon(polygon, false);
             // A second copy of the polygon query is emptied at once and reused as the output
             // collection. Only features that pass the suffix test below are added to it.
             pointFeatures = featureLayer.FindFeaturesInPolygon(polygon, false);
            pointFeatures.RemoveAll();
            if (type == "阀门")
            {
                strType = "阀门井";
            }
            else if (type == "井")
            {
                strType = type;
            }
            else
            {
                strType = type;
            }
            for (int i = 0; i < features.Length; i++)
            {
                GSOFeature feature = features[i];
                // Matching here is by suffix, not by equality. With type 阀门, any name ending in
                // 阀门井 passes, unlike the field lookup in the no-polygon branch.
                if (feature.GetFieldAsString("附属物名称").EndsWith(strType))
                {
                    pointFeatures.Add(feature);
                }
            
            }
            }
            //记录管线附属物的长度
            workWellLen.Add(pointLayerName + type, pointFeatures.Length);
            return pointFeatures;
        }

        private void setLayerVisible(string layerName)
        {
            // Despite its name, this only hides the layer: Visible is set to false and never to
            // true. The caption must match a loaded layer.
            GSOLayer layer1 = globeControl1.Globe.Layers.GetLayerByCaption(layerName);
            layer1.Visible = false;
                globeControl1.Globe.Refresh();
        }

        private void buttonItem129_Click(object sender, EventArgs e)
        {
            // Logs the action under the text of buttonItemSJGL4_1, then shows the database
            // parameter dialog modally.
            LogManager.saveLog(Utility.userName, buttonItemSJGL4_1.Text);
            FrmDatabaseParaSetting2 frm2 = new FrmDatabaseParaSetting2(globeControl1);
            if (frm2.ShowDialog() == DialogResult.OK)
            {
                // On OK, the form takes the data source held in the dialog's static ds and clears
                // its IsCloseSaved flag. A null source is kept without further change.
                ds = FrmDatabaseParaSetting2.ds;
                if (ds != null)
                {
                    ds.IsCloseSaved = false;
                }
            }
        }

        #region 清空查询结果图层数据

        /// <summary>
        /// 清空查询结果图层数据
        /// </summary>
        public void ClearRedlineAnalyseResult()
        {
            // Every layer captioned tempLgdData is emptied, not just the first one. The loop's
            // local layerTemp shadows the field of the same name.
            for (int i = 0; i < globeControl1.Globe.Layers.Count; i++)
            {
                var layerTemp = globeControl1.Globe.Layers[i];
                if (layerTemp.Caption == "tempLgdData")
                {
                    layerTemp.RemoveAllFeature();
                }
            }

            // this.layerTemp is the form's own result layer and is cleared separately from the
            // captioned layers above.
            this.layerTemp.RemoveAllFeature();

            globeControl1.Refresh();
        }

        #endregion


        #region 绘制直线
        private void drawCLine(GSOPoint3d fpt, GSOPoint3d tpt)
        {
            // Builds a straight two-vertex polyline from fpt to tpt, keeping the heights of both
            // inputs.
            GSOGeoPolyline3D glPolyline = new GSOGeoPolyline3D();
                GSOPoint3ds ppt3ds = new GSOPoint3ds();
                    ppt3ds.Add(fpt);
                    ppt3ds.Add(tpt);
                glPolyline.AddPart(ppt3ds);
            
            GSOGeoPoint3D fpt1 = new GSOGeoPoint3D();
            GSOGeoPoint3D tpt1 = new GSOGeoPoint3D();
            fpt1.X = fpt.X;
            fpt1.Y = fpt.Y;
            fpt1.Z=0;
            
            tpt1.X = tpt.X;
            tpt1.Y = tpt.Y;
            tpt1.Z = 0;
            GSOFeature MemoryRegeo = new GSOFeature();
            MemoryRegeo.Geometry = glPolyline;
            // The feature is added without clearing the MemoryLayer, so repeated calls build up
            // lines. getInDistance, by contrast, empties that layer.
            globeControl1.Globe.MemoryLayer.AddFeature(MemoryRegeo);
        }
        #endregion
        private void buttonItem138_Click_2(object sender, EventArgs e)
        {
        }        


        private bool comparePoint(GSOPoint3d pt1, GSOPoint3d pt2)
        {
            double x1 = 0;
            double y1 = 0;
            double x2 = 0;
            double y2 = 0;
            x1 = pt1.X;
            y1 = pt1.Y;
            x2 = pt2.X;
            y2 = pt2.Y;
            // Points match only when X and Y are exactly equal. Z is ignored and there is no
            // tolerance, so vertices shared between pipeline features must have identical
            // coordinates for getFeaturesPoints to link them.
            if (x1 == x2 && y1 == y2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算点到线的距离
        /// </summary>
        /// <param name="point">阀门或井的点位</param>
        /// <param name="line"></param>
        /// <param name="pointChuiDian">阀门到管道垂线的点</param>
        /// <returns></returns>
        private void comparePointLine(GSOPoint3d point, GSOGeoPolyline3D line, out double length, out GSOPoint3d pointChuiDian)
        {
            // Only the first two vertices of the first part are used, so the line is treated as
            // the segment from lp1 to lp2, extended without limit.
            GSOPoint3d lp1 = line[0][0];
            GSOPoint3d lp2 = line[0][1];

            GSOGeoPolyline3D line1 = new GSOGeoPolyline3D();
            GSOPoint3ds pps = new GSOPoint3ds();
            pps.Add(point);
            pps.Add(lp1);
            line1.AddPart(pps);

            // d is the spatial length from the point to lp1. It is the hypotenuse of a right
            // triangle whose legs are the perpendicular distance and the offset along the segment.
            double d = line1.GetSpaceLength(false, FPubVar.g_dRadius);
            double k1 = getXieLu("", point.X, point.Y, lp1.X, lp1.Y);
            double k2 = getXieLu("", lp1.X, lp1.Y, lp2.X, lp2.Y);
            // k3 is the tangent of the angle between the point-to-lp1 line and the segment, taken
            // from their projected slopes. Example: k1 = 1 and k2 = 0 give k3 = 1, an angle of 45
            // degrees.
            double k3 = Math.Abs(k1 - k2) / (1 + k1 * k2);
            double k3Arc = Math.Atan(k3);

            // The perpendicular distance is d times the sine of that angle. With d = 10 and 45
            // degrees, length is about 7.07. Abs keeps the result positive when the denominator
            // above is negative.
            double l = d * Math.Sin(k3Arc);
            length = Math.Abs(l);

            // d1 is the distance from lp1 to the foot along the line. The cosine of an atan result
            // is never negative, so d1 is at least zero; it is 7.07 in the example.
            double d1 = d * Math.Cos(k3Arc);

            GSOPoint2d xyLpNearest = Latlon_2_XYZ(lp1.X, lp1.Y);
            // b1 is the intercept of the segment's line through projected lp1, so any X gives a Y
            // on that line.
            double b1 = xyLpNearest.Y - k2 * xyLpNearest.X;
            GSOPoint2d xyPoint2 = new GSOPoint2d();
            // A helper point 100 projected units along the segment's line through lp1, on the
            // side toward which the point projects, fixes the direction. The foot is then placed
            // d1 along lp1 to that point.
            GSOPoint2d xyPoint = Latlon_2_XYZ(point.X, point.Y);
            // The sign test is the dot product of the lp1-to-point vector with the direction (1,
            // k2). A negative value puts the helper point on the minus-X side.
            xyPoint2.X = xyLpNearest.X + ((xyPoint.X - xyLpNearest.X) + k2 * (xyPoint.Y - xyLpNearest.Y) < 0 ? -100 : 100);

            xyPoint2.Y = xyPoint2.X * k2 + b1;

            // The helper point is converted back to longitude and latitude so that line2 and
            // GetSegment work in the same coordinates as lp1. Its Z keeps the default of a new
            // GSOPoint3d.
            xyPoint2 = XYZ_2_Latlon(xyPoint2.X, xyPoint2.Y);
            GSOPoint3d point3 = new GSOPoint3d();
            point3.X = xyPoint2.X;
            point3.Y = xyPoint2.Y;
            GSOGeoPolyline3D line2 = new GSOGeoPolyline3D();
            GSOPoint3ds pps2 = new GSOPoint3ds();
            pps2.Add(lp1);
            pps2.Add(point3);
            line2.AddPart(pps2);
            //点到线的任意距离都可以求，而不是距离最近

            GSOGeoPolyline3D lineChuiDian = line2.GetSegment(0, d1);
            pointChuiDian = lineChuiDian[0][1];
        }

        public static double getXieLu(string projectName, double lon1, double lat1, double lon2, double lat2)
        {
            // Equal longitudes return a slope of 0 rather than dividing by zero, so
            // comparePointLine treats a north-south segment like a horizontal one.
            if (lon1 == lon2)
            {
                return 0;
            }
            GSOPoint2d p1 = Latlon_2_XYZ(projectName, lon1, lat1);
            GSOPoint2d p2 = Latlon_2_XYZ(projectName, lon2, lat2);
  
            // The slope is rise over run in the projected plane. For projected points (0,0) and
            // (2,4) it is 2.
            return (p2.Y - p1.Y) / (p2.X - p1.X);
        }
        public static GSOPoint2d Latlon_2_XYZ(double lon, double lat)
        {
            // Each call asks GSOProjectManager.AddProject for a projection index with a null name,
            // then forward-projects longitude and latitude into planar X and Y.
            int projIndex = GSOProjectManager.AddProject(null);
            GSOPoint2d ghPointSrc = new GSOPoint2d(lon, lat);
            GSOPoint2d ghPointDest = GSOProjectManager.Forward(ghPointSrc, projIndex);
            return ghPointDest;
        }

        public static GSOPoint2d Latlon_2_XYZ(string projectName, double lon, double lat)
        {
            // Works like the overload above but with a named projection. getXieLu passes its
            // projectName here.
            int projIndex = GSOProjectManager.AddProject(projectName);
            GSOPoint2d ghPointSrc = new GSOPoint2d(lon, lat);
            GSOPoint2d ghPointDest = GSOProjectManager.Forward(ghPointSrc, projIndex);
            return ghPointDest;
        }
        public static GSOPoint2d XYZ_2_Latlon(double x, double y)
        {
            // Reverses Latlon_2_XYZ(lon, lat): planar X and Y go back to longitude and latitude
            // through the index that AddProject returns for null.
            int projIndex = GSOProjectManager.AddProject(null);
            GSOPoint2d ghPointSrc = new GSOPoint2d(x, y);
            GSOPoint2d ghPointDest = GSOProjectManager.Inverse(ghPointSrc, projIndex);
            return ghPointDest;
        }
        public static GSOPoint2d XYZ_2_Latlon(string projectName, double x, double y)
        {
            // Named-projection inverse, paired with Latlon_2_XYZ(projectName, lon, lat).
            int projIndex = GSOProjectManager.AddProject(projectName);
            GSOPoint2d ghPointSrc = new GSOPoint2d(x, y);
            GSOPoint2d ghPointDest = GSOProjectManager.Inverse(ghPointSrc, projIndex);
            return ghPointDest;
        }

        public double getInDistance(GSOPoint3d markerPosition, GSOGeoPolyline3D linep, GSOGeoPolygon3D sevenPolygon)
        {
            GSOGeoPolyline3D gpl3d = new GSOGeoPolyline3D();
            GSOPoint3ds psds = new GSOPoint3ds();
            psds.Add(markerPosition);
            GSOPoint3d psds3d1 = new GSOPoint3d();
            // Only a single-part line is examined. For any other part count, psds3d1 stays a
            // freshly constructed GSOPoint3d and the distance is measured to it.
            if (linep.PartCount == 1)//只有一条线
            {
                GSOPoint3ds psds3ds = linep[0];
                GSOPoint3d psds3dFirst = psds3ds[0];
                // psds3dLast is the second vertex of the part, which is the true end only for a
                // two-vertex line.
                GSOPoint3d psds3dLast = psds3ds[1];
                GSOGeoPoint3D ggp3dFirst = new GSOGeoPoint3D();
                ggp3dFirst.X = psds3dFirst.X;
                ggp3dFirst.Y = psds3dFirst.Y;
                ggp3dFirst.Z = psds3dFirst.Z;
                GSOFeature gfFirst = new GSOFeature();
                gfFirst.Geometry = ggp3dFirst;

                GSOGeoPoint3D ggp3dLast = new GSOGeoPoint3D();
                ggp3dLast.X = psds3dLast.X;
                ggp3dLast.Y = psds3dLast.Y;
                ggp3dLast.Z = psds3dLast.Z;
                GSOFeature gfLast = new GSOFeature();
                gfLast.Geometry = ggp3dLast;

                GSOLayer outFirstLayer = globeControl1.Globe.MemoryLayer;
                // The globe's MemoryLayer serves as scratch space. It is emptied and given one
                // endpoint at a time, so FindFeaturesInPolygon reports whether that single point
                // lies in sevenPolygon. Anything drawn there before, such as drawCLine output, is
                // lost and the last endpoint stays behind.
                outFirstLayer.RemoveAllFeature();
                outFirstLayer.AddFeature(gfFirst);
                GSOFeatures outPolFirstGSOfeas = outFirstLayer.FindFeaturesInPolygon(sevenPolygon, true);

                outFirstLayer.RemoveAllFeature();
                outFirstLayer.AddFeature(gfLast);
                GSOFeatures outPolLastGSOfeas = outFirstLayer.FindFeaturesInPolygon(sevenPolygon, true);


                // The first vertex is chosen when the polygon query finds it. Otherwise the second
                // vertex is used without a test of its own, so a line with neither endpoint inside
                // still measures to the second.
                if (outPolFirstGSOfeas.Length != 0)
                {
                    psds3d1 = psds3dFirst;
                }
                else
                {
                    psds3d1 = psds3dLast;
                }
            }
            psds.Add(psds3d1);
            gpl3d.AddPart(psds);
            double length = 0;
            // The result is the spatial length of the two-point line from markerPosition, computed
            // with the shared radius FPubVar.g_dRadius.
            length = gpl3d.GetSpaceLength(true, FPubVar.g_dRadius);
            return length;
        }

        //获取要素集合中每条线的点
        private List<GSOPoint3ds> getFeaturesPoints(GSOFeature featureSelect, GSOPoint3d lineStart, GSOFeatures selectFeatures, GSOPoint3ds ps, List<GSOPoint3ds> listPS)
        {

            // Walks connected lines depth-first. featuresNext collects every other line with an
            // endpoint equal to lineStart, each oriented so that it begins at lineStart.
            GSOFeatures featuresNext = new GSOFeatures();
            for (int j = 0; j < selectFeatures.Length; j++)
            {
                if (featureSelect.ID == selectFeatures[j].ID)
                {
                    continue;
                }
                GSOGeoPolyline3D polyLine = selectFeatures[j].Geometry as GSOGeoPolyline3D;
                if (polyLine == null)
                    continue;
                if (polyLine.PartCount == 0)
                    continue;
                GSOPoint3d point1 = polyLine[0][0];
                GSOPoint3d point2 = polyLine[0][polyLine[0].Count - 1];
                // A neighbour that touches lineStart with its last vertex has its first part
                // reversed in place. Its geometry in selectFeatures stays reversed for later
                // searches and sibling branches.
                if (lineStart.X == point2.X && lineStart.Y == point2.Y)
                {
                    GSOPoint3ds psRe = new GSOPoint3ds();
                    for (int m = polyLine[0].Count - 1; m >= 0; m--)
                    {
                        psRe.Add(polyLine[0][m]);
                    }
                    polyLine[0] = psRe;

                    featuresNext.Add(selectFeatures[j]);
                }
                else if (lineStart.X == point1.X && lineStart.Y == point1.Y)
                {
                    featuresNext.Add(selectFeatures[j]);
                }

            }
            if (featuresNext.Length > 0)
            {
                for (int i = 0; i < featuresNext.Length; i++)
                {
                    GSOGeoPolyline3D polyLine = featuresNext[i].Geometry as GSOGeoPolyline3D;
                    if (polyLine == null)
                        continue;
                    if (polyLine.PartCount == 0)
                        continue;
                    // Each branch extends its own clone of the path, so sibling branches never see
                    // each other's vertices. The neighbour's first vertex repeats the junction
                    // already at the end of ps.
                    GSOPoint3ds psClone = ps.Clone();
                    for (int j = 0; j < polyLine[0].Count; j++)
                    {
                        psClone.Add(polyLine[0][j]);
                    }
                    bool closesLoop = false;
                    // The walk stops when the branch's end vertex already lies on the path so far,
                    // which ends loops in the network. Such a path is recorded including the
                    // closing vertices.
                    for (int k = 0; k < ps.Count; k++)
                    {
                        if (comparePoint(ps[k], polyLine[0][polyLine[0].Count - 1]))
                        {
                            closesLoop = true;
                            break;
                        }
                    }
                    if (closesLoop)
                    {
                        listPS.Add(psClone);
                    }
                    else
                    {
                        // Otherwise recursion continues from the branch's far end. The list that
                        // comes back is the same instance passed in, and it collects every
                        // finished path.
                        listPS = getFeaturesPoints(featuresNext[i], polyLine[0][polyLine[0].Count - 1], selectFeatures, psClone, listPS);
                    }
                }
            }
            else
            {
                // A dead end records the path as built so far. Example: lines A (a to b) and B (b
                // to c), called from A with lineStart b and ps [a, b], give the single path [a, b,
                // b, c].
                listPS.Add(ps);
            }
            return listPS;
        }

        private GSOFeature getLineFromGSOFeatures(GSOFeatures features, GSOFeatures featuresTrue)
        {
            if (features.Length == 0)
                return null;//size == 0,返回null
            if (features.Length == 1)
                return features[0];//size == 1,返回该featureLine

            // Clones of every input, including those dropped below, form the network that paths
            // are traced through. The reversals below are made on the geometries of these clone
            // features.
            GSOFeatures featuresCopy = new GSOFeatures();
            for (int i = 0; i < features.Length; i++)
            {
                featuresCopy.Add(features[i].Clone());
            }

            for (int i = 0; i < featuresTrue.Length; i++)//去除在面内的线对象trueFeature
            {
                for (int j = 0; j < features.Length; j++)
                {
                    if (featuresTrue[i].ID == features[j].ID)
                    {
                        // Removal happens on the caller's features collection itself, so this call
                        // changes its argument.
                        features.Remove(j);
                        break;
                    }
                }
            }
            // If every input also appears in featuresTrue, no seed remains and null is returned.
            if (features.Length == 0)
                return null;
            GSOFeature feature = features[0];//取得第一个构造路径的要素
            for (int i = 0; i < featuresCopy.Length; i++)//去除线对象应数据缺失
            {
                if (featuresCopy[i].ID == feature.ID)
                {
                    featuresCopy.Remove(i);
                    break;
                }
            }
            List<GSOPoint3ds> listPS = new List<GSOPoint3ds>();
            GSOGeoPolyline3D polyLine = feature.Geometry as GSOGeoPolyline3D;
            if (polyLine != null && polyLine.PartCount > 0)
            {
                GSOPoint3d point1 = polyLine[0][0];
                GSOPoint3d point2 = polyLine[0][polyLine[0].Count - 1];
                //featuresNext1是该线对象的所有路径集合
                //featuresNext2是该线对象与路线相同方向的的路径集合
                GSOFeatures featuresNext1 = new GSOFeatures();
                // Gathers the lines that touch the seed's first vertex, reversing each one where
                // needed so that it starts at that vertex.
                for (int i = 0; i < featuresCopy.Length; i++)
                {
                    GSOGeoPolyline3D polyLineCopy = featuresCopy[i].Geometry as GSOGeoPolyline3D;
                    if (polyLineCopy != null && polyLineCopy.PartCount > 0)
                    {
                        GSOPoint3d pointCopy1 = polyLineCopy[0][0];
                        GSOPoint3d pointCopy2 = polyLineCopy[0][polyLineCopy[0].Count - 1];
                        if (point1.X == pointCopy2.X && point1.Y == pointCopy2.Y)
                        {
                            GSOPoint3ds psRe = new GSOPoint3ds();
                            for (int m = polyLineCopy[0].Count - 1; m >= 0; m--)
                            {
                                psRe.Add(polyLineCopy[0][m]);
                            }
                            polyLineCopy[0] = psRe;

                            featuresNext1.Add(featuresCopy[i]);
                        }
                        else if (point1.X == pointCopy1.X && point1.Y == pointCopy1.Y)
                        {
                            featuresNext1.Add(featuresCopy[i]);
                        }
                    }
                }

                // Does the same for the seed's last vertex. A line touching both ends can land in
                // both lists, and this loop sees any reversal made in the loop above.
                GSOFeatures featuresNext2 = new GSOFeatures();
                for (int i = 0; i < featuresCopy.Length; i++)
                {
                    GSOGeoPolyline3D polyLineCopy = featuresCopy[i].Geometry as GSOGeoPolyline3D;
                    if (polyLineCopy != null && polyLineCopy.PartCount > 0)
                    {
                        GSOPoint3d pointCopy1 = polyLineCopy[0][0];
                        GSOPoint3d pointCopy2 = polyLineCopy[0][polyLineCopy[0].Count - 1];
                        if (point2.X == pointCopy1.X && point2.Y == pointCopy1.Y)
                        {
                            featuresNext2.Add(featuresCopy[i]);
                        }
                        else if (point2.X == pointCopy2.X && point2.Y == pointCopy2.Y)
                        {
                            GSOPoint3ds psRe = new GSOPoint3ds();
                            for (int m = polyLineCopy[0].Count - 1; m >= 0; m--)
                            {
                                psRe.Add(polyLineCopy[0][m]);
                            }
                            polyLineCopy[0] = psRe;

                            featuresNext2.Add(featuresCopy[i]);

                        }

                    }
                }

                // The path is extended only when exactly one end of the seed has neighbours. If
                // both ends or neither do, listPS stays empty and null is returned.
                if (featuresNext1.Length > 0 && featuresNext2.Length == 0)
                {
                    for (int i = 0; i < featuresNext1.Length; i++)
                    {
                        GSOGeoPolyline3D polyLineCopy = featuresNext1[i].Geometry as GSOGeoPolyline3D;
                        if (polyLineCopy != null && polyLineCopy.PartCount > 0)
                        {
                            // The path for a start-side neighbour is the seed's vertices from last
                            // to first, then the neighbour outward from the junction, so the
                            // junction vertex appears twice. Recursion then continues from the
                            // neighbour's far end.
                            GSOPoint3ds psRe = new GSOPoint3ds();
                            for (int m = polyLine[0].Count - 1; m >= 0; m--)
                            {
                                psRe.Add(polyLine[0][m]);
                            }
                            for (int m = 0; m < polyLineCopy[0].Count; m++)
                            {
                                psRe.Add(polyLineCopy[0][m]);
                            }
                            listPS = getFeaturesPoints(featuresNext1[i], polyLineCopy[0][polyLineCopy[0].Count - 1], featuresCopy, psRe, listPS);
                        }
                    }

                }
                else if (featuresNext1.Length == 0 && featuresNext2.Length > 0)
                {
                    for (int i = 0; i < featuresNext2.Length; i++)
                    {
                        GSOGeoPolyline3D polyLineCopy = featuresNext2[i].Geometry as GSOGeoPolyline3D;
                        if (polyLineCopy != null && polyLineCopy.PartCount > 0)
                        {
                            // The path for an end-side neighbour is every seed vertex except the
                            // last, then the neighbour starting at the shared vertex, so here the
                            // junction appears only once.
                            GSOPoint3ds psRe = new GSOPoint3ds();
                            for (int m = 0; m < polyLine[0].Count - 1; m++)
                            {
                                psRe.Add(polyLine[0][m]);
                            }
                            for (int m = 0; m < polyLineCopy[0].Count; m++)
                            {
                                psRe.Add(polyLineCopy[0][m]);
                            }
                            listPS = getFeaturesPoints(featuresNext2[i], polyLineCopy[0][polyLineCopy[0].Count - 1], featuresCopy, psRe, listPS);
                        }
                    }

                }

            }
            double lengthMax = 0;//根据线对象的分割后的点的集合构建完整路径
            GSOFeature featureRe = new GSOFeature();
            for (int i = 0; i < listPS.Count; i++)
            {
                GSOGeoPolyline3D polyLine3d = new GSOGeoPolyline3D();
                polyLine3d.AddPart(listPS[i]);
                GSOLabel lab = new GSOLabel();
                lab.Text = i.ToString();
                featureRe.Label = lab;
                // Each candidate path is measured and only a strictly longer one replaces the kept
                // geometry. Example: paths measuring 120 then 300 leave the 300 one, and a later
                // tie does not replace it.
                double length1 = polyLine3d.GetSpaceLength(true, FPubVar.g_dRadius);
                if (length1 > lengthMax)
                {
                    lengthMax = length1;
                    featureRe.Geometry = polyLine3d;
                }
            }
            // Zero-length candidates count as no result, so null is returned for them as well.
            if (lengthMax <= 0)
                return null;
            return featureRe;
        }
        #region 燃气红线
        public ArrayList getRedlineState(ArrayList rrlist)
        {
            ArrayList list = new ArrayList();
            // Each result's distance text is parsed with double.Parse, which throws on text it
            // cannot read.
            double[] distance = new double[rrlist.Count];
            for (int i = 0; i < rrlist.Count; i++)
            {
                RedlineResult r = (RedlineResult)rrlist[i];
                distance[i] = double.Parse(r.distance);
            }
            ArrayList arryList1 = new ArrayList(distance);
            // A sorted copy gives the two extremes while rrlist keeps its order. rrlist must not
            // be empty, because index 0 of the copy is read.
            arryList1.Sort();
            double min = Convert.ToDouble(arryList1[0]);
            double max = Convert.ToDouble(arryList1[arryList1.Count - 1]);
            for (int i = 0; i < rrlist.Count; i++)
            {
                RedlineResult r = (RedlineResult)rrlist[i];
                distance[i] = double.Parse(r.distance);
                // Comparison is exact against the parsed extremes, and min is tested first, so
                // when all distances are equal every entry becomes min and none becomes max.
                // Example: 5, 2, 9 marks 2 as min and 9 as max, and leaves the state of 5
                // unchanged.
                if (distance[i] == min)
                {
                    r.state = "min";
                    list.Add(r);
                    continue;
                }
                if (distance[i] == max)
                {
                    r.state = "max";
                    list.Add(r);
                    continue;
                }
                else
                {
                    list.Add(r);   
                }
            }
            // The returned list holds every entry in the original order, with state set only on
            // the extremes.
            return list;
        }
        #endregion
        private void buttonItem139_Click(object sender, EventArgs e)
        {

            string dir = "";
            OpenFileDialog fileDialog = new OpenFileDialog();
            // Shapefiles and lgd files can be picked together. Each selected path is added
            // directly to the globe as a new layer.
            fileDialog.Filter = "矢量数据(*.shp)|*.shp|矢量数据(*.lgd)|*.lgd|全部支持格式(*.lgd,*.shp)|*.lgd;*.shp;";
            fileDialog.Multiselect = true;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string path = fileDialog.FileName;
                int i = path.Split('\\').Length;
                string fileName = fileDialog.FileName.Split('\\')[i - 1];

                for (int j = 0; j < fileDialog.FileNames.Length; j++)
                {

                    string fileDir = fileDialog.FileNames[j];
                    dir = fileDir;
                                        // 添加到内存中
                    GSOLayer layer = globeControl1.Globe.Layers.Add(fileDir);
                }
            }
            globeControl1.Refresh();
        }

        private void buttonItem142_Click(object sender, EventArgs e)
        {

            // Loads the polygon source from a fixed path. A null layer ends the handler.
            GSOLayer cutLine = globeControl1.Globe.Layers.Add("D:\\data\\示例小区shp\\test.shp");
            if (cutLine == null) return;

            ArrayList al = new ArrayList();
            GSOFeatures features = cutLine.GetAllFeatures();
            int num = features.Length;
            GSOGeoPolygon3D cutPolyGon = new GSOGeoPolygon3D();
            // Every part of every polyline feature becomes a ring of one combined polygon,
            // cutPolyGon, so this layer is expected to hold polylines.
            for (int i = 0; i < num; i++) { 
                GSOFeature feature = cutLine.GetAt(i);
                GSOGeoPolyline3D gl3d1 = feature.Geometry as GSOGeoPolyline3D;
                List<GSOPoint3ds> psds1 = new List<GSOPoint3ds>();
                for (int ii = 0; ii < gl3d1.PartCount; ii++) {
                    psds1.Add(gl3d1[ii]);
                }
                for (int ij = 0; ij < psds1.Count; ij++) {
                    cutPolyGon.AddPart(psds1[ij]);
                }
            
            }

            // The candidate pipeline lines come from a second layer at a fixed path.
            GSOLayer resultLine = globeControl1.Globe.Layers.Add("C:\\Users\\user\\Desktop\\sample\\test.lgd");
            GSOFeatures featuresInPoy = new GSOFeatures();
            int count = 0;
            GSOGeoPolygon3D polyGonResult = new GSOGeoPolygon3D();
            List<GSOPoint3d> listPoint3D = new List<GSOPoint3d>();
            if (resultLine != null)
            {
                GSOFeature featurePolyGon = new GSOFeature();
                featurePolyGon.Geometry = cutPolyGon;

                // The two queries differ only in the flag passed to FindFeaturesInPolygon. The
                // second result is the exclusion set for getLineFromGSOFeatures, which picks the
                // longest connected path from the first.
                GSOFeatures featuresIn = resultLine.FindFeaturesInPolygon(cutPolyGon, false);
                GSOFeatures featuresOut = resultLine.FindFeaturesInPolygon(cutPolyGon, true);
                GSOFeature feature = new GSOFeature();
                feature = getLineFromGSOFeatures(featuresIn, featuresOut);

                if (feature != null)
                {
                    // The chosen path is clipped by the polygon feature, and the pieces in
                    // featuresInPoy are drawn into the MemoryLayer. With no path, featuresInPoy
                    // stays empty and nothing is drawn.
                    GSODataEngineUtility.GSLineClipPolygon(feature, featurePolyGon, out featuresInPoy, out count);
                }
                else
                {
                    MessageBox.Show("没有找到切割面的线对象！");
                }
                for (int i = 0; i < featuresInPoy.Length; i++)
                {
                    GSOFeature featurePoint = featuresInPoy[i];
                    globeControl1.Globe.MemoryLayer.AddFeature(featurePoint);
                }

            }
        }

        private void buttonItem143_Click(object sender, EventArgs e)
        {
            // Loads one fixed-path layer that holds both inputs: the feature with ID 2 is the line
            // and the feature with ID 1 is the clipping feature.
            GSOLayer cutLine = globeControl1.Globe.Layers.Add("d:\\lineAndPolygon.lgd");
            if (cutLine == null) return;

            GSOLayer resultLine = globeControl1.Globe.Layers.GetLayerByCaption("d:\\lineAndPolygon.lgd");

            ArrayList al = new ArrayList();
            GSOFeatures features = cutLine.GetAllFeatures();
            int num = features.Length;
            GSOGeoPolyline3D gl3dPolyLine = new GSOGeoPolyline3D();
            GSOGeoPolygon3D polyGon = new GSOGeoPolygon3D();
            GSOFeature featureLine = features.FindByID(2);
            GSOFeature featureCut = features.FindByID(1);

            GSOFeatures featuresOut = new GSOFeatures();
            int num1 = 0;
            // The clip output is added to the MemoryLayer without clearing what is already there.
            GSODataEngineUtility.GSLineClipPolygon(featureLine,featureCut,out featuresOut,out num1);

            for (int w = 0; w < featuresOut.Length; w++)
            {
                GSOFeature f1 = featuresOut[w];
                globeControl1.Globe.MemoryLayer.AddFeature(f1);
            }

            List<GSOPoint3d> listPointLine = new List<GSOPoint3d>();
            for (int j = 0; j < gl3dPolyLine.PartCount; j++)
            {
                GSOPoint3ds pps = gl3dPolyLine[j];
                for (int k = 0; k < pps.Count; k++)
                {
                    listPointLine.Add(pps[k]);
                }
            }
            List<GSOPoint3d> listPointPoly = new List<GSOPoint3d>();
            for (int j = 0; j < polyGon.PartCount; j++)
            {
                GSOPoint3ds pps = polyGon[j];
                for (int k = 0; k < pps.Count; k++)
                {
                    listPointPoly.Add(pps[k]);
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // dir_Ok is updated only on OK. The export below runs either way, using whatever
            // dir_Ok holds.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                dir_Ok = folderBrowserDialog1.SelectedPath;
            }
            // The source is 说明.docx under Utility.uploadpath, and its path is stored in the shared
            // PED_Affair.Redact_D.
            PED_Affair.Redact_D = Utility.uploadpath + "\\SFiles\\UserHbook\\说明.docx";
            // Files_Name with n = 1 yields the source file name, so this checks the target folder
            // for a file of the same name and lets the user cancel.
            if (File.Exists(dir_Ok + "\\" + Files_Name(PED_Affair.Redact_D, 1)))
            {
                if (MessageBox.Show("文件夹下有同名文件，是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }
            }
            byte[] file1 = UDF.Down(PED_Affair.Redact_D);
            // FileMode.Create overwrites any existing file. The bytes from UDF.Down are written in
            // one call and then the stream is closed.
            FileStream fsSource1 = new FileStream(dir_Ok + "\\" + "说明.docx", FileMode.Create);
            fsSource1.Write(file1, 0, file1.Length);
            fsSource1.Close();
            // Success is reported only when the file exists after writing.
            if (File.Exists(dir_Ok + "\\" + Files_Name(PED_Affair.Redact_D, 1)))
            {
                MessageBox.Show("文件导出成功！");
            }
        }
        public string Files_Name(string dir, int n)
        {
            string Name = "";
            // With n = 0, the name is rebuilt from the text between the last backslash and the
            // last dot, plus the extension. For a\b\c.docx that gives c.docx. A dot must follow
            // the last backslash.
            if (n == 0)
            {
                string Nf = dir.Substring(dir.LastIndexOf("\\") + 1, dir.LastIndexOf(".") - dir.LastIndexOf("\\") - 1);
                string End = dir.Substring(dir.LastIndexOf(".") + 1, dir.Length - dir.LastIndexOf(".") - 1);
                Name = Nf + "." + End;
            }
            // Any positive n takes everything after the last backslash, which is c.docx in the
            // same example. With no backslash the whole string is returned, and a negative n
            // returns an empty string.
            if (n > 0)
            {
                Name = dir.Substring(dir.LastIndexOf("\\") + 1, dir.Length - dir.LastIndexOf("\\") - 1);
            }
            return Name;
        }

        private void toolStripDropDownButton1_Click(object sender, EventArgs e)
        {
            // Performs the same export as button1_Click, but the replace prompt, download and
            // write all happen only when a folder is chosen.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                dir_Ok = folderBrowserDialog1.SelectedPath;
                PED_Affair.Redact_D = Utility.uploadpath + "\\SFiles\\UserHbook\\说明.docx";
                if (File.Exists(dir_Ok + "\\" + Files_Name(PED_Affair.Redact_D, 1)))
                {
                    if (MessageBox.Show("文件夹下有同名文件，是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                    {
                        return;
                    }
                }
                byte[] file1 = UDF.Down(PED_Affair.Redact_D);
                FileStream fsSource1 = new FileStream(dir_Ok + "\\" + "说明.docx", FileMode.Create);
                fsSource1.Write(file1, 0, file1.Length);
                fsSource1.Close();
                if (File.Exists(dir_Ok + "\\" + Files_Name(PED_Affair.Redact_D, 1)))
                {
                    MessageBox.Show("文件导出成功！");
                }
            }

        }

        private void buttonItemSearch1_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItem101.Text);
            // Only arms the tool: trackflag is set before the globe switches to polygon tracking
            // in SpaceTrack mode. No query runs in this method.
            trackflag = "PipelineSpatialQuery";
            globeControl1.Globe.Action = EnumAction3D.TrackPolygon;
            //设置绘制方式
            globeControl1.Globe.TrackPolygonTool.TrackMode = EnumTrackMode.SpaceTrack;
        }

        private void buttonItemSearch9_Click(object sender, EventArgs e)
        {
            // Each search handler logs under the Text of a named button, then passes control to a
            // form.
            LogManager.saveLog(Utility.userName, buttonItem90.Text);
            // Opens the keyword query form with the pipeline layer names and the shared result
            // grid, panel and status-strip items.
            FrmKeywordQuery.ShowForm(globeControl1, m_PipelineLayerNames, dataGridViewX1, panelOfTable, toolStripNumbers, toolStripFeatureLength);
        }

        private void buttonItemSearch2_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItem149.Text);
            FrmCodingQuery.ShowForm(globeControl1, m_PipelineLayerNames, dataGridViewX1, panelOfTable, toolStripNumbers, toolStripFeatureLength);
        }

        private void buttonItemSearch3_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItem102.Text);
            // The lat/lon positioning form is given only the globe control.
            FrmSetLatLonPos.ShowForm(globeControl1);
        }     

        private void buttonItemSearch10_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItem103.Text);
            // The fitting query gets instrumenLayerNames instead of the pipeline layer names
            // passed to the other query forms.
            FrmFittingQuery.ShowForm(globeControl1, instrumenLayerNames, dataGridViewX1, panelOfTable, toolStripNumbers, toolStripFeatureLength);
        }

        private void buttonItemSearch4_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItem104.Text);
            FrmDiameterQuery.ShowForm(globeControl1, m_PipelineLayerNames, dataGridViewX1, panelOfTable, toolStripNumbers, toolStripFeatureLength);
        }

        private void buttonItemSearch5_Click(object sender, EventArgs e)
        {
            LogManager.saveLog(Utility.userName, buttonItem105.Text);
            FrmMaterialSel.ShowForm(globeControl1, m_PipelineLayerNames, dataGridViewX1, panelOfTable, toolStripNumbers, toolStripFeatureLength);
        }
    }

}
