/*
 * Defines the Load Combinations component, which collects a combination's number, name,
 * description, design type and list of combination entries into one Data output. InitializeData
 * declares the inputs and sets APIKEY to LCOM-GEN. AddUserParameter, when called, reads the KIND
 * input and replaces APIKEY with the key for that design type, so the key sent depends on KIND at
 * that point and not on the initial value.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateLoadCombinationsGeneralComponent : MComponentBase3
    {
        /// <summary>
        /// Maps KIND to its API key; for example, KIND "STEEL" sets APIKEY to "LCOM-STEEL". A value
        /// outside the six cases leaves APIKEY as it was, which is LCOM-GEN if only InitializeData
        /// has set it.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var CombType = data.GetValue("KIND").ToString();
            switch (CombType)
            {

                case "GEN":
                    data.APIKEY = "LCOM-GEN"; break;
                case "STEEL":
                    data.APIKEY = "LCOM-STEEL"; break;
                case "CONC":
                    data.APIKEY = "LCOM-CONC"; break;
                case "STLCOMP":
                    data.APIKEY = "LCOM-STLCOMP"; break;
                case "SRC":
                    data.APIKEY = "LCOM-SRC"; break;
                case "SEISMIC":
                    data.APIKEY = "LCOM-SEISMIC"; break;
            }
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.primary;

        public override GH_Exposure ExposureGen => GH_Exposure.primary;
        /// <summary>
        /// This fixed GUID ties saved Grasshopper documents to this component, so it must stay the
        /// same.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4C6F6164-436F-6D62-696E-6174696F6E73");

        public CreateLoadCombinationsGeneralComponent() : base("Load Combinations",
                                                 "Load Combinations",
                                                 "Load Combinations",
                                                 "Norbevia", "Results")
        {
        }






        protected override Bitmap Icon
        {
            get { return Resources.ico24_results_combination_loadcombination; }
        }

        protected override void InitializeData(MData data)
        {

            data.Name = "Load Combinations";

            // This default key matches the GEN default of KIND below, so the component has a key
            // before AddUserParameter changes it.
            data.APIKEY = "LCOM-GEN";

            data.AddParameter(MParameterInputType.Int, "KEY", "Load Combination No.", "Load Combination No.", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "NAME", "Combination Name", "Combination Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            // KIND is DisplayOnly and defaults to GEN. Its value drives the APIKEY switch in
            // AddUserParameter.
            data.AddParameter(MParameterInputType.Text, "KIND", "Design Type", "Design Type", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, "GEN","O","", null);
            data.AddParameter(MParameterInputType.Text, "ACTIVE", "Active Type", "Active Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "ACTIVE", "O", "", null);
            data.AddParameter(MParameterInputType.Int, "iTYPE", "Sum. method", "Sum. method", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "O", "", null);
            // vCOMB is the only list input. Along with NAME, it is one of the two required inputs.
            data.AddParameter(MParameterInputType.Data, "vCOMB", "Combination List", "Combination List", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "", null);



            // bES carries the condition KIND=CONC. The three integer options after it carry no
            // condition and default to 0.
            data.AddParameter(MParameterInputType.Bool, "bES", "E Check Option", "E Check Option", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "KIND=CONC", null);
            data.AddParameter(MParameterInputType.Int, "iSERV_TYPE", "EC Serv Type", "EC Serv Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Int, "nLCOMTYPE", "Load Combination Type", "Load Combination Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Int, "nSEISTYPE", "Seismic Load Combination Type", "Seismic Load Combination Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);

            data.Output = new MParameter(MParameterInputType.Data, "LoadCombinationsGeneral",
                                                                   "Load Combinations",
                                                                   "Load Combinations",
                                                                   "Load Combinations",
                                                                   GH_ParamAccess.item,
                                                                   RequireOptionEnum.Required);
        }


    }
}
