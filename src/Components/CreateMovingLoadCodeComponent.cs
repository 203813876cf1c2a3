/*
 * Declares the Moving Load Code component under API key MVCD, with a Fixed KEY of 1 and a required
 * CODE text input. It rejects the value "NONE" when user parameters are added.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateMovingLoadCodeComponent : MComponentBase3
    {
        /// <summary>
        /// primary puts this component in the first group of the panel, ahead of the quarternary
        /// moving-load components.
        /// </summary>
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.primary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.primary; } }

        public override Guid ComponentGuid => new Guid("4D6F7669-6E67-4C6F-6164-436F64650000");
        public CreateMovingLoadCodeComponent() : base("Moving Load Code", "Moving Load Code", "Moving Load Code", "Norbevia", "Moving Load") { }
        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_movingloadcases;
        protected override void InitializeData(MData data)
        {
            data.Name = "Moving Load Code";
            data.APIKEY = "MVCD";
            data.AddParameter(MParameterInputType.Int, "KEY", "Traffic Line Lanes ID", "Traffic Line Lanes ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);
            data.AddParameter(MParameterInputType.Text, "CODE", "Moving Load Code", "Moving Load Code", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "");

            data.Output = new MParameter(MParameterInputType.Data, "MovingLoadCode", "Moving Load Code", "Moving Load Code", "Moving Load Code");
        }
        /// <summary>
        /// Throws when CODE reads exactly "NONE". The comparison is case-sensitive, so "none"
        /// passes. A value that is not a string becomes null through the as cast, and it passes as
        /// well.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            if (data.GetValue("CODE") as string == "NONE")
            {
                throw new Exception("Select Valid Code");
            }
        }
    }
}
