/*
 * Declares the "NMAS" component for lumped masses at one node. mX, mY and mZ are labelled as
 * direction entries, and rmX, rmY and rmZ as axis entries. KEY and mX are required. The other five
 * default to 0, so a node with only an X mass needs two inputs. No parameter has a path string, so
 * all values stay at the top level.
 */
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Represents a component for creating nodal masses.
    /// </summary>
    /// <seealso cref="GrasshopperNorbeviaLink.Base.MComponentBase3" />
    public class CreateNodalMassesComponent : GrasshopperNorbeviaLink.Base.MComponentBase3
    {
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil
        {
            get { return Grasshopper.Kernel.GH_Exposure.tertiary; }
        }
        public override Grasshopper.Kernel.GH_Exposure ExposureGen
        {
            get { return Grasshopper.Kernel.GH_Exposure.tertiary; }
        }

        public override System.Guid ComponentGuid => new System.Guid("4E6F6461-6C4D-6173-7365-730000000000");

        public CreateNodalMassesComponent() : base("Nodal Masses", "Nodal Masses", "Nodal Masses", "Norbevia", "Static Loads") { }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_structureloadsmasses_nodalmasses;

        protected override void InitializeData(MData data)
        {
            data.Name = "Nodal Masses";
            data.APIKEY = "NMAS";

            // KEY has no default. Each solve produces masses for exactly one node ID.
            data.AddParameter(MParameterInputType.Int, "KEY", "Node ID", "Node ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            // mX is Required without a default, but mY and mZ default to 0. A mass that acts only
            // in Y or Z still needs an explicit mX, even if it is 0.
            data.AddParameter(MParameterInputType.Number, "mX", "X-dir.", "X-dir.", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Number, "mY", "Y-dir.", "Y-dir.", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "mZ", "Z-dir.", "Z-dir.", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // The three "axis" entries share the rm prefix, in contrast to the m prefix of the
            // direction entries. Each defaults to 0.
            data.AddParameter(MParameterInputType.Number, "rmX", "X-axis", "X-axis", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "rmY", "Y-axis", "Y-axis", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "rmZ", "Z-axis", "Z-axis", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

            data.Output = new MParameter(MParameterInputType.Data, "NodalMasses", "Nodal Masses", "Nodal Masses", "Nodal Masses", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
