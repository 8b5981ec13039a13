// Stand-in for the GeoScene globe engine (3D engine, not served): the pipe network dataset. Its graph is built, at each
// analysis, from the pipes of a line dataset (a link from a pipe's first point to its last, the flow direction) and their
// end points (nodes; ends within 0.1 m in plan are one node); a valve of the valve dataset sits on the node within 0.1 m.
// The data source keeps a network as a table of its own name holding the two dataset names (LINES, VALVES).
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Linq;
using GeoScene.Data;

namespace GeoScene.Engine
{
    public class GSONetworkDataset : GSODataset
    {
        const double Tolerance = 0.1;
        internal GSOFeatureDataset Lines, Valves;
        readonly List<GSOPoint3d> nodes = new List<GSOPoint3d>();
        readonly Dictionary<int, int[]> links = new Dictionary<int, int[]>();
        readonly Dictionary<int, List<int>> valvesAt = new Dictionary<int, List<int>>();

        int Node(GSOPoint3d p)
        {
            int i = nodes.FindIndex(q => Geo.Ground(q, p) <= Tolerance);
            if (i < 0) { nodes.Add(p); i = nodes.Count - 1; }
            return i;
        }

        void Build()
        {
            nodes.Clear(); links.Clear(); valvesAt.Clear();
            foreach (var f in Lines.Features)
            {
                var pts = f.Geometry is GSOGeoPolyline3D ? f.Geometry.AllPoints.ToList() : new List<GSOPoint3d>();
                if (pts.Count > 1) links[f.ID] = new[] { Node(pts[0]), Node(pts[pts.Count - 1]) };
            }
            if (Valves != null)
                foreach (var v in Valves.Features.Where(o => o.Geometry is GSOGeoPoint3D))
                {
                    int n = nodes.FindIndex(q => Geo.Ground(q, ((GSOGeoPoint3D)v.Geometry).Position) <= Tolerance);
                    if (n < 0) continue;
                    if (!valvesAt.ContainsKey(n)) valvesAt[n] = new List<int>();
                    valvesAt[n].Add(v.ID);
                }
        }

        IEnumerable<int> At(int node) { return links.Where(l => l.Value.Contains(node)).Select(l => l.Key); }

        /// <summary>The pipes of the shortest path (fewest pipes) from one pipe to another, both included; none when they are not connected.</summary>
        public void ConnexityAnalysis(int fromID, int toID, out int[] linkIDs, bool unused1, bool unused2)
        {
            Build();
            linkIDs = new int[0];
            if (!links.ContainsKey(fromID) || !links.ContainsKey(toID)) return;
            var parent = new Dictionary<int, int> { { fromID, fromID } };
            var queue = new Queue<int>(new[] { fromID });
            while (queue.Count > 0 && !parent.ContainsKey(toID))
            {
                int l = queue.Dequeue();
                foreach (int next in links[l].SelectMany(At).Where(o => !parent.ContainsKey(o)))
                {
                    parent[next] = l;
                    queue.Enqueue(next);
                }
            }
            if (!parent.ContainsKey(toID)) return;
            var path = new List<int> { toID };
            while (path[0] != fromID) path.Insert(0, parent[path[0]]);
            linkIDs = path.ToArray();
        }

        /// <summary>The pipes the flow comes through to a pipe (up) or goes on to from it (down), the pipe itself left out.</summary>
        public void TraceUpDownAnalysis(int linkID, out int[] linkIDs, bool up, bool unused1, bool unused2)
        {
            Build();
            var found = new List<int>();
            if (links.ContainsKey(linkID))
            {
                var queue = new Queue<int>(new[] { links[linkID][up ? 0 : 1] });
                var seen = new HashSet<int>(queue);
                while (queue.Count > 0)
                {
                    int n = queue.Dequeue();
                    foreach (var l in links.Where(o => o.Value[up ? 1 : 0] == n && o.Key != linkID && !found.Contains(o.Key)).ToList())
                    {
                        found.Add(l.Key);
                        if (seen.Add(l.Value[up ? 0 : 1])) queue.Enqueue(l.Value[up ? 0 : 1]);
                    }
                }
            }
            linkIDs = found.ToArray();
        }

