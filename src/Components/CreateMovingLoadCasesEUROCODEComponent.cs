/*
 * Declares the Grasshopper component that describes one EUROCODE moving load case record:
 * InitializeData fills an MData with the API key MVLDEU and a list of typed inputs, and sets a
 * single Data output. The class holds no state and runs no logic of its own beyond that
 * description. Many inputs carry a condition string that names TYPE_LOADMODEL or OPT_AUTO_OPTIMIZE
 * with the values it is tied to. Together, the load model number and the optimization switch
 * decide which of the later inputs go with a given case.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateMovingLoadCasesEUROCODEComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return quarternary, whereas the KSCE-LSD15 component hides
        /// itself under the general exposure.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;
        /// <summary>
        /// A new Guid is built from a constant string on every read, so the identity stays the same
        /// across sessions; changing it would make Grasshopper treat saved instances as a different
        /// component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4D6F7669-6E67-4C6F-6164-436173657345");

        /// <summary>
        /// Name, nickname and description all get the same text; the last two strings are the same
        /// Norbevia / Moving Load pair that the other moving load case components pass.
        /// </summary>
        public CreateMovingLoadCasesEUROCODEComponent() : base("Moving Load Cases EUROCODE", "Moving Load Cases EUROCODE", "Moving Load Cases EUROCODE", "Norbevia", "Moving Load")
        {
        }

        protected override Bitmap Icon => Properties.Resources.ico24_load_movingloadanalysisdata_movingloadcases;

        /// <summary>
        /// Sets Name and APIKEY first, then adds every input, then sets Output.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Moving Load Cases EUROCODE";

            // MVLDEU differs from the MVLD key that the KSCE-LSD15 and Korea components share.
            data.APIKEY = "MVLDEU";
            // KEY is passed RequireOptionEnum.Fixed with the value 0, as in the other two
            // components.
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // TYPE_LOADMODEL is the input that most condition strings below refer to; it and
            // OPT_COMB pass '#' in the slot where other inputs pass an empty string.
            data.AddParameter(MParameterInputType.Int, "TYPE_LOADMODEL", "Select Load Model Type", "Select Load Model Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#");
            // OPT_COMB names load models 2 and 5, the same pair as SUB_LOAD_LIST and the vehicle
            // number inputs, while the vehicle and lane name inputs name 1, 3 and 4.
            data.AddParameter(MParameterInputType.Int, "OPT_COMB", "Loading Effect", "Loading Effect", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "#", "TYPE_LOADMODEL=2|5");
            data.AddParameter(MParameterInputType.Bool, "OPT_LEADING", "Ignore psi Factor", "Ignore psi Factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "TYPE_LOADMODEL=1|2|3|4");
            data.AddParameter(MParameterInputType.Text, "VHLNAME1", "Vehicle", "Vehicle", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE_LOADMODEL=1|3|4");
            data.AddParameter(MParameterInputType.Text, "VHLNAME2", "Footway / LM3 (Special)", "Footway / LM3 (Special)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "TYPE_LOADMODEL=1|3|4");
            // The condition holds two clauses separated by a comma, pairing load models 1, 3 or 4
            // with OPT_AUTO_OPTIMIZE=FALSE; LOADEDLANE further down names the same models with
            // TRUE instead.
            data.AddParameter(MParameterInputType.Text, "SLN_LIST", "Selected Lane Name List", "Selected Lane Name List", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "TYPE_LOADMODEL=1|3|4,OPT_AUTO_OPTIMIZE=FALSE");
            data.AddParameter(MParameterInputType.Text, "SRA_LIST", "Remaining Area Name List", "Remaining Area Name List", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "TYPE_LOADMODEL=1|3|4");
            data.AddParameter(MParameterInputType.Text, "FLN_LIST", "Footway Lane Name List", "Footway Lane Name List", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "TYPE_LOADMODEL=1");
            // STL_LIST takes Data items rather than Text and names only load model 4.
            data.AddParameter(MParameterInputType.Data, "STL_LIST", "Straddling Lane Names List", "Straddling Lane Names List", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "TYPE_LOADMODEL=4");
            // SUB_LOAD_LIST is Required and names models 2 and 5 with optimization FALSE;
            // OPTIMIZE_LIST names the same models with TRUE.
            data.AddParameter(MParameterInputType.Data, "SUB_LOAD_LIST", "Sub Load Data List", "Sub Load Data List", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "TYPE_LOADMODEL=2|5,OPT_AUTO_OPTIMIZE=FALSE");
            // The three psi1 inputs start at 0.8, 0.7 and 0.6 for one, two and three or more
            // lanes, so the starting factor drops by 0.1 for each added lane up to the third.
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTOR1", "psi1 Factor - 1 Lane", "psi1 Factor - 1 Lane", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.8, "", "TYPE_LOADMODEL=5");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTOR2", "psi1 Factor - 2 Lanes", "psi1 Factor - 2 Lanes", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.7, "", "TYPE_LOADMODEL=5");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTOR3", "psi1 Factor - 3 or more Lanes", "psi1 Factor - 3 or more Lanes", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.6, "", "TYPE_LOADMODEL=5");
            data.AddParameter(MParameterInputType.Bool, "OPT_PSI_FACTOR", "Ignore Psi1 Factor Option", "Ignore Psi1 Factor Option", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "TYPE_LOADMODEL=5");
            // Multiple presence factors start at 1 for one and two lanes and 0.75 for three or
            // more, and like the psi1 inputs they name only load model 5.
            data.AddParameter(MParameterInputType.Number, "MULTI_FACTOR1", "Multiple Presence Factor - 1 Lane", "Multiple Presence Factor - 1 Lane", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "TYPE_LOADMODEL=5");
            data.AddParameter(MParameterInputType.Number, "MULTI_FACTOR2", "Multiple Presence Factor - 2 Lanes", "Multiple Presence Factor - 2 Lanes", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "TYPE_LOADMODEL=5");
            data.AddParameter(MParameterInputType.Number, "MULTI_FACTOR3", "Multiple Presence Factor - 3 or more Lanes", "Multiple Presence Factor - 3 or more Lanes", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.75, "", "TYPE_LOADMODEL=5");
            // OPT_AUTO_OPTIMIZE has no condition of its own and starts false; every input below it
            // names OPT_AUTO_OPTIMIZE=TRUE and is marked Required.
            data.AddParameter(MParameterInputType.Bool, "OPT_AUTO_OPTIMIZE", "Moving Load Optimization", "Moving Load Optimization", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Number, "MINVHLDIST", "Min. Vehicle Distance", "Min. Vehicle Distance", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "OPT_AUTO_OPTIMIZE=TRUE");
            data.AddParameter(MParameterInputType.Text, "OPTIMIZE_LANE_NAME", "Loaded Lane", "Loaded Lane", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "OPT_AUTO_OPTIMIZE=TRUE");
            data.AddParameter(MParameterInputType.Int, "LOADEDLANE", "Num. of Loaded Lanes", "Num. of Loaded Lanes", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE_LOADMODEL=1|3|4,OPT_AUTO_OPTIMIZE=TRUE");
            data.AddParameter(MParameterInputType.Int, "MIN_NUM_VHL", "Minimum Vehicle Number", "Minimum Vehicle Number", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE_LOADMODEL=2|5,OPT_AUTO_OPTIMIZE=TRUE");
            data.AddParameter(MParameterInputType.Int, "MAX_NUM_VHL", "Maximum Vehicle Number", "Maximum Vehicle Number", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE_LOADMODEL=2|5,OPT_AUTO_OPTIMIZE=TRUE");
            data.AddParameter(MParameterInputType.Data, "OPTIMIZE_LIST", "Optimize Vehicles", "Optimize Vehicles", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "TYPE_LOADMODEL=2|5,OPT_AUTO_OPTIMIZE=TRUE");
            
            // The output is a single Data parameter with item access, so each solve of this
            // component yields one load case record.
            data.Output = new MParameter(MParameterInputType.Data, "MovingLoadCasesEUROCODE", "Moving Load Cases EUROCODE", "Moving Load Cases EUROCODE", "Moving Load Cases EUROCODE", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
