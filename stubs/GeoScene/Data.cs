// Stand-in for the GeoScene globe engine (3D engine, not served): the data model of namespace GeoScene.Data
// (points, geometries with real lengths/areas/containment, styles, features with fields, balloons, projections).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace GeoScene.Data
{
    public struct GSOPoint2d
    {
        public double X, Y;
        public GSOPoint2d(double x, double y) { X = x; Y = y; }
    }

    public struct GSOPoint3d
    {
        public double X, Y, Z;
        public GSOPoint3d(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class GSOPoint3ds
    {
        internal readonly List<GSOPoint3d> Items = new List<GSOPoint3d>();
        public GSOPoint3ds() { }
        internal GSOPoint3ds(IEnumerable<GSOPoint3d> pts) { Items.AddRange(pts); }
        public int Count { get { return Items.Count; } }
        public GSOPoint3d this[int i] { get { return Items[i]; } set { Items[i] = value; } }
        public void Add(GSOPoint3d p) { Items.Add(p); }
        public GSOPoint3ds Clone() { return new GSOPoint3ds(Items); }
    }

    /// <summary>Metric helpers on lon/lat degrees: lengths in metres, areas in square metres.</summary>
    internal static class Geo
    {
        public const double R = 6378137.0;
        public static double Rad(double d) { return d * Math.PI / 180; }
        public static double Ground(GSOPoint3d a, GSOPoint3d b, double r = R)
        {
            double dlat = Rad(b.Y - a.Y), dlon = Rad(b.X - a.X);
            double h = Math.Sin(dlat / 2) * Math.Sin(dlat / 2) + Math.Cos(Rad(a.Y)) * Math.Cos(Rad(b.Y)) * Math.Sin(dlon / 2) * Math.Sin(dlon / 2);
            return 2 * r * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }
        public static double Space(GSOPoint3d a, GSOPoint3d b, double r = R)
        {
            double g = Ground(a, b, r), dz = b.Z - a.Z;
            return Math.Sqrt(g * g + dz * dz);
        }
        /// <summary>Local metric plane (x east, y north) with its origin at o (small values, so floats keep centimetres).</summary>
        public static PointF Local(GSOPoint3d p, GSOPoint3d o)
        {
            return new PointF((float)(Rad(p.X - o.X) * R * Math.Cos(Rad(o.Y))), (float)(Rad(p.Y - o.Y) * R));
        }
        public static double Area(IList<GSOPoint3d> ring)
        {
            if (ring.Count < 3) return 0;
            double lat0 = ring.Average(p => p.Y), s = 0;
            for (int i = 0; i < ring.Count; i++)
            {
                double x1 = Rad(ring[i].X - ring[0].X) * R * Math.Cos(Rad(lat0)), y1 = Rad(ring[i].Y - ring[0].Y) * R;
                var q = ring[(i + 1) % ring.Count];
                double x2 = Rad(q.X - ring[0].X) * R * Math.Cos(Rad(lat0)), y2 = Rad(q.Y - ring[0].Y) * R;
                s += x1 * y2 - x2 * y1;
            }
            return Math.Abs(s) / 2;
        }
        public static bool InRing(IList<GSOPoint3d> ring, double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
            {
                if ((ring[i].Y > y) != (ring[j].Y > y) &&
                    x < (ring[j].X - ring[i].X) * (y - ring[i].Y) / (ring[j].Y - ring[i].Y) + ring[i].X)
                    inside = !inside;
            }
            return inside;
        }
        public static bool SegmentsCross(GSOPoint3d a, GSOPoint3d b, GSOPoint3d c, GSOPoint3d d)
        {
            double d1 = Cross(c, d, a), d2 = Cross(c, d, b), d3 = Cross(a, b, c), d4 = Cross(a, b, d);
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0))) return true;
            return (d1 == 0 && OnSeg(c, d, a)) || (d2 == 0 && OnSeg(c, d, b)) || (d3 == 0 && OnSeg(a, b, c)) || (d4 == 0 && OnSeg(a, b, d));
        }
        static double Cross(GSOPoint3d o, GSOPoint3d a, GSOPoint3d b) { return (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X); }
        static bool OnSeg(GSOPoint3d a, GSOPoint3d b, GSOPoint3d p)
        {
            return Math.Min(a.X, b.X) <= p.X && p.X <= Math.Max(a.X, b.X) && Math.Min(a.Y, b.Y) <= p.Y && p.Y <= Math.Max(a.Y, b.Y);
        }
        /// <summary>Distance in metres from p to segment ab (plan), with the parameter t of the nearest point.</summary>
        public static double ToSegment(GSOPoint3d p, GSOPoint3d a, GSOPoint3d b, out double t)
        {
            PointF pp = Local(p, p), pa = Local(a, p), pb = Local(b, p);
            double dx = pb.X - pa.X, dy = pb.Y - pa.Y, l2 = dx * dx + dy * dy;
            t = l2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((pp.X - pa.X) * dx + (pp.Y - pa.Y) * dy) / l2));
            double x = pa.X + t * dx - pp.X, y = pa.Y + t * dy - pp.Y;
            return Math.Sqrt(x * x + y * y);
        }
        public static GSOPoint3d Lerp(GSOPoint3d a, GSOPoint3d b, double t)
        {
            return new GSOPoint3d(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t, a.Z + (b.Z - a.Z) * t);
        }

        /// <summary>Closest points in plan of two segments (z interpolated on each); returns their plan distance in metres.</summary>
        public static double Closest(GSOPoint3d a, GSOPoint3d b, GSOPoint3d c, GSOPoint3d d, out GSOPoint3d onAB, out GSOPoint3d onCD)
        {
            PointF pa = Local(a, a), pb = Local(b, a), pc = Local(c, a), pd = Local(d, a);
            double rx = pb.X - pa.X, ry = pb.Y - pa.Y, sx = pd.X - pc.X, sy = pd.Y - pc.Y, den = rx * sy - ry * sx;
            if (den != 0)
            {
                double t = ((pc.X - pa.X) * sy - (pc.Y - pa.Y) * sx) / den, u = ((pc.X - pa.X) * ry - (pc.Y - pa.Y) * rx) / den;
                if (t >= 0 && t <= 1 && u >= 0 && u <= 1) { onAB = Lerp(a, b, t); onCD = Lerp(c, d, u); return 0; }
            }
            double best = double.MaxValue, tt;
            onAB = a; onCD = c;
            foreach (var k in new[] { 0, 1, 2, 3 })
            {
                GSOPoint3d p = k == 0 ? a : k == 1 ? b : k == 2 ? c : d;
                bool onFirst = k < 2;
                double dist = onFirst ? ToSegment(p, c, d, out tt) : ToSegment(p, a, b, out tt);
                if (dist < best)
                {
                    best = dist;
                    if (onFirst) { onAB = p; onCD = Lerp(c, d, tt); } else { onCD = p; onAB = Lerp(a, b, tt); }
                }
            }
            return best;
        }

        public static double Closest(GSOGeoParts g1, GSOGeoParts g2, out GSOPoint3d p1, out GSOPoint3d p2, out double angle)
        {
            double best = -1;
            p1 = p2 = new GSOPoint3d();
            angle = 0;
            foreach (var s1 in g1.Segments())
                foreach (var s2 in g2.Segments())
                {
                    GSOPoint3d a, b;
                    double d = Closest(s1.Item1, s1.Item2, s2.Item1, s2.Item2, out a, out b);
                    if (best >= 0 && d >= best) continue;
                    best = d; p1 = a; p2 = b;
                    double h1 = Math.Atan2(s1.Item2.Y - s1.Item1.Y, (s1.Item2.X - s1.Item1.X) * Math.Cos(Rad(a.Y)));
                    double h2 = Math.Atan2(s2.Item2.Y - s2.Item1.Y, (s2.Item2.X - s2.Item1.X) * Math.Cos(Rad(a.Y)));
                    angle = Math.Abs(h1 - h2) * 180 / Math.PI % 180;
                }
            return best;
        }

        public static string F(double v) { return v.ToString("R", CultureInfo.InvariantCulture); }
    }
}

