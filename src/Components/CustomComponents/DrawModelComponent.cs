/*
 * Converts node and element records, each carrying a JSON payload, into Rhino geometry.
 * SolveInstance first writes a request item marked as a tool component. It then maps each node ID
 * to a point built from the node's X, Y and Z fields. Each element is turned into line segments,
 * planar plate or wall surfaces, or joined solid faces by looking up its node IDs in that map.
 * CreateFace builds one planar face from three or four corners and serves all three solid shapes.
 * Finally the node points and geometry lists are output and a log message is sent.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using System.Data;
using Newtonsoft.Json;

namespace GrasshopperNorbeviaLink.Components.CustomComponents
{
    public class DrawModelComponent : GH_Component
    {
        public override Guid ComponentGuid
        {
            get { return new Guid("{AD6BA30E-5BF0-4F69-B898-BF5273759533}"); }
        }

        public override GH_Exposure Exposure
        {
            get => OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen ? GH_Exposure.secondary : GH_Exposure.secondary;
        }

        protected override Bitmap Icon => Properties.Resources.ico24_Draw_Civil_Model;

        public DrawModelComponent()
          : base("Draw NX Model", "DrawNXModel", "",
              "Norbevia", "01.Tools")

        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("NODE", "NODE", "Node", GH_ParamAccess.list);
            pManager.AddGenericParameter("ELEM", "ELEM", "Elem", GH_ParamAccess.list);
            // Only ELEM, the last input registered, is optional; NODE stays required.
            pManager[pManager.ParamCount-1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("REQUEST", "Request", "Request", GH_ParamAccess.item);
            pManager.AddPointParameter("NODE", "NODE", "Node", GH_ParamAccess.list);
            pManager.AddLineParameter("BEAM", "BEAM", "Beam", GH_ParamAccess.list);
            pManager.AddGenericParameter("PLATE", "PLATE", "Plate", GH_ParamAccess.list);
            pManager.AddGenericParameter("SOLID", "SOLID", "Solid", GH_ParamAccess.list);
            pManager.AddGenericParameter("WALL", "WALL", "Wall", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The request item is written first, before any input is read or checked.
            DA.SetData("REQUEST", new MDataGoo(new MData(InstanceGuid, this.Name) { IsToolComp = true, APIKEY = Name }));

            List<MObjectGoo> nodes = new List<MObjectGoo>();
            // A missing NODE input stops the solve with an exception rather than a runtime
            // message; an empty ELEM input is allowed and then only node points are output.
            if (!DA.GetDataList("NODE", nodes)) throw new Exception("No Node");
            List<MObjectGoo> elems = new List<MObjectGoo>();
            DA.GetDataList("ELEM", elems);

            var ptDic = new Dictionary<int, Point3d>();
            foreach (var node in nodes)
            {
                var nodeJson = node.Value.JSon;
                double x = nodeJson.Value<double>("X");
                double y = nodeJson.Value<double>("Y");
                double z = nodeJson.Value<double>("Z");

                var pt = new Point3d(x, y, z);
                // Dictionary.Add throws on a repeated key, so every node object must carry a
                // distinct MObjectId.
                ptDic.Add(node.Value.MObjectId, pt);
            }

            var lines = new List<Line>();
            var plates = new List<Brep>();
            var solids = new List<Brep>();
            var walls = new List<Brep>();
            // The same length tolerance is used for building planar surfaces and for joining solid
            // faces.
            double tol = OptionBase<NorbeviaSettingOption>.INSTANCE.LengthTol;
            foreach (var elemObj in elems)
            {
                MObject elem = elemObj.Value;
                
                // TYPE is upper-cased when present; a missing TYPE gives null and falls through to
                // the line-segment branch at the end.
                var type = elem.JSon.Value<string>("TYPE")?.ToUpper();

                // NODE 리스트 추출
                var nodeIds = (elem.JSon["NODE"] as JArray)
                              .Select(x => (int)x)
                              .ToList();
                if (type == "PLATE")
                {
                    // Zero IDs are skipped as empty slots, and the first point is appended to
                    // close the outline, e.g. nodes [3,7,9,0] give the loop 3-7-9-3. An ID missing
                    // from the node map makes the indexer throw, and an element whose IDs are all
                    // zero fails at pts[0].
                    var pts = nodeIds.Where(x => x != 0).Select(x => ptDic[x]).ToList();
                    pts.Add(pts[0]);
                    var pl = new Polyline(pts);
                    var ns = pl.ToNurbsCurve();
                    // When no planar surface can be made from the outline within tol, breps is
                    // null and the element adds nothing.
                    var breps = Brep.CreatePlanarBreps(ns, tol);
                    if (breps != null)
                        plates.AddRange(breps);
                }
                else if (type == "SOLID")
                {
                    var pts = nodeIds.Where(x => x != 0).Select(x => ptDic[x]).ToList();
                    // Only 4, 6 or 8 non-zero nodes produce a solid; any other count adds nothing.
                    if (pts.Count == 4)
                    {
                        var pts0 = pts[0];
                        var pts1 = pts[1];
                        var pts2 = pts[2];
                        var pts3 = pts[3];

                        var faces = new List<Brep>();

                        // 면 1: p1, p2, p3
                        faces.Add(CreateFace(pts0, pts1, pts2));
                        // The four triangles of the tetrahedron share every edge pairwise, which
                        // lets JoinBreps close them into one shell.
                        faces.Add(CreateFace(pts0, pts1, pts3));
                        faces.Add(CreateFace(pts1, pts2, pts3));
                        faces.Add(CreateFace(pts2, pts0, pts3));

                        // Faces that failed to build are filtered out before joining, and every
                        // piece JoinBreps returns is added, so a failed face can leave an open or
                        // split result.
                        var bs = Brep.JoinBreps(faces.Where(f => f != null), tol);
                        if (bs != null)
                            solids.AddRange(bs);
                    }
                    else if (pts.Count == 6)
                    {
                        //Wedge : 6 NODES
                        // |/
                        // /
                        // |.
                        // -'
                        var pts0 = pts[0];
                        var pts1 = pts[1];
                        var pts2 = pts[2];
                        var pts3 = pts[3];
                        var pts4 = pts[4];
                        var pts5 = pts[5];

                        var faces = new List<Brep>();

                        // The two triangular ends are 0-1-2 and 3-4-5, and each quadrilateral side
                        // links corner i to corner i+3, so node i+3 is expected to sit opposite
                        // node i.
                        faces.Add(CreateFace(pts0, pts1, pts2));
                        faces.Add(CreateFace(pts3, pts4, pts5));
                        faces.Add(CreateFace(pts0, pts1, pts4, pts3));
                        faces.Add(CreateFace(pts1, pts2, pts5, pts4));
                        faces.Add(CreateFace(pts2, pts0, pts3, pts5));

                        var bs = Brep.JoinBreps(faces.Where(f => f != null), tol);
                        if (bs != null)
                            solids.AddRange(bs);
                    }
                    else if (pts.Count == 8)
                    {
                        //Hexahedron : 8 NODES
                        // /_/
                        // | |
                        // |/
                        var pts0 = pts[0];
                        var pts1 = pts[1];
                        var pts2 = pts[2];
                        var pts3 = pts[3];
                        var pts4 = pts[4];
                        var pts5 = pts[5];
                        var pts6 = pts[6];
                        var pts7 = pts[7];

                        var faces = new List<Brep>();

                        // The bottom face is 0-1-2-3 and the top face is 4-5-6-7, and each side
                        // joins one bottom edge to the top edge four indices higher, which expects
                        // node i+4 to sit above node i.
                        faces.Add(CreateFace(pts0, pts1, pts2, pts3));
                        faces.Add(CreateFace(pts4, pts5, pts6, pts7));
                        faces.Add(CreateFace(pts0, pts1, pts5, pts4));
                        faces.Add(CreateFace(pts1, pts2, pts6, pts5));
                        faces.Add(CreateFace(pts2, pts3, pts7, pts6));
                        faces.Add(CreateFace(pts3, pts0, pts4, pts7));

                        var bs = Brep.JoinBreps(faces.Where(f => f != null), tol);
                        if (bs != null)
                            solids.AddRange(bs);
                    }
                }
                else if (type == "WALL")
                {
                    // Walls are built the same way as plates: zero IDs are dropped and the outline
                    // is closed before a planar surface is made.
                    var pts = nodeIds.Where(x => x != 0).Select(x => ptDic[x]).ToList();
                    pts.Add(pts[0]);
                    var pl = new Polyline(pts);
                    var ns = pl.ToNurbsCurve();
                    var breps = Brep.CreatePlanarBreps(ns, tol);
                    if (breps != null)
                        walls.AddRange(breps);
                }
                else
                {
                    for (int i = 0; i < nodeIds.Count - 1; i++)
                    {
                        int id1 = nodeIds[i];
                        int id2 = nodeIds[i + 1];
                        if (id1 != 0 && id2 != 0)
                        {
                            Point3d p1 = ptDic[id1];
                            Point3d p2 = ptDic[id2];
                            var l = new Line(p1, p2);
                            lines.Add(l);
                        }
                    }
                }
                
            }

            // Node points are output as the dictionary's values, and every node is included
            // whether or not an element uses it.
            var nodes2 = ptDic.Values.ToList();
            DA.SetDataList("NODE", nodes2);
            DA.SetDataList("BEAM", lines);
            DA.SetDataList("PLATE", plates);
            DA.SetDataList("SOLID", solids);
            DA.SetDataList("WALL", walls);

            LogSender.SendLog(Name, InstanceGuid);
        }

        /// <summary>
        /// Closes the given corners into a polyline and returns the first planar surface it yields,
        /// or null when none can be made; the solid branches drop those nulls before joining.
        /// </summary>
        private Brep CreateFace(params Point3d[] pts)
        {
            double tol = OptionBase<NorbeviaSettingOption>.INSTANCE.LengthTol;
            var pl = new Polyline(pts.ToList());
            pl.Add(pl[0]);

            var breps = Brep.CreatePlanarBreps(pl.ToNurbsCurve(), tol);
            if (breps == null || breps.Length == 0)
                return null;

            return breps[0];
        }
    }
}
