/*
 * Replaces the line buffer with a circle around a picked point. CreateBuffer returns a 72-vertex
 * polygon of the given radius in metres around m_centre. With no point it shows a prompt and
 * returns null, and the base Analyse then stops. Listing and drawing work as in the base class.
 */
using System;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 设施点缓冲区分析：以场景中最后点选的位置为圆心，其余同 FrmBufferAnalysis。
    /// </summary>
    public class FrmBufferAnalysisBSQ : FrmBufferAnalysis
    {
        private GSOGeoPoint3D m_centre;

        public FrmBufferAnalysisBSQ(GSOGlobeControl globeControl, GSOLayer tempLayer, GSOGeoPoint3D centre)
            : base(globeControl, tempLayer)
        {
            m_centre = centre;
        }

        //圆形缓冲区，用72边形表示
        protected override GSOGeoPolygon3D CreateBuffer(double radius)
        {
            if (m_centre == null)
            {
                MessageBox.Show("请先在场景中点选设施位置！", "提示");
                return null;
            }
            // Metres per degree of arc on a sphere of radius FPubVar.g_dRadius.
            double metresPerDegree = FPubVar.g_dRadius * Math.PI / 180;
            GSOPoint3ds ring = new GSOPoint3ds();
            for (int i = 0; i < 72; i++)
            {
                // Steps of π/36 are 5°, so 72 vertices go once around the circle.
                double angle = i * Math.PI / 36;
                // The east-west offset is divided by the cosine of the latitude because degrees of
                // longitude shrink toward the poles. Example: at latitude 60° the cosine is 0.5,
                // so the same radius spans twice as many degrees of longitude as of latitude.
                ring.Add(new GSOPoint3d(m_centre.X + radius * Math.Cos(angle) / (metresPerDegree * Math.Cos(m_centre.Y * Math.PI / 180)),
                    m_centre.Y + radius * Math.Sin(angle) / metresPerDegree, m_centre.Z));
            }
            GSOGeoPolygon3D polygon = new GSOGeoPolygon3D();
            polygon.AddPart(ring);
            return polygon;
        }
    }
}
