/*
 * Handlers for the analysis, measuring and labelling buttons of the main form, all driving the
 * shared globe control. A handler either reads the globe's current selection, checks that it is a
 * pipe polyline with a pipe style, and then opens an analysis form or runs a network routine, or
 * it sets the globe's Action so that the user draws a shape. Drawing tools also set the shared
 * trackflag string, which tells later code what the finished shape is for. Toggle buttons keep
 * their state in their own Checked flags and in form fields such as the dig-pit settings and the
 * two connexity selections. The profile handler also joins touching selected polylines into one
 * chain before opening its form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.Schedule.Model;
using DevComponents.DotNetBar.Controls;

using GeoScene.Data;
using GeoScene.Globe;
using WHC.Pager.Entity;
using WHC.Pager.WinControl;
using GeoScene;
using System.Net.Sockets;
using System.Data.OracleClient;    //引入程序集OracleClient.dll 


using System.Web;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.OleDb;

using System.Management;
using System.Xml.Linq;
using System.Linq;

namespace Zallavo
{
    /// <summary>
    /// 完成系统的主要功能的窗体，包括打开工程，保存工程，图层符号化，图层管理，字段关联，等功能
    /// 须设计留出回调函数给EMSZallavo插件，由插件自行负责实现
    /// </summary>
    public partial class MainFrm : Office2007Form
    {
        /// <summary>
        /// Builds the input for FrmProfileAnalysis from the selection. It keeps only the selected
        /// polylines. If there is more than one, it first checks that they form a single unbranched
        /// chain, then joins touching pairs until no pair is left to join, and passes the remaining
        /// features to the form.
        /// </summary>
        private void buttonItemFX2_2_Click(object sender, EventArgs e)
        {
                                // The click is logged with the user name and the button caption
                                // before any check, so clicks that fail validation are logged too.
                                LogManager.saveLog(Utility.userName, buttonItemFX2_2.Text);
            // SelObjectCount is the number of objects currently selected on the globe; with none,
            // nothing else runs.
            if (globeControl1.Globe.SelObjectCount < 1)
            {
                MessageBox.Show("请选择一条或者多条管线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                GSOFeatures features = new GSOFeatures();
                for (int i = 0; i < globeControl1.Globe.SelObjectCount; i++)
                {
                    GSOFeature feature;
                    GSOLayer layer;
                    globeControl1.Globe.GetSelectObject(i, out feature, out layer);
                    // Selected points, polygons and other geometries are dropped without a
                    // message; if only those were selected, the check below shows the same prompt.
                    if (feature != null && feature.Geometry != null && feature.Geometry.Type == EnumGeometryType3D.gtPolyline)
                    {
                        features.Add(feature);
                    }
                }

                if (features.Length < 1)
                {
                    MessageBox.Show("请选择一条或者多条管线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    List<GSOFeature> fList = new List<GSOFeature>();
                    // A single polyline goes to the form unchanged, with no connectivity check.
                    if (features.Length == 1)
                    {
                        fList.Add(features[0]);
                    }
                    else
                    {
                        // First pass, validation only: each line's two endpoints are compared with
                        // both endpoints of every other selected line.
                        for (int i = 0; i < features.Length; i++)
                        {
                            GSOGeoPolyline3D line1 = features[i].Geometry as GSOGeoPolyline3D;
                            bool isConnected = false;
                            // Slot 0 counts neighbours that touch line1's last point (cases 0 and
                            // 1 below), and slot 1 counts neighbours that touch its first point
                            // (cases 2 and 3).
                            int[] connectedCount = new int[2] { 0, 0 };
                            if (line1 != null && line1.PartCount > 0)
                            {
                                for (int j = 0; j < features.Length; j++)
                                {
                                    if (i != j)
                                    {
                                        GSOGeoPolyline3D line2 = features[j].Geometry as GSOGeoPolyline3D;

                                        if (line2 != null && line2.PartCount > 0)
                                        {
                                            int index = 0;
                                            // Endpoints closer than 1, in whatever unit
                                            // getDistance returns, count as touching.
                                            double connectDis = 1;
                                            double[] dis = new double[4];
                                            // The four gaps are: 0 = line1 end to line2 start, 1 =
                                            // end to end, 2 = start to start, 3 = start to end. An
                                            // end is the last vertex of the last part, and a start
                                            // is the first vertex of the first part.
                                            dis[0] = getDistance(line1[line1.PartCount - 1][line1[line1.PartCount - 1].Count - 1], line2[0][0]);
                                            dis[1] = getDistance(line1[line1.PartCount - 1][line1[line1.PartCount - 1].Count - 1], line2[line2.PartCount - 1][line2[line2.PartCount - 1].Count - 1]);
                                            dis[2] = getDistance(line1[0][0], line2[0][0]);
                                            dis[3] = getDistance(line1[0][0], line2[line2.PartCount - 1][line2[line2.PartCount - 1].Count - 1]);

                                            double minDis = dis[0];
                                            // Because the comparison is strict, a tie keeps the
                                            // lower index. For example, dis = {5, 0.2, 0.2, 3}
                                            // gives minDis 0.2 with index 1, so the join is taken
                                            // at line1's end.
                                            for (int k = 1; k < dis.Length; k++)
                                            {
                                                if (minDis > dis[k])
                                                {
                                                    minDis = dis[k];
                                                    index = k;
                                                }
                                            }

                                            if (minDis < connectDis)
                                            {
                                                isConnected = true;
                                                // Index 2 or 3 means the nearest contact is at
                                                // line1's start.
                                                if (index > 1)
                                                {
                                                    connectedCount[1]++;
                                                }
                                                else
                                                {
                                                    connectedCount[0]++;
                                                }

                                            }
                                        }
                                    }
                                }

                                // This rejects a line that touches no other selected line, and a
                                // line with two neighbours at the same end, as at a T junction
                                // where one end meets two pipes. The return stops the whole
                                // handler, so no form opens. A line with no parts skips this
                                // check.
                                if (!isConnected || connectedCount[0] > 1 || connectedCount[1] > 1)
                                {
                                    MessageBox.Show("请选择相连接的一条线上的管线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return;
                                }
                            }
                        }

                        // Second pass: find the first touching pair, replace it with one merged
                        // feature, and rescan. It repeats until no two remaining features touch.
                        for (int i = 0; i < features.Length; i++)
                        {
                            GSOGeoPolyline3D line1 = features[i].Geometry as GSOGeoPolyline3D;
                            if (line1 != null && line1.PartCount > 0)
                            {
                                for (int j = 0; j < features.Length; j++)
                                {
                                    if (i != j)
                                    {
                                        GSOGeoPolyline3D line2 = features[j].Geometry as GSOGeoPolyline3D;
                                        if (line2 != null && line2.PartCount > 0)
                                        {
                                            int index = 0;
                                            // Same one-unit threshold and same gap order as in the
                                            // validation pass, so the pair found here is one that
                                            // the first pass accepted as touching.
                                            double connectDis = 1;
                                            double[] dis = new double[4];
                                            dis[0] = getDistance(line1[line1.PartCount - 1][line1[line1.PartCount - 1].Count - 1], line2[0][0]);
                                            dis[1] = getDistance(line1[line1.PartCount - 1][line1[line1.PartCount - 1].Count - 1], line2[line2.PartCount - 1][line2[line2.PartCount - 1].Count - 1]);
                                            dis[2] = getDistance(line1[0][0], line2[0][0]);
                                            dis[3] = getDistance(line1[0][0], line2[line2.PartCount - 1][line2[line2.PartCount - 1].Count - 1]);

                                            double minDis = dis[0];
                                            for (int k = 1; k < dis.Length; k++)
                                            {
                                                if (minDis > dis[k])
                                                {
                                                    minDis = dis[k];
                                                    index = k;
                                                }
                                            }

                                            if (minDis < connectDis)
                                            {
                                                //根据拓扑类型　进行线合并
                                                GSOFeature addFeature = new GSOFeature();
                                                // All parts of both lines are flattened into one
                                                // part, so any part boundaries inside a multi-part
                                                // input are not kept.
                                                GSOGeoPolyline3D addLine = new GSOGeoPolyline3D();

                                                // The vertex order is chosen so that the two
                                                // touching endpoints sit next to each other. Case 0
                                                // is line1 then line2, both forward; case 1 is line1
                                                // forward then line2 reversed; case 2 is line1
                                                // reversed then line2 forward; case 3 is both
                                                // reversed. Example for case 3: line1 A→B and line2
                                                // C→D with A near D give B…A followed by D…C.
                                                switch (index)
                                                {
                                                    case 0:
                                                        GSOPoint3ds point1 = new GSOPoint3ds();
                                                        for (int s = 0; s < line1.PartCount; s++)
                                                        {
                                                            for (int t = 0; t < line1[s].Count; t++)
                                                            {
                                                                point1.Add(line1[s][t]);
                                                            }
                                                        }
                                                        for (int s = 0; s < line2.PartCount; s++)
                                                        {
                                                            for (int t = 0; t < line2[s].Count; t++)
                                                            {
                                                                point1.Add(line2[s][t]);
                                                            }
                                                        }
                                                        addLine.AddPart(point1);
                                                        break;
                                                    case 1:
                                                        GSOPoint3ds point2 = new GSOPoint3ds();
                                                        for (int s = 0; s < line1.PartCount; s++)
                                                        {
                                                            for (int t = 0; t < line1[s].Count; t++)
                                                            {
                                                                point2.Add(line1[s][t]);
                                                            }
                                                        }

                                                        // Line2 is walked from its last part and last vertex
                                                        // backwards, so its end point, which touches line1's
                                                        // end, comes first.
                                                        for (int s = line2.PartCount - 1; s >= 0; s--)
                                                        {
                                                            for (int t = line2[s].Count - 1; t >= 0; t--)
                                                            {
                                                                point2.Add(line2[s][t]);
                                                            }
                                                        }

                                                        addLine.AddPart(point2);

                                                        break;
                                                    case 2:
                                                        GSOPoint3ds point3 = new GSOPoint3ds();

                                                        // Line1 is reversed so that its start, the touching
                                                        // point, becomes the last vertex before line2
                                                        // begins.
                                                        for (int s = line1.PartCount - 1; s >= 0; s--)
                                                        {
                                                            for (int t = line1[s].Count - 1; t >= 0; t--)
                                                            {
                                                                point3.Add(line1[s][t]);
                                                            }
                                                        }

                                                        for (int s = 0; s < line2.PartCount; s++)
                                                        {
                                                            for (int t = 0; t < line2[s].Count; t++)
                                                            {
                                                                point3.Add(line2[s][t]);
                                                            }
                                                        }

                                                        addLine.AddPart(point3);
                                                        break;
                                                    case 3:
                                                        GSOPoint3ds point4 = new GSOPoint3ds();

                                                        for (int s = line1.PartCount - 1; s >= 0; s--)
                                                        {
                                                            for (int t = line1[s].Count - 1; t >= 0; t--)
                                                            {
                                                                point4.Add(line1[s][t]);
                                                            }
                                                        }

                                                        for (int s = line2.PartCount - 1; s >= 0; s--)
                                                        {
                                                            for (int t = line2[s].Count - 1; t >= 0; t--)
                                                            {
                                                                point4.Add(line2[s][t]);
                                                            }
                                                        }

                                                        addLine.AddPart(point4);
                                                        break;

                                                }

                                                // The merged feature gets only this geometry; no
                                                // field values or pipe style from the source
                                                // features are set on it.
                                                addFeature.Geometry = addLine;
                                                // Both source features leave the collection and the
                                                // merged one is appended at the end, so Length drops
                                                // by one with each join.
                                                features.Remove(j);
                                                features.Remove(i);
                                                features.Add(addFeature);
                                                // Decrementing i and breaking out of the inner loop
                                                // makes the outer loop look again at position i,
                                                // which now holds a different feature after the
                                                // removals.
                                                i--;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }



                        // What is left, normally one merged chain, is copied into the list that
                        // the profile form expects.
                        for (int i = 0; i < features.Length; i++)
                        {
                            fList.Add(features[i]);
                        }
                    }

                    if (fList.Count > 0)
                    {
                        // The form is modeless and owned by the main form, so it stays above it
                        // while the globe remains usable.
                        FrmProfileAnalysis frm = new FrmProfileAnalysis(globeControl1, fList);
                        frm.Show(this);
                    }
                    else
                    {
                        MessageBox.Show("请选择相连接的管线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// 3d线路详图
        /// </summary>
        private void buttonItemFX2_3_Click(object sender, EventArgs e)
        {
                                // Logged on both switching on and switching off.
                                LogManager.saveLog(Utility.userName, buttonItemFX2_3.Text);
            // The button acts as a toggle. Switching it on starts polyline tracking with vertical
            // helper lines and clears the check marks of the two sibling tracking buttons, so only
            // one of them shows as active.
            if (!buttonItemFX2_3.Checked)
            {
                // trackflag is how the finished polyline is later identified as input for the 3D
                // route view.
                trackflag = "RoadPolylineAnalysis";
                globeControl1.Globe.Action = EnumAction3D.TrackPolyline;
                globeControl1.Globe.TrackPolylineTool.VerticalLineVisible = true;
                buttonItemFX2_3.Checked = true;
                buttonItemFX2_1.Checked = false;
                buttonItemFX2_4.Checked = false;
            }
            else
            {
                // Switching off returns the globe to no action and hides the vertical helper lines
                // that switching on had shown.
                globeControl1.Globe.Action = EnumAction3D.emNone;
                buttonItemFX2_3.Checked = false;
                globeControl1.Globe.TrackPolylineTool.VerticalLineVisible = false;
            }
            // Runs in both branches, after the check marks have been updated.
            ActionToolMenuChecked();
        }

        /// <summary>
        /// 纵断面图
        /// </summary>
        private void buttonItemFX2_4_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX2_4.Text);
            // Same toggle pattern as the 3D route button. Here trackflag is not assigned, so the
            // value set by the last tool that assigned it stays in effect while this polyline is
            // tracked.
            if (!buttonItemFX2_4.Checked)
            {
                globeControl1.Globe.Action = EnumAction3D.TrackPolyline;
                globeControl1.Globe.TrackPolylineTool.VerticalLineVisible = true;
                buttonItemFX2_4.Checked = true;
                buttonItemFX2_3.Checked = false;
                buttonItemFX2_1.Checked = false;
            }
            else
            {
                globeControl1.Globe.Action = EnumAction3D.emNone;
                buttonItemFX2_4.Checked = false;
                globeControl1.Globe.TrackPolylineTool.VerticalLineVisible = false;
            }
            ActionToolMenuChecked();
        }

        //管线统计
        private void buttonItemFX3_1_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX3_1.Text);
            // The form receives the globe and the two layer-name lists held by the main form.
            FrmGenAndFaMenTopu frm = new FrmGenAndFaMenTopu(globeControl1, m_PipelineLayerNames, valueLayerNames);
            frm.Show(this);
        }

        //3D上下游追踪
        private void buttonItemFX3_2_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX3_2.Text);
            // Results of any earlier trace are cleared first, so only the new trace is shown.
            ClearUpDownTraceAnalysis();
            // Passes true; the handler below passes false. The flag selects which of the two trace
            // variants NetworkTraceUpDown runs.
            NetworkTraceUpDown(true);
        }

        //3D血液追踪
        private void buttonItemFX3_3_Click(object sender, EventArgs e)
        {
                       LogManager.saveLog(Utility.userName, buttonItemFX3_3.Text);
            ClearUpDownTraceAnalysis();
            NetworkTraceUpDown(false); 
        }

        //网络关阀和开阀分析
        private void buttonItemFX3_4_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX3_4.Text);
            // Opens the flow form with the globe and the pipeline layer names; no selection is
            // needed beforehand.
            FrmFlow frm = new FrmFlow(globeControl1, m_PipelineLayerNames);
            frm.Show(this);
        }

        //关阀分析
        private void buttonItemFX3_5_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX3_5.Text);
            // Earlier results are cleared before validation, so even a rejected click removes the
            // previous analysis.
            ClearCloseValvesAnalysis();
            if (globeControl1.Globe.SelObjectCount < 1)
            {
                MessageBox.Show("请选中至少一根管线！！");
                buttonItemFX3_5.Checked = false;
            }
            else
            {
                GSOLayer startLayer = null;
                GSOFeature startFeature = null;

                // Only the first selected object is used; any further selections are ignored.
                globeControl1.Globe.GetSelectObject(0, out startFeature, out startLayer);

                GSOGeoPolyline3D startLine = startFeature.Geometry as GSOGeoPolyline3D;

                if (startLine == null)
                {
                    MessageBox.Show("请选择管线！！");
                }
                else
                {
                    // A polyline without a pipe line style is rejected, so plain lines cannot
                    // start the analysis.
                    GSOPipeLineStyle3D startStyle = startLine.Style as GSOPipeLineStyle3D;
                    if (startStyle == null)
                    {
                        MessageBox.Show("请选择管线！！");
                    }
                    else
                    {

                        // An empty point is passed together with the feature and its layer. The
                        // button is unchecked and the globe action reset only when the analysis
                        // reports success.
                        if (NetworkCloseValvesAnalysis(startFeature, new GSOPoint3d(), startLayer))
                        {

                            globeControl1.Globe.Action = EnumAction3D.emNone;
                            buttonItemFX3_5.Checked = false;
                        }
                    }
                }

            }
        }

        //共通管线查找
        private void buttonItemFX3_6_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX3_6.Text);
            // At least two objects must be selected. Only the first two are used; the rest are
            // ignored.
            if (globeControl1.Globe.SelObjectCount < 2)
            {
                MessageBox.Show("请选中至少两个管线！！");
                buttonItemFX3_6.Checked = false;
            }
            else
            {
                // The previous connexity state is cleared before the two fields below are
                // overwritten.
                ClearConnexityAnalysis();

                // The selections are stored in form fields rather than locals, because
                // ConnexityAnalysis reads them from there.
                globeControl1.Globe.GetSelectObject(0, out m_ConnexityAnalysisFirstFeature, out m_ConnexityAnalysisFirstLayer);
                globeControl1.Globe.GetSelectObject(1, out m_ConnexityAnaylsisSecondFeature, out m_COnnexityAnalysisSecondLayer);

                GSOGeoPolyline3D startLine = m_ConnexityAnalysisFirstFeature.Geometry as GSOGeoPolyline3D;
                GSOGeoPolyline3D endLine = m_ConnexityAnaylsisSecondFeature.Geometry as GSOGeoPolyline3D;

                if (startLine == null || endLine == null)
                {
                    MessageBox.Show("请选择管线！！");
                    buttonItemFX3_6.Checked = false;
                }
                else
                {
                    GSOPipeLineStyle3D startStyle = startLine.Style as GSOPipeLineStyle3D;
                    GSOPipeLineStyle3D endStyle = endLine.Style as GSOPipeLineStyle3D;
                    if (startStyle == null || endStyle == null)
                    {
                        MessageBox.Show("请选择管线！！");
                        buttonItemFX3_6.Checked = false;
                    }
                    else
                    {

                        // Both pipes must belong to the same layer object. When they do not, the
                        // stored selections are cleared again, so no stale pair is left behind.
                        if (!m_ConnexityAnalysisFirstLayer.IsSameInnerObject(m_COnnexityAnalysisSecondLayer))
                        {
                            MessageBox.Show("不在同一个图层！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            buttonItemFX3_6.Checked = false;
                            ClearConnexityAnalysis();
                        }
                        else
                        {

                            ConnexityAnalysis();

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same selection checks as the close-valve handler, then places a visual effect
        /// at the midpoint of the first selected pipe and runs NetworkBoosterValvesAnalysis from
        /// that pipe.
        /// </summary>
        private void buttonItemFX3_7_Click(object sender, EventArgs e)
        {
            ClearCloseValvesAnalysis();
            if (globeControl1.Globe.SelObjectCount < 1)
            {
                MessageBox.Show("请选中至少一个管线！！");
            }
            else
            {
                GSOLayer startLayer = null;
                GSOFeature startFeature = null;
                globeControl1.Globe.GetSelectObject(0, out startFeature, out startLayer);
                GSOGeoPolyline3D startLine = startFeature.Geometry as GSOGeoPolyline3D;
                if (startLine == null)
                {
                    MessageBox.Show("请选择管线！！");
                }
                else
                {
                    GSOPipeLineStyle3D startStyle = startLine.Style as GSOPipeLineStyle3D;

                    if (startStyle == null)
                    {
                        MessageBox.Show("请选择管线！！");
                    }
                    else
                    {
                        // A previous effect is found by its feature name in the memory layer. Only
                        // the first match is removed, which keeps at most one such effect when
                        // each click adds one.
                        GSOFeatures feature1 = ((GSOLayer)globeControl1.Globe.MemoryLayer).GetFeatureByName("粒子要素", true);
                        if (feature1.Length > 0)
                            ((GSOLayer)globeControl1.Globe.MemoryLayer).RemoveFeatureByID(feature1[0].ID);

                        GSOPoint3d doublePolitside = new GSOPoint3d();
                        doublePolitside = new GSOPoint3d();
                        // The midpoint is found by taking the segment from 0 to half the pipe's
                        // space length; that segment's last vertex is the midpoint. For example, a
                        // length of 40 gives the segment 0–20, which ends 20 along the pipe.
                        double allLegth1 = startLine.GetSpaceLength(true, 6.378137e+6);
                        GSOGeoPolyline3D point31 = startLine.GetSegment(0, allLegth1 / 2);

                        GSOPoint3d startPoint = point31[point31.PartCount - 1][point31[point31.PartCount - 1].Count - 1];
                        doublePolitside.X = startPoint.X;
                        doublePolitside.Y = startPoint.Y;
                        doublePolitside.Z = startPoint.Z;
                        // The effect is raised by twice the pipe radius so that it sits above the
                        // pipe. For example, radius 0.3 lifts Z by 0.6.
                        doublePolitside.Z = doublePolitside.Z + 2 * startStyle.Radius;
                        // The layer caption decides which effect is added: fire for one caption
                        // match, a fountain for two others. Any other layer gets no effect but is
                        // still analysed below.
                        if (startLayer.Caption.Contains("气"))
                        {
                            // The underground floor is made visible before the effect is added.
                            globeControl1.Globe.UnderGroundFloor.Visible = true;
                            AddFire(doublePolitside.X, doublePolitside.Y, doublePolitside.Z);
                        }
                        else if (startLayer.Caption.Contains("给水"))
                        {
                            globeControl1.Globe.UnderGroundFloor.Visible = true;
                            AddFountain(doublePolitside.X, doublePolitside.Y, doublePolitside.Z);
                        }
                        else if (startLayer.Caption.Contains("热力"))
                        {
                            globeControl1.Globe.UnderGroundFloor.Visible = true;
                            AddFountain(doublePolitside.X, doublePolitside.Y, doublePolitside.Z);
                        }
                        // The start point is left empty, as in the close-valve handler. Only on
                        // success is the globe returned to no action.
                        if (NetworkBoosterValvesAnalysis(startFeature, new GSOPoint3d(), startLayer))
                        {
                            globeControl1.Globe.Action = EnumAction3D.emNone;
                        }
                    }
                }
            }
        }

        //挖坑
        private void buttonItemFX4_1_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX4_1.Text);
            // The pit polygon is tracked flat on a 2D plane, and trackflag "pit" marks its
            // purpose.
            trackflag = "pit";
            globeControl1.Globe.Action = EnumAction3D.TrackPolygon;
            ((GSOTrackTool)globeControl1.Globe.TrackPolygonTool).TrackMode = EnumTrackMode.emLimit2DPlane;
        }

        //挖填方分析
        private void buttonItemFX4_2_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX4_2.Text);
            // Same polygon tracking as the pit button, marked "digFillAnalysis". Unlike the pit
            // button, this one also refreshes the tool check marks.
            trackflag = "digFillAnalysis";
            globeControl1.Globe.Action = EnumAction3D.TrackPolygon;
            ((GSOTrackTool)globeControl1.Globe.TrackPolygonTool).TrackMode = EnumTrackMode.emLimit2DPlane;
            ActionToolMenuChecked();
        }

        //线状挖坑

        private void buttonItemFX4_3_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX4_3.Text);
            if (!buttonItemFX4_3.Checked)
            {

                // The settings dialog is seeded with the current depth value, the by-depth flag
                // and the width. The fields are overwritten only on OK.
                FrmDigPitSetting frm = new FrmDigPitSetting(m_dDigPitValue, m_bDigPitByDepth, m_dDigPitWidthAlongLine);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    m_dDigPitValue = frm.m_dDigPitValue;
                    m_bDigPitByDepth = frm.m_bDigPitByDepth;
                    m_dDigPitWidthAlongLine = frm.m_dDigPitWidthAlongLine;
                    // Tracking starts only after the dialog is confirmed. On cancel the button
                    // stays unchecked and the globe action is left as it was.
                    trackflag = "LineDigPit";
                    globeControl1.Globe.Action = EnumAction3D.TrackPolyline;
                    globeControl1.Globe.TrackPolylineTool.VerticalLineVisible = true;
                    ((GSOTrackTool)globeControl1.Globe.TrackPolylineTool).TrackMode = EnumTrackMode.emLimit2DPlane;
                    buttonItemFX4_3.Checked = true;
                }
            }
            else
            {
                globeControl1.Globe.Action = EnumAction3D.emNone;
                buttonItemFX4_3.Checked = false;
                globeControl1.Globe.TrackPolylineTool.VerticalLineVisible = false;
            }
            ActionToolMenuChecked();
        }

        //生成迷你隧道
        private void buttonItemFX4_4_Click(object sender, EventArgs e)
        {
            // The draw action is set before the layer lookup, so it stays set even when no tunnel
            // layer exists.
            globeControl1.Globe.Action = EnumAction3D.DrawPolyLine;
            GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption("隧道");
            if (layer != null)
            {
                // New polylines go into the tunnel layer, which is made editable. The three mode
                // flags are set so that only the tunnel flag is on.
                globeControl1.Globe.DestLayerFeatureAdd = layer;
                layer.Editable = true;
                m_isDrawTunnel = true;
                m_AddPipeLine = false;
                m_isDrawCitySevenLine = false;
            }
            else
            {
                MessageBox.Show("场景中未加载隧道图层！", "提示");
            }



        }

        //隧道显隐控制
        private void buttonItemFX4_5_Click(object sender, EventArgs e)
        {
            // Toggles the visibility of the layer with the tunnel caption; nothing happens if no
            // such layer is loaded.
            GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption("隧道");
            if (layer != null)
            {
                layer.Visible = !layer.Visible;
            }
        }
        //删除隧道
        private void buttonItemFX4_6_Click(object sender, EventArgs e)
        {
            if (globeControl1.Globe.SelObjectCount > 0)
            {
                // Counts the deletions, so the prompt appears when the selection held no tunnel
                // features.
                int other = 0;
                for (int i = 0; i < globeControl1.Globe.SelObjectCount; i++)
                {
                    GSOFeature feature = null;
                    GSOLayer layer = null;
                    globeControl1.Globe.GetSelectObject(i, out feature, out layer);
                    // Only features whose dataset caption equals the tunnel caption are deleted;
                    // others in the selection are left alone.
                    if (feature != null && feature.Dataset.Caption == "隧道")
                    {
                        other++;
                        feature.Delete();
                        if (layer != null)
                        {
                            // Each deletion is added to the globe's edit history with its layer,
                            // and only when a layer was returned.
                            globeControl1.Globe.AddToEditHistroy(layer, feature, EnumEditType.emEditDelete);
                        }
                        globeControl1.Refresh();
                    }
                }
                if (other == 0)
                {
                    MessageBox.Show("请选中要删除的隧道！", "提示");
                }

            }
            else
            {
                MessageBox.Show("请选中要删除的隧道！", "提示");
            }
        }


        private void buttonItemFX5_1_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX5_1.Text);
            // The same button switches the line-of-sight tool on and off.
            if (globeControl1.Globe.Action != EnumAction3D.MeasureLength)
                globeControl1.Globe.Action = EnumAction3D.MeasureLength;
            else globeControl1.Globe.Action = EnumAction3D.emNone;
        }

        private void buttonItemFX5_2_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX5_2.Text);
            // Switches the globe into its fly-control mode; there is no toggle, and other buttons
            // change the mode again.
            globeControl1.Globe.Action = EnumAction3D.emFlyControl;

        }
        private void buttonItemFX5_3_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX5_3.Text);
            // Switches the globe into road-walk mode, in the same way as the fly button.
            globeControl1.Globe.Action = EnumAction3D.emRoadWalk;
        }


        private void buttonItemFX6_1_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX6_1.Text);
            // Only the single SelectedObject is examined, not the full selection list.
            GSOFeature feature = globeControl1.Globe.SelectedObject;
            if (feature == null)
            {
                MessageBox.Show("请选择要分析的要素！");
            }
            else if (feature.Geometry.Type == EnumGeometryType3D.gtPolyline)
            {
                GSOGeoPolyline3D line = feature.Geometry as GSOGeoPolyline3D;
                if (line == null)
                {
                    MessageBox.Show("请选择一条管线！");
                }
                else
                {
                    FrmBufferAnalysis frm = new FrmBufferAnalysis(globeControl1, line, layerTemp);
                    frm.Show(this);
                }
            }
            else
            {

                FrmBufferAnalysisBSQ frm = new FrmBufferAnalysisBSQ(globeControl1, layerTemp, bsqPT);
                frm.Show(this);
            }

        }

        //附属设施分析
        private void buttonItemFX6_2_Click(object sender, EventArgs e)
        {
            // The form-level analysisBool flag is set before the form opens, and the globe action
            // is cleared so that no drawing tool is active while it is open.
            analysisBool = true;
                                LogManager.saveLog(Utility.userName, buttonItemFX6_2.Text);
            globeControl1.Globe.Action = EnumAction3D.emNone;
            FrmAccessoryAnalysis frm = new FrmAccessoryAnalysis(globeControl1, layerTemp);
            frm.Show(this);
        }

        //淹没分析
        private void buttonItemFX6_3_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemFX6_3.Text);
            // Polygon tracking with trackflag "FloodAnalysis". Unlike the pit tools, no 2D track
            // mode is set here.
            globeControl1.Globe.Action = EnumAction3D.TrackPolygon;
            trackflag = "FloodAnalysis";
        }


        private void buttonItemLS1_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemLS1.Text);
            // LS1, LS3 and LS4 all use the same measure action and differ only in
            // DistanceRuler.SpaceMeasure: false, true and false.
            globeControl1.Globe.Action = EnumAction3D.emNorthMeasure;

            globeControl1.Globe.DistanceRuler.SpaceMeasure = false;
            // Every measuring button unchecks LS5, because that button's checked state means
            // selection mode is on.
            buttonItemLS5.Checked = false;
        }
        private void buttonItemLS2_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemLS2.Text);
            buttonItemLS5.Checked = false;
            // Height measuring sets SpaceMeasure to false as well, as LS1 and LS4 do.
            globeControl1.Globe.Action = EnumAction3D.emHeightMeasure;
            globeControl1.Globe.DistanceRuler.SpaceMeasure = false;
        }

        private void buttonItemLS3_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemLS3.Text);
            buttonItemLS5.Checked = false;
            globeControl1.Globe.Action = EnumAction3D.emNorthMeasure;
            globeControl1.Globe.DistanceRuler.SpaceMeasure = true;
        }
        private void buttonItemLS4_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemLS4.Text);
            buttonItemLS5.Checked = false;
            globeControl1.Globe.Action = EnumAction3D.emNorthMeasure;
            globeControl1.Globe.DistanceRuler.SpaceMeasure = false;
        }

        private void buttonItemLS5_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemLS5.Text);
            // The action is reset first. Switching LS5 on then puts the globe into object
            // selection; switching it off leaves no action.
            globeControl1.Globe.Action = EnumAction3D.emNone;
            buttonItemLS5.Checked = !buttonItemLS5.Checked;
            if (buttonItemLS5.Checked)
            {
                globeControl1.Globe.Action = EnumAction3D.SelectObject;
            }
        }

        private void buttonItemLS6_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemLS6.Text);
            buttonItemLS5.Checked = false;
            globeControl1.Globe.Action = EnumAction3D.emAreaMeasure;
            // LS6 and LS7 share the area action and differ only in AreaRuler.SpaceMeasure: true or
            // false.
            globeControl1.Globe.AreaRuler.SpaceMeasure = true;
        }
        private void buttonItemLS7_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemLS7.Text);
            buttonItemLS5.Checked = false;
            globeControl1.Globe.Action = EnumAction3D.emAreaMeasure;
            globeControl1.Globe.AreaRuler.SpaceMeasure = false;
        }

        private void buttonItemSZ1_Click(object sender, EventArgs e)
        {
                                LogManager.saveLog(Utility.userName, buttonItemSZ1.Text);
            // IsPipeLineOfSelectedObj supplies the feature; null leads to the warning at the end.
            GSOFeature f = IsPipeLineOfSelectedObj();
            if (f != null)
            {
                GSOGeoPolyline3D line = f.Geometry as GSOGeoPolyline3D;
                // Only the first part is labelled, and it needs at least two vertices. With fewer,
                // the handler does nothing and shows no message.
                if (line[0].Count > 1)
                {
                    // setMarkerLayerUnVisible is called with the elevation label caption before
                    // that layer is looked up and made visible.
                    setMarkerLayerUnVisible("标高标注");
                    GSOLayer layerLabel = globeControl1.Globe.Layers.GetLayerByCaption("标高标注");
                    layerLabel.Visible = true;
                    //添加起点标注要素
                    GSOFeature feature3;
                    GSOFeature feature4;
                    GSOGeoPoint3D pointStart = new GSOGeoPoint3D();
                    pointStart.X = line[0][0].X;
                    pointStart.Y = line[0][0].Y;
                    pointStart.Z = line[0][0].Z;
                    // Both labels show field values read as strings: the start label uses the
                    // starting ground elevation field and the end label the ending one, with a
                    // metre suffix.
                    string nameStart = "起点标高：" + f.GetFieldAsString("起始地面高程") + "米";
                    feature3 = new GSOFeature();
                    // The same 0, 80 screen offset is used for both labels.
                    GSOPoint2d offsetStart = new GSOPoint2d(0, 80);
                    // getLabelName returning -1 skips the label. Otherwise the new label is named
                    // one more than the returned number; for example, 5 gives the label name "6".
                    if (getLabelName(layerLabel) != -1)
                    {
                        feature3 = createLabel(layerLabel, feature3, pointStart, nameStart, (getLabelName(layerLabel) + 1).ToString(), offsetStart);
                        layerLabel.AddFeature(feature3);
                    }
                    //添加终点标注要素
                    GSOGeoPoint3D pointEnd = new GSOGeoPoint3D();
                    pointEnd.X = line[0][line[0].Count - 1].X;
                    pointEnd.Y = line[0][line[0].Count - 1].Y;
                    pointEnd.Z = line[0][line[0].Count - 1].Z;
                    string nameEnd = "终点标高：" + f.GetFieldAsString("终止地面高程") + "米";
                    feature4 = new GSOFeature();
                    // getLabelName is asked again after the start label has been added, so its
                    // result can already reflect that label.
                    if (getLabelName(layerLabel) != -1)
                    {
                        feature4 = createLabel(layerLabel, feature4, pointEnd, nameEnd, (getLabelName(layerLabel) + 1).ToString(), offsetStart);
                        layerLabel.AddFeature(feature4);
                    }
                    // One refresh after both labels are added redraws the globe.
                    globeControl1.Refresh();
                }
            }
            else
            {
                MessageBox.Show("请选中一根管线", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }

}