namespace GeoScene.Data
{
    /// <summary>Geometry types; the names the program gives one type share its value.</summary>
    public enum EnumGeometryType
    {
        GeoPoint3D, GeoPolyline3D, GeoPolygon3D, GeoModel, GSO_GEO_POINTPLACEMARK, GeoParticle, GeoDynamicRoute, Label,
        Point = GeoPoint3D, GSO_GEO_POINT3D = GeoPoint3D, GeoPolyLine3D = GeoPolyline3D, Polyline = GeoPolyline3D,
        GSO_GEO_LINE3D = GeoPolyline3D, Polygon = GeoPolygon3D, GSO_GEO_POLYGON3D = GeoPolygon3D, GSO_GEO_MODEL = GeoModel,
        GeoScene3DModel = GeoModel, GSO_GEO_TEXT = Label,
        Volume = 20, GridPoints, GSO_GEO_ARROWCYLINDER, GSO_GEO_BOX, GSO_GEO_CONE, GSO_GEO_CYLINDER, GSO_GEO_DISK, GSO_GEO_ELLIPSOID,
        GSO_GEO_POLYGON3DEX, GSO_GEO_RECTANGLE, GSO_GEO_SKYDOME, GSO_GEO_SPHERE, GSO_GEO_TEXTBOX, GSO_GEO_TUBE,
        GeoScene3DCone, GeoScene3DCuboid, GeoScene3DCylinder, GeoScene3DEllipsoid, GeoScene3DPietro, GeoScene3DPolycylinder,
        GeoScene3DPrism, GeoScene3DPyramid, GeoScene3DSphere, GeoScene3DTruncatedCone, GeoScene3DTube
    }

    public enum EnumAltitudeMode { Absolute, AbsoluteGround, ClampToGround, RelativeToGround, AMRelativeToGround = RelativeToGround, EAM_Absolute = Absolute }

    public abstract class GSOGeometry
    {
        /// <summary>The program also names the line type as GSOGeometry.EnumGeometryType.GEOMETRY_TYPE_LINE.</summary>
        public static class EnumGeometryType { public const Data.EnumGeometryType GEOMETRY_TYPE_LINE = Data.EnumGeometryType.GeoPolyline3D; }
        public abstract Data.EnumGeometryType Type { get; }
        public GSOStyle Style { get; set; }
        public EnumAltitudeMode AltitudeMode { get; set; }
        internal abstract IEnumerable<GSOPoint3d> AllPoints { get; }
        internal abstract void Offset(double dx, double dy, double dz);
        public abstract GSOGeometry Clone();
        public GSOLabel Label { get; set; }
        public void MoveZ(double dz) { Offset(0, 0, dz); }
        public void SetModified(bool modified) { }
        public void ReleaseInnerPointer() { }

