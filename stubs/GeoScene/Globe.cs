// Stand-in for the GeoScene globe engine (3D engine, not served): namespace GeoScene.Globe, the globe, its layers,
// camera, tools and events. Layers hold real features; the plain layer file (.lgd) is a UTF-8 text file:
//   line 1  "LGD<TAB>fields<TAB>name:type ..." (type String|Int|Double|DateTime), then one feature a line:
//   "id<TAB>name<TAB>description<TAB>label text<TAB>WKT<TAB>value ..." (values in field order; \N is null; \t \n \\ escaped).
// An empty file is an empty layer. Rendering, camera, flights, HUD and the engine's own tools only keep values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Globe
{
    public enum EnumLayerType { FeatureLayer }

    public class GSOLayer
    {
        internal GSOGlobe Globe;

        internal GSOLayer(GSOFeatureDataset dataset) { Dataset = dataset; Caption = Name = dataset.Caption ?? dataset.Name; }

        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public bool Editable { get; set; }
        public bool Selectable { get; set; } = true;
        public double Opaque { get; set; } = 100;
        public double MaxVisibleAltitude { get; set; } = -1;
        public double ObjectMinVisiblePixelSize { get; set; }
        public EnumLayerType Type { get { return EnumLayerType.FeatureLayer; } }
        /// <summary>
        /// Only the centre of the bounds is set, halfway between the smallest and largest longitude
        /// and latitude of all feature points; unlike the engine's bounds rectangle it carries no
        /// edges or size.
        /// </summary>
        public GSORect2d LatLonBounds
        {
            get
            {
                var pts = Features.Where(f => f.Geometry != null).SelectMany(f => f.Geometry.AllPoints).ToList();
                return new GSORect2d { Center = pts.Count == 0 ? new GSOPoint2d() : new GSOPoint2d((pts.Min(p => p.X) + pts.Max(p => p.X)) / 2, (pts.Min(p => p.Y) + pts.Max(p => p.Y)) / 2) };
            }
        }
        public GSODataset Dataset { get; }
        internal List<GSOFeature> Features { get { return ((GSOFeatureDataset)Dataset).Features; } }

        public GSOFeatures GetAllFeatures() { return new GSOFeatures(Features); }
        public GSOFeature GetAt(int i) { return i >= 0 && i < Features.Count ? Features[i] : null; }
        public GSOFeature GetFeatureByID(int id) { return Features.FirstOrDefault(f => f.ID == id); }
        public GSOFeature AddFeature(GSOFeature f) { return ((GSOFeatureDataset)Dataset).AddFeature(f); }
        public void RemoveAt(int i) { if (i >= 0 && i < Features.Count) ((GSOFeatureDataset)Dataset).Remove(Features[i]); }
        public void RemoveFeatureByID(int id) { var f = GetFeatureByID(id); if (f != null) ((GSOFeatureDataset)Dataset).Remove(f); }
        public void RemoveAllFeature() { ((GSOFeatureDataset)Dataset).RemoveAllFeatures(); }
        public bool IsSameInnerObject(GSOLayer other) { return other != null && other.Dataset == Dataset; }
        public bool IsDestLayerFeatureAdd() { return Globe != null && Globe.DestLayerFeatureAdd == this; }

        /// <summary>Features named name (exact), or whose name contains it (not exact).</summary>
        public GSOFeatures GetFeatureByName(string name, bool exact)
        {
            return new GSOFeatures(Features.Where(f => exact ? f.Name == name : (f.Name ?? "").Contains(name ?? "")));
        }

        public GSOFeatures GetFeatureByFieldValue(string field, string value, bool exact)
        {
            return new GSOFeatures(Features.Where(f => exact ? f.GetFieldAsString(field) == value : f.GetFieldAsString(field).Contains(value ?? "")));
        }

        public GSOFeature[] GetFeaturesByIDs(int[] ids)
        {
            return (ids ?? new int[0]).Select(GetFeatureByID).Where(f => f != null).ToArray();
        }

        /// <summary>Features inside the polygon (whole) or touching it (not whole).</summary>
        public GSOFeatures FindFeaturesInPolygon(GSOGeoPolygon3D polygon, bool whole)
        {
            if (polygon == null) return new GSOFeatures();
            return new GSOFeatures(Features.Where(f => f.Geometry != null && polygon.Contains(f.Geometry, whole)));
        }

        /// <summary>Writes the layer as a plain layer file (see the top of this file).</summary>
        public bool SaveAs(string path)
        {
            var fields = new List<GSOFieldDefn>();
            foreach (var f in Features) foreach (var d in f.Fields) if (!fields.Any(o => o.Name == d.Name)) fields.Add(d);
            var sb = new StringBuilder("LGD\tfields");
            foreach (var d in fields) sb.Append('\t').Append(Esc(d.Name)).Append(':').Append(d.Type.ToString().Substring(3));
            sb.Append('\n');
            foreach (var f in Features)
            {
                sb.Append(f.ID).Append('\t').Append(Esc(f.Name)).Append('\t').Append(Esc(f.Description)).Append('\t').Append(Esc(f.Label == null ? "" : f.Label.Text)).Append('\t').Append(f.Geometry == null ? "" : GSOWkt.Write(f.Geometry));
                foreach (var d in fields)
                {
                    object v = f.IsFieldValueNull(d.Name) ? null : f.GetValue(d.Name);
                    sb.Append('\t').Append(v == null ? "\\N" : Esc(v is DateTime ? ((DateTime)v).ToString("s") : Convert.ToString(v, CultureInfo.InvariantCulture)));
                }
                sb.Append('\n');
            }
            File.WriteAllText(GSOLayers.Local(path), sb.ToString(), new UTF8Encoding(false));
            return true;
        }

        internal static GSOLayer Load(string path)
        {
            var ds = new GSOFeatureDataset { Name = Path.GetFileNameWithoutExtension(path.Replace('\\', '/')) };
            ds.Caption = ds.Name;
            string file = GSOLayers.Local(path);
            if (File.Exists(file))
            {
                var lines = File.ReadAllText(file, Encoding.UTF8).Split('\n').Where(l => l.Length > 0).Select(l => l.TrimEnd('\r').Split('\t')).ToList();
                if (lines.Count > 0 && lines[0][0] != "LGD") return null;
                var fields = lines.Count == 0 ? new List<GSOFieldDefn>() : lines[0].Skip(2).Select(c =>
                {
                    int colon = c.LastIndexOf(':');
                    return new GSOFieldDefn { Name = Unesc(c.Substring(0, colon)), Type = (EnumFieldType)Enum.Parse(typeof(EnumFieldType), "SLT" + c.Substring(colon + 1)) };
                }).ToList();
                ds.Fields.AddRange(fields);
                foreach (var cells in lines.Skip(1))
                {
                    var f = new GSOFeature { ID = int.Parse(cells[0]), Name = Unesc(cells[1]), Description = Unesc(cells[2]), Geometry = GSOWkt.Read(cells[4]) };
                    if (cells[3].Length > 0) f.Label = new GSOLabel { Text = Unesc(cells[3]) };
                    for (int i = 0; i < fields.Count && i + 5 < cells.Length; i++)
                        if (cells[i + 5] != "\\N") f.Values[fields[i].Name] = Parse(fields[i].Type, Unesc(cells[i + 5]));
                    ds.AddFeature(f);
                }
            }
            return new GSOFeatureLayer(ds);
        }

        static object Parse(EnumFieldType t, string s)
        {
            var ci = CultureInfo.InvariantCulture;
            if (t == EnumFieldType.SLTInt) return int.Parse(s, ci);
            if (t == EnumFieldType.SLTDouble) return double.Parse(s, ci);
            if (t == EnumFieldType.SLTDateTime) return DateTime.Parse(s, ci);
            return s;
        }

        static string Esc(string s) { return (s ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unesc(string s)
        {
            if (s.IndexOf('\\') < 0) return s;
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }

    public class GSORect2d
    {
        public GSOPoint2d Center { get; internal set; }
    }

    public class GSOFeatureLayer : GSOLayer
    {
        internal GSOFeatureLayer(GSOFeatureDataset dataset) : base(dataset) { }
    }

    public class AfterNetLayerAddEventArgs : EventArgs
    {
        internal AfterNetLayerAddEventArgs(GSOLayer layer) { Layer = layer; }
        public GSOLayer Layer { get; }
    }
    public delegate void AfterNetLayerAddEventHandler(object sender, AfterNetLayerAddEventArgs e);

    public class GSOLayers
    {
        private readonly GSOGlobe globe;
        internal readonly List<GSOLayer> Items = new List<GSOLayer>();
        internal GSOLayers(GSOGlobe globe) { this.globe = globe; }

        internal static string Local(string path) { return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path; }

        public int Count { get { return Items.Count; } }
        public GSOLayer this[int i] { get { return i >= 0 && i < Items.Count ? Items[i] : null; } }
        public GSOLayer this[string caption] { get { return GetLayerByCaption(caption); } }
        public GSOLayer GetLayerByCaption(string caption) { return Items.FirstOrDefault(l => l.Caption == caption); }

        /// <summary>Opens a plain layer file (.lgd); a missing file gives an empty layer that SaveAs can write.</summary>
        public GSOLayer Add(string path)
        {
            var layer = GSOLayer.Load(path);
            return layer == null ? null : Insert(layer);
        }

        /// <summary>Adds a feature dataset as a layer and raises the globe control's AfterNetLayerAddEvent.</summary>
        public GSOLayer Add(GSODataset dataset)
        {
            var fds = dataset as GSOFeatureDataset;
            if (fds == null) return null;
            var layer = Insert(new GSOFeatureLayer(fds));
            globe.RaiseLayerAdded(layer);
            return layer;
        }

        private GSOLayer Insert(GSOLayer layer)
        {
            layer.Globe = globe;
            lock (Items) Items.Add(layer);
            globe.Changed();
            return layer;
        }

        public void Remove(GSOLayer layer) { lock (Items) Items.Remove(layer); globe.Changed(); }
        public void Remove(int index) { if (index >= 0 && index < Items.Count) Remove(Items[index]); }

        public void MoveTo(int from, int to)
        {
            if (from < 0 || from >= Items.Count) return;
            var l = Items[from];
            lock (Items) { Items.RemoveAt(from); Items.Insert(Math.Max(0, Math.Min(to, Items.Count)), l); }
        }

        public void MoveDown(int index) { if (index >= 0 && index < Items.Count - 1) MoveTo(index, index + 1); }
    }
}
