// Stand-in for the GeoScene globe engine (3D engine, not served): namespace GeoScene.Engine, the datasets and data
// sources. A data source "host/service" is the SQLite database of the Oracle stand-in; every table with a GEOMETRY
// column is a feature dataset (ID INTEGER PRIMARY KEY → feature ID, NAME → Name, GEOMETRY = WKT with z, the other
// columns → fields; RADIUS gives a line its pipe style).
using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Globalization;
using System.Linq;
using GeoScene.Data;

namespace GeoScene.Engine
{
    /// <summary>
    /// Imitates a globe engine's data layer on top of a SQLite database reached through
    /// OracleConnection. Opening "host/service" splits the string at its last slash into server and
    /// database. Load then turns every table with a GEOMETRY column into a feature dataset: ID,
    /// NAME, GEOMETRY (WKT) and RADIUS map to feature members, every other column becomes a typed
    /// field, and LoadNetworks runs last. Save on a feature dataset rewrites the whole table in one
    /// transaction, deleting every row and then inserting one row per feature in the current list.
    /// AddFeature gives a feature whose ID is non-positive or already taken the ID one above the
    /// highest, and makes it share the dataset's field list. The utility class cuts polylines at
    /// polygon edges, keeping pieces whose midpoints fall inside, and turns a .prj into a proj
    /// string for Transverse Mercator or geographic systems only.
    /// </summary>
    public enum EnumDataSourceType { OracleSpatial, SqlServerSpatial }