        /// <summary>Centre: the middle of a line along its length, else the middle of the bounding box.</summary>
        public virtual GSOPoint3d GeoCenterPoint
        {
            get
            {
                var pts = AllPoints.ToList();
                if (pts.Count == 0) return new GSOPoint3d();
                return new GSOPoint3d((pts.Min(p => p.X) + pts.Max(p => p.X)) / 2, (pts.Min(p => p.Y) + pts.Max(p => p.Y)) / 2, (pts.Min(p => p.Z) + pts.Max(p => p.Z)) / 2);
            }
        }
        public GSOPoint3d GeoBottomCenterPoint
        {
            get { var c = GeoCenterPoint; var pts = AllPoints.ToList(); return new GSOPoint3d(c.X, c.Y, pts.Count == 0 ? 0 : pts.Min(p => p.Z)); }
        }
    }

    public class GSOGeoPoint3D : GSOGeometry
    {
        public override Data.EnumGeometryType Type { get { return Data.EnumGeometryType.GeoPoint3D; } }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public GSOPoint3d Position { get { return new GSOPoint3d(X, Y, Z); } set { X = value.X; Y = value.Y; Z = value.Z; } }
        internal override IEnumerable<GSOPoint3d> AllPoints { get { yield return Position; } }
        internal override void Offset(double dx, double dy, double dz) { X += dx; Y += dy; Z += dz; }
        public override GSOGeometry Clone() { return (GSOGeometry)MemberwiseClone(); }
    }

    /// <summary>A geometry of point parts (lines and polygons).</summary>
    public abstract class GSOGeoParts : GSOGeometry
    {
        internal List<GSOPoint3ds> Parts = new List<GSOPoint3ds>();
        public int PartCount { get { return Parts.Count; } }
        public GSOPoint3ds this[int i] { get { return Parts[i]; } set { Parts[i] = value; } }
        public void AddPart(GSOPoint3ds part) { Parts.Add(part); }
        internal override IEnumerable<GSOPoint3d> AllPoints { get { return Parts.SelectMany(p => p.Items); } }
        internal override void Offset(double dx, double dy, double dz)
        {
            foreach (var part in Parts)
                for (int i = 0; i < part.Count; i++) part[i] = new GSOPoint3d(part[i].X + dx, part[i].Y + dy, part[i].Z + dz);
        }
        public override GSOGeometry Clone()
        {
            var g = (GSOGeoParts)MemberwiseClone();
            g.Parts = Parts.Select(p => p.Clone()).ToList();
            return g;
        }
        internal IEnumerable<Tuple<GSOPoint3d, GSOPoint3d>> Segments()
        {
            foreach (var part in Parts)
            {
                for (int i = 1; i < part.Count; i++) yield return Tuple.Create(part[i - 1], part[i]);
                if (this is GSOGeoPolygon3D && part.Count > 2) yield return Tuple.Create(part[part.Count - 1], part[0]);
            }
        }
    }

    public class GSOGeoPolyline3D : GSOGeoParts
    {
        public override Data.EnumGeometryType Type { get { return Data.EnumGeometryType.GeoPolyline3D; } }
        /// <summary>Length in metres in space (withZ) or along the ground, on a sphere of the given radius.</summary>
        public double GetSpaceLength(bool withZ, double radius = Geo.R)
        {
            double s = 0;
            foreach (var part in Parts)
                for (int i = 1; i < part.Count; i++) s += withZ ? Geo.Space(part[i - 1], part[i], radius) : Geo.Ground(part[i - 1], part[i], radius);
            return s;
        }

        /// <summary>The piece of the first part between two distances (metres in space) from its start.</summary>
        public GSOGeoPolyline3D GetSegment(double from, double to)
        {
            var line = new GSOGeoPolyline3D { Style = Style, AltitudeMode = AltitudeMode };
            if (Parts.Count == 0 || Parts[0].Count == 0) return line;
            var part = Parts[0];
            var pts = new GSOPoint3ds();
            double at = 0;
            for (int i = 1; i < part.Count; i++)
            {
                double len = Geo.Space(part[i - 1], part[i]), end = at + len;
                if (end >= from && at <= to)
                {
                    if (pts.Count == 0) pts.Add(Geo.Lerp(part[i - 1], part[i], len == 0 ? 0 : Math.Max(0, (from - at) / len)));
                    pts.Add(Geo.Lerp(part[i - 1], part[i], len == 0 ? 1 : Math.Min(1, (to - at) / len)));
                }
                at = end;
            }
            line.AddPart(pts);
            return line;
        }

        public override GSOPoint3d GeoCenterPoint
        {
            get
            {
                var half = GetSegment(0, GetSpaceLength(true) / 2);
                return half.PartCount == 0 || half[0].Count == 0 ? base.GeoCenterPoint : half[0][half[0].Count - 1];
            }
        }

