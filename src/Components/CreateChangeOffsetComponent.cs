/*
 * Declares a Grasshopper component that only describes data: it sets a display name, then
 * registers eight optional inputs and one Data output on the MData object handed to
 * InitializeData. The class holds no solve logic of its own; reading the inputs and producing the
 * result is left to MComponentBase3. Every input uses the same path prefix "SECT_BEFORE\\". The
 * calls run in a fixed order, so reordering them changes the order in which data receives the
 * parameters.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Newtonsoft.Json;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateChangeOffsetComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return tertiary, so the component lands in the same GH_Exposure
        /// tier whichever one the base class reads; in Grasshopper these tiers order components
        /// within a toolbar panel.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;
        public override GH_Exposure ExposureGen => GH_Exposure.tertiary;


        /// <summary>
        /// Grasshopper identifies a component type in saved definitions by ComponentGuid, so this
        /// literal must stay unchanged and must not repeat any other component's GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4368616E-6765-4F66-6673-657400000000");

        /// <summary>
        /// The last two strings, "Norbevia" and "Properties", are the same pair passed by every
        /// component in this set.
        /// </summary>
        public CreateChangeOffsetComponent()
            : base("Change Offset", "Change Offset", "Change Offset", "Norbevia", "Properties")
        {
        }

        protected override System.Drawing.Bitmap Icon => Resources.ico24_properties_change_offset;

        /// <summary>
        /// Each AddParameter call passes the input type, a key, the label twice, a path prefix, the
        /// access mode, a requirement option, a default value, two further strings (empty here) and
        /// a trailing null.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Change Offset";

            // OFFSET_PT is the only text input of the eight, and its default is the string "CC"
            // rather than a number.
            data.AddParameter(
                    MParameterInputType.Text,
                    "OFFSET_PT",
                    "Offset Direction",
                    "Offset Direction",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    "CC",
                    "",
                    "",
                    null
                );
            
            
            // OFFSET_CENTER and USER_OFFSET_REF are integer inputs that default to 0, like both
            // option inputs below.
            data.AddParameter(
                    MParameterInputType.Int,
                    "OFFSET_CENTER",
                    "Center Location",
                    "Center Location",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    0,
                    "",
                    "",
                    null
                );
            
            
            data.AddParameter(
                    MParameterInputType.Int,
                    "USER_OFFSET_REF",
                    "User Type Offset Reference Position",
                    "User Type Offset Reference Position",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    0,
                    "",
                    "",
                    null
                );
            
            
            // HORZ_OFFSET_OPT opens the horizontal group, which continues with two Number inputs,
            // USERDEF_OFFSET_YI and USERDEF_OFFSET_YJ, both defaulting to 0.
            data.AddParameter(
                    MParameterInputType.Int,
                    "HORZ_OFFSET_OPT",
                    "Horizontal Offset Option",
                    "Horizontal Offset Option",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    0,
                    "",
                    "",
                    null
                );


            data.AddParameter(
                    MParameterInputType.Number,
                    "USERDEF_OFFSET_YI",
                    "Horizontal Offset Value",
                    "Horizontal Offset Value",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    0,
                    "",
                    "",
                    null
                );

            data.AddParameter(
                    MParameterInputType.Number,
                    "USERDEF_OFFSET_YJ",
                    "Horizontal Offset Value in J",
                    "Horizontal Offset Value in J",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    0,
                    "",
                    "",
                    null
                );
            
            
            
            
            
            // The vertical group mirrors the horizontal one: VERT_OFFSET_OPT followed by
            // USERDEF_OFFSET_ZI and USERDEF_OFFSET_ZJ, all optional with default 0.
            data.AddParameter(
                    MParameterInputType.Int,
                    "VERT_OFFSET_OPT",
                    "Vertical Offset Option",
                    "Vertical Offset Option",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    0,
                    "",
                    "",
                    null
                );
            
            data.AddParameter(
                    MParameterInputType.Number,
                    "USERDEF_OFFSET_ZI",
                    "Vertical Offset Value",
                    "Vertical Offset Value",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    0,
                    "",
                    "",
                    null
                );

            data.AddParameter(
                    MParameterInputType.Number,
                    "USERDEF_OFFSET_ZJ",
                    "Vertical Offset Value in J",
                    "Vertical Offset Value in J",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    0,
                    "",
                    "",
                    null
                );
            
            
            
            // The single output is a Data parameter with item access, so each solve iteration
            // yields one ChangeOffset item; its last four arguments are null, where the inputs
            // pass empty strings.
            data.Output = new MParameter(
                MParameterInputType.Data,
                "ChangeOffset",
                "Change Offset",
                "Change Offset",
                "Change Offset",
                GH_ParamAccess.item,
                RequireOptionEnum.Required,
                null,
                null,
                null,
                null
            );
        }
    }
}