    public class GSODataset
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public GSODataSource DataSource { get; internal set; }
        public EnumGeoReferenceType GeoReferenceType { get; } = EnumGeoReferenceType.GeoReferenced;
        public virtual bool Save() { return true; }
        public bool LoadProjectionFromESRIFile(string prjFile) { return System.IO.File.Exists(prjFile); }
        public void Open() { }
        public void Close() { }
    }

    public class GSOFeatureDataset : GSODataset
    {
        internal readonly List<GSOFeature> Features = new List<GSOFeature>();
        internal readonly List<GSOFieldDefn> Fields = new List<GSOFieldDefn>();
        internal string Table;

        public int FieldCount { get { return Fields.Count; } }
        public GSOFieldDefn GetFieldDefn(int i) { return Fields[i]; }
        public GSOFeatures GetAllFeatures() { return new GSOFeatures(Features); }

        /// <summary>Adds the feature (it takes the dataset's fields and, if it has none yet, the next free ID).</summary>
        internal GSOFeature AddFeature(GSOFeature f)
        {
            if (f == null) return null;
            if (f.ID <= 0 || Features.Any(o => o.ID == f.ID)) f.ID = Features.Count == 0 ? 1 : Math.Max(1, Features.Max(o => o.ID) + 1);
            foreach (var d in f.Fields) if (!Fields.Any(o => o.Name == d.Name)) Fields.Add(d);
            f.Fields = Fields;
            f.Owner = this;
            Features.Add(f);
            return f;
        }

        internal void Remove(GSOFeature f) { Features.Remove(f); if (f.Owner == this) f.Owner = null; }
        internal void RemoveAllFeatures() { foreach (var f in Features.ToList()) Remove(f); }

        /// <summary>Writes every feature back to the dataset's table (rows of removed features are deleted).</summary>
        public override bool Save()
        {
            if (DataSource == null || Table == null) return true;
            using (var conn = DataSource.Connect())
            {
                conn.Open();
                var names = DataSource.Columns(conn, Table).Select(c => c.Key).ToList();
                string insert = "INSERT INTO \"" + Table + "\" (" + string.Join(", ", names.Select(n => "\"" + n + "\"")) + ") VALUES ("
                    + string.Join(", ", names.Select((n, i) => ":p" + i)) + ")";
                var tx = conn.BeginTransaction();
                new OracleCommand("DELETE FROM \"" + Table + "\"", conn, tx).ExecuteNonQuery();
                foreach (var f in Features)
                {
                    var cmd = new OracleCommand(insert, conn, tx);
                    for (int i = 0; i < names.Count; i++)
                    {
                        string n = names[i].ToUpperInvariant();
                        object v = n == "ID" ? f.ID : n == "NAME" ? f.Name : n == "GEOMETRY" ? (object)GSOWkt.Write(f.Geometry) : n == "RADIUS" ? (f.Geometry != null && f.Geometry.Style is GSOPipeLineStyle3D ? (object)((GSOPipeLineStyle3D)f.Geometry.Style).Radius : null) : f.IsFieldValueNull(names[i]) ? null : f.GetValue(names[i]);
                        if (v is DateTime) v = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        cmd.Parameters.AddWithValue(":p" + i, v ?? DBNull.Value);
                    }
                    cmd.ExecuteNonQuery();
                }
                tx.Commit();
            }
            return true;
        }
    }

    public class GSODataSourceCnn
    {
        public string Server { get; set; }
        public string Database { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
    }

    public partial class GSODataSource
    {
        internal readonly List<GSODataset> Datasets = new List<GSODataset>();
        internal GSODataSourceCnn Cnn;

        public string Name { get; internal set; }
        public EnumDataSourceType Type { get; internal set; }
        public bool IsCloseSaved { get; set; } = true;
        public GSODataset this[int i] { get { return Datasets[i]; } }
        public int DatasetCount { get { return Datasets.Count; } }
        public GSODataset GetDatasetAt(int i) { return Datasets[i]; }
        public GSODataset GetDatasetByName(string name) { return Datasets.FirstOrDefault(d => d.Name == name); }
        public GSODataSourceCnn GetConnectionInfo() { return Cnn; }

        internal OracleConnection Connect()
        {
            return new OracleConnection("Data Source=" + Cnn.Server + "/" + Cnn.Database + ";User Id=" + Cnn.User + ";Password=" + Cnn.Password);
        }

        internal List<KeyValuePair<string, string>> Columns(OracleConnection conn, string table)
        {
            var cols = new List<KeyValuePair<string, string>>();
            using (var r = new OracleCommand("PRAGMA table_info(\"" + table + "\")", conn).ExecuteReader())
                while (r.Read()) cols.Add(new KeyValuePair<string, string>(r["name"].ToString(), r["type"].ToString()));
            return cols;
        }

        static EnumFieldType FieldType(string declared)
        {
            string t = declared.ToUpperInvariant();
            if (t.Contains("INT")) return EnumFieldType.SLTInt;
            if (t.Contains("REAL") || t.Contains("FLOA") || t.Contains("DOUB") || t.Contains("NUM") || t.Contains("DEC")) return EnumFieldType.SLTDouble;
            if (t.Contains("DATE") || t.Contains("TIME")) return EnumFieldType.SLTDateTime;
            return EnumFieldType.SLTString;
        }

        /// <summary>Reads every table that has a GEOMETRY column as a feature dataset.</summary>
        internal void Load()
        {
            using (var conn = Connect())
            {
                conn.Open();
                var tables = new List<string>();
                using (var r = new OracleCommand("SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name", conn).ExecuteReader())
                    while (r.Read()) tables.Add(r.GetString(0));
                foreach (string table in tables)
                {
                    var cols = Columns(conn, table);
                    if (!cols.Any(c => c.Key.Equals("GEOMETRY", StringComparison.OrdinalIgnoreCase))) continue;
                    var ds = new GSOFeatureDataset { Name = table, Caption = table, Table = table, DataSource = this };
                    foreach (var c in cols)
                        if (!new[] { "ID", "NAME", "GEOMETRY", "RADIUS" }.Contains(c.Key.ToUpperInvariant()))
                            ds.Fields.Add(new GSOFieldDefn { Name = c.Key, Type = FieldType(c.Value) });
                    using (var r = new OracleCommand("SELECT * FROM \"" + table + "\"", conn).ExecuteReader())
                        while (r.Read())
                        {
                            var f = new GSOFeature();
                            object radius = null;
                            for (int i = 0; i < r.FieldCount; i++)
                            {
                                string n = r.GetName(i);
                                object v = r.IsDBNull(i) ? null : r.GetValue(i);
                                switch (n.ToUpperInvariant())
                                {
                                    case "ID": f.ID = Convert.ToInt32(v); break;
                                    case "NAME": f.Name = v == null ? "" : v.ToString(); break;
                                    case "GEOMETRY": f.Geometry = GSOWkt.Read(v as string); break;
                                    case "RADIUS": radius = v; break;
                                    default:
                                        var d = ds.Fields.First(o => o.Name == n);
                                        DateTime dt;
                                        if (d.Type == EnumFieldType.SLTInt && v is long) v = Convert.ToInt32(v);
                                        // The SQLite reader gives a REAL column as a float (1.8 → 1.7999999): read the stored double.
                                        if (d.Type == EnumFieldType.SLTDouble && v is float) v = r.GetDouble(i);
                                        if (d.Type == EnumFieldType.SLTDateTime && v is string && DateTime.TryParse((string)v, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) v = dt;
                                        if (v != null) f.Values[n] = v;
                                        break;
                                }
                            }
                            if (radius != null && f.Geometry != null) f.Geometry.Style = new GSOPipeLineStyle3D { Radius = Convert.ToDouble(radius) };
                            ds.AddFeature(f);
                        }
                    Datasets.Add(ds);
                }
                LoadNetworks(conn, tables);
            }
        }
    }

    /// <summary>The globe's data sources.</summary>
    public class GSODataManager
    {
        private readonly List<GSODataSource> sources = new List<GSODataSource>();

        public int DataSourceCount { get { return sources.Count; } }
        public GSODataSource this[int i] { get { return sources[i]; } }
        public GSODataSource GetDataSourceAt(int i) { return sources[i]; }
        public void DeleteDataSourceByName(string name) { sources.RemoveAll(s => s.Name == name); }

        /// <summary>Opens "host/service" (the SQLite file service.db of the Oracle stand-in) and reads its feature datasets.</summary>
        public GSODataSource OpenOracleDataSource(string serverService, string database, string port, string user, string password)
        {
            string s = serverService ?? "";
            int slash = s.LastIndexOf('/');
            var ds = new GSODataSource
            {
                Name = s, Type = EnumDataSourceType.OracleSpatial,
                Cnn = new GSODataSourceCnn { Server = slash < 0 ? s : s.Substring(0, slash), Database = slash < 0 ? database : s.Substring(slash + 1), User = user, Password = password }
            };
            ds.Load();
            sources.Add(ds);
            return ds;
        }
    }

    public static class GSODataEngineUtility
    {
        /// <summary>Cuts a line feature by a polygon feature: count features, one per piece of the line inside the polygon.</summary>
        public static void GSLineClipPolygon(GSOFeature line, GSOFeature polygonFeature, out GSOFeatures inside, out int count)
        {
            inside = new GSOFeatures();
            var pl = line == null ? null : line.Geometry as GSOGeoPolyline3D;
            var pg = polygonFeature == null ? null : polygonFeature.Geometry as GSOGeoPolygon3D;
            if (pl != null && pg != null)
                foreach (var part in pl.Parts)
                {
                    var piece = new List<GSOPoint3d>();
                    for (int i = 1; i < part.Count; i++)
                    {
                        var ts = new List<double> { 0, 1 };
                        foreach (var e in pg.Segments())
                        {
                            GSOPoint3d a, b;
                            double t;
                            if (Geo.Closest(part[i - 1], part[i], e.Item1, e.Item2, out a, out b) == 0 && Geo.ToSegment(a, part[i - 1], part[i], out t) < 1e-6) ts.Add(t);
                        }
                        ts = ts.Distinct().OrderBy(t => t).ToList();
                        for (int k = 1; k < ts.Count; k++)
                        {
                            var mid = Geo.Lerp(part[i - 1], part[i], (ts[k - 1] + ts[k]) / 2);
                            if (pg.ContainsPoint(mid.X, mid.Y))
                            {
                                var p0 = Geo.Lerp(part[i - 1], part[i], ts[k - 1]);
                                if (piece.Count == 0 || !piece[piece.Count - 1].Equals(p0)) { Flush(line, piece, inside); piece.Add(p0); }
                                piece.Add(Geo.Lerp(part[i - 1], part[i], ts[k]));
                            }
                            else Flush(line, piece, inside);
                        }
                    }
                    Flush(line, piece, inside);
                }
            count = inside.Length;
        }

        static void Flush(GSOFeature source, List<GSOPoint3d> piece, GSOFeatures into)
        {
            if (piece.Count > 1)
            {
                var f = source.Clone();
                var g = new GSOGeoPolyline3D { Style = source.Geometry.Style, AltitudeMode = source.Geometry.AltitudeMode };
                g.AddPart(new GSOPoint3ds(piece));
                f.Geometry = g;
                into.Add(f);
            }
            piece.Clear();
        }

        /// <summary>An ESRI .prj (WKT) as a proj string: Transverse Mercator or geographic.</summary>
        public static string ConvertEsriPrjFileToProj4(string prjFile)
        {
            string wkt = System.IO.File.ReadAllText(prjFile);
            Func<string, string> param = name =>
            {
                var m = System.Text.RegularExpressions.Regex.Match(wkt, "PARAMETER\\[\"" + name + "\",\\s*([-0-9.eE+]+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                return m.Success ? m.Groups[1].Value : "0";
            };
            var sph = System.Text.RegularExpressions.Regex.Match(wkt, "SPHEROID\\[\"[^\"]*\",\\s*([-0-9.eE+]+),\\s*([-0-9.eE+]+)");
            string ellps = sph.Success ? " +a=" + sph.Groups[1].Value + " +rf=" + sph.Groups[2].Value : "";
            if (wkt.IndexOf("Transverse_Mercator", StringComparison.OrdinalIgnoreCase) < 0 && wkt.IndexOf("Gauss_Kruger", StringComparison.OrdinalIgnoreCase) < 0)
                return "+proj=longlat" + ellps + " +no_defs";
            string k = param("Scale_Factor");
            return "+proj=tmerc +lat_0=" + param("Latitude_Of_Origin") + " +lon_0=" + param("Central_Meridian") + " +k=" + (k == "0" ? "1" : k)
                + " +x_0=" + param("False_Easting") + " +y_0=" + param("False_Northing") + ellps + " +units=m +no_defs";
        }
    }
}
