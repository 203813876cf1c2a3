/*
 * Declares a Grasshopper component that computes nothing: it fixes an identity, toolbar placement
 * and icon, and in InitializeData fills an MData with a name, an API code, the input parameters
 * and a single Data output. The inputs come in blocks. Five common entries come first: KEY,
 * DESIGNCODE and three load case name lists. Blocks follow for each design code, marked by key
 * suffixes _AST, _PCI, _JSC, _SNP and _SP and by path prefixes such as AASHTO06DATA. Nearly every
 * entry carries a condition string that names DESIGNCODE and, in the AASHTO and PCI blocks, an
 * estimation method value, which ties each entry to the values of other inputs.
 */
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Grasshopper.Kernel;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Overrides only identity, exposure, icon and InitializeData from MComponentBase3, so all of
    /// this component's parameter detail lives in the MData that InitializeData receives.
    /// </summary>
    public class CreateApproximateTendonLossesComponent : MComponentBase3
    {
        /// <summary>
        /// GH_Exposure.quarternary is Grasshopper's fourth group within a toolbar panel, and both
        /// exposure properties return it, so this component lands in the same group whichever of
        /// the two is read.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.quarternary;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.quarternary;
        /// <summary>
        /// Grasshopper stores ComponentGuid with saved definitions, so this literal must stay
        /// unchanged once files use it. Each read builds a new Guid from the same string and yields
        /// the same value, and the literal differs from those of the other two components shown.
        /// </summary>
        public override Guid ComponentGuid => new Guid("41707072-6F78-696D-6174-6554656E646F");

        /// <summary>
        /// Initializes a new instance of the CreateApproximateTendonLossesComponent class.
        /// </summary>
        public CreateApproximateTendonLossesComponent()
          : base("Approximate Tendon Losses", "Approximate Tendon Losses", "Approximate Tendon Losses", "Norbevia", "Prestress")
        {
        }

        /// <summary>
        /// Icon is the bitmap Grasshopper draws for the component; it comes from the generated
        /// Resources class, so renaming that resource entry means changing this line too.
        /// </summary>
        protected override Bitmap Icon => Resources.ico24_analysis_analysiscontrol_approximatetendonlosses;

        /// <summary>
        /// Reading each AddParameter call left to right, the slots are: input type, key, two
        /// display strings (identical in every entry here), a path string, access, requirement, a
        /// value slot that is null throughout this file, a flag slot holding "O" or empty, and a
        /// comma-separated condition string of key=value pairs.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            // Matches the display name passed to the base constructor, so both places need editing
            // together.
            data.Name = "Approximate Tendon Losses";
            // A fixed four-letter code kept as given; each of the three components shown uses a
            // different one.
            data.APIKEY = "AETL";
            // KEY and the four entries after it have an empty path, which sets them apart from the
            // code-specific entries with paths like AASHTO06DATA\\iMETHOD. KEY is the only one of
            // the five that is optional and has no condition.
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            // DESIGNCODE is the key that every condition below refers to. The values compared
            // against it are written exactly as "AASHITI-LRFD 06", "PCI Bridge Design Manual 04",
            // "JSCE 02", "SNiP 2.05.03-84" and "SP 35.13330.2011", and changing one spelling means
            // changing every condition that uses it.
            data.AddParameter(MParameterInputType.Text, "DESIGNCODE", "Design Code", "Design Code", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "", null);
            // List access hands Grasshopper's whole list of tendon load names to the component at
            // once rather than one name per solve. The entry is required and carries no condition,
            // so it applies under every design code.
            data.AddParameter(MParameterInputType.Text, "vTENDONLCNAME", "Tendon Load", "Tendon Load", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "", null);
            // The dead load list and the additional dead load list on the next line are optional
            // and conditioned on the PCI design code only; no other design code refers to them.
            data.AddParameter(MParameterInputType.Text, "vDEADLCNAME", "Dead Load (Self Weight)", "Dead Load (Self Weight)", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "DESIGNCODE=PCI Bridge Design Manual 04", null);
            data.AddParameter(MParameterInputType.Text, "vADDLCNAME", "Additional Dead Load(Superimposed Load)", "Additional Dead Load(Superimposed Load)", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "DESIGNCODE=PCI Bridge Design Manual 04", null);

            // In the AASHTO block each key ends in _AST while the path's last segment drops that
            // suffix, so HUMIDITY_AST pairs with AASHTO06DATA\\HUMIDITY. This lets every code
            // block reuse field names such as HUMIDITY without key clashes. iMETHOD_AST is
            // conditioned on the design code alone, and later entries add iMETHOD_AST=0 or
            // iMETHOD_AST=1, which splits the block into two method branches.
            data.AddParameter(MParameterInputType.Int, "iMETHOD_AST", "Estimation Method", "Estimation Method", "AASHTO06DATA\\iMETHOD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=AASHITI-LRFD 06", null);
            // Humidity and the relaxation choice after it add iMETHOD_AST=0, placing them in the
            // method 0 branch.
            data.AddParameter(MParameterInputType.Number, "HUMIDITY_AST", "Ambient Relative Humidity", "Ambient Relative Humidity", "AASHTO06DATA\\HUMIDITY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=AASHITI-LRFD 06,iMETHOD_AST=0", null);
            // Initial strength carries no method term, so it is tied only to the AASHTO design
            // code and shared by both methods.
            data.AddParameter(MParameterInputType.Number, "INITSTRENGTH_AST", "Compressive Strength of Concrete at time of Initial Loading", "Compressive Strength of Concrete at time of Initial Loading", "AASHTO06DATA\\INITSTRENGTH", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=AASHITI-LRFD 06", null);
            data.AddParameter(MParameterInputType.Int, "iRELAXATION_AST", "Relaxation", "Relaxation", "AASHTO06DATA\\iRELAXATION", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=AASHITI-LRFD 06,iMETHOD_AST=0", null);
            // Relaxation loss adds iRELAXATION_AST=1 to the design-code term, linking it to the
            // Int chosen on the previous entry; a condition can therefore refer to any other key,
            // not only DESIGNCODE and the method.
            data.AddParameter(MParameterInputType.Number, "RELAXATIONLOSS_AST", "Relaxation Loss", "Relaxation Loss", "AASHTO06DATA\\RELAXATIONLOSS", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=AASHITI-LRFD 06,iRELAXATION_AST=1", null);

            // Section type, level, partial prestress ratio, specified strength, tendon type and
            // the low-density flag all carry the same two-term condition, DESIGNCODE plus
            // iMETHOD_AST=1.
            data.AddParameter(MParameterInputType.Int, "iSECTYPE_AST", "Type of Beam Section", "Type of Beam Section", "AASHTO06DATA\\iSECTYPE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=AASHITI-LRFD 06,iMETHOD_AST=1", null);
            data.AddParameter(MParameterInputType.Int, "iLEVEL_AST", "Level", "Level", "AASHTO06DATA\\iLEVEL", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=AASHITI-LRFD 06,iMETHOD_AST=1", null);
            data.AddParameter(MParameterInputType.Number, "PRATIO_AST", "Partial Prestress Ratio", "Partial Prestress Ratio", "AASHTO06DATA\\PRATIO", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=AASHITI-LRFD 06,iMETHOD_AST=1", null);
            data.AddParameter(MParameterInputType.Number, "SPECSTRENGTH_AST", "Specified Compressive Strength of Concrete", "Specified Compressive Strength of Concrete", "AASHTO06DATA\\SPECSTRENGTH", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=AASHITI-LRFD 06,iMETHOD_AST=1", null);

            // Tendon type is tied to the design code and method 1 here, like the PCI tendon type.
            data.AddParameter(MParameterInputType.Int, "iTENDONTYPE_AST", "Tendon Type", "Tendon Type", "AASHTO06DATA\\iTENDONTYPE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=AASHITI-LRFD 06,iMETHOD_AST=1", null);
            data.AddParameter(MParameterInputType.Bool, "bLOWDENSITY_AST", "Structual Low-density Concrete ", "Structual Low-density Concrete ", "AASHTO06DATA\\bLOWDENSITY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=AASHITI-LRFD 06,iMETHOD_AST=1", null);

            // The PCI block mirrors AASHTO with _PCI keys and PCI04DATA paths. The method 0 branch
            // holds humidity plus the relaxation options and age, and the method 1 branch holds
            // the same six entries as AASHTO method 1.
            data.AddParameter(MParameterInputType.Int, "iMETHOD_PCI", "Estimation Method", "Estimation Method", "PCI04DATA\\iMETHOD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=PCI Bridge Design Manual 04", null);
            data.AddParameter(MParameterInputType.Number, "HUMIDITY_PCI", "Ambient Relative Humidity", "Ambient Relative Humidity", "PCI04DATA\\HUMIDITY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=PCI Bridge Design Manual 04,iMETHOD_PCI=0", null);
            // Each Bool option here is paired with the Number that follows it, and that Number's
            // condition ends with the option's key set to TRUE in upper case.
            data.AddParameter(MParameterInputType.Bool, "bRELAXCOEFF_PCI", "Relaxation Coefficient Option", "Relaxation Coefficient Option", "PCI04DATA\\bRELAXCOEFF", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=PCI Bridge Design Manual 04,iMETHOD_PCI=0", null);
            // A three-term condition: design code, iMETHOD_PCI=0 and bRELAXCOEFF_PCI=TRUE.
            data.AddParameter(MParameterInputType.Number, "RELAXCOEFF_PCI", "Relaxation Coefficient", "Relaxation Coefficient", "PCI04DATA\\RELAXCOEFF", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=PCI Bridge Design Manual 04,iMETHOD_PCI=0,bRELAXCOEFF_PCI=TRUE", null);
            data.AddParameter(MParameterInputType.Bool, "bRELAXADJUST_PCI", "Relaxation Adjustment for Low-Relaxation Strand Option", "Relaxation Adjustment for Low-Relaxation Strand Option", "PCI04DATA\\bRELAXADJUST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=PCI Bridge Design Manual 04,iMETHOD_PCI=0", null);
            // Follows the same pattern as RELAXCOEFF_PCI, with bRELAXADJUST_PCI=TRUE as the third
            // term.
            data.AddParameter(MParameterInputType.Number, "RELAXADJUST_PCI", "Relaxation Adjustment for Low-Relaxation Strand", "Relaxation Adjustment for Low-Relaxation Strand", "PCI04DATA\\RELAXADJUST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=PCI Bridge Design Manual 04,iMETHOD_PCI=0,bRELAXADJUST_PCI=TRUE", null);
            // Relaxation age names neither Bool option, so it stays tied to method 0 whatever
            // those two options are set to.
            data.AddParameter(MParameterInputType.Number, "RELAXAGE_PCI", "Age of Relaxation Calculation", "Age of Relaxation Calculation", "PCI04DATA\\RELAXAGE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=PCI Bridge Design Manual 04,iMETHOD_PCI=0", null);

            // The PCI method 1 entries match AASHTO method 1 one for one, with the _PCI suffix and
            // the iMETHOD_PCI=1 term.
            data.AddParameter(MParameterInputType.Int, "iSECTYPE_PCI", "Type of Beam Section", "Type of Beam Section", "PCI04DATA\\iSECTYPE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=PCI Bridge Design Manual 04,iMETHOD_PCI=1", null);
            data.AddParameter(MParameterInputType.Int, "iLEVEL_PCI", "Level", "Level", "PCI04DATA\\iLEVEL", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=PCI Bridge Design Manual 04,iMETHOD_PCI=1", null);
            data.AddParameter(MParameterInputType.Number, "PRATIO_PCI", "Partial Prestress Ratio", "Partial Prestress Ratio", "PCI04DATA\\PRATIO", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=PCI Bridge Design Manual 04,iMETHOD_PCI=1", null);
            data.AddParameter(MParameterInputType.Number, "SPECSTRENGTH_PCI", "Specified Compressive Strength of Concrete", "Specified Compressive Strength of Concrete", "PCI04DATA\\SPECSTRENGTH", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=PCI Bridge Design Manual 04,iMETHOD_PCI=1", null);

            data.AddParameter(MParameterInputType.Int, "iTENDONTYPE_PCI", "Tendon Type", "Tendon Type", "PCI04DATA\\iTENDONTYPE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=PCI Bridge Design Manual 04,iMETHOD_PCI=1", null);
            data.AddParameter(MParameterInputType.Bool, "bLOWDENSITY_PCI", "Structual Low-density Concrete ", "Structual Low-density Concrete ", "PCI04DATA\\bLOWDENSITY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=PCI Bridge Design Manual 04,iMETHOD_PCI=1", null);

            // The JSCE block has no method split, and every entry is conditioned on DESIGNCODE
            // alone. The eight numbers cover humidity, volume-surface ratio, cement and water
            // content, relaxation ratio and three day values.
            data.AddParameter(MParameterInputType.Number, "HUMIDITY_JSC", "Ambient Relative Humidity", "Ambient Relative Humidity", "JSCE02DATA\\HUMIDITY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=JSCE 02", null);
            data.AddParameter(MParameterInputType.Number, "SURRATIO_JSC", "Volume Surface Ratio", "Volume Surface Ratio", "JSCE02DATA\\SURRATIO", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=JSCE 02", null);
            data.AddParameter(MParameterInputType.Number, "CECONTENT_JSC", "Cement Content", "Cement Content", "JSCE02DATA\\CECONTENT", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=JSCE 02", null);
            data.AddParameter(MParameterInputType.Number, "WACONTENT_JSC", "Water Content", "Water Content", "JSCE02DATA\\WACONTENT", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=JSCE 02", null);
            data.AddParameter(MParameterInputType.Number, "RELAXRATIO_JSC", "Relaxation Ratio", "Relaxation Ratio", "JSCE02DATA\\RELAXRATIO", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=JSCE 02", null);
            // The three day entries (SHRINKAGEDAY, LOADINGDAY, CALCDAY) recur in the SNiP and SP
            // blocks with the same path tail, told apart only by key suffix and path prefix.
            data.AddParameter(MParameterInputType.Number, "SHRINKAGEDAY_JSC", "Begging of Shrinkage", "Begging of Shrinkage", "JSCE02DATA\\SHRINKAGEDAY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=JSCE 02", null);
            data.AddParameter(MParameterInputType.Number, "LOADINGDAY_JSC", "Age of Loading", "Age of Loading", "JSCE02DATA\\LOADINGDAY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=JSCE 02", null);
            data.AddParameter(MParameterInputType.Number, "CALCDAY_JSC", "Age of Calculation", "Age of Calculation", "JSCE02DATA\\CALCDAY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=JSCE 02", null);
            // The SNiP block uses _SNP keys and SNIPDATA paths, and each entry is conditioned on
            // DESIGNCODE alone. Its four Int entries select concrete class, hardening coefficient
            // type, prestressing reinforcement and relaxation type.
            data.AddParameter(MParameterInputType.Number, "SHRINKAGEDAY_SNP", "Begging of Shrinkage", "Begging of Shrinkage", "SNIPDATA\\SHRINKAGEDAY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SNiP 2.05.03-84", null);
            data.AddParameter(MParameterInputType.Number, "LOADINGDAY_SNP", "Age of Loading", "Age of Loading", "SNIPDATA\\LOADINGDAY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SNiP 2.05.03-84", null);
            data.AddParameter(MParameterInputType.Number, "CALCDAY_SNP", "Age of Calculation", "Age of Calculation", "SNIPDATA\\CALCDAY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SNiP 2.05.03-84", null);
            data.AddParameter(MParameterInputType.Number, "CONCRBP_SNP", "Transfer Strength of Concrete", "Transfer Strength of Concrete", "SNIPDATA\\CONCRBP", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SNiP 2.05.03-84", null);
            data.AddParameter(MParameterInputType.Int, "iCONCCLASS_SNP", "Concrete Class", "Concrete Class", "SNIPDATA\\iCONCCLASS", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=SNiP 2.05.03-84", null);
            data.AddParameter(MParameterInputType.Int, "iALPHATYPE_SNP", "Hardening Condition Coefficient, alpha", "Hardening Condition Coefficient, alpha", "SNIPDATA\\iALPHATYPE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=SNiP 2.05.03-84", null);
            // HARDEND_SNP and HEAT_SNP are both required Numbers under the same single condition,
            // so no condition chooses one over the other.
            data.AddParameter(MParameterInputType.Number, "HARDEND_SNP", "Naturally hardened", "Naturally hardened", "SNIPDATA\\HARDEND", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SNiP 2.05.03-84", null);
            data.AddParameter(MParameterInputType.Number, "HEAT_SNP", "Heat-treated", "Heat-treated", "SNIPDATA\\HEAT", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SNiP 2.05.03-84", null);
            data.AddParameter(MParameterInputType.Int, "iPREREBAR_SNP", "Prestressing reinforcement", "Prestressing reinforcement", "SNIPDATA\\iPREREBAR", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=SNiP 2.05.03-84", null);
            data.AddParameter(MParameterInputType.Int, "iRELATYPE_SNP", "Relaxation Type", "Relaxation Type", "SNIPDATA\\iRELATYPE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "DESIGNCODE=SNiP 2.05.03-84", null);
            // The SP block repeats the SNiP entries in the same order with _SP keys and SPDATA
            // paths, but it has nine entries because there is no relaxation type entry.
            data.AddParameter(MParameterInputType.Number, "SHRINKAGEDAY_SP", "Begging of Shrinkage", "Begging of Shrinkage", "SPDATA\\SHRINKAGEDAY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SP 35.13330.2011", null);
            data.AddParameter(MParameterInputType.Number, "LOADINGDAY_SP", "Age of Loading", "Age of Loading", "SPDATA\\LOADINGDAY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SP 35.13330.2011", null);
            data.AddParameter(MParameterInputType.Number, "CALCDAY_SP", "Age of Calculation", "Age of Calculation", "SPDATA\\CALCDAY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SP 35.13330.2011", null);
            data.AddParameter(MParameterInputType.Number, "CONCRBP_SP", "Transfer Strength of Concrete", "Transfer Strength of Concrete", "SPDATA\\CONCRBP", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SP 35.13330.2011", null);
            data.AddParameter(MParameterInputType.Int, "iCONCCLASS_SP", "Concrete Class", "Concrete Class", "SPDATA\\iCONCCLASS", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SP 35.13330.2011", null);
            data.AddParameter(MParameterInputType.Int, "iALPHATYPE_SP", "Hardening Condition Coefficient, alpha", "Hardening Condition Coefficient, alpha", "SPDATA\\iALPHATYPE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SP 35.13330.2011", null);
            data.AddParameter(MParameterInputType.Number, "HARDEND_SP", "Naturally hardened", "Naturally hardened", "SPDATA\\HARDEND", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SP 35.13330.2011", null);
            data.AddParameter(MParameterInputType.Number, "HEAT_SP", "Heat-treated", "Heat-treated", "SPDATA\\HEAT", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SP 35.13330.2011", null);
            data.AddParameter(MParameterInputType.Int, "iPREREBAR_SP", "Prestressing reinforcement", "Prestressing reinforcement", "SPDATA\\iPREREBAR", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DESIGNCODE=SP 35.13330.2011", null);
            // The output is assigned rather than added, so the component has exactly one output: a
            // Data-typed item keyed ApproximateTendonLosses. Null fills the slots where inputs
            // carry the path, flag and condition strings.
            data.Output = new MParameter(MParameterInputType.Data, "ApproximateTendonLosses", "Approximate Tendon Losses", "Approximate Tendon Losses", "Approximate Tendon Losses", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
}
