/*
 * Grasshopper component that builds a section definition as its main data output. When the
 * Calculate Coordinate toggle is on, it also sends that definition, with the model's unit
 * settings, to a section-coordinate service and turns the returned outline vertices and centroid
 * into curves and a point. InitializeData fixes the input names and the order of the three extra
 * outputs, which UpdateOutputList writes by index. Returned coordinates are 2D section y/z pairs
 * placed as X/Y and, if a plane is given, moved from the world XY plane onto it. Failures inside
 * the request and parsing are reported as error runtime messages rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GenWrapper;
using static GenWrapper.NorbeviaLink;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Newtonsoft.Json.Linq;
using Rhino.Geometry;
using Curve = Rhino.Geometry.Curve;

namespace GrasshopperNorbeviaLink.Components;

public class CreateSectionComponent: MComponentBase3
{
    /// <summary>
    /// Only outputs 1 to 3 are set here. A failed post, or a reply without vertices, sets no curve
    /// or point and shows an error instead.
    /// </summary>
    protected override void UpdateOutputList(IGH_DataAccess da, MData data)
    {
        // CALC_COORD defaults to false, so by default no service call is made and the extra
        // outputs stay empty.
        if (!(bool)data.GetValue("CALC_COORD"))
        {
            return;
        }

        var apiKey = NorbeviaSettingOption.INSTANCE.APIKey;
        var host = NorbeviaSettingOption.INSTANCE.SectionServiceURL;

        try
        {
            GH_Plane ghPlane = null;
            // With no plane connected, ghPlane stays null and the transform below stays at its
            // default.
            da.GetData("Section Plane", ref ghPlane);

            // A default Transform is the all-zero matrix, whose IsZero is true, so GetShape and
            // the centroid step leave points unmoved when no plane is given. For example, a plane
            // with origin (10,0,0) and world axes maps section point (1,2) to (11,2,0).
            var transform = new Transform();
            if (ghPlane != null)
            {
                transform = Transform.PlaneToPlane(Plane.WorldXY, ghPlane.Value);
            }
            
            var path = "/common/section-coordinate/from-section-data";
            // The request wraps the section JSON as SECT, then "1", then data.JSon, and the same
            // "1" key is used to read the reply under sections.
            var innerSectJobj = new JObject();
            innerSectJobj.Add("1", data.JSon);
            var sectOuterJObj = new JObject();
            sectOuterJObj.Add("SECT", innerSectJobj);

            // Unit settings come from /DB/UNIT through a command built with an empty host, while
            // the coordinate request goes to the configured SectionServiceURL.
            var gen = new GenWrapper.NorbeviaLink.NorbeviaCommand("");
            JObject unitJobj;
            gen.Get("/DB/UNIT", out unitJobj);

            var mlc = new NorbeviaCommand(host);

            // Indexing into the unit response throws if the UNIT lookup returned null; the
            // exception is reported as an error by the catch below.
            sectOuterJObj.Add("UNIT", unitJobj["UNIT"]);
            string resultStr;
            // Post returns a success flag and the raw reply text; on false, the default message is
            // reported below.
            var result = mlc.Post(path, sectOuterJObj, out resultStr, false);


            var mData = new MData(ComponentGuid, Name);

            var message = "section coordiante error";

            if (result)
            {
                var obj = JObject.Parse(resultStr);
                // The null-conditional lookups yield null at any missing level instead of
                // throwing, so a reply carrying an error in place of vertices falls to the else
                // branch.
                var vertices = obj["sections"]?["1"]?["i_data"]?["vertices"];

                var outList = new GH_Structure<GH_Point>();
                var innerList = new GH_Structure<GH_Point>();

                var curves = new List<GH_Curve>();
                var innerCurves = new List<GH_Curve>();

                if (vertices != null)
                {
                    // Each outer loop gets its own branch path {i}, counting from 0, plus one
                    // polyline curve. The inner loops below restart i at 0 in their own structure.
                    if (vertices["outers"] is JArray outers)
                    {
                        var i = 0;
                        foreach (JToken @out in outers)
                        {
                            var result2 = GetShape(@out, transform);
                            var path2 = new GH_Path(i);
                            foreach (Point3d point3d in result2)
                            {
                                outList.Append(new GH_Point(point3d), path2);
                            }

                            i++;
                            curves.Add(new GH_Curve(new Polyline(result2).ToNurbsCurve()));
                        }
                    }

                            
                    if (vertices["inners"] is JArray inners)
                    {
                        var i = 0;
                        foreach (JToken inner in inners)
                        {
                            var result2 = GetShape(inner, transform);
                            var path2 = new GH_Path(i);
                            foreach (Point3d point3d in result2)
                            {
                                innerList.Append(new GH_Point(point3d), path2);
                            }

                            i++;
                            innerCurves.Add(new GH_Curve(new Polyline(result2).ToNurbsCurve()));
                        }
                    }
                    
                    // Curve lists are set even when empty; a section with no inner loops gives an
                    // empty list on output 2. Indices 1 to 3 follow the order of OutputList in
                    // InitializeData.
                    da.SetDataList(1, curves);
                    da.SetDataList(2, innerCurves);
                
                    var centroid = obj["sections"]?["1"]?["i_data"]?["properties"]?["total"]?["centroid"];
                    if (centroid != null)
                    {
                        // centroid[0] is the section y and centroid[1] the z, placed as X and Y
                        // like the outline vertices, so the point lies on the same plane.
                        var y = (double)centroid[0];
                        var z = (double)centroid[1];

                        var centerPoint = new Point3d(y, z, 0);
                        if (!transform.IsZero)
                        {
                            centerPoint.Transform(transform);
                        }

                        da.SetData(3, new GH_Point(centerPoint));
                    }

                    // Returning here skips the error message below, even if no curves were
                    // produced.
                    return;
                }
                else
                {
                    // The service's own error text under sections, "1", error replaces the default
                    // message when present.
                    var error = obj["sections"]?["1"]?["error"];
                    if (error != null)
                    {
                        message = (string)error;
                    }
                    
                }
            }

            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
        }
        catch (Exception e)
        {
            // Exceptions from the unit lookup, the post, JSON parsing, casts, or GetShape's "Shape
            // Error" all end here as an error message.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
        }
    }

    /// <summary>
    /// Reads the parallel y and z arrays of one loop and returns its points. For example, y [0,1]
    /// and z [0,2] give (0,0,0) and (1,2,0) before the transform. If either key is missing, the
    /// cast gives null and reading Count throws, which the caller's catch reports.
    /// </summary>
    private List<Point3d> GetShape(JToken shapeJobj, Transform tr)
    {
        var y = shapeJobj["y"] as JArray;
        var z = shapeJobj["z"] as JArray;

        // Unequal lengths would mispair coordinates, so the whole request ends with an error.
        if (y.Count != z.Count)
        {
            throw new Exception("Shape Error");
        }

        var points = new List<Point3d>();
        for (var i = 0; i < y.Count; i++)
        {
            var yv = (double)y[i];
            var zv = (double)z[i];
            var point = new Point3d(yv, zv, 0);

            if (!tr.IsZero)
            {
                point.Transform(tr);
            }
            
            points.Add(point);
        }

        return points;
    }


    public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;
    public override GH_Exposure ExposureGen => GH_Exposure.tertiary;
    public override Guid ComponentGuid => new Guid("53656374-696F-6E00-0000-000000000000");

    public CreateSectionComponent(): base("Section", "Section", "Section", "Norbevia", "Properties")
    {

    }

    protected override Bitmap Icon => Resources.ico24_properties_section_sectionproperties;

    protected override void InitializeData(MData data)
    {
        data.Name = "Section";
        data.APIKEY = "SECT";
        data.AddParameter(MParameterInputType.Int, "KEY", "Section ID", "Section ID", "", GH_ParamAccess.item);
        data.AddParameter(MParameterInputType.Text, "SECT_NAME", "Section Name", "Section Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
        data.AddParameter(MParameterInputType.Data, "SHAPE", "Shape", "Shape", "", GH_ParamAccess.item, RequireOptionEnum.Required);
        data.AddParameter(MParameterInputType.Data, "MATL", "Material", "Material", "", GH_ParamAccess.item);
        // OFFSET is the only input here given a SECT_BEFORE\ path; the others have an empty path.
        data.AddParameter(MParameterInputType.Data, "OFFSET", "Change Offset", "Change Offset", "SECT_BEFORE\\", GH_ParamAccess.item);
        data.AddParameter(MParameterInputType.Data, "OPTION", "Additional Option", "Additional Option", "", GH_ParamAccess.item);
        // This input is DisplayOnly with default false, and UpdateOutputList casts its value to
        // bool before any other work.
        data.AddParameter(MParameterInputType.Bool, "CALC_COORD", "Calcucate Coordinate", "Calcuate Coordinate", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
        // UpdateOutputList fetches this input by the name "Section Plane", so that name must stay
        // in step with the lookup there.
        data.AddParameter(MParameterInputType.Plane, "SECTION_PLANE", "Section Plane", "Section Plane", "", GH_ParamAccess.item);
        
        data.Output = new MParameter(MParameterInputType.Data, "Section", "Section", "Section", "Section", GH_ParamAccess.item, RequireOptionEnum.Required);
        data.OutputList.Add(new MParameter(MParameterInputType.Curve, "POLYLINE", "PolyLine", "PolyLine", "PolyLine", GH_ParamAccess.list, RequireOptionEnum.Required));
        data.OutputList.Add(new MParameter(MParameterInputType.Curve, "POLYLINE_INNER", "PolyLine(Inner)", "PolyLine(Inner)", "PolyLine(Inner)", GH_ParamAccess.list, RequireOptionEnum.Required));
        data.OutputList.Add(new MParameter(MParameterInputType.Point, "CENTERPOINT", "Center Point", "Center Point", "Center Point", GH_ParamAccess.item, RequireOptionEnum.Required));
    }
}
