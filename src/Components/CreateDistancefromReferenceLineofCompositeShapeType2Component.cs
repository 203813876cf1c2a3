/*
 * Declares a Grasshopper component with three optional Number inputs, SG, TOP and BOT, each
 * defaulting to 0, and one Data output. Its Gen exposure is hidden, so it is listed only under the
 * Civil exposure.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components {
    public class CreateDistancefromReferenceLineofCompositeShapeType2Component : MComponentBase3 {
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;
        /// <summary>
        /// Grasshopper matches saved components by this Guid, so it has to stay fixed for existing
        /// definitions to reload.
        /// </summary>
        public override Guid ComponentGuid => new Guid("44697374-616E-6365-6672-6F6D52656665");
        protected override System.Drawing.Bitmap Icon => GrasshopperNorbeviaLink.Properties.Resources.ico24_properties_distancefromreferencelineofcompositeshapet2;
        public CreateDistancefromReferenceLineofCompositeShapeType2Component() : base("Distance from Reference Line of Composite Shape(Type2)", "Distance from Reference Line of Composite Shape(Type2)", "Distance from Reference Line of Composite Shape(Type2)", "Norbevia", "Properties") { }
        protected override void InitializeData(MData data) {
            data.Name = "Distance from Reference Line of Composite Shape(Type2)";
            // The three inputs point at indices 0, 1 and 2 under the same SECT_AFTER\SECT_I\vSIZE
            // path, so their order matches those indices. None of them has a condition string, so
            // all three always apply.
            data.AddParameter(MParameterInputType.Number, "SG", "Sg", "Sg", "SECT_AFTER\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "TOP", "Top", "Top", "SECT_AFTER\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "BOT", "Bot", "Bot", "SECT_AFTER\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.Output = new MParameter(MParameterInputType.Data, "DistancefromReferenceLineofCompositeShapeType2", "Distance from Reference Line of Composite Shape(Type2)", "Distance from Reference Line of Composite Shape(Type2)", "Distance from Reference Line of Composite Shape(Type2)", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
}
