/*
 * Defines a Grasshopper component that packs an element number and one beam section temperature
 * item into an MData record keyed BTMP. The item holds a serial number, load group, load case,
 * direction, reference position, section-type flag and a list of section temperature entries.
 * InitializeData declares the inputs and the output, and AddUserParameter then adds a NUM field
 * holding the number of entries in that list.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateBeamSectionTempComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

        public override GH_Exposure ExposureGen => GH_Exposure.secondary;

        /// <summary>
        /// Grasshopper recognises this component type in saved definitions by this fixed Guid, so
        /// changing it orphans existing placements.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4265616D-5365-6374-696F-6E54656D7000");

        public CreateBeamSectionTempComponent()
          : base("Beam Section Temp.", "Beam Section Temp.", "Beam Section Temp.", "Norbevia", "Temperature")
        {
        }

        protected override Bitmap Icon => Resources.ico24_load_temperatureloads_beamsectiontemp;

        protected override void InitializeData(MData data)
        {
            data.Name = "Beam Section Temp.";
            data.APIKEY = "BTMP";
            // KEY has an empty path, so it sits outside ITEMS\0\, the prefix shared by every other
            // field of the single item.
            data.AddParameter(MParameterInputType.Int, "KEY", "Element No.", "Element No.", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "DIR", "Direction", "Direction", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, "LZ", "#");
            data.AddParameter(MParameterInputType.Text, "REF", "Ref. Position", "Ref. Position", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, "Centroid", "#");
            // bPSC is fixed at false, so it cannot be set from an input.
            data.AddParameter(MParameterInputType.Bool, "bPSC", "Section Type", "Section Type", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
            data.AddParameter(MParameterInputType.Data, "vSECTTMP", "Sect Temp.s", "Sect Temp.s", "ITEMS\\0\\", GH_ParamAccess.list, RequireOptionEnum.Required);
            data.Output = new MParameter(MParameterInputType.Data, "BeamSectionTemp", "Beam Section Temp.", "Beam Section Temp.", "Beam Section Temp.", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        protected override void AddUserParameter(MData data)
        {
            // The list's count becomes NUM, e.g. three section temperature entries give NUM = 3;
            // the cast expects vSECTTMP to hold a List<MData>.
            List<MData> pdata = data.GetValue("vSECTTMP") as List<MData>;
            data.AddParameter(new MParameter(MParameterInputType.Int, "NUM", "", "", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required)
            {
                Value = pdata.Count
            });
        }
    }
}