        /// <summary>The area within width metres (in plan) of the line: containment by distance, outlined by the offset sides.</summary>
        public GSOGeoPolygon3D CreateBuffer(double width, bool roundEnds, double step, bool unused1, bool unused2 = false)
        {
            var buffer = new GSOGeoPolygon3D { BufferOf = this, BufferWidth = width };
            foreach (var part in Parts.Where(p => p.Count > 1))
            {
                double lat0 = part[0].Y, m = Geo.R * Math.PI / 180, kx = m * Math.Cos(Geo.Rad(lat0));
                var left = new List<GSOPoint3d>();
                var right = new List<GSOPoint3d>();
                for (int i = 1; i < part.Count; i++)
                {
                    double dx = (part[i].X - part[i - 1].X) * kx, dy = (part[i].Y - part[i - 1].Y) * m, l = Math.Sqrt(dx * dx + dy * dy);
                    if (l == 0) continue;
                    double ox = -dy / l * width / kx, oy = dx / l * width / m;
                    left.Add(new GSOPoint3d(part[i - 1].X + ox, part[i - 1].Y + oy, part[i - 1].Z));
                    left.Add(new GSOPoint3d(part[i].X + ox, part[i].Y + oy, part[i].Z));
                    right.Add(new GSOPoint3d(part[i - 1].X - ox, part[i - 1].Y - oy, part[i - 1].Z));
                    right.Add(new GSOPoint3d(part[i].X - ox, part[i].Y - oy, part[i].Z));
                }
                right.Reverse();
                buffer.AddPart(new GSOPoint3ds(left.Concat(right)));
            }
            return buffer;
        }
    }

    public class GSOGeoPolygon3D : GSOGeoParts
    {
        internal GSOGeoPolyline3D BufferOf;
        internal double BufferWidth;
        public override Data.EnumGeometryType Type { get { return Data.EnumGeometryType.GeoPolygon3D; } }
        /// <summary>Plan area in square metres (holes subtracted).</summary>
        public double Area { get { return Parts.Count == 0 ? 0 : Math.Max(0, Geo.Area(Parts[0].Items) - Parts.Skip(1).Sum(p => Geo.Area(p.Items))); } }
        internal bool ContainsPoint(double x, double y)
        {
            if (BufferOf != null)
            {
                var p = new GSOPoint3d(x, y, 0);
                double t;
                return BufferOf.Segments().Any(s => Geo.ToSegment(p, s.Item1, s.Item2, out t) <= BufferWidth);
            }
            return Parts.Count > 0 && Geo.InRing(Parts[0].Items, x, y) && !Parts.Skip(1).Any(p => Geo.InRing(p.Items, x, y));
        }
        /// <summary>True when the geometry lies inside (whole) or touches (not whole) this polygon.</summary>
        internal bool Contains(GSOGeometry g, bool whole)
        {
            var pts = g.AllPoints.ToList();
            if (pts.Count == 0 || Parts.Count == 0) return false;
            if (whole) return pts.All(p => ContainsPoint(p.X, p.Y));
            if (pts.Any(p => ContainsPoint(p.X, p.Y))) return true;
            var other = g as GSOGeoParts;
            if (g is GSOGeoPolygon3D && Parts[0].Count > 0 && ((GSOGeoPolygon3D)g).ContainsPoint(Parts[0][0].X, Parts[0][0].Y)) return true;
            if (BufferOf != null)
            {
                GSOPoint3d a, b;
                double angle;
                return other != null && Geo.Closest(BufferOf, other, out a, out b, out angle) <= BufferWidth;
            }
            if (other == null) return false;
            return other.Segments().Any(a => Segments().Any(b => Geo.SegmentsCross(a.Item1, a.Item2, b.Item1, b.Item2)));
        }
    }
}

namespace GeoScene.Data
{
    public enum EnumLineType { GSO_LINETYPE_SOLID }

    public class GSOStyle { }

    public class GSOLineStyle3D : GSOStyle
    {
        public Color LineColor { get; set; }
        public double LineWidth { get; set; }
        public EnumLineType LineType { get; set; }
        public GSOArrowStyle ArrowStyle { get; set; }
        public bool ArrowVisible { get; set; }
        public bool VertexVisible { get; set; }
    }

    public class GSOSimpleLineStyle3D : GSOLineStyle3D { }

    public class GSOPipeLineStyle3D : GSOLineStyle3D
    {
        public double Radius { get; set; }
    }

    /// <summary>The flow arrows drawn along a pipe.</summary>
    public class GSOArrowStyle : GSOStyle
    {
        public double Speed { get; set; }
        public double BodyLen { get; set; }
        public double BodyWidth { get; set; }
        public double HeadLen { get; set; }
        public double HeadWidth { get; set; }
        public bool OutlineVisible { get; set; }
        public Color OutlineColor { get; set; }
        public void Play() { }
    }

    public class GSOSimplePolygonStyle3D : GSOStyle
    {
        public Color FillColor { get; set; }
        public GSOStyle OutlineStyle { get; } = new GSOSimpleLineStyle3D();
    }

    public class GSOMarkerStyle3D : GSOStyle
    {
        public GSOTextStyle TextStyle { get; set; }
    }

    public class GSOTextStyle : GSOStyle
    {
        public bool IsSizeFixed { get; set; }
        public Color ForeColor { get; set; }
        public double FontSize { get; set; }
        public double FontHeight { get; set; }
        public string FontName { get; set; }
    }

    public class GSOLabelStyle : GSOStyle
    {
        public double Opaque { get; set; }
        public Color OutlineColor { get; set; }
        public double OutlineWidth { get; set; }
        public GSOPoint2d TractionLineEndPos { get; set; }
        public double TracktionLineWidth { get; set; }
        public Color TractionLineColor { get; set; }
        public EnumTracktionLineType TracktionLineType { get; set; }
        public Color BackBeginColor { get; set; }
        public Color BackMidColor { get; set; }
        public Color BackEndColor { get; set; }
        public bool HasTracktionLine { get; set; }
        public GSOTextStyle TextStyle { get; } = new GSOTextStyle();
    }

    /// <summary>The text label a feature shows.</summary>
    public class GSOLabel
    {
        public string Text { get; set; } = "";
        public GSOLabelStyle Style { get; set; }
    }

