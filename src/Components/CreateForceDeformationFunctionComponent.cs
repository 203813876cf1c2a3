/*
 * Declares a Grasshopper component for a named multi-linear force-deformation function.
 * InitializeData registers the header inputs and two display-only number lists, XN and YN.
 * AddUserParameter then pairs the two lists point by point, adding one X parameter and one Y
 * parameter for each index. The only output is a single data parameter.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Create a Link Multi-Linear Force-Deformation.
    /// </summary>
    public class CreateForceDeformationFunctionComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;
        public override GH_Exposure ExposureGen => GH_Exposure.quinary;

        public override Guid ComponentGuid => new Guid("466F7263-6544-6566-6F72-6D6174696F6E");

        public CreateForceDeformationFunctionComponent()
            : base("Force-Deformation Function", "Force-Deformation Function", "Force-Deformation Function",
                "Norbevia", "Boundary")
        {
        }

        protected override System.Drawing.Bitmap Icon => Resources.ico24_boundary_link_forces_deformationfunction;

        protected override void InitializeData(MData data)
        {
            data.Name = "Force-Deformation Function";

            data.APIKEY = "MLFC";
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item,
                RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "NAME", "Function Name", "Function Name", "",
                GH_ParamAccess.item, RequireOptionEnum.Required);
            // TYPE is optional with a null default and passes "MLFC\\TYPE" as an extra argument.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Type of Function", "Type of Function", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "MLFC\\TYPE");
            data.AddParameter(MParameterInputType.Bool, "SYMM", "Symmetric Boolean", "Symmetric Boolean", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Int, "FUNC_ID", "Function ID", "Function ID", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // XN and YN have empty paths and are DisplayOnly; their values reach the record only
            // through the per-point parameters added in AddUserParameter.
            data.AddParameter(MParameterInputType.Number, "XN", "Disp, Radian", "Disp, Radian", "",
                GH_ParamAccess.list, RequireOptionEnum.DisplayOnly);
            data.AddParameter(MParameterInputType.Number, "YN", "Force, Moment", "Force, Moment", "",
                GH_ParamAccess.list, RequireOptionEnum.DisplayOnly);
            data.Output = new MParameter(MParameterInputType.Data, "ForceDeformationFunction",
                "Force-Deformation Function", "Force-Deformation Function", "Force-Deformation Function");
        }

        /// <summary>
        /// Adds XN{i} and YN{i} at paths ITEMS\\{i}\\X and ITEMS\\{i}\\Y. For example, XN = [0,
        /// 0.01] and YN = [0, 100] give XN0 = 0 and YN0 = 0 under ITEMS\\0\\, and XN1 = 0.01 and
        /// YN1 = 100 under ITEMS\\1\\.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // The as-casts give null when a stored value is missing or is not a List<double>, and
            // the next check turns either case into an exception.
            var x = data.GetValue("XN") as List<double>;
            var y = data.GetValue("YN") as List<double>;
            if (x == null || y == null)
            {
                throw new Exception("No XN or YN");
            }

            // Lists of different lengths throw, so no point can end up with an X value but no Y
            // value.
            if (x.Count != y.Count)
            {
                throw new Exception("Count Error");
            }

            // Two empty lists pass both checks and add no point parameters at all.
            for (var i = 0; i < x.Count; i++)
            {
                data.AddParameter(new MParameter(MParameterInputType.Number, "XN" + i.ToString(), "", "",
                    $"ITEMS\\{i}\\X") { Value = x[i] });

                data.AddParameter(new MParameter(MParameterInputType.Number, "YN" + i.ToString(), "", "",
                    $"ITEMS\\{i}\\Y") { Value = y[i] });
            }
        }
    }
}
