/*
 * Builds a longitudinal profile chart and table for the given pipes. For each polyline, every
 * vertex gives a pipe elevation from its Z and a ground elevation sampled from the globe, plotted
 * against distance accumulated along the line. Each pipe gets its own pair of curves. All vertices
 * go into one table with a running index, pipe number, distance, both elevations and depth.
 */
using System.Collections.Generic;
using System.Drawing;
using GeoScene.Data;
using GeoScene.Globe;
using ZedGraph;

namespace Zallavo
{
    /// <summary>
    /// 纵断面分析：沿所选相连管线（已合并为一条线）的管线高程、地面高程和埋深，距离从线的起点沿线累计
    /// </summary>
    public class FrmProfileAnalysis : FrmHDMAnalysis3
    {
        public FrmProfileAnalysis(GSOGlobeControl globeControl, List<GSOFeature> pipes)
        {
            this.Name = "FrmProfileAnalysis";
            this.Text = "纵断面分析";
            GSOGlobe globe = globeControl.Globe;
            GraphPane pane = NewPane("沿线距离(米)");
            List<object[]> rows = new List<object[]>();
            for (int n = 0; n < pipes.Count; n++)
            {
                GSOGeoPolyline3D line = pipes[n].Geometry as GSOGeoPolyline3D;
                if (line == null) continue;
                PointPairList pipeLine = new PointPairList(), ground = new PointPairList();
                // Distance restarts at zero for each pipe, and the parts of a multi-part line
                // continue the same running total.
                double along = 0;
                GSOPoint3d last = new GSOPoint3d();
                for (int s = 0; s < line.PartCount; s++)
                {
                    for (int t = 0; t < line[s].Count; t++)
                    {
                        GSOPoint3d p = line[s][t];
                        // 合并管线时连接点出现两次，只取一次
                        if (pipeLine.Count > 0 && p.X == last.X && p.Y == last.Y && p.Z == last.Z) continue;
                        // The first vertex has no predecessor and stays at 0. For example,
                        // segments of 3 and 4 give distances 0, 3 and 7.
                        if (pipeLine.Count > 0) along += Length(last, p);
                        last = p;
                        double z = globe.GetZ(p.X, p.Y);
                        pipeLine.Add(along, p.Z);
                        ground.Add(along, z);
                        // Depth is ground minus pipe elevation, so a pipe at 10.00 under ground at
                        // 12.50 reads 2.50.
                        rows.Add(new object[] { rows.Count + 1, n + 1, along.ToString("F2"), z.ToString("F2"), p.Z.ToString("F2"), (z - p.Z).ToString("F2") });
                    }
                }
                pane.AddCurve(pipes.Count > 1 ? "地面" + (n + 1) : "地面", ground, Color.SaddleBrown, SymbolType.None);
                pane.AddCurve(pipes.Count > 1 ? "管线" + (n + 1) : "管线", pipeLine, Color.Blue, SymbolType.Circle);
            }
            SetTable(new[] { "序号", "管线", "距起点(米)", "地面高程(米)", "管线高程(米)", "埋深(米)" }, rows);
            Redraw();
        }
    }
}
