/*
 * Writes the chosen layers as a single DXF ENTITIES section, built in memory and saved as UTF-8
 * without a byte-order mark. Each feature goes onto a CAD layer named after its layer's caption. A
 * point geometry becomes a POINT, and every part of a 3D polyline or polygon becomes its own
 * POLYLINE with VERTEX records. X and Y pass through the projection registered from
 * Utility.projectStr, and Z is written unchanged.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 导出CAD：把勾选图层的要素写成 DXF 文本文件，每个图层一个 CAD 图层；
    /// 点为 POINT，线和面为三维 POLYLINE，坐标按 Utility.projectStr 投影。
    /// </summary>
    public class FrmExportCADS : FrmExportLayers
    {
        public FrmExportCADS(GSOGlobeControl globeControl, List<string> layerNames)
            : base(globeControl, layerNames, "导出CAD", "CAD文件(*.dxf)|*.dxf")
        {
        }

        protected override string Export(List<GSOLayer> layers, string path)
        {
            // The projection is registered once per export, and its index is passed down to every
            // Vertex call.
            int projIndex = GSOProjectManager.AddProject(Utility.projectStr);
            StringBuilder dxf = new StringBuilder();
            Group(dxf, 0, "SECTION");
            Group(dxf, 2, "ENTITIES");
            foreach (GSOLayer layer in layers)
            {
                string layerName = layer.Caption;
                GSOFeatures features = layer.GetAllFeatures();
                for (int i = 0; i < features.Length; i++)
                {
                    GSOGeometry geometry = features[i].Geometry;
                    GSOGeoPolyline3D line = geometry as GSOGeoPolyline3D;
                    GSOGeoPolygon3D polygon = geometry as GSOGeoPolygon3D;
                    GSOGeoPoint3D point = geometry as GSOGeoPoint3D;
                    // A geometry matches at most one of the three casts, so any other geometry
                    // type writes nothing.
                    if (point != null)
                    {
                        Group(dxf, 0, "POINT");
                        Vertex(dxf, layerName, new GSOPoint3d(point.X, point.Y, point.Z), projIndex);
                    }
                    for (int j = 0; line != null && j < line.PartCount; j++)
                    {
                        Polyline(dxf, layerName, line[j], false, projIndex);
                    }
                    for (int j = 0; polygon != null && j < polygon.PartCount; j++)
                    {
                        Polyline(dxf, layerName, polygon[j], true, projIndex);
                    }
                }
            }
            Group(dxf, 0, "ENDSEC");
            Group(dxf, 0, "EOF");
            File.WriteAllText(path, dxf.ToString(), new UTF8Encoding(false));
            return "导出完成！";
        }

        /// <summary>
        /// Each DXF group is a code line followed by a value line, both ending in CRLF. For
        /// example, Group(dxf, 8, "Pipes") appends "8\r\nPipes\r\n".
        /// </summary>
        private static void Group(StringBuilder dxf, int code, string value)
        {
            dxf.Append(code).Append("\r\n").Append(value).Append("\r\n");
        }

        private static void Vertex(StringBuilder dxf, string layerName, GSOPoint3d pt, int projIndex)
        {
            GSOPoint2d xy = GSOProjectManager.Forward(new GSOPoint2d(pt.X, pt.Y), projIndex);
            Group(dxf, 8, layerName);
            // Invariant culture keeps a dot as the decimal separator on any system locale.
            // Trailing zeros are dropped, with at most 8 decimals for X and Y and 4 for Z, so
            // 12.50 is written as 12.5.
            Group(dxf, 10, xy.X.ToString("0.########", CultureInfo.InvariantCulture));
            Group(dxf, 20, xy.Y.ToString("0.########", CultureInfo.InvariantCulture));
            Group(dxf, 30, pt.Z.ToString("0.####", CultureInfo.InvariantCulture));
        }

        private static void Polyline(StringBuilder dxf, string layerName, GSOPoint3ds part, bool closed, int projIndex)
        {
            Group(dxf, 0, "POLYLINE");
            Group(dxf, 8, layerName);
            Group(dxf, 66, "1");
            Group(dxf, 10, "0");
            Group(dxf, 20, "0");
            Group(dxf, 30, "0");
            // Group 66 announces that VERTEX records follow. Flag 8 marks a 3D polyline, and 9
            // adds the closed bit used for polygon parts.
            Group(dxf, 70, closed ? "9" : "8");
            for (int i = 0; i < part.Count; i++)
            {
                Group(dxf, 0, "VERTEX");
                Vertex(dxf, layerName, part[i], projIndex);
                Group(dxf, 70, "32");
            }
            Group(dxf, 0, "SEQEND");
            Group(dxf, 8, layerName);
        }
    }
}