    public enum EnumFieldType { SLTString, SLTInt, SLTDouble, SLTDateTime }

    public class GSOFieldDefn
    {
        public string Name { get; set; }
        public EnumFieldType Type { get; set; }
    }

    /// <summary>A feature: ID, name, geometry and named field values; a feature of a dataset shares its field list.</summary>
    public class GSOFeature
    {
        private static int lastTempID = -1;
        internal List<GSOFieldDefn> Fields = new List<GSOFieldDefn>();
        internal Dictionary<string, object> Values = new Dictionary<string, object>();
        internal GeoScene.Engine.GSOFeatureDataset Owner;

        public GSOFeature() { ID = lastTempID--; }
        public int ID { get; set; }
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
        public GSOGeometry Geometry { get; set; }
        public bool HighLight { get; set; }
        public bool Visible { get; set; } = true;
        public GSOLabel Label { get; set; }
        public virtual EnumFeatureType Type { get { return EnumFeatureType.Feature; } }
        public GeoScene.Engine.GSODataset Dataset { get { return Owner; } }
        public void SetVisibleDirectly(bool visible) { Visible = visible; }

        public int GetFieldCount() { return Fields.Count; }
        public GSOFieldDefn GetFieldDefn(int i) { return Fields[i]; }
        public GSOFieldDefn GetFieldDefn(string name) { return Fields.FirstOrDefault(f => f.Name == name); }

        private object Raw(string name)
        {
            object v;
            return Values.TryGetValue(name, out v) ? v : null;
        }
        private string NameOf(int i) { return i >= 0 && i < Fields.Count ? Fields[i].Name : null; }

        public object GetValue(string name)
        {
            object v = Raw(name);
            if (v != null) return v;
            var f = GetFieldDefn(name);
            if (f == null) return null;
            return f.Type == EnumFieldType.SLTString ? (object)"" : f.Type == EnumFieldType.SLTDateTime ? (object)DateTime.MinValue : 0.0;
        }

        public bool SetValue(string name, object value)
        {
            if (name == null) return false;
            if (GetFieldDefn(name) == null)
                Fields.Add(new GSOFieldDefn { Name = name, Type = value is double || value is float || value is int ? EnumFieldType.SLTDouble : value is DateTime ? EnumFieldType.SLTDateTime : EnumFieldType.SLTString });
            Values[name] = value;
            return true;
        }

        public bool IsFieldValueNull(string name) { var v = Raw(name); return v == null || v is DBNull; }

        public string GetFieldAsString(string name)
        {
            var v = Raw(name);
            if (v == null || v is DBNull) return "";
            return v is IFormattable ? ((IFormattable)v).ToString(null, CultureInfo.CurrentCulture) : v.ToString();
        }
        public string GetFieldAsString(int i) { return GetFieldAsString(NameOf(i)); }
        public double GetFieldAsDouble(string name)
        {
            var v = Raw(name);
            double d;
            if (v == null || v is DBNull) return 0;
            if (v is IConvertible && !(v is string)) return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            return double.TryParse(v.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }
        public float GetFieldAsFloat(string name) { return (float)GetFieldAsDouble(name); }
        public DateTime GetFieldAsDataTime(string name)
        {
            var v = Raw(name);
            DateTime d;
            if (v is DateTime) return (DateTime)v;
            return v != null && DateTime.TryParse(v.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
        }

        /// <summary>A copy with the same fields and values, a copied geometry and a new (unsaved) ID.</summary>
        public GSOFeature Clone()
        {
            var f = new GSOFeature { Name = Name, Description = Description, Visible = Visible, Fields = new List<GSOFieldDefn>(Fields) };
            f.Values = new Dictionary<string, object>(Values);
            f.Geometry = Geometry == null ? null : Geometry.Clone();
            return f;
        }

        public void Delete()
        {
            if (Owner != null) Owner.Remove(this);
        }

        public void ReleaseInnerPointer() { }
    }

    public class GSOFeatures
    {
        internal readonly List<GSOFeature> Items = new List<GSOFeature>();
        public GSOFeatures() { }
        internal GSOFeatures(IEnumerable<GSOFeature> items) { Items.AddRange(items); }
        public int Length { get { return Items.Count; } }
        public GSOFeature this[int i] { get { return Items[i]; } }
        public int Add(GSOFeature f) { Items.Add(f); return Items.Count - 1; }
        public void Remove(int i) { Items.RemoveAt(i); }
        public void RemoveAll() { Items.Clear(); }
        public void ReleaseInnerPointer() { }
        public GSOFeature FindByID(int id) { return Items.FirstOrDefault(f => f.ID == id); }
    }

    public enum EnumFeatureType { Feature, Folder, GSO_FEATURE_TYPE_FOLDER = Folder }

    /// <summary>A feature that holds other features.</summary>
    public class GSOFeatureFolder : GSOFeature
    {
        public GSOFeatures Features { get; } = new GSOFeatures();
        public override EnumFeatureType Type { get { return EnumFeatureType.Folder; } }
    }
}

namespace GeoScene.Data
{
    public enum EnumSizeIndex { enumSizeBorder, enumSizeMargin, enumSizeDivider, enumSizeOffset, enumSizeArrow, enumSizePadding, enumSizeSeparator, enumSizePin, enumSizeWidth }
    public enum EnumSizeIndexEx { enumSizeImageMinWidth, enumSizeImageMinHeight, SizeIndex_4, SizeIndex_5 }
    public enum EnumToolTipDirection { direction_auto }
    public enum EnumBkColorTypeEx { bk_none }

