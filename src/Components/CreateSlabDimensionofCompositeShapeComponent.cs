/*
 * Declares a Grasshopper component that takes three required numbers, BC, TC and Hh, and emits
 * them as one Data record. Their paths place them at indexes 0, 1 and 2 of "SECT_AFTER\\SLAB", so
 * the final path segment gives each value's slot in the record.
 */
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSlabDimensionofCompositeShapeComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;

        public override Guid ComponentGuid => new Guid("536C6162-4469-6D65-6E73-696F6E6F6643");

        public CreateSlabDimensionofCompositeShapeComponent()
          : base("Slab Dimension of Composite Shape", "Slab Dimension of Composite Shape", "Slab Dimension of Composite Shape", "Norbevia", "Properties")
        {
            
        }


        protected override Bitmap Icon => Properties.Resources.ico24_properties_slabdimensionofcompositeshape;

        protected override void InitializeData(MData data)
        {

		
            data.Name = "Slab Dimension of Composite Shape";
            // Unlike the shear-check and stiffener components, which write under SECT_BEFORE,
            // these paths start at SECT_AFTER.
            data.AddParameter(MParameterInputType.Number,
                "BC", "Bc", "Bc", "SECT_AFTER\\SLAB\\0", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number,
                "TC", "tc", "tc", "SECT_AFTER\\SLAB\\1", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number,
                "Hh", "Hh", "Hh", "SECT_AFTER\\SLAB\\2", GH_ParamAccess.item, RequireOptionEnum.Required);

            // No defaults are given to any of the three inputs; all of them are Required.
            data.Output = new MParameter(MParameterInputType.Data, "SlabDimensionofCompositeShape", "Slab Dimension of Composite Shape",
                   "Slab Dimension of Composite Shape", "Slab Dimension of Composite Shape", GH_ParamAccess.item, RequireOptionEnum.Required);
           
        }
       
    }
}
