// Stand-in for the analysis program's HTTP JSON API, the API that the plug-in's NorbeviaCommand and
// SendRequestComponent talk to. It is not the analysis program: it keeps the model in memory as JSON
// tables (one JObject per key, id -> record) and answers the calls the plug-in makes. It also serves the
// section outline service that CreateSectionComponent calls.
// What it does not compute: there is no solver. In /POST/TABLE files the row keys (node, element, part,
// story, level, story height, load case and mode names) come from the stored model and the request.
// Every value that needs an analysis (displacements, forces, stresses, weights, drifts, ...) is 0, and
// Stage/Step are empty. /DOC/ANAL only checks that the model could be analysed. /OPE/USLC adds the load
// cases but copies no loads into them. Section outlines are computed from the dimensions for the shapes SB,
// SR, P, B, H, T, L, C, 2L and 2C, without fillet radii. Other shapes and DB sections answer an error.
// Start: NorbeviaServer.exe --port 8765 --key demo   (listens on 127.0.0.1 only)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NorbeviaServer
{
  public class Server
  {
    static readonly string[] Heads = { "MAPIKEY", "DB", "DOC", "OPE", "POST", "COMMON" };
    readonly HttpListener _listener = new HttpListener();
    readonly string _key;
    readonly Dictionary<string, JObject> _db = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);

    public Server(int port, string key)
    {
      _key = key;
      _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
      _db["UNIT"] = JObject.Parse(@"{""1"": {""FORCE"": ""KN"", ""DIST"": ""M"", ""HEAT"": ""BTU"", ""TEMPER"": ""C""}}");
    }

    public static void Main(string[] args)
    {
      int port = 8765;
      string key = "";
      for (int i = 0; i + 1 < args.Length; i++)
      {
        if (args[i] == "--port") port = int.Parse(args[++i]);
        else if (args[i] == "--key") key = args[++i];
      }
      new Server(port, key).Start();
      Console.WriteLine($"Norbevia API stand-in on http://127.0.0.1:{port} (MAPI-Key \"{key}\")");
      Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
      _listener.Start();
      Accept();
    }

    // Asynchronous accept, so no thread stays blocked on the listener after Stop.
    void Accept() => _listener.BeginGetContext(ar =>
    {
      HttpListenerContext c;
      try { c = _listener.EndGetContext(ar); }
      catch (Exception) { return; }
      Accept();
      Serve(c);
    }, null);

    public void Stop() => _listener.Close();

    void Serve(HttpListenerContext c)
    {
      int status = 200;
      JToken answer;
      try
      {
        string body = new StreamReader(c.Request.InputStream).ReadToEnd();
        var req = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
        var segs = Uri.UnescapeDataString(c.Request.Url.AbsolutePath).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        lock (_db) answer = Route(c.Request.HttpMethod, segs, req, c.Request.Headers["MAPI-Key"] == _key, ref status);
      }
      catch (Exception ex) { status = 400; answer = Msg(ex.Message); }
      var bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
      c.Response.StatusCode = status;
      c.Response.ContentType = "application/json";
      c.Response.OutputStream.Write(bytes, 0, bytes.Length);
      c.Response.Close();
    }

    static JObject Msg(string text) => new JObject { ["message"] = text };

    // The command starts at the first known segment, so a path prefix in the configured URL is ignored.
    JToken Route(string method, List<string> segs, JObject req, bool keyOk, ref int status)
    {
      int i = segs.FindIndex(s => Heads.Contains(s.ToUpper()));
      string head = i < 0 ? "" : segs[i].ToUpper(), name = i >= 0 && i + 1 < segs.Count ? segs[i + 1] : "";
      if (head == "MAPIKEY") return new JObject { ["keyVerified"] = keyOk, ["status"] = "connected" };
      if (!keyOk) { status = 401; return Msg("MAPI-Key is missing or not valid"); }
      var arg = req["Argument"] as JObject ?? req;
      switch (head + "/" + name.ToUpper())
      {
        case "DOC/ANAL": return CheckAnalysis();
        case "POST/TABLE": return Table(arg);
        case "OPE/STOR": return Stories(arg);
        case "OPE/USLC": return LoadCasesFromCombinations(arg);
      }
      if (head == "COMMON" && segs.Last() == "from-section-data") return Outlines(req);
      if (head == "DB" && name != "") return Db(method, name, i + 2 < segs.Count ? segs[i + 2] : null, req);
      status = 404;
      return Msg($"no such command: {method} /{string.Join("/", segs)}");
    }

    JObject Get(string key) => _db.TryGetValue(key, out var t) ? t : new JObject();

    // GET answers {"KEY": {"id": {...}}}; POST stores whole records, PUT merges into existing ones;
    // DELETE removes the listed ids, or every record when the path has no ids.
    JToken Db(string method, string key, string idList, JObject req)
    {
      if (!_db.TryGetValue(key, out var table)) _db[key] = table = new JObject();
      var ids = idList?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
      var answer = new JObject();
      if (method == "GET")
        foreach (var p in table.Properties().Where(p => ids == null || ids.Contains(p.Name))) answer[p.Name] = p.Value.DeepClone();
      else if (method == "POST" || method == "PUT")
        foreach (var p in ((req["Assign"] ?? req) as JObject).Properties())
        {
          if (method == "PUT" && table[p.Name] is JObject old)
            old.Merge(p.Value, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
          else table[p.Name] = p.Value.DeepClone();
          answer[p.Name] = table[p.Name].DeepClone();
        }
      else if (method == "DELETE")
        foreach (var p in table.Properties().Where(p => ids == null || ids.Contains(p.Name)).ToList()) { answer[p.Name] = p.Value; p.Remove(); }
      else throw new Exception("method not supported: " + method);
      return new JObject { [key] = answer };
    }

    JToken CheckAnalysis()
    {
      JObject nodes = Get("NODE"), elems = Get("ELEM");
      var problems = new List<string>();
      if (nodes.Count == 0) problems.Add("no nodes");
      if (elems.Count == 0) problems.Add("no elements");
      foreach (var e in elems.Properties())
      {
        var v = e.Value;
        string type = ((string)v["TYPE"] ?? "").ToUpper(), prop = type == "PLATE" || type == "WALL" ? "THIK" : type == "SOLID" ? null : "SECT";
        if ((v["NODE"] as JArray)?.Any(n => (int)n != 0 && nodes[(string)n] == null) ?? true) problems.Add($"element {e.Name} uses a missing node");
        if (Get("MATL")[(string)v["MATL"] ?? ""] == null) problems.Add($"element {e.Name} uses undefined material {v["MATL"]}");
        if (prop != null && Get(prop)[(string)v["SECT"] ?? ""] == null) problems.Add($"element {e.Name} uses undefined {(prop == "THIK" ? "thickness" : "section")} {v["SECT"]}");
      }
      if (!new[] { "CONS", "NSPR", "GSPR" }.Any(k => Get(k).Count > 0)) problems.Add("no supports");
      if (Get("STLD").Count == 0) problems.Add("no static load cases");
      return Msg(problems.Count == 0
        ? $"Model is ready for analysis: {nodes.Count} nodes, {elems.Count} elements (stand-in: no solver was run)"
        : "Model cannot be analysed: " + string.Join("; ", problems));
    }

    static List<string> Strings(JToken t) => t is JArray a ? a.Select(x => (string)x).ToList() : t == null ? new List<string>() : new List<string> { (string)t };

    // Records of a table picked by NODE_ELEMS (KEYS, "a to b" in TO, STRUCTURE_GROUP_NAME); all without a pick.
    IEnumerable<JProperty> Pick(string key, JObject sel, string groupList)
    {
      var all = Get(key).Properties();
      if (sel == null || !new[] { "KEYS", "TO", "STRUCTURE_GROUP_NAME" }.Any(sel.ContainsKey)) return all;
      var ids = new HashSet<int>((sel["KEYS"] as JArray ?? new JArray()).Select(x => (int)x));
      var to = Regex.Match((string)sel["TO"] ?? "", @"(\d+)\s*to\s*(\d+)", RegexOptions.IgnoreCase);
      if (to.Success) for (int k = int.Parse(to.Groups[1].Value); k <= int.Parse(to.Groups[2].Value); k++) ids.Add(k);
      foreach (var g in Get("GRUP").Properties().Where(g => (string)g.Value["NAME"] == (string)sel["STRUCTURE_GROUP_NAME"]))
        ids.UnionWith((g.Value[groupList] as JArray ?? new JArray()).Select(x => (int)x));
      return all.Where(p => ids.Contains(int.Parse(p.Name)));
    }

    static readonly Dictionary<string, string> DefaultColumns = new Dictionary<string, string>
    {
      ["STORYWEIGHT"] = "Story,Level,Truss,Beam,Membrane,Plate,Wall,Solid,Sum",
      ["ELEMENTWEIGHT"] = "No,Type,No,Name,No,Name,No,Name,Type,Value,UnitWeight,TotalWeight",
      ["STORY_SHEAR_FOR_RS"] = "Story,Level,Spectrum,Inertia Force/X,Inertia Force/Y,Shear Force/Spring Reactions/X,Shear Force/Spring Reactions/Y,"
        + "Shear Force/Without Spring/X,Shear Force/Without Spring/Y,Shear Force/With Spring/X,Shear Force/With Spring/Y,Eccentricity,Story Force,Eccentric Moment",
    };

    // Writes {"<TABLE_NAME>": {"HEAD": ["Index", COMPONENTS...], "DATA": [[...]]}} to EXPORT_PATH: one row per
    // story, element (per element node when Node or Part is asked) or node, times the load cases and modes asked.
    JToken Table(JObject arg)
    {
      string path = (string)arg["EXPORT_PATH"] ?? throw new Exception("EXPORT_PATH is missing");
      var comps = Strings(arg["COMPONENTS"]);
      // The story and weight tables send no COMPONENTS: the program answers its whole column set.
      if (comps.Count == 0 && DefaultColumns.TryGetValue((string)arg["TABLE_TYPE"] ?? "", out var all)) comps = all.Split(',').ToList();
      var cols = comps.Select(x => x.ToUpper().Replace(" ", "")).ToList();
      bool Has(params string[] names) => names.Any(cols.Contains);
      var sel = arg["NODE_ELEMS"] as JObject;
      var rows = new List<JObject>();
      if (Has("STORY", "LEVEL"))
      {
        var st = Get("STOR").Properties().Select(p => p.Value).OrderBy(s => (double)s["STORY_LEVEL"]).ToList();
        for (int k = 0; k < st.Count; k++)
          rows.Add(new JObject { ["STORY"] = st[k]["STORY_NAME"], ["LEVEL"] = st[k]["STORY_LEVEL"], ["STORYHEIGHT"] = k + 1 < st.Count ? (double)st[k + 1]["STORY_LEVEL"] - (double)st[k]["STORY_LEVEL"] : 0 });
      }
      else if (Has("ELEM", "ELEMENT"))
        foreach (var e in Pick("ELEM", sel, "E_LIST"))
        {
          var nodes = Has("NODE", "PART") ? (e.Value["NODE"] as JArray ?? new JArray()).Select(n => (int)n).Where(n => n != 0).ToList() : new List<int> { 0 };
          for (int k = 0; k < nodes.Count; k++)
            rows.Add(new JObject { ["ELEM"] = int.Parse(e.Name), ["ELEMENT"] = int.Parse(e.Name), ["ELEMENTTYPE"] = e.Value["TYPE"], ["NODE"] = nodes[k], ["PART"] = (k < 2 ? "IJ"[k].ToString() : (k + 1).ToString()) + $"[{nodes[k]}]" });
        }
      else if (Has("NODE"))
        foreach (var n in Pick("NODE", sel, "N_LIST")) rows.Add(new JObject { ["NODE"] = int.Parse(n.Name) });
      else rows.Add(new JObject());
      var loads = Strings(arg["LOAD_CASE_NAMES"]).DefaultIfEmpty("").ToList();
      var modes = Strings(arg["MODES"]).DefaultIfEmpty("").ToList();
      var data = new JArray();
      foreach (var r in rows)
        foreach (var load in Has("LOAD", "LOADCASE") ? loads : new List<string> { "" })
          foreach (var mode in Has("MODE") ? modes : new List<string> { "" })
            data.Add(new JArray(new JToken[] { data.Count + 1 }.Concat(cols.Select(c =>
              c == "LOAD" || c == "LOADCASE" ? load : c == "MODE" ? mode : c == "STAGE" || c == "STEP" ? "" : r[c] ?? 0))));
      string name = (string)arg["TABLE_NAME"];
      var table = new JObject { [string.IsNullOrEmpty(name) ? (string)arg["TABLE_TYPE"] ?? "Table" : name] = new JObject { ["HEAD"] = new JArray(new[] { "Index" }.Concat(comps)), ["DATA"] = data } };
      Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
      File.WriteAllText(path, table.ToString(Formatting.Indented));
      return table;
    }

    // One story per distinct node elevation (floor extent and centre from the nodes at that level), or the
    // stored stories when there are no nodes; eccentricities are the asked percentages of the floor widths.
    JToken Stories(JObject arg)
    {
      double Pct(string g, string inc, string val) => (bool?)arg[g]?[inc] == true ? ((double?)arg[g]?[val] ?? 0) / 100 : 0;
      double seis = Pct("SEIS_ECC", "INC_SEIS_ECC", "SEIS_ECC_VALUE"), wind = Pct("WIND_ECC", "INC_WIND_ECC", "WIND_ECC_VALUE");
      var levels = Get("NODE").Properties().Select(p => p.Value).GroupBy(n => Math.Round((double)n["Z"], 6)).OrderBy(g => g.Key).ToList();
      var stor = levels.Count == 0 ? Get("STOR") : new JObject();
      for (int k = 0; k < levels.Count; k++)
      {
        double x0 = levels[k].Min(n => (double)n["X"]), x1 = levels[k].Max(n => (double)n["X"]), y0 = levels[k].Min(n => (double)n["Y"]), y1 = levels[k].Max(n => (double)n["Y"]);
        stor[(k + 1).ToString()] = new JObject
        {
          ["STORY_NAME"] = $"{k + 1}F", ["STORY_LEVEL"] = levels[k].Key, ["bFLOOR_DIAPHRAGM"] = k > 0,
          ["WIND_FLOOR_WIDTH_X"] = x1 - x0, ["WIND_FLOOR_WIDTH_Y"] = y1 - y0, ["WIND_CENTER_X"] = (x0 + x1) / 2, ["WIND_CENTER_Y"] = (y0 + y1) / 2,
          ["SEIS_INHERENT_ECCENT_X"] = 0, ["SEIS_INHERENT_ECCENT_Y"] = 0, ["SEIS_TORSIONAL_AMP_FACTOR_X"] = 1, ["SEIS_TORSIONAL_AMP_FACTOR_Y"] = 1
        };
      }
      foreach (var s in stor.Properties().Select(p => p.Value))
        foreach (var xy in new[] { "X", "Y" })
        {
          double width = (double?)s["WIND_FLOOR_WIDTH_" + xy] ?? 0;
          s["WIND_ECCENT_" + xy] = wind * width;
          s["SEIS_ACC_ECCENT_" + xy] = seis * width;
        }
      _db["STOR"] = stor;
      return new JObject { ["STOR"] = stor.DeepClone() };
    }

    // One static load case per chosen combination, named PREFIX + combination name (an existing case of that
    // name is replaced); the description lists the combination's factors.
    JToken LoadCasesFromCombinations(JObject arg)
    {
      if (!_db.TryGetValue("STLD", out var stld)) _db["STLD"] = stld = new JObject();
      var made = new JObject();
      foreach (var c in arg["LCOM_LIST"] as JArray ?? new JArray())
      {
        string comb = (string)c["NAME"], lc = (string)arg["PREFIX"] + comb;
        var rec = _db.Where(t => t.Key.StartsWith("LCOM", StringComparison.OrdinalIgnoreCase)).SelectMany(t => t.Value.Properties())
          .Select(p => p.Value).FirstOrDefault(v => (string)v["NAME"] == comb) ?? throw new Exception($"load combination '{comb}' is not in the model");
        string id = stld.Properties().FirstOrDefault(p => (string)p.Value["NAME"] == lc)?.Name
          ?? (stld.Properties().Select(p => int.Parse(p.Name)).DefaultIfEmpty(0).Max() + 1).ToString();
        stld[id] = new JObject { ["NAME"] = lc, ["TYPE"] = "USER", ["DESC"] = string.Join(" + ", (rec["vCOMB"] as JArray ?? new JArray()).Select(v => $"{v["FACTOR"] ?? 1}*{v["LCNAME"]}")) };
        made[id] = stld[id].DeepClone();
      }
      return new JObject { ["STLD"] = made };
    }

    // Section outline service: {"SECT": {"1": section}, "UNIT": ...} -> {"sections": {"1": {"i_data": {"vertices":
    // {"outers": [{"y": [...], "z": [...]}], "inners": [...]}, "properties": {"total": {"area", "centroid": [y, z]}}}}}}
    // in the units of the dimensions, origin at the centre of the bounding box, loops closed.
    JToken Outlines(JObject req)
    {
      var result = new JObject();
      foreach (var s in (req["SECT"] as JObject ?? new JObject()).Properties())
      {
        try { result[s.Name] = Outline((JObject)s.Value); }
        catch (Exception ex) { result[s.Name] = new JObject { ["error"] = ex.Message }; }
      }
      return new JObject { ["sections"] = result };
    }

    static List<double[]> Loop(params double[] yz) => Enumerable.Range(0, yz.Length / 2).Select(k => new[] { yz[2 * k], yz[2 * k + 1] }).ToList();
    static List<double[]> Rect(double y0, double z0, double y1, double z1) => Loop(y0, z0, y1, z0, y1, z1, y0, z1);
    static List<double[]> Circle(double r) => Enumerable.Range(0, 36).Select(k => new[] { r * Math.Cos(k * Math.PI / 18), r * Math.Sin(k * Math.PI / 18) }).ToList();
    static List<double[]> Shift(List<double[]> loop, double dy) => loop.Select(p => new[] { p[0] + dy, p[1] }).ToList();
    static List<double[]> Mirror(List<double[]> loop) => loop.Select(p => new[] { -p[0], p[1] }).ToList();

    static JObject Outline(JObject sect)
    {
      var before = sect.SelectToken("$..SECT_BEFORE") as JObject ?? throw new Exception("the section has no SECT_BEFORE data");
      string shape = ((string)before["SHAPE"] ?? "").ToUpper();
      var d = (before["SECT_I"]?["vSIZE"] as JArray)?.Select(v => v.Type == JTokenType.Null ? 0 : (double)v).ToList();
      if (d == null || d.Count == 0) throw new Exception($"section shape '{shape}' carries no dimensions (SECT_I vSIZE)");
      double D(int k, double fallback = 0) => k < d.Count && d[k] != 0 ? d[k] : fallback;
      double h = D(0), b = D(1), tw = D(2), tf = D(3), b2 = D(4, b), tf2 = D(5, tf);
      var outers = new List<List<double[]>>();
      var inners = new List<List<double[]>>();
      switch (shape)
      {
        case "SB": outers.Add(Rect(-b / 2, 0, b / 2, h)); break;                                  // H, B
        case "SR": outers.Add(Circle(h / 2)); break;                                              // D
        case "P": outers.Add(Circle(h / 2)); inners.Add(Circle(h / 2 - b)); break;                // D, tw
        case "B":                                                                                 // H, B, tw, tf1, C, tf2; C = web centre distance, 0 = webs at the edges
          double clear = D(4) > 0 ? D(4) - tw : b - 2 * tw;
          outers.Add(Rect(-b / 2, 0, b / 2, h)); inners.Add(Rect(-clear / 2, tf2, clear / 2, h - tf)); break;
        case "H":                                                                                 // H, B1 (top), tw, tf1, B2, tf2
          outers.Add(Loop(-b2 / 2, 0, b2 / 2, 0, b2 / 2, tf2, tw / 2, tf2, tw / 2, h - tf, b / 2, h - tf, b / 2, h, -b / 2, h, -b / 2, h - tf, -tw / 2, h - tf, -tw / 2, tf2, -b2 / 2, tf2)); break;
        case "T": outers.Add(Loop(-tw / 2, 0, tw / 2, 0, tw / 2, h - tf, b / 2, h - tf, b / 2, h, -b / 2, h, -b / 2, h - tf, -tw / 2, h - tf)); break; // H, B, tw, tf
        case "L": outers.Add(Loop(0, 0, b, 0, b, tf, tw, tf, tw, h, 0, h)); break;                // H, B, tw, tf
        case "C": outers.Add(Loop(0, 0, b2, 0, b2, tf2, tw, tf2, tw, h - tf, b, h - tf, b, h, 0, h)); break; // H, B1, tw, tf1, B2, tf2
        case "2L":                                                                                // H, B, tw, tf, C (gap)
        case "2C":
          var one = shape == "2L" ? Loop(0, 0, b, 0, b, tf, tw, tf, tw, h, 0, h) : Loop(0, 0, b, 0, b, tf, tw, tf, tw, h - tf, b, h - tf, b, h, 0, h);
          outers.Add(Shift(one, D(4) / 2)); outers.Add(Mirror(Shift(one, D(4) / 2))); break;
        default: throw new Exception($"section shape '{shape}' is not supported by the outline service stand-in");
      }
      var all = outers.SelectMany(l => l).ToList();
      double cy = (all.Min(p => p[0]) + all.Max(p => p[0])) / 2, cz = (all.Min(p => p[1]) + all.Max(p => p[1])) / 2;
      double area = 0, sy = 0, sz = 0;
      // Shoelace sums about the origin; each loop counts with its own orientation undone, inners subtracted.
      foreach (var (loop, sign) in outers.Select(l => (l, 1)).Concat(inners.Select(l => (l, -1))))
      {
        double area0 = 0, sy0 = 0, sz0 = 0;
        for (int k = 0; k < loop.Count; k++)
        {
          double[] p = loop[k], q = loop[(k + 1) % loop.Count];
          double cross = (p[0] - cy) * (q[1] - cz) - (q[0] - cy) * (p[1] - cz);
          area0 += cross / 2; sy0 += cross * (p[0] + q[0] - 2 * cy) / 6; sz0 += cross * (p[1] + q[1] - 2 * cz) / 6;
        }
        int s = sign * Math.Sign(area0);
        area += s * area0; sy += s * sy0; sz += s * sz0;
      }
      JArray Json(List<List<double[]>> loops) => new JArray(loops.Select(l => l.Concat(new[] { l[0] }).ToList()).Select(l => new JObject
      {
        ["y"] = new JArray(l.Select(p => Math.Round(p[0] - cy, 9))), ["z"] = new JArray(l.Select(p => Math.Round(p[1] - cz, 9)))
      }));
      return new JObject
      {
        ["i_data"] = new JObject
        {
          ["vertices"] = new JObject { ["outers"] = Json(outers), ["inners"] = Json(inners) },
          ["properties"] = new JObject { ["total"] = new JObject { ["area"] = area, ["centroid"] = new JArray(Math.Round(sy / area, 9), Math.Round(sz / area, 9)) } }
        }
      };
    }
  }
}