    /// <summary>The engine's HTML balloon over the globe: keeps its settings; while shown, the globe control whose handle
    /// owns it draws its text at the given point.</summary>
    public class GSOBalloon
    {
        private bool visible;
        private readonly GeoScene.Globe.GSOGlobeControl owner;
        internal Point Position;
        public GSOBalloon(IntPtr owner)
        {
            this.owner = System.Windows.Forms.Control.FromHandle(owner) as GeoScene.Globe.GSOGlobeControl;
            if (this.owner != null) this.owner.Balloons.Add(this);
        }
        public string CacheFilePath { get; set; }
        public bool EscapeSequencesEnabled { get; set; }
        public bool HyperlinkEnabled { get; set; }
        public int Opaque { get; set; }
        public int MaxWidth { get; set; }
        public string Text { get; private set; }
        public void SetSize(EnumSizeIndex index, int size) { }
        public void SetDirection(EnumToolTipDirection direction) { }
        public void SetShadow(int x, int y, int size, bool soft, int darkness, int sharpness) { }
        public void ShowBalloon(int x, int y, string text) { Text = text; Position = new Point(x, y); visible = true; Redraw(); }
        public void HideBalloon() { visible = false; Redraw(); }
        void Redraw() { if (owner != null) owner.Redraw(); }
        public bool IsVisible() { return visible; }
    }

    public class GSOBalloonEx : GSOBalloon
    {
        public GSOBalloonEx(IntPtr owner) : base(owner) { }
        public void SetSize(EnumSizeIndexEx index, int size) { }
        public void SetBorder(Color color, int width, int radius) { }
        public void SetColorBkType(EnumBkColorTypeEx type) { }
    }

    /// <summary>Projections by proj-like string: "+proj=tmerc" (Gauss-Krüger) with lon_0, lat_0, k, x_0, y_0 and
    /// ellps (GRS80, WGS84, krass, IAU76) or a/b/rf; an empty string is the identity.</summary>
    public static class GSOProjectManager
    {
        private static readonly List<Dictionary<string, string>> projects = new List<Dictionary<string, string>>();

        public static int AddProject(string proj)
        {
            var p = new Dictionary<string, string>();
            foreach (string tok in (proj ?? "").Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string t = tok.TrimStart('+');
                int eq = t.IndexOf('=');
                p[eq < 0 ? t : t.Substring(0, eq)] = eq < 0 ? "" : t.Substring(eq + 1);
            }
            projects.Add(p);
            return projects.Count - 1;
        }

        private static double D(Dictionary<string, string> p, string key, double def)
        {
            string s;
            return p.TryGetValue(key, out s) ? double.Parse(s, CultureInfo.InvariantCulture) : def;
        }

        private static void Ellipsoid(Dictionary<string, string> p, out double a, out double e2)
        {
            string el;
            p.TryGetValue("ellps", out el);
            double rf = el == "krass" ? 298.3 : el == "IAU76" ? 298.257 : el == "WGS84" ? 298.257223563 : 298.257222101;
            a = el == "krass" ? 6378245 : el == "IAU76" ? 6378140 : 6378137;
            a = D(p, "a", a);
            rf = D(p, "rf", rf);
            double f = p.ContainsKey("b") ? 1 - D(p, "b", a) / a : 1 / rf;
            e2 = f * (2 - f);
        }

        private static double Meridian(double a, double e2, double phi)
        {
            double e4 = e2 * e2, e6 = e4 * e2;
            return a * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * phi - (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * Math.Sin(2 * phi)
                + (15 * e4 / 256 + 45 * e6 / 1024) * Math.Sin(4 * phi) - 35 * e6 / 3072 * Math.Sin(6 * phi));
        }

        /// <summary>lon/lat degrees to x (easting), y (northing) metres.</summary>
        public static GSOPoint2d Forward(GSOPoint2d pt, int id)
        {
            var p = projects[id];
            if (!p.ContainsKey("proj") || p["proj"] == "longlat" || p["proj"] == "latlong") return pt;
            double a, e2;
            Ellipsoid(p, out a, out e2);
            double k0 = D(p, "k", D(p, "k_0", 1)), ep2 = e2 / (1 - e2);
            double phi = Geo.Rad(pt.Y), lam = Geo.Rad(pt.X - D(p, "lon_0", 0));
            double N = a / Math.Sqrt(1 - e2 * Math.Sin(phi) * Math.Sin(phi)), T = Math.Tan(phi) * Math.Tan(phi);
            double C = ep2 * Math.Cos(phi) * Math.Cos(phi), A = lam * Math.Cos(phi);
            double M = Meridian(a, e2, phi), M0 = Meridian(a, e2, Geo.Rad(D(p, "lat_0", 0)));
            double x = k0 * N * (A + (1 - T + C) * Math.Pow(A, 3) / 6 + (5 - 18 * T + T * T + 72 * C - 58 * ep2) * Math.Pow(A, 5) / 120);
            double y = k0 * (M - M0 + N * Math.Tan(phi) * (A * A / 2 + (5 - T + 9 * C + 4 * C * C) * Math.Pow(A, 4) / 24
                + (61 - 58 * T + T * T + 600 * C - 330 * ep2) * Math.Pow(A, 6) / 720));
            return new GSOPoint2d(x + D(p, "x_0", 0), y + D(p, "y_0", 0));
        }

