// Stand-in for the GeoScene globe engine (3D engine, not served): the globe and its control. The control draws a flat
// plan of the visible layers' features (lon/lat to pixels around the camera) and turns the mouse into the engine's
// events by Globe.Action: a pick selects the feature on top (a point over a line over a polygon), tracking actions
// collect clicked points and end on double-click, right-click shows the ContextMenuStrip of the control's parent.
// EndTrack and PickFeature do the same from code. Shown balloons are drawn as boxes of their text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Globe
{
    public class GSOCameraState
    {
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public double Altitude { get; set; }
        public double Distance { get; set; } = 20000000;
        public double Tilt { get; set; }
        public double Heading { get; set; }
        public EnumAltitudeMode AltitudeMode { get; set; }
        internal GSOCameraState Copy() { return (GSOCameraState)MemberwiseClone(); }
    }

    public class FeatureMouseClickEventArgs : EventArgs
    {
        internal FeatureMouseClickEventArgs(GSOFeature f, Point pos) { Feature = f; MousePos = pos; }
        public GSOFeature Feature { get; }
        public Point MousePos { get; }
    }
    public class FeatureMouseHoverEventArgs : FeatureMouseClickEventArgs
    {
        internal FeatureMouseHoverEventArgs(GSOFeature f, Point pos) : base(f, pos) { }
    }
    public class TrackPolygonEndEventArgs : EventArgs
    {
        internal TrackPolygonEndEventArgs(GSOGeoPolygon3D polygon) { Polygon = polygon; }
        public GSOGeoPolygon3D Polygon { get; }
    }
    public class TrackPolylineEndEventArgs : EventArgs
    {
        internal TrackPolylineEndEventArgs(GSOGeoPolyline3D polyline) { Polyline = polyline; }
        public GSOGeoPolyline3D Polyline { get; }
    }
    public class TrackRectEndEventArgs : TrackPolygonEndEventArgs
    {
        internal TrackRectEndEventArgs(GSOGeoPolygon3D polygon, Point start, Point end) : base(polygon)
        {
            StartPos = start; EndPos = end;
            Rect = Rectangle.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
        }
        public Point StartPos { get; }
        public Point EndPos { get; }
        public Rectangle Rect { get; }
    }
    public class HudControlMouseDownEventArgs : EventArgs
    {
        internal HudControlMouseDownEventArgs(GSOHudButton c) { HudControl = c; }
        public GSOHudButton HudControl { get; }
    }
    public class HudControlMouseIntoEventArgs : HudControlMouseDownEventArgs { internal HudControlMouseIntoEventArgs(GSOHudButton c) : base(c) { } }
    public class HudControlMouseOutEventArgs : HudControlMouseDownEventArgs { internal HudControlMouseOutEventArgs(GSOHudButton c) : base(c) { } }
    public class CameraBeginMoveEventArgs : EventArgs { }

    public delegate void FeatureMouseClickEventHandler(object sender, FeatureMouseClickEventArgs e);
    public delegate void FeatureMouseHoverEventHandler(object sender, FeatureMouseHoverEventArgs e);
    public delegate void TrackPolygonEndEventHandler(object sender, TrackPolygonEndEventArgs e);
    public delegate void TrackPolylineEndEventHandler(object sender, TrackPolylineEndEventArgs e);
    public delegate void TrackRectEndEventHandler(object sender, TrackRectEndEventArgs e);
    public delegate void HudControlMouseDownEventHandler(object sender, HudControlMouseDownEventArgs e);
    public delegate void HudControlMouseIntoEventHandler(object sender, HudControlMouseIntoEventArgs e);
    public delegate void HudControlMouseOutEventHandler(object sender, HudControlMouseOutEventArgs e);
    public delegate void CameraBeginMoveEventHandler(object sender, CameraBeginMoveEventArgs e);

    public enum EnumAlign { GSO_ALIGN_LEFT_TOP, GSO_ALIGN_RIGHT_BOTTOM }
    public enum EnumStatusBarText { GSO_STATUS_TEXT_CAMERA_STATE }
    public enum EnumFlyRepeatValueType { Repeat_Cycle, Repeat_Swing }

    /// <summary>A part of the globe's display that can be shown or hidden (status bar, grid, atmosphere, …).</summary>
    public class GSOGlobeElement
    {
        public bool Visible { get; set; }
        /// <summary>
        /// Does nothing here: the status bar shows no camera-state text, where the engine shows or
        /// hides the chosen status item.
        /// </summary>
        public void SetTextVisible(EnumStatusBarText text, bool visible) { }
        /// <summary>
        /// Ignores the projection string; the control always draws its own flat plan around the
        /// camera.
        /// </summary>
        public void SetProject(string proj) { }
    }

    /// <summary>The engine's measuring tools: keep their values.</summary>
    public class GSORuler { public bool SpaceMeasure { get; set; } }

    /// <summary>The engine's track tools: keep their values (the control does the tracking).</summary>
    public class GSOTrackTool
    {
        public EnumTrackMode TrackMode { get; set; }
        public bool VerticalLineVisible { get; set; }
        public GSOSimplePolygonStyle3D TrackingPolygonStyle { get; } = new GSOSimplePolygonStyle3D();
        public GSOSimplePolygonStyle3D PolygonStyle { get; } = new GSOSimplePolygonStyle3D();
        /// <summary>
        /// Empty here: the control's tracked points and LastTrack stay as they are. Only the
        /// globe's ClearLastTrackPolyline, ClearLastTrackPolygon or ClearAnalysis removes a
        /// finished track.
        /// </summary>
        public void Clear() { }
    }

    public class GSOTerrain
    {
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class GSOTerrains
    {
        /// <summary>
        /// Nothing can add to this list, so Count is always 0 and the indexer and Remove throw for
        /// any index, whereas the engine lists its loaded terrains.
        /// </summary>
        private readonly List<GSOTerrain> items = new List<GSOTerrain>();
        public int Count { get { return items.Count; } }
        public GSOTerrain this[int i] { get { return items[i]; } }
        public void Remove(int i) { items.RemoveAt(i); }
    }

    /// <summary>Distances between pipes in plan, with the nearest points (z taken on each pipe).</summary>
    public class GSOAnalysis3D
    {
        /// <summary>Plan distance between two lines (0 where they cross); p1/p3 on line1, p2/p4 on line2; -1 without geometry.</summary>
        public double ComputeHorizonDistance(GSOGeoPolyline3D line1, GSOGeoPolyline3D line2, out GSOPoint3d p1, out GSOPoint3d p2, out GSOPoint3d p3, out GSOPoint3d p4, bool unused)
        {
            double angle;
            p1 = p2 = new GSOPoint3d();
            double d = line1 == null || line2 == null ? -1 : Geo.Closest(line1, line2, out p1, out p2, out angle);
            p3 = p1;
            p4 = p2;
            return d;
        }

        /// <summary>Plan distance between two lines with the nearest points, the angle between them (degrees) and end.Z − start.Z.</summary>
        public double ComputeTwoGeoPolylineDistance(GSOGeoPolyline3D line1, GSOGeoPolyline3D line2, out GSOPoint3d start, out GSOPoint3d end, out double angle, out double verticalDistance, bool unused1, bool unused2, double unused3)
        {
            start = end = new GSOPoint3d();
            angle = verticalDistance = 0;
            if (line1 == null || line2 == null) return -1;
            double d = Geo.Closest(line1, line2, out start, out end, out angle);
            verticalDistance = end.Z - start.Z;
            return d;
        }
    }

    /// <summary>An image button over the globe; clicks and hovering raise the control's HudControl events.</summary>
    public class GSOHudButton
    {
        internal Image Image;
        internal Point Offset;
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public bool FadeOut { get; set; }
        public EnumAlign Align { get; set; }
        public bool HeightFixed { get; set; }
        public bool WidthFixed { get; set; }
        public int MinOpaque { get; set; }
        public int MaxOpaque { get; set; }
        public void SetImage(string path) { path = path.Replace('\\', '/'); Image = System.IO.File.Exists(path) ? Image.FromFile(path) : null; }
        public void SetOffset(int x, int y) { Offset = new Point(x, y); }

        internal Rectangle Bounds(Size view)
        {
            var size = Image == null ? new Size(32, 32) : Image.Size;
            return Align == EnumAlign.GSO_ALIGN_LEFT_TOP ? new Rectangle(Offset, size)
                : new Rectangle(view.Width - Offset.X - size.Width, view.Height - Offset.Y - size.Height, size.Width, size.Height);
        }
    }

    /// <summary>The globe: layers, data, camera, selection and action; the control draws and raises its events.</summary>
    public class GSOGlobe
    {
        internal readonly GSOGlobeControl Control;
        internal readonly List<KeyValuePair<GSOFeature, GSOLayer>> Selection = new List<KeyValuePair<GSOFeature, GSOLayer>>();
        internal readonly List<GSOHudButton> Huds = new List<GSOHudButton>();
        internal readonly List<GSOGeoPit> Pits = new List<GSOGeoPit>();
        private readonly List<Tuple<GSOLayer, GSOFeature>> undo = new List<Tuple<GSOLayer, GSOFeature>>(), redo = new List<Tuple<GSOLayer, GSOFeature>>();
        private GSOCameraState camera = new GSOCameraState();
        private EnumAction3D action = EnumAction3D.Roam;

        internal GSOGlobe(GSOGlobeControl control)
        {
            Control = control;
            Layers = new GSOLayers(this);
            MemoryLayer = new GSOFeatureLayer(new GSOFeatureDataset { Name = "MemoryLayer", Caption = "MemoryLayer" }) { Globe = this };
        }

        public GSOLayers Layers { get; }
        public GSODataManager DataManager { get; } = new GSODataManager();
        public GSOLayer MemoryLayer { get; }
        public GSOLayer DestLayerFeatureAdd { get; set; }
        public GSOTerrains Terrains { get; } = new GSOTerrains();
        public GSOAnalysis3D Analysis3D { get; } = new GSOAnalysis3D();
        public GSOTrackTool TrackPolylineTool { get; } = new GSOTrackTool();
        public GSOTrackTool TrackPolygonTool { get; } = new GSOTrackTool();
        public GSOTrackTool TrackRectTool { get; } = new GSOTrackTool();
        public GSORuler DistanceRuler { get; } = new GSORuler();
        public GSORuler AreaRuler { get; } = new GSORuler();
        public GSOGlobeElement StatusBar { get; } = new GSOGlobeElement { Visible = true };
        public GSOGlobeElement UnderGroundFloor { get; } = new GSOGlobeElement();
        public GSOGlobeElement LatLonGrid { get; } = new GSOGlobeElement();
        public GSOGlobeElement Atmosphere { get; } = new GSOGlobeElement { Visible = true };
        public GSOGlobeElement ScalerControl { get; } = new GSOGlobeElement { Visible = true };
        public GSOGlobeElement OverviewControl { get; } = new GSOGlobeElement();
        public GSOGlobeElement ControlPanel { get; } = new GSOGlobeElement { Visible = true };
        public EnumCameraMode CameraMode { get; set; }
        public double GroundOpaque { get; set; } = 100;
        public double FlyToPointSpeed { get; set; } = 1;
        public double FlyAlongLineSpeed { get; set; }
        public double FlyAlongLineRotateSpeed { get; set; }
        public int CurFlyID { get; set; }
        public bool EditSnapObject { get; set; }
        public bool UserBackgroundColorValid { get; set; }
        public Color UserBackgroundColor { get; set; }
        public double MaxUserBackgroundAlt { get; set; }
        public bool MouseRoamingEnable { get; set; } = true;
        public bool ModelUseLighting { get; set; }
        public double MinModelVisibleSize { get; set; }
        public bool IsReleaseMemOutOfView { get; set; }
        public bool FeatureMouseOverEnable { get; set; } = true;
        public bool Antialiasing { get; set; }

        /// <summary>
        /// Connects to nothing here, so no layer ever arrives from a server; AfterNetLayerAddEvent
        /// is raised only by Layers.Add with a feature dataset.
        /// </summary>
        public void ConnectServer(string ip, int port, string user, string password) { }
        /// <summary>
        /// Does nothing: this control draws no measurement, so there is none to clear.
        /// </summary>
        public void ClearMeasure() { }
        /// <summary>Joins each selected pipe to the next: a copy of the first, in its layer, between their nearest end points.</summary>
        public void InsertJointPipeline(bool unused)
        {
            for (int i = 1; i < Selection.Count; i++)
            {
                var first = Selection[i - 1];
                var l1 = first.Key.Geometry as GSOGeoPolyline3D;
                var l2 = Selection[i].Key.Geometry as GSOGeoPolyline3D;
                if (first.Value == null || l1 == null || l2 == null || !l1.AllPoints.Any() || !l2.AllPoints.Any()) continue;
                var ends = (from p in new[] { l1.AllPoints.First(), l1.AllPoints.Last() }
                            from q in new[] { l2.AllPoints.First(), l2.AllPoints.Last() }
                            orderby Geo.Ground(p, q) select new[] { p, q }).First();
                if (Geo.Ground(ends[0], ends[1]) == 0) continue;
                var joint = first.Key.Clone();
                var line = new GSOGeoPolyline3D { Style = l1.Style, AltitudeMode = l1.AltitudeMode };
                line.AddPart(new GSOPoint3ds(ends));
                joint.Geometry = line;
                joint.Name = first.Key.Name + "-" + Selection[i].Key.Name;
                first.Value.AddFeature(joint);
            }
            Changed();
        }
        /// <summary>
        /// Empty here, like FlyAroundEye and FlyAroundCenter below: the camera does not move, and
        /// CurFlyID and the fly speeds are never read.
        /// </summary>
        public void FlyEyeAlongWithLine(GSOGeoPolyline3D line, double above, double tilt, bool unused1, double unused2, bool unused3) { }
        public void FlyAroundEye(double angle, EnumFlyRepeatValueType repeat) { }
        public void FlyAroundCenter(double angle, EnumFlyRepeatValueType repeat) { }
        /// <summary>
        /// Jumps at once instead of flying. Only the point's longitude and latitude reach the
        /// camera, and the distance only when it is positive. The altitude mode, heading, tilt and
        /// FlyToPointSpeed are ignored.
        /// </summary>
        public void FlyToPosition(GSOPoint3d p, EnumAltitudeMode mode, double heading, double tilt, double distance) { JumpToPosition(p, mode, distance); }
        /// <summary>
        /// Jumps to the centre of the feature's extent. Heading, tilt and distance are dropped, so
        /// JumpToFeature gets its default distance of 0 and the camera keeps its current distance.
        /// </summary>
        public void FlyToFeature(GSOFeature f, double heading, double tilt, double distance) { JumpToFeature(f); }

        /// <summary>Clears the engine's own analysis displays: pits and the last tracked shape.</summary>
        public void ClearAnalysis() { Pits.Clear(); Control.LastTrack = null; Changed(); }
        public void ClearLastTrackPolyline() { if (Control.LastTrack is GSOGeoPolyline3D) Control.LastTrack = null; Changed(); }
        public void ClearLastTrackPolygon() { if (Control.LastTrack is GSOGeoPolygon3D) Control.LastTrack = null; Changed(); }
        public void AddPit(string name, GSOGeoPit pit) { Pits.Add(pit); Changed(); }
        public void RemoveAllPits() { Pits.Clear(); Changed(); }

        /// <summary>Records a deleted feature; UnDoEdit puts it back into its layer, ReDoEdit deletes it again.</summary>
        public void AddToEditHistroy(GSOLayer layer, GSOFeature feature, EnumEditType type) { undo.Add(Tuple.Create(layer, feature)); redo.Clear(); }
        public void UnDoEdit() { Move(undo, redo, true); }
        public void ReDoEdit() { Move(redo, undo, false); }
        void Move(List<Tuple<GSOLayer, GSOFeature>> from, List<Tuple<GSOLayer, GSOFeature>> to, bool restore)
        {
            if (from.Count == 0) return;
            var e = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            if (restore) e.Item1.AddFeature(e.Item2); else e.Item1.RemoveFeatureByID(e.Item2.ID);
            to.Add(e);
            Changed();
        }

        /// <summary>The feature under a pixel, its layer and the point hit (the feature's nearest vertex height, else z = 0).</summary>
        public GSOFeature HitTest(int x, int y, out GSOLayer layer, out GSOPoint3d point, bool unused1, bool unused2, double unused3)
        {
            var f = Control.FeatureAt(x, y, out layer);
            point = ScreenToScene(x, y);
            if (f != null && f.Geometry != null)
            {
                var at = point;
                point = new GSOPoint3d(at.X, at.Y, f.Geometry.AllPoints.OrderBy(p => Math.Abs(p.X - at.X) + Math.Abs(p.Y - at.Y)).First().Z);
            }
            return f;
        }

        /// <summary>Ground height (the stand-in's ground is flat at 0).</summary>
        public double GetZ(double lon, double lat) { return 0; }

        public EnumAction3D Action
        {
            get { return action; }
            set { action = value; Control.CancelTrack(); }
        }

        public GSOCameraState CameraState
        {
            get { return camera; }
            set { camera = value.Copy(); Changed(); }
        }
        public void JumpToCameraState(GSOCameraState state) { CameraState = state; }

        public int SelObjectCount { get { return Selection.Count; } }
        public GSOFeature SelectedObject { get { return Selection.Count == 0 ? null : Selection[0].Key; } }
        public GSOLayer SelectedObjectLayer { get { return Selection.Count == 0 ? null : Selection[0].Value; } }

        public void GetSelectObject(int i, out GSOFeature feature, out GSOLayer layer)
        {
            feature = i >= 0 && i < Selection.Count ? Selection[i].Key : null;
            layer = i >= 0 && i < Selection.Count ? Selection[i].Value : null;
        }

        internal GSOLayer LayerOf(GSOFeature f)
        {
            lock (Layers.Items) return Layers.Items.Concat(new[] { MemoryLayer }).FirstOrDefault(l => l.Features.Contains(f));
        }

        internal void Select(GSOFeature f, bool add)
        {
            if (!add) Selection.Clear();
            int at = Selection.FindIndex(s => s.Key == f);
            if (at >= 0) Selection.RemoveAt(at);
            else if (f != null) Selection.Add(new KeyValuePair<GSOFeature, GSOLayer>(f, LayerOf(f)));
            Changed();
        }

        internal void Changed() { Control.Redraw(); }
        internal void RaiseLayerAdded(GSOLayer layer) { Control.OnLayerAdded(layer); }

        public void Refresh() { Changed(); }
        public void AddHudControl(GSOHudButton hud) { Huds.Add(hud); Changed(); }

        public void JumpToPosition(GSOPoint3d p, EnumAltitudeMode mode, double distance = 0)
        {
            camera.Longitude = p.X;
            camera.Latitude = p.Y;
            if (distance > 0) camera.Distance = distance;
            Changed();
        }

        public void JumpToFeature(GSOFeature f, double distance = 0)
        {
            if (f == null || f.Geometry == null || !f.Geometry.AllPoints.Any()) return;
            var pts = f.Geometry.AllPoints.ToList();
            JumpToPosition(new GSOPoint3d((pts.Min(p => p.X) + pts.Max(p => p.X)) / 2, (pts.Min(p => p.Y) + pts.Max(p => p.Y)) / 2, 0), EnumAltitudeMode.Absolute, distance);
        }

        /// <summary>Geographic point under a pixel of the control (z = 0).</summary>
        public GSOPoint3d ScreenToScene(int x, int y) { return Control.ToGeo(new PointF(x, y)); }
    }
}

namespace GeoScene.Globe
{
    public class GSOGlobeControl : Control
    {
        static readonly EnumAction3D[] PickActions = { EnumAction3D.Select, EnumAction3D.SelectObject, EnumAction3D.SelectFeature, EnumAction3D.ToolSelect, EnumAction3D.Measure, EnumAction3D.GradTrack, EnumAction3D.FeaturePointLabel };
        static readonly EnumAction3D[] PolygonTracks = { EnumAction3D.TrackPolygon, EnumAction3D.SelectContourLine };
        static readonly EnumAction3D[] PolylineTracks = { EnumAction3D.TrackPolyline, EnumAction3D.TrackPolyLine, EnumAction3D.ViewDistance, EnumAction3D.DrawSection };
        static readonly EnumAction3D[] PolylineDraws = { EnumAction3D.DrawPolyLine, EnumAction3D.DrawPolyline, EnumAction3D.drawPipeline };

        private readonly List<GSOPoint3d> track = new List<GSOPoint3d>();
        private Point? rectStart, dragFrom;
        private bool dragging;
        private Point mouse;
        private GSOHudButton hudOver;
        private GSOFeature hover;
        internal GSOGeometry LastTrack;
        internal readonly List<GSOBalloon> Balloons = new List<GSOBalloon>();

        public GSOGlobeControl()
        {
            Globe = new GSOGlobe(this);
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public GSOGlobe Globe { get; }

        public event FeatureMouseClickEventHandler FeatureMouseClickEvent;
        public event FeatureMouseHoverEventHandler FeatureMouseHoverEvent;
        public event TrackPolygonEndEventHandler TrackPolygonEndEvent;
        public event TrackPolylineEndEventHandler TrackPolylineEndEvent;
        public event TrackRectEndEventHandler TrackRectEndEvent;
        public event HudControlMouseDownEventHandler HudControlMouseDownEvent;
        public event HudControlMouseIntoEventHandler HudControlMouseIntoEvent;
        public event HudControlMouseOutEventHandler HudControlMouseOutEvent;
        public event AfterNetLayerAddEventHandler AfterNetLayerAddEvent;
        public event CameraBeginMoveEventHandler CameraBeginMoveEvent;

        public void ImmediatelyRefresh() { Redraw(); }
        /// <summary>
        /// Empty: painting goes through Invalidate and the control's double buffering, so there is
        /// no buffer to swap here.
        /// </summary>
        public void SwapBuffer() { }

        internal void OnLayerAdded(GSOLayer layer) { if (AfterNetLayerAddEvent != null) AfterNetLayerAddEvent(this, new AfterNetLayerAddEventArgs(layer)); }

        internal void Redraw()
        {
            if (!IsHandleCreated) return;
            if (InvokeRequired) BeginInvoke(new MethodInvoker(Invalidate));
            else Invalidate();
        }

        internal void CancelTrack() { track.Clear(); rectStart = null; Redraw(); }

        /// <summary>Metres per pixel: the camera distance spans the control's height.</summary>
        double MetresPerPixel { get { return Math.Max(0.001, Globe.CameraState.Distance) / Math.Max(1, Height); } }

        internal PointF ToScreen(GSOPoint3d p)
        {
            var c = Globe.CameraState;
            double mx = Geo.Rad(p.X - c.Longitude) * Geo.R * Math.Cos(Geo.Rad(c.Latitude)), my = Geo.Rad(p.Y - c.Latitude) * Geo.R;
            return new PointF((float)(Width / 2.0 + mx / MetresPerPixel), (float)(Height / 2.0 - my / MetresPerPixel));
        }

        internal GSOPoint3d ToGeo(PointF s)
        {
            var c = Globe.CameraState;
            double mx = (s.X - Width / 2.0) * MetresPerPixel, my = (Height / 2.0 - s.Y) * MetresPerPixel;
            return new GSOPoint3d(c.Longitude + mx / (Geo.R * Math.Cos(c.Latitude * Math.PI / 180)) * 180 / Math.PI, c.Latitude + my / Geo.R * 180 / Math.PI, 0);
        }

        IEnumerable<GSOLayer> VisibleLayers()
        {
            List<GSOLayer> layers;
            lock (Globe.Layers.Items) layers = Globe.Layers.Items.ToList();
            layers.Add(Globe.MemoryLayer);
            return layers.Where(l => l.Visible && (l.MaxVisibleAltitude <= 0 || Globe.CameraState.Distance <= l.MaxVisibleAltitude));
        }

        /// <summary>Distance in pixels from a screen point to a feature's geometry (0 inside a polygon).</summary>
        double PixelDistance(GSOFeature f, PointF s)
        {
            if (f.Geometry == null) return double.MaxValue;
            var pts = f.Geometry.AllPoints.Select(ToScreen).ToList();
            if (pts.Count == 0) return double.MaxValue;
            if (f.Geometry is GSOGeoPolygon3D && ((GSOGeoPolygon3D)f.Geometry).ContainsPoint(ToGeo(s).X, ToGeo(s).Y)) return 0;
            double best = pts.Min(p => Math.Sqrt((p.X - s.X) * (p.X - s.X) + (p.Y - s.Y) * (p.Y - s.Y)));
            var parts = f.Geometry as GSOGeoParts;
            if (parts != null)
                foreach (var part in parts.Parts)
                {
                    var ps = part.Items.Select(ToScreen).ToList();
                    if (f.Geometry is GSOGeoPolygon3D && ps.Count > 2) ps.Add(ps[0]);
                    for (int i = 1; i < ps.Count; i++) best = Math.Min(best, SegDist(s, ps[i - 1], ps[i]));
                }
            return best;
        }

        static double SegDist(PointF p, PointF a, PointF b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, l2 = dx * dx + dy * dy;
            double t = l2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / l2));
            double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>The visible, selectable feature within 6 pixels of a screen point that is drawn on top: a point before
        /// a line, a line before a polygon, then the nearest (the later layer on a tie).</summary>
        internal GSOFeature FeatureAt(int x, int y, out GSOLayer layer)
        {
            layer = null;
            GSOFeature best = null;
            double bestD = 6;
            int bestRank = 3;
            foreach (var l in VisibleLayers().Where(o => o.Selectable))
                foreach (var f in l.Features.ToList().Where(o => o.Visible))
                {
                    double d = PixelDistance(f, new PointF(x, y));
                    int rank = f.Geometry is GSOGeoPoint3D ? 0 : f.Geometry is GSOGeoPolygon3D ? 2 : 1;
                    if (d <= 6 && (rank < bestRank || rank == bestRank && d <= bestD)) { bestD = d; bestRank = rank; best = f; layer = l; }
                }
            return best;
        }

        /// <summary>Picks a feature as a click on it does: selects it (added to the selection with add) and raises FeatureMouseClickEvent.</summary>
        public void PickFeature(GSOFeature feature, bool add = false)
        {
            Globe.Select(feature, add);
            if (feature != null && FeatureMouseClickEvent != null)
                FeatureMouseClickEvent(this, new FeatureMouseClickEventArgs(feature, mouse));
        }

        /// <summary>Ends the current action's track with the given points (lon, lat, z), as a double-click does.</summary>
        public void EndTrack(params GSOPoint3d[] points)
        {
            track.Clear();
            track.AddRange(points);
            FinishTrack();
        }

        void FinishTrack()
        {
            var a = Globe.Action;
            var pts = new GSOPoint3ds(track);
            track.Clear();
            if ((PolygonTracks.Contains(a) || a == EnumAction3D.DrawPolygon) && pts.Count >= 3)
            {
                var polygon = new GSOGeoPolygon3D();
                polygon.AddPart(pts);
                if (a == EnumAction3D.DrawPolygon) AddDrawn(polygon);
                else
                {
                    LastTrack = polygon;
                    if (TrackPolygonEndEvent != null) TrackPolygonEndEvent(this, new TrackPolygonEndEventArgs(polygon));
                }
            }
            else if ((PolylineTracks.Contains(a) || PolylineDraws.Contains(a)) && pts.Count >= 2)
            {
                var line = new GSOGeoPolyline3D();
                line.AddPart(pts);
                if (PolylineDraws.Contains(a)) AddDrawn(line);
                else
                {
                    LastTrack = line;
                    if (TrackPolylineEndEvent != null) TrackPolylineEndEvent(this, new TrackPolylineEndEventArgs(line));
                }
            }
            else if (a == EnumAction3D.TrackROI && pts.Count >= 2)
            {
                double x0 = Math.Min(pts[0].X, pts[1].X), x1 = Math.Max(pts[0].X, pts[1].X), y0 = Math.Min(pts[0].Y, pts[1].Y), y1 = Math.Max(pts[0].Y, pts[1].Y);
                var rect = new GSOGeoPolygon3D();
                rect.AddPart(new GSOPoint3ds(new[] { new GSOPoint3d(x0, y0, 0), new GSOPoint3d(x1, y0, 0), new GSOPoint3d(x1, y1, 0), new GSOPoint3d(x0, y1, 0) }));
                if (TrackRectEndEvent != null) TrackRectEndEvent(this, new TrackRectEndEventArgs(rect, Point.Round(ToScreen(pts[0])), Point.Round(ToScreen(pts[1]))));
            }
            Redraw();
        }

        void AddDrawn(GSOGeometry g) { (Globe.DestLayerFeatureAdd ?? Globe.MemoryLayer).AddFeature(new GSOFeature { Geometry = g }); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            mouse = e.Location;
            var hud = Globe.Huds.LastOrDefault(h => h.Visible && h.Bounds(Size).Contains(e.Location));
            if (hud != null && e.Button == MouseButtons.Left)
            {
                if (HudControlMouseDownEvent != null) HudControlMouseDownEvent(this, new HudControlMouseDownEventArgs(hud));
            }
            else if (e.Button == MouseButtons.Left && Globe.Action == EnumAction3D.TrackROI) rectStart = e.Location;
            else if (e.Button == MouseButtons.Left && !Tracking) dragFrom = e.Location;
            base.OnMouseDown(e);
        }

        bool Tracking
        {
            get { var a = Globe.Action; return PolygonTracks.Contains(a) || PolylineTracks.Contains(a) || PolylineDraws.Contains(a) || a == EnumAction3D.DrawPolygon || a == EnumAction3D.TrackROI; }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            mouse = e.Location;
            var hud = Globe.Huds.LastOrDefault(h => h.Visible && h.Bounds(Size).Contains(e.Location));
            if (hud != hudOver)
            {
                if (hudOver != null && HudControlMouseOutEvent != null) HudControlMouseOutEvent(this, new HudControlMouseOutEventArgs(hudOver));
                hudOver = hud;
                if (hud != null && HudControlMouseIntoEvent != null) HudControlMouseIntoEvent(this, new HudControlMouseIntoEventArgs(hud));
            }
            if (dragFrom.HasValue && e.Button == MouseButtons.Left && (Globe.Action == EnumAction3D.Roam || !PickActions.Contains(Globe.Action)))
            {
                if (!dragging && dragFrom.Value != e.Location && CameraBeginMoveEvent != null) CameraBeginMoveEvent(this, new CameraBeginMoveEventArgs());
                dragging = true;
                var c = Globe.CameraState;
                var from = ToGeo(dragFrom.Value);
                var to = ToGeo(e.Location);
                c.Longitude -= to.X - from.X;
                c.Latitude -= to.Y - from.Y;
                dragFrom = e.Location;
            }
            GSOLayer layer;
            var f = FeatureAt(e.X, e.Y, out layer);
            if (f != hover)
            {
                hover = f;
                if (f != null && FeatureMouseHoverEvent != null) FeatureMouseHoverEvent(this, new FeatureMouseHoverEventArgs(f, e.Location));
            }
            Invalidate();
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragFrom = null;
            dragging = false;
            if (rectStart.HasValue && e.Button == MouseButtons.Left && rectStart.Value != e.Location)
            {
                track.Clear();
                track.Add(ToGeo(rectStart.Value));
                track.Add(ToGeo(e.Location));
                rectStart = null;
                FinishTrack();
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            mouse = e.Location;
            if (e.Button == MouseButtons.Right)
            {
                var menu = Parent == null ? null : Parent.ContextMenuStrip;
                if (menu != null) menu.Show(this, e.Location);
            }
            else if (e.Button == MouseButtons.Left && !Globe.Huds.Any(h => h.Visible && h.Bounds(Size).Contains(e.Location)))
            {
                if (Tracking && Globe.Action != EnumAction3D.TrackROI) track.Add(ToGeo(e.Location));
                else if (!Tracking)
                {
                    GSOLayer layer;
                    var f = FeatureAt(e.X, e.Y, out layer);
                    if (f != null) PickFeature(f, (ModifierKeys & Keys.Control) != 0);
                    else if ((ModifierKeys & Keys.Control) == 0) Globe.Select(null, false);
                }
                Invalidate();
            }
            base.OnMouseClick(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && Tracking && track.Count > 0) FinishTrack();
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (CameraBeginMoveEvent != null) CameraBeginMoveEvent(this, new CameraBeginMoveEventArgs());
            Globe.CameraState.Distance *= e.Delta > 0 ? 0.8 : 1.25;
            Invalidate();
            base.OnMouseWheel(e);
        }

        static readonly Color[] Palette = { Color.SteelBlue, Color.SeaGreen, Color.Chocolate, Color.MediumPurple, Color.Teal, Color.Olive, Color.IndianRed };

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int n = 0;
            var selected = new HashSet<GSOFeature>(Globe.Selection.Select(s => s.Key));
            foreach (var layer in VisibleLayers())
            {
                var color = Palette[n++ % Palette.Length];
                foreach (var f in layer.Features.ToList().Where(o => o.Visible && o.Geometry != null))
                {
                    var style = f.Geometry.Style as GSOLineStyle3D;
                    var c = f.HighLight || selected.Contains(f) ? Color.Red : style != null && style.LineColor.A > 0 ? style.LineColor : color;
                    Draw(g, f.Geometry, c, f.HighLight || selected.Contains(f) ? 3 : 1.5f);
                    if (f.Geometry is GSOGeoPoint3D && !string.IsNullOrEmpty(f.Name) && Globe.CameraState.Distance < 5000)
                        g.DrawString(f.Name, Font, Brushes.Black, ToScreen(((GSOGeoPoint3D)f.Geometry).Position));
                }
            }
            foreach (var pit in Globe.Pits.Where(p => p.PitPolygon != null)) Draw(g, pit.PitPolygon, Color.SaddleBrown, 1);
            if (LastTrack != null) Draw(g, LastTrack, Color.OrangeRed, 2);
            var live = track.Concat(Tracking && track.Count > 0 ? new[] { ToGeo(mouse) } : new GSOPoint3d[0]).Select(ToScreen).ToArray();
            if (live.Length > 1) using (var pen = new Pen(Color.OrangeRed, 2) { DashStyle = DashStyle.Dash }) g.DrawLines(pen, live);
            if (rectStart.HasValue) g.DrawRectangle(Pens.OrangeRed, Math.Min(rectStart.Value.X, mouse.X), Math.Min(rectStart.Value.Y, mouse.Y), Math.Abs(mouse.X - rectStart.Value.X), Math.Abs(mouse.Y - rectStart.Value.Y));
            foreach (var hud in Globe.Huds.Where(h => h.Visible))
            {
                var r = hud.Bounds(Size);
                if (hud.Image != null) g.DrawImage(hud.Image, r); else g.DrawRectangle(Pens.Gray, r);
            }
            foreach (var balloon in Balloons.Where(b => b.IsVisible())) DrawBalloon(g, balloon);
        }

        /// <summary>A box above and right of the balloon's point holding its text: rows and line breaks start a new line,
        /// cells end at a tab, other tags (an image among them) are dropped.</summary>
        void DrawBalloon(Graphics g, GSOBalloon balloon)
        {
            string text = Regex.Replace(balloon.Text ?? "", @"<br\s*/?>|</tr>|</p>|</div>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(Regex.Replace(text, "</t[dh]>", "\t", RegexOptions.IgnoreCase), "<[^>]*>", "");
            text = Regex.Replace(text, "\t*\n", "\n").Trim();
            using (var format = new StringFormat())
            {
                format.SetTabStops(0, Enumerable.Repeat(100f, 8).ToArray());
                var size = g.MeasureString(text, Font, balloon.MaxWidth > 0 ? balloon.MaxWidth : Width, format);
                var box = new RectangleF(Math.Max(0, Math.Min(balloon.Position.X + 8, Width - size.Width - 9)), Math.Max(0, balloon.Position.Y - size.Height - 16), size.Width + 8, size.Height + 8);
                g.FillRectangle(Brushes.LightYellow, box);
                g.DrawRectangle(Pens.DimGray, box.X, box.Y, box.Width, box.Height);
                g.DrawString(text, Font, Brushes.Black, new RectangleF(box.X + 4, box.Y + 4, size.Width, size.Height), format);
            }
        }

        void Draw(Graphics g, GSOGeometry geo, Color c, float width)
        {
            var point = geo as GSOGeoPoint3D;
            if (point != null)
            {
                var p = ToScreen(point.Position);
                using (var b = new SolidBrush(c)) g.FillEllipse(b, p.X - 3, p.Y - 3, 6, 6);
                return;
            }
            var parts = geo as GSOGeoParts;
            if (parts == null) return;
            using (var pen = new Pen(c, width))
                foreach (var part in parts.Parts)
                {
                    var ps = part.Items.Select(ToScreen).ToArray();
                    if (ps.Length < 2) continue;
                    if (geo is GSOGeoPolygon3D)
                    {
                        using (var b = new SolidBrush(Color.FromArgb(40, c))) g.FillPolygon(b, ps);
                        g.DrawPolygon(pen, ps);
                    }
                    else g.DrawLines(pen, ps);
                }
        }
    }
}
