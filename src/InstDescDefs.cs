/*
 * Holds shared GH_InstanceDescription objects that supply the Name, NickName, Description,
 * Category and SubCategory text Grasshopper shows for components and parameters. Three entries
 * carry no category, so they describe no toolbar placement. The Get and Set components sit under
 * the General subcategory, and the Create components sit under Properties. Each field is a single
 * static instance, so a change made through any reference to it is seen everywhere that instance
 * is used.
 */
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink
{
    /// <summary>
    /// Holds only static fields, whose initializers run once, no later than the first use of any
    /// field.
    /// </summary>
    internal class InstDescDefs
    {
        /// <summary>
        /// Sets Name and NickName only, with no Description, Category or SubCategory.
        /// </summary>
        public static GH_InstanceDescription ElementDesc = new GH_InstanceDescription
        {
            Name = "Element",
            NickName = "Element",
        };
        /// <summary>
        /// Unlike ElementDesc, this one also sets Description, but it likewise has no category.
        /// </summary>
        public static GH_InstanceDescription MObjectDesc = new GH_InstanceDescription
        {
            Name = "Norbevia Object",
            NickName = "MObj",
            Description = "Norbevia Object"
        };

        /// <summary>
        /// The Get and Set pairs from here to SetSECTComp all use Category NORBEVIA and SubCategory
        /// General. They differ only in the four-letter key in Name and NickName.
        /// </summary>
        public static GH_InstanceDescription GetSTYPComp = new GH_InstanceDescription()
        {
            Name = "Norbevia Get STYP",
            NickName = "MGetSTYP",
            Category = "NORBEVIA",
            SubCategory = "General"
        };
        public static GH_InstanceDescription SetSTYPComp = new GH_InstanceDescription
        {
            Name = "Norbevia Set STYP",
            NickName = "MSetSTYP",
            Category = "NORBEVIA",
            SubCategory = "General"
        };
        public static GH_InstanceDescription GetUNITComp = new GH_InstanceDescription
        {
            Name = "Norbevia Get UNIT",
            NickName = "MGetUNIT",
            Category = "NORBEVIA",
            SubCategory = "General"
        };
        public static GH_InstanceDescription SetUNITComp = new GH_InstanceDescription
        {
            Name = "Norbevia Set UNIT",
            NickName = "MSetUNIT",
            Category = "NORBEVIA",
            SubCategory = "General"
        };
        public static GH_InstanceDescription GetELEMComp = new GH_InstanceDescription
        {
            Name = "Norbevia Get ELEM",
            NickName = "MGetELEM",
            Category = "NORBEVIA",
            SubCategory = "General"
        };
        public static GH_InstanceDescription SetELEMComp = new GH_InstanceDescription
        {
            Name = "Norbevia Set ELEM",
            NickName = "MSetELEM",
            Category = "NORBEVIA",
            SubCategory = "General"
        };

        public static GH_InstanceDescription GetNODEComp = new GH_InstanceDescription
        {
            Name = "Norbevia Get NODE",
            NickName = "MGetNODE",
            Category = "NORBEVIA",
            SubCategory = "General"
        };
        public static GH_InstanceDescription SetNODEComp = new GH_InstanceDescription
        {
            Name = "Norbevia Set NODE",
            NickName = "MSetNODE",
            Category = "NORBEVIA",
            SubCategory = "General"
        };

        public static GH_InstanceDescription GetMATLComp = new GH_InstanceDescription
        {
            Name = "Norbevia Get MATL",
            NickName = "MGetMATL",
            Category = "NORBEVIA",
            SubCategory = "General"
        };
        public static GH_InstanceDescription SetMATLComp = new GH_InstanceDescription
        {
            Name = "Norbevia Set MATL",
            NickName = "MSetMATL",
            Category = "NORBEVIA",
            SubCategory = "General"
        };

        public static GH_InstanceDescription GetSECTComp = new GH_InstanceDescription
        {
            Name = "Norbevia Get SECT",
            NickName = "MGetSECT",
            Category = "NORBEVIA",
            SubCategory = "General"
        };
        /// <summary>
        /// This is the only entry in this block filed under Properties rather than General, which
        /// keeps creation components apart from the Get/Set pairs.
        /// </summary>
        public static GH_InstanceDescription CreateSECTComp = new GH_InstanceDescription
        {
            Name = "Norbevia Create SECT",
            NickName = "MCrtSECT",
            Category = "NORBEVIA",
            SubCategory = "Properties"
        };
        public static GH_InstanceDescription SetSECTComp = new GH_InstanceDescription
        {
            Name = "Norbevia Set SECT",
            NickName = "MSetSECT",
            Category = "NORBEVIA",
            SubCategory = "General"
        };


        /// <summary>
        /// Declared internal, unlike the public fields above, so only this assembly can reach it.
        /// </summary>
        internal static GH_InstanceDescription CreateMATLComp = new GH_InstanceDescription
        {
            Name = "Norbevia Create MATL",
            NickName = "MCrtMATL",
            Category = "Norbevia",
            SubCategory = "Properties"
        };
        /// <summary>
        /// A bare label with no description or category.
        /// </summary>
        internal static GH_InstanceDescription ID = new GH_InstanceDescription
        {
            Name = "ID",
            NickName = "ID"
        };

        
        /// <summary>
        /// The single and tapered PSC1 cell creators share the Properties subcategory and differ
        /// only in Name and NickName, where the tapered one adds Tp to the nickname.
        /// </summary>
        internal static GH_InstanceDescription CreateSectPSC1CellComp = new GH_InstanceDescription()
        {
            Name = "Norbevia Create PSC1 Cell Single",
            NickName = "MCrtPSC1Cell",
            Category = "Norbevia",
            SubCategory = "Properties"
        };
        
        internal static GH_InstanceDescription CreateSectPSC1CellTaperedComp = new GH_InstanceDescription()
        {
            Name = "Norbevia Create PSC1 Cell Tapered",
            NickName = "MCrtPSC1CellTp",
            Category = "Norbevia",
            SubCategory = "Properties"
        };
    }
}