        /// <summary>x, y metres back to lon/lat degrees.</summary>
        public static GSOPoint2d Inverse(GSOPoint2d pt, int id)
        {
            var p = projects[id];
            if (!p.ContainsKey("proj") || p["proj"] == "longlat" || p["proj"] == "latlong") return pt;
            double a, e2;
            Ellipsoid(p, out a, out e2);
            double k0 = D(p, "k", D(p, "k_0", 1)), ep2 = e2 / (1 - e2), lon0 = D(p, "lon_0", 0);
            double M = Meridian(a, e2, Geo.Rad(D(p, "lat_0", 0))) + (pt.Y - D(p, "y_0", 0)) / k0;
            double mu = M / (a * (1 - e2 / 4 - 3 * e2 * e2 / 64 - 5 * e2 * e2 * e2 / 256));
            double e1 = (1 - Math.Sqrt(1 - e2)) / (1 + Math.Sqrt(1 - e2));
            double phi1 = mu + (3 * e1 / 2 - 27 * Math.Pow(e1, 3) / 32) * Math.Sin(2 * mu) + (21 * e1 * e1 / 16 - 55 * Math.Pow(e1, 4) / 32) * Math.Sin(4 * mu)
                + 151 * Math.Pow(e1, 3) / 96 * Math.Sin(6 * mu) + 1097 * Math.Pow(e1, 4) / 512 * Math.Sin(8 * mu);
            double s = Math.Sin(phi1), c = Math.Cos(phi1), t = Math.Tan(phi1);
            double N1 = a / Math.Sqrt(1 - e2 * s * s), R1 = a * (1 - e2) / Math.Pow(1 - e2 * s * s, 1.5);
            double C1 = ep2 * c * c, T1 = t * t, Dd = (pt.X - D(p, "x_0", 0)) / (N1 * k0);
            double phi = phi1 - N1 * t / R1 * (Dd * Dd / 2 - (5 + 3 * T1 + 10 * C1 - 4 * C1 * C1 - 9 * ep2) * Math.Pow(Dd, 4) / 24
                + (61 + 90 * T1 + 298 * C1 + 45 * T1 * T1 - 252 * ep2 - 3 * C1 * C1) * Math.Pow(Dd, 6) / 720);
            double lam = (Dd - (1 + 2 * T1 + C1) * Math.Pow(Dd, 3) / 6 + (5 - 2 * C1 + 28 * T1 - 3 * C1 * C1 + 8 * ep2 + 24 * T1 * T1) * Math.Pow(Dd, 5) / 120) / c;
            return new GSOPoint2d(lon0 + lam * 180 / Math.PI, phi * 180 / Math.PI);
        }
    }
}

namespace GeoScene.Data
{
    /// <summary>WKT with z for the geometries the stand-in stores: POINT, LINESTRING, MULTILINESTRING, POLYGON.</summary>
    internal static class GSOWkt
    {
        static string Pts(GSOPoint3ds part) { return "(" + string.Join(", ", part.Items.Select(p => Geo.F(p.X) + " " + Geo.F(p.Y) + " " + Geo.F(p.Z))) + ")"; }

        public static string Write(GSOGeometry g)
        {
            var pt = g as GSOGeoPoint3D;
            if (pt != null) return "POINT (" + Geo.F(pt.X) + " " + Geo.F(pt.Y) + " " + Geo.F(pt.Z) + ")";
            var parts = g as GSOGeoParts;
            if (parts == null) return "";
            if (g is GSOGeoPolygon3D)
                return "POLYGON (" + string.Join(", ", parts.Parts.Select(r => Pts(r.Count > 0 ? new GSOPoint3ds(r.Items.Concat(new[] { r[0] })) : r))) + ")";
            string body = string.Join(", ", parts.Parts.Select(Pts));
            return parts.PartCount == 1 ? "LINESTRING " + body : "MULTILINESTRING (" + body + ")";
        }

        public static GSOGeometry Read(string wkt)
        {
            if (string.IsNullOrWhiteSpace(wkt)) return null;
            wkt = wkt.Trim();
            int open = wkt.IndexOf('(');
            if (open < 0) return null;
            string kind = wkt.Substring(0, open).Trim().ToUpperInvariant();
            string body = wkt.Substring(open).Trim();
            if (kind.StartsWith("POINT"))
            {
                var p = Parse(body.Trim('(', ')'));
                return p.Count == 0 ? null : new GSOGeoPoint3D { Position = p[0] };
            }
            GSOGeoParts g = kind.StartsWith("POLYGON") ? (GSOGeoParts)new GSOGeoPolygon3D() : new GSOGeoPolyline3D();
            if (kind.StartsWith("LINESTRING")) body = "(" + body + ")";
            body = body.Substring(1, body.Length - 2);
            foreach (string part in body.Split(new[] { ')' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string s = part.Trim().TrimStart(',').Trim().TrimStart('(');
                if (s.Length > 0) g.AddPart(new GSOPoint3ds(Parse(s)));
            }
            if (g is GSOGeoPolygon3D)
                foreach (var ring in g.Parts)
                    if (ring.Count > 3 && ring[0].Equals(ring[ring.Count - 1])) ring.Items.RemoveAt(ring.Count - 1);
            return g;
        }

        static List<GSOPoint3d> Parse(string s)
        {
            var list = new List<GSOPoint3d>();
            foreach (string xyz in s.Split(','))
            {
                var n = xyz.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                if (n.Length >= 2) list.Add(new GSOPoint3d(n[0], n[1], n.Length > 2 ? n[2] : 0));
            }
            return list;
        }
    }
}

namespace GeoScene.Data
{
    /// <summary>Other names the program gives the geometry types (compared with GSOGeometry.Type).</summary>
    public static class GSOGeoType { public const EnumGeometryType GeoPolyline3D = EnumGeometryType.GeoPolyline3D; }
    public static class GSOEnumGeoType3D { public const EnumGeometryType GT3_Point = EnumGeometryType.GeoPoint3D; }
    public static class EnumGeometryType3D { public const EnumGeometryType gtPolyline = EnumGeometryType.GeoPolyline3D; }

