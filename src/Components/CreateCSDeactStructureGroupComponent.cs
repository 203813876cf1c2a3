/*
 * Declares the component that outputs a record for a structure group deactivated in a construction
 * stage. InitializeData registers the group name and a force-redistribution percentage, then the
 * single data output.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateCSDeactStructureGroupComponent : Base.MComponentBase3
    {
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.secondary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.secondary; } }
        /// <summary>
        /// The GUID is the persistent identity of this component in saved definitions and must not
        /// be reused by another class.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("43534465-6163-7453-7472-756374757265"); } }
        public CreateCSDeactStructureGroupComponent() : base("C.S Deact. Structure Group", "C.S Deact. Structure Group", "C.S Deact. Structure Group", "Norbevia", "Construction Stage")
        {
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.ico24_load_loadtables_csload; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "C.S Deact. Structure Group";
            data.AddParameter(MParameterInputType.Text, "GRUP_NAME", "Deactivated Structure Group Name", "Deactivated Structure Group Name", "");
            // REDIST is a percentage with default 0. As a Number input it is not bounded to 0–100
            // by this declaration.
            data.AddParameter(MParameterInputType.Number, "REDIST", "Element force redistribution (%)", "Element force redistribution (%)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

            data.Output = new MParameter(MParameterInputType.Data, "CSDeactStructureGroup", "C.S Deact. Structure Group", "C.S Deact. Structure Group", "C.S Deact. Structure Group");
        }
    }
}
