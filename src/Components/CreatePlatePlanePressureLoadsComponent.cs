/*
 * Expands a pressure-load assignment into one JSON item per row of a stored pressure load type, or
 * leaves the user's single item alone. InitializeData declares item 0 under ITEMS\0 plus the
 * LOADTYPE, LOADTYPENAME and UNIFORM switches. When LOADTYPE is 2, AddUserParameter looks up the
 * named type in the PSLT local store and fixes face or edge from its element type. For each entry
 * of the type's PRESSURE_LOAD_ITEMS it then adds parameters under ITEMS\i: the user's filled-in
 * ITEMS settings copied forward, plus that entry's load case and pressures.
 */
using Grasshopper;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.LocalDB;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreatePlatePlanePressureLoadsComponent : MComponentBase3
    {
        /// <summary>
        /// Runs after InitializeData has declared the parameters it reads. If LOADTYPE is missing
        /// or not 2 it adds nothing, so only the single user-defined item is sent. Otherwise the
        /// load type name must match a stored PSLT record, or an exception stops the component.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            object obj;

            obj = data.GetValue("LOADTYPE");
            if (obj == null)
                return;

            // Convert.ToInt32 throws if the value cannot be converted, so a non-numeric LOADTYPE
            // fails here and does not fall through.
            if (System.Convert.ToInt32(obj) != 2)
                return;

            string strLT = data.GetValue("LOADTYPENAME") as string;
            if (string.IsNullOrEmpty(strLT))
                throw new Exception("Load Type Error");

            strLT = strLT.Trim().ToUpper();
            // Names are compared after trimming and upper-casing on both sides, so " deck load "
            // matches "DECK LOAD". If several records share a name, FirstOrDefault takes the first
            // one.
            MObject oLT = MObject.Parse(LocalDBService.Get("PSLT")).FirstOrDefault(x => x.JSon.Value<string>("NAME").Trim().ToUpper() == strLT);
            if (oLT == null)
                throw new Exception("Load Type Error");

            // The element type of the stored load type overrides the user's face/edge choice; only
            // the four element type strings below are accepted and anything else throws.
            string strElemType = oLT.JSon.Value<string>("ELEM_TYPE");

            string strFaceEdge = data.GetValue("FACE_EDGE_TYPE") as string;
            if (strElemType == "Plate/Plane Stress(Face)" || strElemType == "板/平面应力单元(面)")
                strFaceEdge = "FACE";
            else if (strElemType == "Plate/Plane Stress(Edge)" || strElemType == "板/平面应力单元(边)")
                strFaceEdge = "EDGE";
            else
                throw new Exception("Element Type Error");

            JArray jArray = oLT.JSon.Value<JArray>("PRESSURE_LOAD_ITEMS");

            data.GetValue("CMD");

            // ToList takes a snapshot before the loop. Parameters added inside the loop, such as
            // LCNAME_LT0, are therefore never treated as user settings and are not cloned into
            // later items.
            List<MParameter> oParameterList = data.GetParameterList().ToList();

            int i = 0;
            // Each entry becomes item i, in array order. An empty array adds nothing beyond the
            // user's own parameters.
            foreach (JObject j in jArray)
            {
                // Item 0 needs no copies because the user's parameters already target ITEMS\0.
                if (i > 0)
                {
                    foreach (MParameter pm in oParameterList)
                    {
                        // Parameters without a value are not cloned, so later items only inherit
                        // settings the user actually filled in; display-only ones are not sent.
                        if (pm.Value != null && pm.JKey.ToUpper().StartsWith("ITEMS") && pm.RequireOption != RequireOptionEnum.DisplayOnly)
                        {
                            // Only the index is rewritten. With i = 2, "ITEMS\0\VECTORS\0" becomes
                            // "ITEMS\2\VECTORS\0" and "ITEMS\0\" becomes "ITEMS\2\". The key gets
                            // an _LT2 suffix so it does not collide with the original.
                            var jKey = pm.JKey.Replace("ITEMS\\0", $"ITEMS\\{i}");
                            data.AddParameter(new MParameter(pm.InputType, $"{pm.Key}_LT{i.ToString()}", "", "", jKey, GH_ParamAccess.item)
                                                                                                                                                      { Value = pm.Value });
                        }
                    }
                }



                string strS = j.Value<string>("LOADCASENAME");
                string strP = j.Value<string>("LOADTYPE");

                data.AddParameter(
                    new MParameter(MParameterInputType.Text, $"LCNAME_LT{i.ToString()}", "", "", $"ITEMS\\{i}\\LCNAME", GH_ParamAccess.item)
                    { Value = strS });

                data.AddParameter(
                    new MParameter(MParameterInputType.Text, $"FACE_EDGE_TYPE{i.ToString()}", "", "", $"ITEMS\\{i}\\FACE_EDGE_TYPE", GH_ParamAccess.item)
                    { Value = strFaceEdge });

                // P1 to P4 are read for every entry. Which of them are sent depends on the entry's
                // LOADTYPE and on face versus edge below.
                double p1 = j.Value<double>("LOAD_P1");
                double p2 = j.Value<double>("LOAD_P2");
                double p3 = j.Value<double>("LOAD_P3");
                double p4 = j.Value<double>("LOAD_P4");

                double uni = 0;
                // A uniform entry moves P1 into slot 0 and zeroes the rest. For example, Uniform
                // with P1 = 5 and P2 = 3 sends slots 5, 0, 0, 0, 0. Any other type sends 0 in slot
                // 0 followed by P1 to P4.
                if (strP == "Uniform")
                {
                    uni = p1;
                    p1 = 0;
                    p2 = 0;
                    p3 = 0;
                    p4 = 0;
                }

                // Face items fill five FORCES slots.
                if (strFaceEdge == "FACE")
                {
                    data.AddParameter(
                        new MParameter(MParameterInputType.Number, $"FORCE0_LT{i.ToString()}", "", "", $"ITEMS\\{i}\\FORCES\\0", GH_ParamAccess.item)
                        { Value = uni });

                    data.AddParameter(
                        new MParameter(MParameterInputType.Number, $"FORCE1_LT{i.ToString()}", "", "", $"ITEMS\\{i}\\FORCES\\1", GH_ParamAccess.item)
                        { Value = p1 });

                    data.AddParameter(
                        new MParameter(MParameterInputType.Number, $"FORCE2_LT{i.ToString()}", "", "", $"ITEMS\\{i}\\FORCES\\2", GH_ParamAccess.item)
                        { Value = p2 });

                    data.AddParameter(
                        new MParameter(MParameterInputType.Number, $"FORCE3_LT{i.ToString()}", "", "", $"ITEMS\\{i}\\FORCES\\3", GH_ParamAccess.item)
                        { Value = p3 });

                    data.AddParameter(
                        new MParameter(MParameterInputType.Number, $"FORCE4_LT{i.ToString()}", "", "", $"ITEMS\\{i}\\FORCES\\4", GH_ParamAccess.item)
                        { Value = p4 });
                }
                else
                {
                    // Edge items fill only three EDGE_LOADS slots, so an edge entry's P3 and P4
                    // are never sent.
                    data.AddParameter(
                        new MParameter(MParameterInputType.Number, $"EDGELOAD0_LT{i.ToString()}", "", "", $"ITEMS\\{i}\\EDGE_LOADS\\0", GH_ParamAccess.item)
                        { Value = uni });

                    data.AddParameter(
                        new MParameter(MParameterInputType.Number, $"EDGELOAD1_LT{i.ToString()}", "", "", $"ITEMS\\{i}\\EDGE_LOADS\\1", GH_ParamAccess.item)
                        { Value = p1 });

                    data.AddParameter(
                        new MParameter(MParameterInputType.Number, $"EDGELOAD2_LT{i.ToString()}", "", "", $"ITEMS\\{i}\\EDGE_LOADS\\2", GH_ParamAccess.item)
                        { Value = p2 });
                }

                // The counter is advanced last, so every parameter added in this pass uses the
                // same item index.
                ++i;
            }
        }

        /// <summary>
        /// Both exposures place the component in the same eighth panel section, alongside the
        /// pressure load item component.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.octonary; }
        }

        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.octonary; }
        }

        public override Guid ComponentGuid
        {
            // A fixed value, so saved definitions keep finding this component. It must not be
            // changed or reused.
            get { return new Guid("506C6174-6550-6C61-6E65-507265737375"); }
        }

        public CreatePlatePlanePressureLoadsComponent()
            : base("Plate Plane Pressure Loads", "Plate Plane Pressure Loads", "Plate Plane Pressure Loads", "Norbevia", "Static Loads")
        {
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resources.ico24_load_pressureload_assignpressureloads;
            }
        }

        /// <summary>
        /// Defines the item-0 parameters in the order they are declared. The last string argument
        /// holds conditions such as "FACE_EDGE_TYPE=FACE,UNIFORM=TRUE" that pair up alternative
        /// parameters.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Plate Plane Pressure Loads";
            // The same four-letter key used as the Fixed CMD value below and as the prefix of the
            // PRES\DIRECTION and PRES\EDGE_FACE option sources.
            data.APIKEY = "PRES";
            data.AddParameter(MParameterInputType.Int, "KEY", "Element ID", "Element ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Int, "LOADTYPE", "Type", "Type", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "O", "", null);
            // Parameters whose key starts with "ITEMS\0" are the ones AddUserParameter copies into
            // later items, once they hold a value and are not DisplayOnly.
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);

            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOADTYPE=1", null);
            data.AddParameter(MParameterInputType.Text, "CMD", "Command Type", "Command Type", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, "PRES", "", "", null);
            data.AddParameter(MParameterInputType.Text, "ELEM_TYPE", "Element Type", "Element Type", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, "PLATE", "", "", null);
            data.AddParameter(MParameterInputType.Text, "FACE_EDGE_TYPE", "Pressure Face / Edge", "Pressure Face / Edge", "ITEMS\\0\\FACE_EDGE_TYPE", GH_ParamAccess.item, RequireOptionEnum.Required, "FACE", "O", "", null);


            // Has no JSON key and is DisplayOnly. AddUserParameter reads it only to find the
            // stored load type, so it is not cloned into items.
            data.AddParameter(MParameterInputType.Text, "LOADTYPENAME", "Pressure Load Type Name", "Pressure Load Type Name", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "LOADTYPE=2", null);


            data.AddParameter(MParameterInputType.Text, "DIRECTION", "Direction", "Direction", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, "NORMAL", "PRES\\DIRECTION", "", null);
            data.AddParameter(MParameterInputType.Number, "VECTORS0", "Vector X", "Vector X", "ITEMS\\0\\VECTORS\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "DIRECTION=VECTOR", null);
            data.AddParameter(MParameterInputType.Number, "VECTORS1", "Vector Y", "Vector Y", "ITEMS\\0\\VECTORS\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "DIRECTION=VECTOR", null);
            data.AddParameter(MParameterInputType.Number, "VECTORS2", "Vector Z", "Vector Z", "ITEMS\\0\\VECTORS\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "DIRECTION=VECTOR", null);
            data.AddParameter(MParameterInputType.Bool, "OPT_PROJECTION", "Projection Option", "Projection Option", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "DIRECTION=GX|GY|GZ", null);

            data.AddParameter(MParameterInputType.Bool, "UNIFORM", "Uniform Load", "Uniform Load", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, true, "", "LOADTYPE=1", null);

            // PU is required only for a uniform face load. Non-uniform face loads take P1 to P4
            // and leave slot 0 without a parameter of its own.
            data.AddParameter(MParameterInputType.Number, "FORCE0", "PU", "PU", "ITEMS\\0\\FORCES\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "FACE_EDGE_TYPE=FACE,UNIFORM=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "FORCE1", "P1", "P1", "ITEMS\\0\\FORCES\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "FACE_EDGE_TYPE=FACE,UNIFORM=FALSE", null);
            data.AddParameter(MParameterInputType.Number, "FORCE2", "P2", "P2", "ITEMS\\0\\FORCES\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "FACE_EDGE_TYPE=FACE,UNIFORM=FALSE", null);
            data.AddParameter(MParameterInputType.Number, "FORCE3", "P3", "P3", "ITEMS\\0\\FORCES\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "FACE_EDGE_TYPE=FACE,UNIFORM=FALSE", null);
            data.AddParameter(MParameterInputType.Number, "FORCE4", "P4", "P4", "ITEMS\\0\\FORCES\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "FACE_EDGE_TYPE=FACE,UNIFORM=FALSE", null);

            // These share FORCES\1 to FORCES\4 with FORCE1 to FORCE4 but apply under UNIFORM=TRUE
            // and are fixed at 0. A uniform load therefore always sends zeros in those slots.
            data.AddParameter(MParameterInputType.Number, "FORCE1_UNI", "P1", "P1", "ITEMS\\0\\FORCES\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "FACE_EDGE_TYPE=FACE,UNIFORM=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "FORCE2_UNI", "P2", "P2", "ITEMS\\0\\FORCES\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "FACE_EDGE_TYPE=FACE,UNIFORM=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "FORCE3_UNI", "P3", "P3", "ITEMS\\0\\FORCES\\3", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "FACE_EDGE_TYPE=FACE,UNIFORM=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "FORCE4_UNI", "P4", "P4", "ITEMS\\0\\FORCES\\4", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "FACE_EDGE_TYPE=FACE,UNIFORM=TRUE", null);

            // Only the uniform edge case has a parameter for EDGE_LOADS\0. In the non-uniform edge
            // case just slots 1 and 2 are declared.
            data.AddParameter(MParameterInputType.Number, "EDGELOAD0_UNI", "PU", "PU", "ITEMS\\0\\EDGE_LOADS\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "FACE_EDGE_TYPE=EDGE,UNIFORM=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "EDGELOAD1_UNI", "P1", "P1", "ITEMS\\0\\EDGE_LOADS\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "FACE_EDGE_TYPE=EDGE,UNIFORM=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "EDGELOAD2_UNI", "P2", "P2", "ITEMS\\0\\EDGE_LOADS\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "FACE_EDGE_TYPE=EDGE,UNIFORM=TRUE", null);

            data.AddParameter(MParameterInputType.Number, "EDGELOAD1", "P1", "P1", "ITEMS\\0\\EDGE_LOADS\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "FACE_EDGE_TYPE=EDGE,UNIFORM=FALSE", null);
            data.AddParameter(MParameterInputType.Number, "EDGELOAD2", "P2", "P2", "ITEMS\\0\\EDGE_LOADS\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "FACE_EDGE_TYPE=EDGE,UNIFORM=FALSE", null);

            data.AddParameter(MParameterInputType.Int, "EDGE_FACE", "Edge Face", "Edge Face", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "FACE_EDGE_TYPE=EDGE", null);

            // Writes the same ITEMS\0\EDGE_FACE key as EDGE_FACE but only applies under
            // LOADTYPE=2. As DisplayOnly it is skipped when items are cloned.
            data.AddParameter(MParameterInputType.Int, "EDGE_FACE_LT", "Edge Face", "Edge Face", "ITEMS\\0\\EDGE_FACE", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "PRES\\EDGE_FACE", "LOADTYPE=2", null);

            data.Output = new MParameter(MParameterInputType.Data, "PlatePlanePressureLoads", "Plate Plane Pressure Loads", "Plate Plane Pressure Loads", "Plate Plane Pressure Loads");
        }
    }
}
