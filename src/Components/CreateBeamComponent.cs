/*
 * Builds a beam element record from a Grasshopper line and resolves both of its endpoints to node
 * IDs. InitializeData declares the input schema on the shared MData object, and AddUserParameter
 * later reads the LINE, NODE ID and AUTOID values from that object. AddUserParameter rejects lines
 * that are too short, parses the requested node numbers and asks LocalDBService.GetNode for a node
 * at each endpoint. It then appends the two resulting IDs as N1 and N2. AddUserParameter relies on
 * the keys declared in InitializeData, so renaming a key in one method means renaming it in the
 * other.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.LocalDB;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateBeamComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;

        /// <summary>
        /// The GUID is the component's identity in Grasshopper, so it must stay fixed for saved
        /// definitions to keep finding this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4265616D-0000-0000-0000-000000000000");

        public CreateBeamComponent() : base("Beam", "Beam", "Beam", "Norbevia", "Node/Element") {}

        protected override Bitmap Icon => Properties.Resources.ico24_nodeelement_nodes_createelement;

        protected override void InitializeData(MData data)
        {
            data.Name = "Beam";
            data.APIKEY = "ELEM";
            data.AUTOID = true;
            // NODE ID is declared as Text, not Int, so that one text value can carry one or
            // several node numbers for AddUserParameter to parse.
            data.AddParameter(MParameterInputType.Int, "ELEM ID", "Element No.", "Element No.", "_SHOWONLY", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Text, "NODE ID", "Node No.", "Node No.", "_SHOWONLY", GH_ParamAccess.item, RequireOptionEnum.Optional, "1");
            data.AddParameter(MParameterInputType.Text, "TYPE", "Element Type", "Element Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, "BEAM", "ELEM\\ELEM_TYPE", "");
            data.AddParameter(MParameterInputType.Int, "MATL", "Material ID", "Material ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "");
            data.AddParameter(MParameterInputType.Int, "SECT", "Section ID", "Section ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "");
            data.AddParameter(MParameterInputType.Line, "LINE", "Line", "Line", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "");
            data.AddParameter(MParameterInputType.Number, "ANGLE", "Beta Angle", "Beta Angle", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "");
            data.AddParameter(MParameterInputType.Int, "STYPE", "Element Subtype", "Element Subtype", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "");
            // T_STYPE and C_STYPE both give STYPE as their fifth argument and have exclusive
            // conditions (TYPE=TENSTR and TYPE=COMPTR). At most one of them matches a given TYPE,
            // and the tension and compression pairs further down follow the same pattern.
            data.AddParameter(MParameterInputType.Int, "T_STYPE", "Element Subtype", "Element Subtype", "STYPE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "ELEM\\TENSTR_STYPE", "TYPE=TENSTR");
            data.AddParameter(MParameterInputType.Int, "C_STYPE", "Element Subtype", "Element Subtype", "STYPE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "ELEM\\COMPTR_STYPE", "TYPE=COMPTR");
            data.AddParameter(MParameterInputType.Number, "TENS", "Allow. Comp.", "Allow. Comp.", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "T_STYPE=1");
            // Conditions use KEY=VALUE, with | between alternative values as in CABLE=1|2. T_LIMIT
            // depends on T_bLMT, which is declared on the next line.
            data.AddParameter(MParameterInputType.Number, "T_LIMIT", "Tension Limit value", "Tension Limit value", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "T_bLMT=TRUE");
            data.AddParameter(MParameterInputType.Bool, "T_bLMT", "Tension Limit", "Tension Limit", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "T_STYPE=1");
            data.AddParameter(MParameterInputType.Number, "NON_LEN", "Hook Length", "Hook Length", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "T_STYPE=2");
            data.AddParameter(MParameterInputType.Int, "CABLE", "Cable Type", "Cable Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#", "T_STYPE=3");
            data.AddParameter(MParameterInputType.Number, "TENS_T", "Pretension / Horizontal", "Pretension / Horizontal", "TENS", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "CABLE=1|2");
            data.AddParameter(MParameterInputType.Number, "NON_LEN_CABLE", "Lu", "Lu", "NON_LEN", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CABLE=3");
            data.AddParameter(MParameterInputType.Number, "TENS_C", "Allow. Tens.", "Allow. Tens.", "TENS", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "C_STYPE=1");
            data.AddParameter(MParameterInputType.Bool, "T_bLMT_C", "Compression Limit", "Compression Limit", "T_bLMT", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "C_STYPE=1");
            data.AddParameter(MParameterInputType.Number, "T_LIMIT_C", "Compression Limit value", "Compression Limit value", "T_LIMIT", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "T_bLMT_C=TRUE");
            data.AddParameter(MParameterInputType.Number, "NON_LEN_GAP", "Gap", "Gap", "NON_LEN", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "C_STYPE=2");
            // Output carries the single beam record, while Output2 is list-access because one beam
            // yields several nodes.
            data.Output = new MParameter(MParameterInputType.Data, "Beam", "Beam", "Beam", "Beam", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.Output2 = new MParameter(MParameterInputType.Data, "Node", "Node", "Node", "Node", GH_ParamAccess.list, RequireOptionEnum.Required);
        }

        protected override void AddUserParameter(MData data)
        {
            var inputParameterList = data.GetParameterList();
            var lineParameter = inputParameterList.Where(x => x.Key == "LINE").FirstOrDefault();
            // The line is mandatory even though it is declared DisplayOnly, because without it
            // there are no endpoints to resolve.
            if (lineParameter == null || lineParameter.Value == null) { throw new Exception("No Line"); }

            var line = (Line)lineParameter.Value;
            // For a Rhino Line, parameter 0 is the start point and 1 is the end point. p0
            // therefore becomes N1 and p1 becomes N2.
            var p0 = line.PointAt(0.0);
            var p1 = line.PointAt(1.0);
            double length_tol = OptionBase<NorbeviaSettingOption>.INSTANCE.LengthTol;
            // With a LengthTol of 0.001, for example, endpoints 0.0005 apart are rejected before
            // any node lookup happens.
            if (p0.DistanceTo(p1) < length_tol)
            {
                throw new Exception("The two points are too close to each other.");
            }

            var nidParameter = inputParameterList.FirstOrDefault(x => x.Key == "NODE ID");
            // The default of {1} is used when no NODE ID parameter is present.
            var nidValue = new List<int>() { 1 };
            if (nidParameter != null)
            {
                var str = nidParameter.Value as string;
                if (str != null)
                {
                    // Brackets, commas, line breaks and spaces all separate tokens, so "[3, 7]"
                    // gives {3, 7}. Non-positive numbers are dropped, so "0,5" gives {5}. A token
                    // that is not an integer makes int.Parse throw.
                    nidValue = str.Split("[],\r\n ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                                  .Select(x => int.Parse(x)).Where(x => x > 0)
                                  .ToList();
                }
                else
                {
                    nidValue.Add((int)nidParameter.Value);
                }
            }
            // An empty list comes from an empty string, or from a string whose numbers are all
            // zero or negative.
            if (nidValue.Count == 0)
            {
                throw new Exception("Node ID value is not valid");
            }

            var isNidFixed = false;
            var autoIdParameter = data.GetParameter("AUTOID");
            // When AUTOID exists and is false, the IDs are taken as fixed and exactly two are
            // required, one per endpoint. Otherwise any non-empty count passes, and only the first
            // two entries are used.
            if (autoIdParameter != null && !(bool)autoIdParameter.Value)
            {
                isNidFixed = true;
                if (nidValue.Count != 2)
                {
                    throw new Exception("Invalid Node Id");
                }
            }

            // A single requested ID is duplicated, so [4] becomes [4, 4] and nidValue[1] exists
            // for the second lookup.
            if (nidValue.Count == 1)
            {
                nidValue.Add(nidValue.Last());
            }

            // Each endpoint is looked up with this component's InstanceGuid, the APIKEY, its
            // requested ID and the fixed flag. Uniqueness checking is always on.
            var res0 = LocalDBService.GetNode(p0, InstanceGuid, data.APIKEY, nidValue[0], isCheckUnique: true, isNidFixed);
            var res1 = LocalDBService.GetNode(p1, InstanceGuid, data.APIKEY, nidValue[1], isCheckUnique: true, isNidFixed);

            // If both endpoints resolve to the same node ID, the beam would have no span, so it is
            // rejected.
            if (res0.Id == res1.Id) { throw new Exception("Same Node"); }

            // The resolved IDs are stored in endpoint order, with the start as N1 and the end as
            // N2. Their fifth arguments differ only by the trailing index.
            data.AddParameter(new MParameter(MParameterInputType.Int, "N1", "", "", "NODE\\0", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = res0.Id });
            data.AddParameter(new MParameter(MParameterInputType.Int, "N2", "", "", "NODE\\1", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = res1.Id });
        }

    }
}
