/*
 * Builds a tapered PSC 1- or 2-cell section from an I-end shape and a J-end shape, copying the
 * J-end parameters into the component's own data under renamed keys. AddUserParameter walks the
 * parameters of SHAPE_J. For nested MData values, it copies each child whose JKey holds an I-end
 * marker and rewrites SECT_I, \0\ and _THICK\0 to their J-end forms. Top-level parameters are
 * copied only when their JKey holds THICK\0. Each copy gets "__2" appended to its key, so it sits
 * beside the original. The section type and type code are fixed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino.Geometry;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateTaperedShapePSC12CellComponent : MComponentBase3
    {
        override protected void AddUserParameter(MData data)
        {
            var SHAPE_J = data.GetValue("SHAPE_J") as MData;

            // Each entry maps an I-end marker in a JKey to its J-end form; for example,
            // "SECT_I\0\H" contains both SECT_I and \0\ and becomes "SECT_J\1\H".
            var jkeyMap = new Dictionary<string, string>();
            jkeyMap.Add("SECT_I", "SECT_J");
            jkeyMap.Add(@"\0\", @"\1\");
            jkeyMap.Add(@"_THICK\0", @"_THICK\1");

            foreach(var mp in SHAPE_J.GetParameterList())
            {
                var mp_data = mp.Value as MData;
                if(mp_data != null)
                {
                    foreach(var p in mp_data.GetParameterList())
                    {
                        MParameter np = null;
                        foreach(string key in jkeyMap.Keys)
                        {
                            // Every map key contained in the JKey is substituted into a single copy,
                            // which is added once.
                            if(p.JKey.Contains(key))
                            {
                                if(np == null)
                                {
                                    np = new MParameter(p);
                                    np.Key = np.Key + "__2";
                                }
                                np.JKey = np.JKey.Replace(key, jkeyMap[key]);
                            }
                        }
                        if(np != null)
                            data.AddParameter(np);
                    }
                    // Nested values stop here, so the THICK\0 check below applies only to
                    // top-level parameters whose value is not MData.
                    continue;
                }

                // A top-level JKey such as "X_THICK\0" becomes "X_THICK\1"; top-level entries
                // without THICK\0 are not copied at all.
                if(mp.JKey.Contains(@"THICK\0"))
                {
                    var np = new MParameter(mp);
                    np.Key = np.Key + "__2";
                    np.JKey = np.JKey.Replace(@"THICK\0", @"THICK\1");
                    data.AddParameter(np);
                }

            }
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override Guid ComponentGuid => new Guid("54617065-7265-6453-6861-706550534331");
        public CreateTaperedShapePSC12CellComponent() : base("Tapered Shape - PSC 1,2Cell", "Tapered Shape - PSC 1,2Cell", "Tapered Shape - PSC 1,2Cell", "Norbevia", "Properties"){}
        protected override Bitmap Icon => Resources.ico24_properties_section_sectionproperties;
        protected override void InitializeData(MData data)
        {
            data.Name = "Tapered Shape - PSC 1,2Cell";
            data.AddParameter(MParameterInputType.Data, "SHAPE_I", "PSC Shape for I", "PSC Shape for I", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // SHAPE_J is display-only, while SHAPE_I is required.
            data.AddParameter(MParameterInputType.Data, "SHAPE_J", "PSC Shape for J", "PSC Shape for J", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly);
            data.AddParameter(MParameterInputType.Int, "Y_VAR", "y axis variations", "y axis variations", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\Y_VAR");
            data.AddParameter(MParameterInputType.Int, "Z_VAR", "z axis variations", "z axis variations", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\Y_VAR");
            // SECTTYPE and TYPE are fixed, at "TAPERED" and 11.
            data.AddParameter(MParameterInputType.Text, "SECTTYPE", "SectType", "SectType", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "TAPERED");
            data.AddParameter(MParameterInputType.Int, "TYPE", "Type", "Type", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 11);

            data.Output = new MParameter(MParameterInputType.Data, "TaperedShapePSC12Cell", "Tapered Shape - PSC 1,2Cell", "Tapered Shape - PSC 1,2Cell", "Tapered Shape - PSC 1,2Cell", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
