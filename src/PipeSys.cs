/*
 * Keeps one globe control and one pipe helper in static fields, and splits a 3D polyline feature
 * into separate two-point pipe features. Attach must run before any getter, because every getter
 * reads the fields it sets. The selection getters return the globe's currently selected object and
 * that object's layer. Splite reads the first part's nodes through GetLineNodes and builds each
 * segment with GenPipe. GenPipe clones the source feature and gives it a polyline from
 * CreatePipeline, which carries the source's pipe style.
 */
using System;
using GeoScene.Data;
using System.Windows.Forms;
using GeoScene.Globe;

namespace Zallavo
{
    static class PipeSys
    {
        internal static GSOGlobeControl m_globeCtrl = null;
        internal static Pipe m_pipeFunc = null;

        /// <summary>
        /// Creates a new globe control and pipe helper, replacing any earlier ones, and adds the
        /// control to the given collection.
        /// </summary>
        internal static void Attach(Control.ControlCollection control)
        {
            m_globeCtrl = new GSOGlobeControl();
            m_pipeFunc = new Pipe();
            control.Add(m_globeCtrl);
        }

        internal static GSOLayer getSelectedLayer()
        {
            return m_globeCtrl.Globe.SelectedObjectLayer;
        }

        internal static GSOFeature getSelectedFeature()
        {
            return m_globeCtrl.Globe.SelectedObject;
        }

        internal static GSOGlobeControl getGlobeCtrl()
        {
            return m_globeCtrl;
        }

        internal static Pipe getPipe()
        {
            return m_pipeFunc; ;
        }

    }

    class Pipe
    {
        /// <summary>
        /// 分割管线
        /// </summary>
        public bool Splite(GSOFeature feature, GSOLayer layer)
        {
            GSOPoint3ds nodes = GetLineNodes(feature);

            // A line with n nodes gives n-1 segments, so 4 nodes give 3 new features. A line with
            // two or fewer nodes returns false and adds nothing.
            if (nodes.Count > 2)
            {
                int NodeCount = nodes.Count - 1;
                for (int k = 0; k < NodeCount; k++)
                {
                    GSOFeature gsoFeature = GenPipe(nodes[k], nodes[k+1], feature, layer);
                    gsoFeature.Name = feature.Name;
                    // The first segment keeps the source name. Each later segment gets a fresh
                    // GUID name, which is also written to the 编号 field.
                    if (k > 0)
                    {
                        gsoFeature.Name = Guid.NewGuid().ToString();
                        gsoFeature.SetValue("编号", gsoFeature.Name);
                    }

                    layer.AddFeature(gsoFeature);
                }

                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// 获取管线节点
        /// </summary>
        private GSOPoint3ds GetLineNodes(GSOFeature feature)
        {
            // Only a 3D polyline with at least one part yields nodes, and only its first part is
            // used. Anything else returns null.
            if (feature.Geometry.Type == EnumGeometryType.GeoPolyline3D)
            {
                GSOGeoPolyline3D geo = feature.Geometry as GSOGeoPolyline3D;
                if (geo.PartCount > 0)
                {
                    return geo[0];
                }
            }
            return null;
        }

        /// <summary>
        /// 生成管道
        /// </summary>
        private GSOFeature GenPipe(GSOPoint3d s, GSOPoint3d e, GSOFeature f, GSOLayer reflayer)
        {
            GSOGeoPolyline3D polyline = CreatePipeline(s, e, f);
            // The clone keeps the source feature's attributes; only its geometry is replaced.
            GSOFeature feature = f.Clone();
            feature.Geometry = polyline;
            return feature;
        }

        public GSOGeoPolyline3D CreatePipeline(GSOPoint3d start, GSOPoint3d end, GSOFeature feat)
        {

            GSOGeoPolyline3D polyline = new GSOGeoPolyline3D();
            GSOPoint3ds pointlist = new GSOPoint3ds();

            pointlist.Add(start);
            pointlist.Add(end);

            polyline.AddPart(pointlist);

            // The as cast gives null when the source style is not a pipe style, and the new line
            // then gets a null style.
            GSOPipeLineStyle3D style = feat.Geometry.Style as GSOPipeLineStyle3D;

            polyline.Style = style;
            polyline.AltitudeMode = EnumAltitudeMode.Absolute;
            return polyline;
        }

        public Pipe() { }

    }
}
