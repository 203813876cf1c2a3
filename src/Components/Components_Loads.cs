/*
 * Five Grasshopper components that declare the inputs and one output of prestress-related records,
 * each built on MComponentBase3 and differing only in the data they set up. Each component fixes
 * its toolbar exposure, GUID, display strings and icon, then fills an MData in InitializeData with
 * an API key and an ordered list of parameters, and ends by assigning data.Output. Each parameter
 * is given a value type, a key, labels, a path prefix, a requirement level, a default, and two
 * strings; several of those strings start with the owning component's API key or list RM values.
 * None of the components does any computation of its own here.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Component for beam prestress load records; its item parameters sit under the ITEMS\0\ prefix
    /// beside an element KEY given with no prefix.
    /// </summary>
    public class CreatePrestressBeamLoadsComponent : MComponentBase3
    {
        /// <summary>
        /// Grasshopper shows components in toolbar sections chosen by GH_Exposure; this one returns
        /// tertiary from both exposure properties.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get
            {
                return GH_Exposure.tertiary;
            }
        }
        public override GH_Exposure ExposureGen
        {
            get
            {
                return GH_Exposure.tertiary;
            }
        }

        /// <summary>
        /// Grasshopper stores this GUID in saved definitions to find the component type again, so
        /// it must stay fixed and distinct from the other four GUIDs here.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("50726573-7472-6573-7342-65616D4C6F61");
            }
        }

        /// <summary>
        /// Name, nickname and description are the same text; all five components pass the same last
        /// two strings, so changing them in one moves it apart from the rest.
        /// </summary>
        public CreatePrestressBeamLoadsComponent()
            : base("Prestress Beam Loads", "Prestress Beam Loads", "Prestress Beam Loads", "Norbevia", "Prestress")
        {
        }

        /// <summary>
        /// Bitmap drawn for the component; it comes from the project's embedded resources.
        /// </summary>
        protected override Bitmap Icon
        {
            get
            {
                return Resources.ico24_load_prestressloads_prestressbeamloads;
            }
        }

        /// <summary>
        /// The order of the AddParameter calls is the order of the declared inputs.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Prestress Beam Loads";
            // The DIR lookup string below, PRST\DIR, begins with this key.
            data.APIKEY = "PRST";
            // KEY alone has an empty path prefix, so it stays outside the ITEMS\0\ group that
            // holds every other input here.
            data.AddParameter(MParameterInputType.Int, "KEY", "Element ID", "Element ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // Optional with a default of 0, so it can be left unwired.
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // DIR is an optional integer with default 0 and the extra string PRST\DIR, built from
            // this component's API key.
            data.AddParameter(MParameterInputType.Int, "DIR", "Direction", "Direction", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "PRST\\DIR", "", null);
            // TENSION is required and has no default value, unlike the three optional distances
            // after it.
            data.AddParameter(MParameterInputType.Number, "TENSION", "Tension", "Tension", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // Each of the three distances defaults to 0 when left unset.
            data.AddParameter(MParameterInputType.Number, "DISTANCE_I", "Distance - I (Di)", "Distance - I (Di)", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "DISTANCE_M", "Distance - M (Dm)", "Distance - M (Dm)", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "DISTANCE_J", "Distance - J (Dj)", "Distance - J (Dj)", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            // The single output carries the assembled record as Data with item access.
            data.Output = new MParameter(MParameterInputType.Data, "PrestressBeamLoads", "Prestress Beam Loads", "Prestress Beam Loads", "Prestress Beam Loads", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
    /// <summary>
    /// Pretension load component: a shorter form of the beam load set with no direction or
    /// distances, keyed by a truss element ID.
    /// </summary>
    public class CreatePretensionLoadsComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil
        {
            get
            {
                return GH_Exposure.tertiary;
            }
        }
        public override GH_Exposure ExposureGen
        {
            get
            {
                return GH_Exposure.tertiary;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("50726574-656E-7369-6F6E-4C6F61647300");
            }
        }

        public CreatePretensionLoadsComponent()
            : base("Pretension Loads", "Pretension Loads", "Pretension Loads", "Norbevia", "Prestress")
        {
        }

        protected override Bitmap Icon
        {
            get
            {
                return Resources.ico24_load_prestressloads_pretensionloads;
            }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Pretension Loads";
            // PTNS is used only as this component's key; none of its parameters carry a lookup
            // string.
            data.APIKEY = "PTNS";
            // The element KEY again has an empty prefix while the remaining inputs go under
            // ITEMS\0\.
            data.AddParameter(MParameterInputType.Int, "KEY", "Truss Element ID", "Truss Element ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // Required with no default, matching the tension input of the beam load component.
            data.AddParameter(MParameterInputType.Number, "TENSION", "Tension", "Tension", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // Output name differs from the beam load output, so the two records stay apart
            // downstream.
            data.Output = new MParameter(MParameterInputType.Data, "PretensionLoads", "Pretension Loads", "Pretension Loads", "Pretension Loads", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
    /// <summary>
    /// Component for a pre-tension tendon property; unlike the load components it uses no ITEMS\0\
    /// prefix, and many inputs carry a condition string on bRELAX and RM.
    /// </summary>
    public class CreatePretensionTendonPropertyComponent : MComponentBase3
    {
        /// <summary>
        /// Returns primary, placing this component in a different section from the tertiary load
        /// components.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get
            {
                return GH_Exposure.primary;
            }
        }
        public override GH_Exposure ExposureGen
        {
            get
            {
                return GH_Exposure.primary;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("50726574-656E-7369-6F6E-54656E646F6E");
            }
        }

        public CreatePretensionTendonPropertyComponent()
            : base("Pre-tension Tendon Property", "Pre-tension Tendon Property", "Pre-tension Tendon Property", "Norbevia", "Prestress")
        {
        }

        protected override Bitmap Icon
        {
            get
            {
                return Resources.ico24_load_prestressloads_tendonproperty;
            }
        }

        /// <summary>
        /// Condition strings below list RM values separated by bars, some joined with bRELAX=TRUE
        /// by a comma.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Pre-tension Tendon Property";
            data.APIKEY = "TDNT";
            // KEY is optional here while it is required in every other component with a KEY.
            data.AddParameter(MParameterInputType.Int, "KEY", "Tendon property ID", "Tendon property ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "NAME", "Tendon name", "Tendon name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // TYPE and LT are the only inputs marked Fixed, with defaults INTERNAL and PRE.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Internal or External", "Internal or External", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "INTERNAL", "", "", null);
            data.AddParameter(MParameterInputType.Text, "LT", "Pre-tension or Post-tension", "Pre-tension or Post-tension", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "PRE", "", "", null);
            data.AddParameter(MParameterInputType.Int, "MATL", "Tendon material ID", "Tendon material ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Number, "AREA", "Total tendon area", "Total tendon area", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Number, "D_AREA", "Pre-Tension : Strand diameter", "Pre-Tension : Strand diameter", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // bRELAX is the flag that the bRELAX=TRUE condition strings further down refer to.
            data.AddParameter(MParameterInputType.Bool, "bRELAX", "Relaxation Coefficient", "Relaxation Coefficient", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // RM is a required integer with lookup string TDNT\RM; its values are the ones listed
            // after RM= in the conditions below.
            data.AddParameter(MParameterInputType.Int, "RM", "Relaxation Coefficient - Code", "Relaxation Coefficient - Code", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "TDNT\\RM", "", null);
            // RV and RV_R share a label; RV_R uses RV as its path, and their RM lists (0, 7, 4, 5,
            // 6 against 9, 8, 1) have no value in common.
            data.AddParameter(MParameterInputType.Number, "RV", "Relaxation Coefficient - Factor", "Relaxation Coefficient - Factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "TDNT\\RV", "bRELAX=TRUE,RM=0|7|4|5|6", null);
            // For example RM=8 with bRELAX true matches this condition and not the one on RV.
            data.AddParameter(MParameterInputType.Number, "RV_R", "Relaxation Coefficient - Factor", "Relaxation Coefficient - Factor", "RV", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "bRELAX=TRUE,RM=9|8|1", null);
            data.AddParameter(MParameterInputType.Number, "US", "Ultimate strength", "Ultimate strength", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(MParameterInputType.Number, "YS", "Yield strength", "Yield strength", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            // bOSRF, FPK and LR share the condition RM=2|10|3|12, with no bRELAX term.
            data.AddParameter(MParameterInputType.Bool, "bOSRF", "Application of overstress reduction", "Application of overstress reduction", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "RM=2|10|3|12", null);
            // FT and FT_JTG follow the same pattern as RV: FT_JTG uses FT as its path, and RM=2 is
            // not in FT's list 10|3|12|11.
            data.AddParameter(MParameterInputType.Number, "FT", "Relaxation coefficient - Xi", "Relaxation coefficient - Xi", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "bRELAX=TRUE,RM=10|3|12|11", null);
            // Only this entry of the pair has a lookup string, TDNT\FT_JTG.
            data.AddParameter(MParameterInputType.Number, "FT_JTG", "Relaxation coefficient - Xi", "Relaxation coefficient - Xi", "FT", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "TDNT\\FT_JTG", "bRELAX=TRUE,RM=2", null);
            data.AddParameter(MParameterInputType.Number, "FPK", "Characteristic value of strength", "Characteristic value of strength", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "RM=2|10|3|12", null);
            data.AddParameter(MParameterInputType.Bool, "LR", "Low Relaxation", "Low Relaxation", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "RM=2|10|3|12", null);
            // Its condition, RM=9, is also one of RV_R's values, so both match that case.
            data.AddParameter(MParameterInputType.Int, "TDMFK", "Relaxation coefficient class", "Relaxation coefficient class", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "TDNT\\TDMFK", "bRELAX=TRUE,RM=9", null);
            // Condition RM=100 is the only value here that appears in no other list.
            data.AddParameter(MParameterInputType.Text, "TDMFNAME", "Relaxation Function Name", "Relaxation Function Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "bRELAX=TRUE,RM=100", null);
            data.Output = new MParameter(MParameterInputType.Data, "PretensionTendonProperty", "Pre-tension Tendon Property", "Pre-tension Tendon Property", "Pre-tension Tendon Property", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
    /// <summary>
    /// Tendon prestress load component keyed by a tendon profile ID, which also declares an extra
    /// group parameter in AddUserParameter.
    /// </summary>
    public class CreateTendonPrestressComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil
        {
            get
            {
                return GH_Exposure.tertiary;
            }
        }
        public override GH_Exposure ExposureGen
        {
            get
            {
                return GH_Exposure.tertiary;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("54656E64-6F6E-5072-6573-747265737300");
            }
        }

        public CreateTendonPrestressComponent()
            : base("Tendon Prestress", "Tendon Prestress", "Tendon Prestress", "Norbevia", "Prestress")
        {
        }

        protected override Bitmap Icon
        {
            get
            {
                return Resources.ico24_load_prestressloads_tendonprestress;
            }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Tendon Prestress";
            // The TYPE and ORDER lookup strings below begin with TDPL.
            data.APIKEY = "TDPL";
            data.AddParameter(MParameterInputType.Int, "KEY", "Tendon Profile ID", "Tendon Profile ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // TYPE defaults to the text STRESS and ORDER to BEGIN, both optional.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Prestress Load Type", "Prestress Load Type", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, "STRESS", "TDPL\\TYPE", "", null);
            data.AddParameter(MParameterInputType.Text, "ORDER", "Jacking Step", "Jacking Step", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, "BEGIN", "TDPL\\ORDER", "", null);
            // BEGIN is required with no default; END is also marked Required but is given a
            // default of 0.
            data.AddParameter(MParameterInputType.Number, "BEGIN", "Jaking Force at Begin", "Jaking Force at Begin", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // END has a default of 0 even though it is marked Required.
            data.AddParameter(MParameterInputType.Number, "END", "Jaking Force at End", "Jaking Force at End", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "", null);
            data.AddParameter(MParameterInputType.Int, "GROUTING", "Grouting Stage", "Grouting Stage", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.Output = new MParameter(MParameterInputType.Data, "TendonPrestress", "Tendon Prestress", "Tendon Prestress", "Tendon Prestress", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }

        /// <summary>
        /// Override of a base-class hook that takes the same MData as InitializeData.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // Links the KEY input to the strings TENDON_NAME and TDNA; TDNA is not this
            // component's API key.
            data.AddGroupParameter("KEY", "TENDON_NAME", "TDNA");
        }
    }
    /// <summary>
    /// Component for a single point of a tendon profile; it sets no API key, unlike the other four.
    /// </summary>
    public class CreateTendonProfileItemComponent : MComponentBase3
    {
        /// <summary>
        /// Returns secondary from both exposure properties.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }
        public override GH_Exposure ExposureGen
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("54656E64-6F6E-5072-6F66-696C65497465");
            }
        }

        public CreateTendonProfileItemComponent()
            : base("Tendon Profile Item", "Tendon Profile Item", "Tendon Profile Item", "Norbevia", "Prestress")
        {
        }

        protected override Bitmap Icon
        {
            get
            {
                return Resources.ico24_load_prestressloads_tendonprofile;
            }
        }

        /// <summary>
        /// Only data.Name is set before the parameters; there is no APIKEY assignment.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Tendon Profile Item";
            // PT is the only Point-typed input here and the only required one besides the output.
            data.AddParameter(MParameterInputType.Point, "PT", "xy or xyz Coordinate", "xy or xyz Coordinate", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // bFIX defaults to false, so it can be left unwired.
            data.AddParameter(MParameterInputType.Bool, "bFIX", "fix option - Spline only", "fix option - Spline only", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "", null);
            // R0 and R1 use paths R\0 and R\1, placing the two radii at indices 0 and 1 under R.
            data.AddParameter(MParameterInputType.Number, "R0", "Radius Y", "Radius Y", "R\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "R1", "Radius Z", "Radius Z", "R\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            // RADIUS is marked Fixed with a default of 0.
            data.AddParameter(MParameterInputType.Number, "RADIUS", "Radius - Round type only", "Radius - Round type only", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);
            // Output carries the assembled profile item as Data with item access.
            data.Output = new MParameter(MParameterInputType.Data, "TendonProfileItem", "Tendon Profile Item", "Tendon Profile Item", "Tendon Profile Item", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
}
