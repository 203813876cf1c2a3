/*
 * Builds the MData record keyed PRES for pressure loads on solid elements. InitializeData lays out
 * one load item under ITEMS\0, with two force layouts that the UNIFORM condition switches between
 * and direction fields tied to DIRECTION values. When LOADTYPE is 2, AddUserParameter looks up a
 * named pressure load type in the data LocalDBService returns for PSLT and expands its
 * PRESSURE_LOAD_ITEMS. Entry n gets its own load case and five forces under ITEMS\n, and each
 * entry past the first also gets copies of the declared item fields that have values. Any other
 * LOADTYPE leaves the declared layout unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Grasshopper.Kernel;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using GrasshopperNorbeviaLink.LocalDB;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSolidPressureLoadsComponent : MComponentBase3
    {
        protected override void AddUserParameter(MData data)
        {
            object typeobj = data.GetValue("LOADTYPE");
            // A missing LOADTYPE, or any value other than 2, stops here, so only the named-type
            // mode adds parameters.
            if (typeobj == null) return;
            if (Convert.ToInt32(typeobj) != 2) return;//Press

            //사용자 Pressure Load Type 명칭
            string loadTypeName = data.GetValue("LOADTYPENAME") as string;
            // An empty or missing name is rejected with the same message as an unknown name below.
            if (string.IsNullOrEmpty(loadTypeName)) throw new Exception("Load Type Error");
            // Both sides are trimmed and upper-cased, so the match ignores case and surrounding
            // spaces; e.g. " wind a " finds an entry named "Wind A".
            loadTypeName = loadTypeName.Trim().ToUpper();

            var dbs = MObject.Parse(LocalDBService.Get("PSLT"));
            // FirstOrDefault takes the first matching entry, so when names collide after
            // normalising, later ones are never used.
            MObject objsel = dbs.FirstOrDefault(x => x.JSon.Value<string>("NAME").Trim().ToUpper() == loadTypeName);
            if (objsel == null) throw new Exception("Load Type Error");

            JArray jitems = objsel.JSon.Value<JArray>("PRESSURE_LOAD_ITEMS");

            data.GetValue("CMD");
            // The list is copied before the loop, so parameters added inside the loop are not
            // picked up and copied again on later passes; only the declared ones are duplicated.
            List<MParameter> plist = data.GetParameterList().ToList();

            var itemIndex = 0;
            foreach (JObject item in jitems)
            {
                // Item 0 reuses the declared ITEMS\0 fields directly. Each later item gets a copy
                // of every declared field that has a value and a path beginning with ITEMS, in any
                // case.
                if (itemIndex > 0)
                {
                    foreach (MParameter pp in plist)
                    {
                        if (pp.Value == null) continue;
                        if (!pp.JKey.ToUpper().StartsWith("ITEMS")) continue;

                        // The copy's path swaps in the item index and its key gains a suffix; e.g.
                        // for item 2, GROUP_NAME at ITEMS\0\ becomes GROUP_NAME_LT2 at ITEMS\2\.
                        // Copies are always item access and Required, whatever the original was.
                        string pkey2 = pp.JKey.Replace("ITEMS\\0", string.Format("ITEMS\\{0}", itemIndex));
                        data.AddParameter(new MParameter(pp.InputType, pp.Key + "_LT" + itemIndex.ToString(), "", "", pkey2, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = pp.Value });
                    }
                }

                string loadcasename = item.Value<string>("LOADCASENAME");
                string loadtype = item.Value<string>("LOADTYPE");
                double f0 = item.Value<double>("LOAD_P1");
                double f1 = item.Value<double>("LOAD_P2");
                double f2 = item.Value<double>("LOAD_P3");
                double f3 = item.Value<double>("LOAD_P4");
                double f4 = 0;

                // The match is exact and case-sensitive. A Uniform entry moves LOAD_P1 into
                // FORCES\0 and zeroes FORCES\1, e.g. P1=5 with P2 to P4 at 0 gives forces [5, 0,
                // 0, 0, 0]. Any other type gives [0, P1, P2, P3, P4], matching the PU and P1 to P4
                // layouts declared in InitializeData.
                if (loadtype == "Uniform")
                {
                    f4 = f0;
                    f0 = 0;
                }

                // Each entry's load case name and forces are added at its own index, including
                // index 0, and the _LT suffix keeps the keys unique per item.
                data.AddParameter(new MParameter(MParameterInputType.Text, "LCNAME_LT" + itemIndex.ToString(), "", "", "ITEMS\\" + itemIndex + "\\LCNAME", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = loadcasename });
                data.AddParameter(new MParameter(MParameterInputType.Number, "FORCE0_LT" + itemIndex.ToString(), "", "", "ITEMS\\" + itemIndex + "\\FORCES\\0", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = f4 });
                data.AddParameter(new MParameter(MParameterInputType.Number, "FORCE1_LT" + itemIndex.ToString(), "", "", "ITEMS\\" + itemIndex + "\\FORCES\\1", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = f0 });
                data.AddParameter(new MParameter(MParameterInputType.Number, "FORCE2_LT" + itemIndex.ToString(), "", "", "ITEMS\\" + itemIndex + "\\FORCES\\2", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = f1 });
                data.AddParameter(new MParameter(MParameterInputType.Number, "FORCE3_LT" + itemIndex.ToString(), "", "", "ITEMS\\" + itemIndex + "\\FORCES\\3", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = f2 });
                data.AddParameter(new MParameter(MParameterInputType.Number, "FORCE4_LT" + itemIndex.ToString(), "", "", "ITEMS\\" + itemIndex + "\\FORCES\\4", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = f3 });

                itemIndex++;
            }
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.octonary;

        public override GH_Exposure ExposureGen => GH_Exposure.octonary;

        public override Guid ComponentGuid => new Guid("536F6C69-6450-7265-7373-7572654C6F61");

        public CreateSolidPressureLoadsComponent()
          : base("Solid Pressure Loads", "Solid Pressure Loads", "Solid Pressure Loads", "Norbevia", "Static Loads")
        {
        }

        protected override Bitmap Icon => Resources.ico24_load_pressureload_assignpressureloads;

        protected override void InitializeData(MData data)
        {
            data.Name = "Solid Pressure Loads";
            data.APIKEY = "PRES";
            data.AddParameter(MParameterInputType.Int, "KEY", "Element ID", "Element ID", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // The cond strings tie LCNAME and UNIFORM to LOADTYPE 1 and LOADTYPENAME to LOADTYPE
            // 2, the value AddUserParameter acts on.
            data.AddParameter(MParameterInputType.Int, "LOADTYPE", "Type", "Type", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, listPath: "O");
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, cond: "LOADTYPE=1");
            // CMD, ELEM_TYPE and FACE_EDGE_TYPE_SOLID are fixed values written into the item;
            // FACE_EDGE_TYPE_SOLID has its own key while its path ends in FACE_EDGE_TYPE.
            data.AddParameter(MParameterInputType.Text, "CMD", "Command Type", "Command Type", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, "PRES");
            data.AddParameter(MParameterInputType.Text, "ELEM_TYPE", "Element Type", "Element Type", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, "SOLID");
            data.AddParameter(MParameterInputType.Text, "FACE_EDGE_TYPE_SOLID", "Pressure Face / Edge", "Pressure Face / Edge", "ITEMS\\0\\FACE_EDGE_TYPE", GH_ParamAccess.item, RequireOptionEnum.Fixed, "PRES");
            data.AddParameter(MParameterInputType.Text, "LOADTYPENAME", "Pressure Load Type Name", "Pressure Load Type Name", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, cond: "LOADTYPE=2");
            data.AddParameter(MParameterInputType.Text, "DIRECTION", "Direction", "Direction", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, "NORMAL", listPath: "PRES\\DIRECTION_SOLID");
            // The vector components apply only when DIRECTION is VECTOR, and the projection option
            // only for GX, GY or GZ, with | separating the alternatives.
            data.AddParameter(MParameterInputType.Number, "VECTORS0", "Vector X", "Vector X", "ITEMS\\0\\VECTORS\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, cond: "DIRECTION=VECTOR");
            data.AddParameter(MParameterInputType.Number, "VECTORS1", "Vector Y", "Vector Y", "ITEMS\\0\\VECTORS\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, cond: "DIRECTION=VECTOR");
            data.AddParameter(MParameterInputType.Number, "VECTORS2", "Vector Z", "Vector Z", "ITEMS\\0\\VECTORS\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, cond: "DIRECTION=VECTOR");
            data.AddParameter(MParameterInputType.Bool, "OPT_PROJECTION", "Projection Option", "Projection Option", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, cond: "DIRECTION=GX|GY|GZ");
            data.AddParameter(MParameterInputType.Bool, "UNIFORM", "Uniform Load", "Uniform Load", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, true, cond: "LOADTYPE=1");
            // Two sets of force fields share the FORCES\1 to FORCES\4 paths. With UNIFORM false,
            // P1 to P4 are free inputs; with it true, only PU at FORCES\0 is free and P1 to P4 are
            // fixed at 0.
            data.AddParameter(MParameterInputType.Number, "FORCE1", "P1", "P1", "ITEMS\\0\\FORCES\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, cond: "UNIFORM=FALSE");
            data.AddParameter(MParameterInputType.Number, "FORCE2", "P2", "P2", "ITEMS\\0\\FORCES\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, cond: "UNIFORM=FALSE");
            data.AddParameter(MParameterInputType.Number, "FORCE3", "P3", "P3", "ITEMS\\0\\FORCES\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, cond: "UNIFORM=FALSE");
            data.AddParameter(MParameterInputType.Number, "FORCE4", "P4", "P4", "ITEMS\\0\\FORCES\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, cond: "UNIFORM=FALSE");
            data.AddParameter(MParameterInputType.Number, "FORCE0_UNI", "PU", "PU", "ITEMS\\0\\FORCES\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, cond: "UNIFORM=TRUE");
            data.AddParameter(MParameterInputType.Number, "FORCE1_UNI", "P1", "P1", "ITEMS\\0\\FORCES\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, cond: "UNIFORM=TRUE");
            data.AddParameter(MParameterInputType.Number, "FORCE2_UNI", "P2", "P2", "ITEMS\\0\\FORCES\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, cond: "UNIFORM=TRUE");
            data.AddParameter(MParameterInputType.Number, "FORCE3_UNI", "P3", "P3", "ITEMS\\0\\FORCES\\3", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, cond: "UNIFORM=TRUE");
            data.AddParameter(MParameterInputType.Number, "FORCE4_UNI", "P4", "P4", "ITEMS\\0\\FORCES\\4", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, cond: "UNIFORM=TRUE");
            // EDGE_FACE picks the solid face and is required, with choices taken from the
            // PRES\EDGE_FACE_SOLID list path.
            data.AddParameter(MParameterInputType.Int, "EDGE_FACE", "Solid Face", "Solid Face", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, listPath: "PRES\\EDGE_FACE_SOLID");
            data.Output = new MParameter(MParameterInputType.Data, "SolidPressureLoads", "Solid Pressure Loads", "Solid Pressure Loads", "Solid Pressure Loads", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