        /// <summary>From a pipe outward in both directions up to the first valves: those valves (valveIDs), and the pipes
        /// they cut off (linkIDs): that stretch and every pipe the flow from the sources (nodes no pipe flows into) no longer
        /// reaches through the closed valves' nodes.</summary>
        public void CloseValveAnalysis(int linkID, out int[] linkIDs, out int[] valveIDs, bool unused1, bool unused2)
        {
            Build();
            var valves = new List<int>();
            var closed = new HashSet<int>();
            var stretch = new HashSet<int>();
            if (links.ContainsKey(linkID))
            {
                stretch.Add(linkID);
                var queue = new Queue<int>(links[linkID]);
                var seen = new HashSet<int>(queue);
                while (queue.Count > 0)
                {
                    int n = queue.Dequeue();
                    if (valvesAt.ContainsKey(n)) { closed.Add(n); valves.AddRange(valvesAt[n]); continue; }
                    foreach (int l in At(n).Where(stretch.Add).ToList())
                        foreach (int m in links[l].Where(seen.Add)) queue.Enqueue(m);
                }
            }
            var reached = new HashSet<int>();
            var open = new Queue<int>(Enumerable.Range(0, nodes.Count).Where(n => !closed.Contains(n) && !links.Values.Any(l => l[1] == n)));
            while (open.Count > 0)
            {
                int n = open.Dequeue();
                foreach (var l in links.Where(o => o.Value[0] == n && reached.Add(o.Key)).ToList())
                    if (!closed.Contains(l.Value[1])) open.Enqueue(l.Value[1]);
            }
            linkIDs = links.Keys.Where(l => stretch.Contains(l) || !reached.Contains(l)).ToArray();
            valveIDs = valves.ToArray();
        }
    }

    public partial class GSODataSource
    {
        /// <summary>Creates, or builds anew, the network dataset name over a line dataset and its valve dataset.</summary>
        public GSONetworkDataset CreateNetworkDataset(string name, GSODataset lines, GSODataset valves)
        {
            var net = AddNetwork(name, lines as GSOFeatureDataset, valves as GSOFeatureDataset);
            using (var conn = Connect())
            {
                conn.Open();
                new OracleCommand("DROP TABLE IF EXISTS \"" + name + "\"", conn).ExecuteNonQuery();
                new OracleCommand("CREATE TABLE \"" + name + "\" (LINES TEXT, VALVES TEXT)", conn).ExecuteNonQuery();
                var cmd = new OracleCommand("INSERT INTO \"" + name + "\" VALUES (:lines, :valves)", conn);
                cmd.Parameters.AddWithValue(":lines", lines.Name);
                cmd.Parameters.AddWithValue(":valves", valves == null ? null : valves.Name);
                cmd.ExecuteNonQuery();
            }
            return net;
        }

        GSONetworkDataset AddNetwork(string name, GSOFeatureDataset lines, GSOFeatureDataset valves)
        {
            var net = new GSONetworkDataset { Name = name, Caption = name, DataSource = this, Lines = lines, Valves = valves };
            Datasets.RemoveAll(d => d.Name == name);
            Datasets.Add(net);
            return net;
        }

        /// <summary>Reads the networks kept in the data source (tables with the columns LINES and VALVES).</summary>
        internal void LoadNetworks(OracleConnection conn, List<string> tables)
        {
            foreach (string table in tables.Where(t => Columns(conn, t).Count(c => c.Key == "LINES" || c.Key == "VALVES") == 2))
                using (var r = new OracleCommand("SELECT LINES, VALVES FROM \"" + table + "\"", conn).ExecuteReader())
                    if (r.Read() && GetDatasetByName(r.GetString(0)) is GSOFeatureDataset)
                        AddNetwork(table, (GSOFeatureDataset)GetDatasetByName(r.GetString(0)), r.IsDBNull(1) ? null : GetDatasetByName(r.GetString(1)) as GSOFeatureDataset);
        }
    }
}
