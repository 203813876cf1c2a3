using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Create a beam end release at both ends.
    /// </summary>
    public class CreateBeamEndReleaseComponent : MComponentBase3
    {
        /// <summary>
        /// The Civil and Gen exposures are set to the same level, so the component is placed the
        /// same way whichever exposure the base class uses.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;

        /// <summary>
        /// Fixed identifier for this component type; Grasshopper uses it to match saved definitions
        /// to this class, so changing it would break existing files that contain the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4265616D-456E-6452-656C-656173650000");

        /// <summary>
        /// Passes the same text as name, nickname and description to the base class, together with
        /// the Norbevia category and the Boundary subcategory.
        /// </summary>
        public CreateBeamEndReleaseComponent()
            : base("Beam End Release", "Beam End Release", "Beam End Release", "Norbevia", "Boundary")
        {
        }

        protected override System.Drawing.Bitmap Icon => Resources.ico24_boundary_releaseoffset_beamendrelease;

        protected override void InitializeData(MData data)
        {
            data.Name = "Beam End Release";

            data.APIKEY = "FRLS";
            // KEY has an empty path, while ID, GROUP_NAME, bVALUE and every value input use paths
            // under ITEMS\\0\\, so all of them target item index 0 of the record for that element.
            data.AddParameter(MParameterInputType.Int, "KEY", "Element ID", "Element ID", "", GH_ParamAccess.item,
                RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Boundary Group Name",
                "Boundary Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional);

            // bVALUE defaults to false and passes "FRLS\\bValue" as an extra argument; the shown
            // code never reads it directly.
            data.AddParameter(MParameterInputType.Bool, "bVALUE", "Input Method", "Input Method", "ITEMS\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional, false, "FRLS\\bValue");

            // Each value input is optional, defaults to 0 and carries a trailing "RLSIk=TRUE"
            // argument that names the display-only toggle with the same index k, which is declared
            // further down; the index after VALUE_I in the path also equals k, here 0 to 5.
            data.AddParameter(MParameterInputType.Number, "VALUE_I0", "Fxi", "Fxi", "ITEMS\\0\\VALUE_I\\0",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSI0=TRUE");
            data.AddParameter(MParameterInputType.Number, "VALUE_I1", "Fyi", "Fyi", "ITEMS\\0\\VALUE_I\\1",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSI1=TRUE");
            data.AddParameter(MParameterInputType.Number, "VALUE_I2", "Fzi", "Fzi", "ITEMS\\0\\VALUE_I\\2",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSI2=TRUE");
            data.AddParameter(MParameterInputType.Number, "VALUE_I3", "Mxi", "Mxi", "ITEMS\\0\\VALUE_I\\3",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSI3=TRUE");
            data.AddParameter(MParameterInputType.Number, "VALUE_I4", "Myi", "Myi", "ITEMS\\0\\VALUE_I\\4",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSI4=TRUE");
            data.AddParameter(MParameterInputType.Number, "VALUE_I5", "Mzi", "Mzi", "ITEMS\\0\\VALUE_I\\5",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSI5=TRUE");

            // ForGen is read here, again below and twice in AddUserParameter, and all of these
            // reads must agree: RLSI6 and RLSJ6 are registered only when ForGen is false, and
            // AddUserParameter reads them only under the same condition.
            if (!OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen)
            {
                // Mbi (Civil Only)
                data.AddParameter(MParameterInputType.Number, "VALUE_I6", "Mbi", "Mbi", "ITEMS\\0\\VALUE_I\\6",
                    GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSI6=TRUE");
            }
            else
            {
                // VALUE_I6: Data for Civil Only
                data.AddParameter(MParameterInputType.Number, "VALUE_I6", "Mbi", "Mbi", "ITEMS\\0\\VALUE_I\\6",
                    GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            }

            data.AddParameter(MParameterInputType.Number, "VALUE_J0", "Fxj", "Fxj", "ITEMS\\0\\VALUE_J\\0",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSJ0=TRUE");
            data.AddParameter(MParameterInputType.Number, "VALUE_J1", "Fyj", "Fyj", "ITEMS\\0\\VALUE_J\\1",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSJ1=TRUE");
            data.AddParameter(MParameterInputType.Number, "VALUE_J2", "Fzj", "Fzj", "ITEMS\\0\\VALUE_J\\2",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSJ2=TRUE");
            data.AddParameter(MParameterInputType.Number, "VALUE_J3", "Mxj", "Mxj", "ITEMS\\0\\VALUE_J\\3",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSJ3=TRUE");
            data.AddParameter(MParameterInputType.Number, "VALUE_J4", "Myj", "Myj", "ITEMS\\0\\VALUE_J\\4",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSJ4=TRUE");
            data.AddParameter(MParameterInputType.Number, "VALUE_J5", "Mzj", "Mzj", "ITEMS\\0\\VALUE_J\\5",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSJ5=TRUE");

            if (!OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen)
            {
                // Mbj (Civil Only)
                data.AddParameter(MParameterInputType.Number, "VALUE_J6", "Mbj", "Mbj", "ITEMS\\0\\VALUE_J\\6",
                    GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "RLSJ6=TRUE");
            }
            else
            {
                // VALUE_J6: Data for Civil Only
                data.AddParameter(MParameterInputType.Number, "VALUE_J6", "Mbj", "Mbj", "ITEMS\\0\\VALUE_J\\6",
                    GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            }

            // The release toggles are DisplayOnly booleans that default to false and have empty
            // paths; their states reach the record only through the FLAG_I and FLAG_J strings
            // built in AddUserParameter.
            data.AddParameter(MParameterInputType.Bool, "RLSI0", "Release Fxi", "Release Fxi", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            data.AddParameter(MParameterInputType.Bool, "RLSI1", "Release Fyi", "Release Fyi", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            data.AddParameter(MParameterInputType.Bool, "RLSI2", "Release Fzi", "Release Fzi", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            data.AddParameter(MParameterInputType.Bool, "RLSI3", "Release Mxi", "Release Mxi", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            data.AddParameter(MParameterInputType.Bool, "RLSI4", "Release Myi", "Release Myi", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            data.AddParameter(MParameterInputType.Bool, "RLSI5", "Release Mzi", "Release Mzi", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            if (!OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen)
            {
                data.AddParameter(MParameterInputType.Bool, "RLSI6", "Release Mbi", "Release Mbi", "",
                    GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            }

            data.AddParameter(MParameterInputType.Bool, "RLSJ0", "Release Fxj", "Release Fxj", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            data.AddParameter(MParameterInputType.Bool, "RLSJ1", "Release Fyj", "Release Fyj", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            data.AddParameter(MParameterInputType.Bool, "RLSJ2", "Release Fzj", "Release Fzj", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            data.AddParameter(MParameterInputType.Bool, "RLSJ3", "Release Mxj", "Release Mxj", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            data.AddParameter(MParameterInputType.Bool, "RLSJ4", "Release Myj", "Release Myj", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            data.AddParameter(MParameterInputType.Bool, "RLSJ5", "Release Mzj", "Release Mzj", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            // Same condition as for RLSI6, so end J has a seventh toggle only in the same case as
            // end I.
            if (!OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen)
            {
                data.AddParameter(MParameterInputType.Bool, "RLSJ6", "Release Mbj", "Release Mbj", "",
                    GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false);
            }

            // The single output is a data parameter named BeamEndRelease.
            data.Output = new MParameter(MParameterInputType.Data, "BeamEndRelease", "Beam End Release",
                "Beam End Release", "Beam End Release");
        }

        /// <summary>
        /// Builds flag_i and flag_j as strings of 0s and 1s, where character k is 1 when toggle
        /// RLSIk (or RLSJk) is true, in index order from 0 upward. For example, with ForGen false
        /// and only RLSI0 and RLSI4 set, flag_i is "1000100" and flag_j is "0000000".
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            string flag_i = "";
            flag_i += data.GetBool("RLSI0") ? "1" : "0";
            flag_i += data.GetBool("RLSI1") ? "1" : "0";
            flag_i += data.GetBool("RLSI2") ? "1" : "0";
            flag_i += data.GetBool("RLSI3") ? "1" : "0";
            flag_i += data.GetBool("RLSI4") ? "1" : "0";
            flag_i += data.GetBool("RLSI5") ? "1" : "0";
            // When ForGen is true, no RLSI6 toggle was registered, so the else branch pads with
            // "0" and the string keeps seven characters in both modes.
            if (!OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen)
            {
                flag_i += data.GetBool("RLSI6") ? "1" : "0";
            }
            else
            {
                flag_i += "0";
            }
            string flag_j = "";
            flag_j += data.GetBool("RLSJ0") ? "1" : "0";
            flag_j += data.GetBool("RLSJ1") ? "1" : "0";
            flag_j += data.GetBool("RLSJ2") ? "1" : "0";
            flag_j += data.GetBool("RLSJ3") ? "1" : "0";
            flag_j += data.GetBool("RLSJ4") ? "1" : "0";
            flag_j += data.GetBool("RLSJ5") ? "1" : "0";
            // Same padding rule for end J, so flag_j is always seven characters long, like flag_i.
            if (!OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen)
            {
                flag_j += data.GetBool("RLSJ6") ? "1" : "0";
            }
            else
            {
                flag_j += "0";
            }

            // Both flags are added as required text parameters under ITEMS\\0\\, the same item
            // that the value inputs target, with their computed strings set as the values.
            data.AddParameter(new MParameter(MParameterInputType.Text, "FLAG_I", "", "", "ITEMS\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Required) { Value = flag_i });

            data.AddParameter(new MParameter(MParameterInputType.Text, "FLAG_J", "", "", "ITEMS\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Required) { Value = flag_j });
        }
    }
}
