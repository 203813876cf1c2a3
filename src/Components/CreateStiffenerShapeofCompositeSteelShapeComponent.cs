/*
 * Declares a stiffener shape whose dimensions go into numbered SIZE slots, then makes sure slots
 * SIZE\0 through SIZE\7 all exist with a numeric value before the data is built. Each shape type
 * has its own parameter group, marked by a SHAPE_TYPE condition, and the groups reuse the same
 * slots. Type 0 fills SIZE\0 and SIZE\1, type 1 fills SIZE\0 to SIZE\3, and type 2 fills SIZE\0 to
 * SIZE\4. AddUserParameter calls EnsureSizeParametersTo8 and then data.Build(), so slots that no
 * shape type uses still hold 0.0 when building starts.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino.Geometry;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStiffenerShapeofCompositeSteelShapeComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;

	    public override Guid ComponentGuid => new Guid("53746966-6665-6E65-7253-686170656F66");
	    public CreateStiffenerShapeofCompositeSteelShapeComponent() : base("Stiffener Shape of Composite Steel Shape", "Stiffener Shape of Composite Steel Shape", "Stiffener Shape of Composite Steel Shape", "Norbevia", "Properties"){}
        protected override Bitmap Icon => Resources.ico24_properties_stiffenershapeofcompositesteelshape;
        protected override void InitializeData(MData data)
        {
			data.Name = "Stiffener Shape of Composite Steel Shape";
            data.AddParameter(MParameterInputType.Text,   "NAME",         "Stiffener Name",                  "Stiffener Name",                              "",             GH_ParamAccess.item, RequireOptionEnum.Required);
            // The SHAPE_TYPE value picks which group below applies, through the SHAPE_TYPE=n
            // condition that each group carries.
            data.AddParameter(MParameterInputType.Int,    "SHAPE_TYPE",   "Stiffener Shape Type",            "Stiffener Shape Type",                        "",             GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\SHAPE_TYPE_STIFFENER");
            // Keys end with the shape type (H0, H1, H2) because the groups share labels and slot
            // keys, but each parameter needs its own key.
            data.AddParameter(MParameterInputType.Number, "H0",           "H",                               "H",                                           "SIZE\\0",      GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "B0",           "B",                               "B",                                           "SIZE\\1",      GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE_TYPE=0");    
            data.AddParameter(MParameterInputType.Number, "H1",           "H",                               "H",                                           "SIZE\\0",      GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE_TYPE=1");
            data.AddParameter(MParameterInputType.Number, "B1",           "B",                               "B",                                           "SIZE\\1",      GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE_TYPE=1");
            data.AddParameter(MParameterInputType.Number, "tw1",          "tw",                              "tw",                                          "SIZE\\2",      GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE_TYPE=1");
            data.AddParameter(MParameterInputType.Number, "tf1",          "tf",                              "tf",                                          "SIZE\\3",      GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE_TYPE=1");
            data.AddParameter(MParameterInputType.Number, "H2",           "H",                               "H",                                           "SIZE\\0",      GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE_TYPE=2");
            data.AddParameter(MParameterInputType.Number, "B12",          "B1",                              "B1",                                          "SIZE\\1",      GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE_TYPE=2");
            data.AddParameter(MParameterInputType.Number, "B22",          "B2",                              "B2",                                          "SIZE\\2",      GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE_TYPE=2");
            data.AddParameter(MParameterInputType.Number, "t2",           "t",                               "t",                                           "SIZE\\3",      GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE_TYPE=2");
            data.AddParameter(MParameterInputType.Number, "R2",           "R",                               "R",                                           "SIZE\\4",      GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE_TYPE=2");
            data.Output = new MParameter(MParameterInputType.Data, "StiffenerShapeofCompositeSteelShape", "Stiffener Shape of Composite Steel Shape", "Stiffener Shape of Composite Steel Shape", "Stiffener Shape of Composite Steel Shape", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        override protected void AddUserParameter(MData data)
        {
            // The slots are filled before Build so that the added or defaulted entries are in
            // place when it runs.
            EnsureSizeParametersTo8(data);
            data.Build();
        }

        /// <summary>
        /// Gives every slot key SIZE\0 to SIZE\7 a parameter with a value, adding missing slots and
        /// defaulting null values to 0.0.
        /// </summary>
        private void EnsureSizeParametersTo8(MData data)
        {
            for(int i = 0; i < 8; i++)
            {
                string jkey = string.Format("SIZE\\{0}", i);
                bool exists = false;
                // The scan compares keys ignoring case and stops at the first match. When several
                // parameters share a slot, as H0, H1 and H2 share SIZE\0, only the first one in
                // list order is checked and given a default.
                foreach(var p in data.GetParameterList())
                {
                    if(p.JKey != null && p.JKey.Equals(jkey, StringComparison.OrdinalIgnoreCase))
                    {
                        exists = true;
                        // if Value is null, set default 0
                        if (p.Value == null) p.Value = 0.0;
                        break;
                    }
                }

                // With the parameters from InitializeData present, no parameter holds SIZE\5 to
                // SIZE\7, so this branch adds them as optional numbers keyed SIZE5, SIZE6 and
                // SIZE7.
                if(!exists)
                {
                    data.AddParameter(MParameterInputType.Number, $@"SIZE{i}", $@"SIZE{i}", "", jkey, GH_ParamAccess.item, RequireOptionEnum.Optional, 0.0);
                    // The new slot is set to 0.0 through GetParameter, as well as getting 0.0 as
                    // the default argument to AddParameter.
                    data.GetParameter($@"SIZE{i}").Value = 0.0;
                }
            }
        }
    }
}
