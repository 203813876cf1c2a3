/*
 * Declares the Boundary component that builds an OFFS beam end offset record for one element.
 * InitializeData lists the element ID, an optional serial number and group name, a required offset
 * TYPE, and two sets of numeric offsets. There are six GLOBAL offsets for the i and j ends and
 * four ELEMENT ones, and each set is tagged with a TYPE condition string. Every input except KEY
 * is placed under "ITEMS\\0\\", and the result leaves as a single Data output.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Beam End Offsets
    /// </summary>
    public class CreateBeamEndOffsetsComponent : MComponentBase3
    {

        /// <summary>
        /// quarternary puts it in a later toolbar section than the spring support component, which
        /// uses secondary.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;
        public override System.Guid ComponentGuid => new System.Guid("4265616D-456E-644F-6666-736574730000");
        public CreateBeamEndOffsetsComponent()
            : base("Beam End Offsets", "Beam End Offsets", "Beam End Offsets", "Norbevia", "Boundary")
        {
            
        }


        protected override System.Drawing.Bitmap Icon => Resources.ico24_boundary_releaseoffset_beamendoffsets;


        protected override void InitializeData(MData data)
        {
            data.Name = "Beam End Offsets";
            data.APIKEY = "OFFS";
            // As in the spring support component, KEY has no path, so the element ID stays outside
            // the ITEMS entry.
            data.AddParameter(MParameterInputType.Int, "KEY", "Element ID", "Element ID",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    "", "",null);
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number",
                    "ITEMS\\0\\", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, 0,
                    "", "",null);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Boundary Group Name", "Boundary Group Name",
                    "ITEMS\\0\\", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "",null);
            // TYPE is the only input here with a reference string ("OFFS\\TYPE") in that slot. The
            // GLOBAL and ELEMENT inputs below each name one of its values in their condition
            // string.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Beam Offset Type", "Beam Offset Type",
                    "ITEMS\\0\\", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    "OFFS\\TYPE", "",null);
            // The six GLOBAL inputs share the condition "TYPE=GLOBAL" and the path "ITEMS\\0\\",
            // which ends in a separator. All six are optional and have no default value.
            data.AddParameter(MParameterInputType.Number, "RGDXi", "GLOBAL : RGDXi", "GLOBAL : RGDXi",
                    "ITEMS\\0\\", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "TYPE=GLOBAL",null);
            data.AddParameter(MParameterInputType.Number, "RGDYi", "GLOBAL : RGDYi", "GLOBAL : RGDYi",
                    "ITEMS\\0\\", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "TYPE=GLOBAL",null);
            data.AddParameter(MParameterInputType.Number, "RGDZi", "GLOBAL : RGDZi", "GLOBAL : RGDZi",
                    "ITEMS\\0\\", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "TYPE=GLOBAL",null);
            data.AddParameter(MParameterInputType.Number, "RGDXj", "GLOBAL : RGDXj", "GLOBAL : RGDXj",
                    "ITEMS\\0\\", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "TYPE=GLOBAL",null);
            data.AddParameter(MParameterInputType.Number, "RGDYj", "GLOBAL : RGDYj", "GLOBAL : RGDYj",
                    "ITEMS\\0\\", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "TYPE=GLOBAL",null);
            data.AddParameter(MParameterInputType.Number, "RGDZj", "GLOBAL : RGDZj", "GLOBAL : RGDZj",
                    "ITEMS\\0\\", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "TYPE=GLOBAL",null);
            // The ELEMENT paths end in a name. "ITEMS\\0\\RGDYi" here uses the same name as the
            // GLOBAL RGDYi key, so both offset types address the same RGDYi slot and only the TYPE
            // condition tells them apart. The _EL suffix keeps the keys distinct within the
            // parameter set. Only Y and Z have an ELEMENT form.
            data.AddParameter(MParameterInputType.Number, "RGDYi_EL", "ELEMENT : RGDYi(Mzi)", "ELEMENT : RGDYi(Mzi)",
                    "ITEMS\\0\\RGDYi", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "TYPE=ELEMENT",null);
            data.AddParameter(MParameterInputType.Number, "RGDZi_EL", "ELEMENT : RGDZi(Myi)", "ELEMENT : RGDZi(Myi)",
                    "ITEMS\\0\\RGDZi", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "TYPE=ELEMENT",null);
            data.AddParameter(MParameterInputType.Number, "RGDYj_EL", "ELEMENT : RGDYj(Mzj)", "ELEMENT : RGDYj(Mzj)",
                    "ITEMS\\0\\RGDYj", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "TYPE=ELEMENT",null);
            data.AddParameter(MParameterInputType.Number, "RGDZj_EL", "ELEMENT : RGDzj(Myj)", "ELEMENT : RGDzj(Myj)",
                    "ITEMS\\0\\RGDZj", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "TYPE=ELEMENT",null);

            // The finished offset record leaves through one Data output with item access.
            data.Output = new MParameter(MParameterInputType.Data, "BeamEndOffsets", "Beam End Offsets", "Beam End Offsets",
                    "Beam End Offsets", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    null, null, null);
            
        }
    }
}
