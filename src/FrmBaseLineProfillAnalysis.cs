/*
 * Scans every visible layer for pipe-styled polylines within 0.1 m of the drawn baseline. For each
 * hit it records the returned end point and the feature, and then draws the section through
 * ShowSection. The globe and line are stored in inherited fields before the scan.
 */
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 基线剖面分析：沿所画基线的地面剖面，以及基线穿过的各可见图层中的管线（距基线 0.1 米以内，与横断面分析相同）
    /// </summary>
    public class FrmBaseLineProfillAnalysis : FrmHDMAnalysis3
    {
        public FrmBaseLineProfillAnalysis(GSOGlobe globe, GSOGeoPolyline3D line)
        {
            this.Name = "FrmBaseLineProfillAnalysis";
            this.Text = "基线剖面分析";
            this.globe = globe;
            this.sectionLine = line;
            for (int i = 0; i < globe.Layers.Count; i++)
            {
                GSOLayer layer = globe.Layers[i];
                // Null and hidden layers are skipped.
                if (layer == null || !layer.Visible) continue;
                GSOFeatures all = layer.GetAllFeatures();
                for (int j = 0; j < all.Length; j++)
                {
                    GSOGeoPolyline3D pipe = all[j].Geometry as GSOGeoPolyline3D;
                    // Only polylines whose style is a pipe-line style count.
                    if (pipe == null || !(pipe.Style is GSOPipeLineStyle3D)) continue;
                    GSOPoint3d start, end;
                    double angle, verticalDistance;
                    double distance = globe.Analysis3D.ComputeTwoGeoPolylineDistance(line, pipe, out start, out end, out angle, out verticalDistance, false, false, 0);
                    // Results of -1 or less are excluded. Example: a distance of 0.05 is kept and
                    // 0.2 is not.
                    if (distance > -1 && distance <= 0.1)
                    {
                        // controlPoints and features are appended together, so their indices stay
                        // aligned.
                        controlPoints.Add(end);
                        features.Add(all[j]);
                    }
                }
            }
            ShowSection(false);
        }
    }
}
