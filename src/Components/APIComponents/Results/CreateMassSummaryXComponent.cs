/*
 * Defines a Grasshopper component that builds the request data for an X-direction mass-summary
 * result table, posted under the POST/TABLE key. InitializeData declares three inputs: an optional
 * table name, a required table type and a fixed COMPONENTS list. When AddUserParameter runs, it
 * fills COMPONENTS with the five column names if the list has no value and sets its JKey to
 * _SHOWONLY. It then lets the base class add its parameters and removes STAGE_STEP.
 * RegisterOutputParams adds one text-list output per column after the base outputs.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components.APIComponents.Results
{
    public class CreateMassSummaryXComponent : MComponentBaseResultTable
    {
        public CreateMassSummaryXComponent()
          : base("Mass Summary X", "Mass Summary X",
              "Mass Summary X Direction Result Table",
              "Norbevia", "Results")
        {
        }
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_results_tables_story;

        public override Guid ComponentGuid => new Guid("6FE4786D-CA2B-40A8-A400-948ACEFC0870");
        #region Override Property
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        protected override void InitializeData( MData data )
        {
            data.Name = "Mass Summary X";
            data.APIKEY = "POST/TABLE";
            data.AddParameter( MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional );
            data.AddParameter( MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, "", "TABLE\\TABLE_TYPE_MASS_SUMMARY" );
            data.AddParameter( MParameterInputType.Text, "COMPONENTS", "Components of Result Table", "Components of Result Table" , "", GH_ParamAccess.list, RequireOptionEnum.Fixed);
            data.Output = new MParameter( MParameterInputType.Data, "Mass Summary X", "Mass Summary X", "Mass Summary X", "Mass Summary X" );
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            base.RegisterOutputParams(pManager);
            // These names match the default COMPONENTS list in AddUserParameter one for one; each
            // name k gives an output named k.ToUpper(), e.g. "NodalMass" becomes "NODALMASS".
            var keys = new System.Collections.Generic.List<string>
            {
                "Node",
                "NodalMass",
                "LoadToMass",
                "StructureMass",
                "Sum"
            };

            foreach (var k in keys)
                pManager.AddTextParameter(k.ToUpper(), k, k, GH_ParamAccess.list);
        }

        
        protected override void AddUserParameter(MData data)
        {
            var tableType = data.GetValue("TABLE_TYPE");

            var parm = data.GetParameterList().FirstOrDefault(x => x.Key == "COMPONENTS");
            // The default columns are used only when COMPONENTS has no value; a list the user
            // supplied is left unchanged.
            if (parm != null && parm.Value == null)
            {
                parm.Value = new List<string> { "Node", "NodalMass", "LoadToMass", "StructureMass", "Sum" };
            }

            if (parm != null)
            {
                // The JKey is set whether the value came from the user or from the default.
                parm.JKey = "_SHOWONLY";

            }
            base.AddUserParameter(data);
            // Removing STAGE_STEP after the base call means this table's data never carries it,
            // even if the base class added it.
            data.RemoveParameter("STAGE_STEP");

           
        }
        
        #endregion
    }
}