    public enum EnumTracktionLineType { StraightLine, TLT_Straight = StraightLine }
}

namespace GeoScene.Data
{
    /// <summary>The globe's mouse actions, under every name the program uses (each name its own value).</summary>
    public enum EnumAction3D
    {
        Roam, None, emNone, geNone, DoNothing, doNothing, ActionNull, Default, DefaultAction, DrawNone,
        Select, SelectObject, SelectFeature, ToolSelect, Measure, GradTrack, FeaturePointLabel,
        TrackPolygon, SelectContourLine, TrackPolyline, TrackPolyLine, ViewDistance, DrawSection, TrackROI,
        DrawPolyLine, DrawPolyline, drawPipeline, DrawPolygon,
        DrawMIndPile, FlyAlongPolyline, MeasureLength, emAreaMeasure, emFlyControl, emHeightMeasure,
        emNorthMeasure, emRoadWalk
    }

    public enum EnumCameraMode { ObliqueView, PlanView, FPSView }
}

namespace GeoScene.Data
{
    public enum EnumEditType { Delete, emEditDelete = Delete }
    public enum EnumTrackMode { geManualTrack, emLimit2DPlane, SpaceTrack }
    public enum EnumGeoReferenceType { UnknownReferenced, GeoReferenced }

    /// <summary>A point with a text (the engine's 3D marker).</summary>
    public class GSOGeoMarker : GSOGeoPoint3D
    {
        public override Data.EnumGeometryType Type { get { return Data.EnumGeometryType.GSO_GEO_POINTPLACEMARK; } }
        public string Text { get; set; }
    }

    public class GSOGeoModel : GSOGeoPoint3D
    {
        public override Data.EnumGeometryType Type { get { return Data.EnumGeometryType.GeoModel; } }
        public string FilePath { get; set; }
    }

    /// <summary>A particle effect at a point: keeps its values; Play does nothing.</summary>
    public class GSOGeoParticle : GSOGeoPoint3D
    {
        public override Data.EnumGeometryType Type { get { return Data.EnumGeometryType.GeoParticle; } }
        public void SetPosition(double x, double y, double z) { Position = new GSOPoint3d(x, y, z); }
        public void AddEmitter(GSOParticleEmitter emitter) { }
        public void Play() { }
    }

    public class GSOParticleEmitter
    {
        public string TexturePath { get; set; }
        public float VelFix { get; set; }
        public float VelRnd { get; set; }
        public float GravityAcc { get; set; }
        public float AngleXYFix { get; set; }
        public float AngleXYRnd { get; set; }
        public float AngleXZFix { get; set; }
        public float AngleXZRnd { get; set; }
        public float LifeFix { get; set; }
        public float LifeRnd { get; set; }
        public float RotFix { get; set; }
        public float RotRnd { get; set; }
        public float RotVelFix { get; set; }
        public float RotVelRnd { get; set; }
        public float EmitPerSec { get; set; }
        public bool IsLumAdded { get; set; }
        public Color ColorRndStart { get; set; }
        public Color ColorRndEnd { get; set; }
        public void SetSizeFix(float start, float end) { }
        public void AddEffector(GSOColorParticleEffector effector) { }
    }
    public class GSORingParticleEmitter : GSOParticleEmitter { }
    public class GSOPointParticleEmitter : GSOParticleEmitter { }

    public class GSOColorParticleEffector
    {
        public float StartTime { get; set; }
        public float EndTime { get; set; }
        public void SetColorChanged(int r, int g, int b, float a) { }
    }

    public class GSORoute
    {
        internal readonly GSOPoint3ds Points = new GSOPoint3ds();
        public void Add(GSOPoint3d p) { Points.Add(p); }
        public bool CircleRoute { get; set; }
        public double Speed { get; set; }
        public double RotateSpeed { get; set; }
        public EnumAltitudeMode AltitudeMode { get; set; }
    }

    /// <summary>A model moving along a route: keeps its values; Play does nothing.</summary>
    public class GSOGeoDynamicRoute : GSOGeometry
    {
        public override Data.EnumGeometryType Type { get { return Data.EnumGeometryType.GeoDynamicRoute; } }
        public GSOGeometry ActorGeometry { get; set; }
        public GSORoute Route { get; set; }
        public void Play() { }
        internal override IEnumerable<GSOPoint3d> AllPoints { get { return Route == null ? Enumerable.Empty<GSOPoint3d>() : Route.Points.Items; } }
        internal override void Offset(double dx, double dy, double dz) { }
        public override GSOGeometry Clone() { return (GSOGeometry)MemberwiseClone(); }
    }

    /// <summary>An excavation pit of the terrain: keeps its values.</summary>
    public class GSOGeoPit
    {
        public GSOGeoPolygon3D PitPolygon { get; set; }
        public double PitDepth { get; set; }
        public bool PitDepthUsing { get; set; }
        public double PitBottomAlt { get; set; }
    }
}
