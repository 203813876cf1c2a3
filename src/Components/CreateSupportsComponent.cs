/*
 * Builds a node support record under API key "CONS". InitializeData declares the node, item ID,
 * group name and one flag per restrained direction; RW is declared only when the ForGen setting is
 * off. AddUserParameter turns the flags into a seven-character CONSTRAINT string, and it reads the
 * same ForGen setting so the string length matches the declared inputs.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSupportsComponent : Base.MComponentBase3
    {
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.primary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.primary; } }
        public override Guid ComponentGuid { get { return new Guid("53757070-6F72-7473-0000-000000000000"); } }
        public CreateSupportsComponent()
        : base("Supports", "Supports", "Supports", "Norbevia", "Boundary")
        {
        }

        protected override Bitmap Icon
        {
            get { return Resources.ico24_boundary_supports_definesupports; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Supports";
            data.APIKEY = "CONS";
            // KEY has no path prefix, while ID and GROUP_NAME go under "ITEMS\\0\\".
            data.AddParameter(MParameterInputType.Int, "KEY", "Node ID", "Node ID", "");
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Boundary Group Name", "Boundary Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // The constraint flags are DisplayOnly; the record receives them only as the packed
            // CONSTRAINT text.
            data.AddParameter(MParameterInputType.Bool, "DX", "Constraint DX", "Constraint DX", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly);
            data.AddParameter(MParameterInputType.Bool, "DY", "Constraint DY", "Constraint DY", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly);
            data.AddParameter(MParameterInputType.Bool, "DZ", "Constraint DZ", "Constraint DZ", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly);
            data.AddParameter(MParameterInputType.Bool, "RX", "Constraint RX", "Constraint RX", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly);
            data.AddParameter(MParameterInputType.Bool, "RY", "Constraint RY", "Constraint RY", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly);
            data.AddParameter(MParameterInputType.Bool, "RZ", "Constraint RZ", "Constraint RZ", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly);
            // The RW input exists only when ForGen is false. The string builder below must check
            // the same setting, or GetBool("RW") would read an undeclared input.
            if (!OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen)
            {
                data.AddParameter(MParameterInputType.Bool, "RW", "Constraint RW", "Constraint RW", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly);
            }

            data.Output = new MParameter(MParameterInputType.Data, "Supports", "Supports", "Supports", "Supports");
        }

        /// <summary>
        /// The digits follow the order DX, DY, DZ, RX, RY, RZ, RW, with "1" for true and "0" for
        /// false. For example, DX, DY and DZ on and the rest off gives "1110000" with ForGen off,
        /// and "1110001" with ForGen on.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var val = "";
            val += data.GetBool("DX") ? "1" : "0";
            val += data.GetBool("DY") ? "1" : "0";
            val += data.GetBool("DZ") ? "1" : "0";
            val += data.GetBool("RX") ? "1" : "0";
            val += data.GetBool("RY") ? "1" : "0";
            val += data.GetBool("RZ") ? "1" : "0";
            if (!OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen)
            {
                val += data.GetBool("RW") ? "1" : "0";
            }
            else
            {
                // With ForGen on there is no RW input, so a literal "1" keeps the string seven
                // characters long.
                val += "1";
            }
            // CONSTRAINT is stored as Text, not Int, so the leading zeros are kept: "0000011"
            // stays seven characters.
            data.AddParameter(new MParameter(MParameterInputType.Text, "CONSTRAINT", "", "", "ITEMS\\0\\")
            {
                Value = val
            });
        }
    }

}
