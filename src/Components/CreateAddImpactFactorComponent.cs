/*
 * Declares the Add Impact Factor Grasshopper component. Its InitializeData fills an MData record
 * under API key IMPF with one parameter per input and assigns a single Data output. Element No.
 * sits at the top level, while every other input carries a path under ITEMS\0\, so the record
 * describes one item. Most inputs end with a condition string of KEY=VALUE pairs that ties them to
 * LANE_TYPE, FACT_TYPE, FACT_TYPE2 or ELEMTYPE. The flag groups after the separators reuse the
 * same PARTS and COMPONENTS slots for the beam, truss and plate element types.
 */
using System;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateAddImpactFactorComponent : MComponentBase3
    {
        /// <summary>
        /// Listed in Grasshopper's fifth (quinary) toolbar section through ExposureCivil, while
        /// ExposureGen hides it.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.quinary;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.hidden;

        /// <summary>
        /// Grasshopper matches saved definitions to a component by this Guid, so it must stay
        /// unchanged and must not be reused by another component class.
        /// </summary>
        public override Guid ComponentGuid => new Guid("E9526453-E397-48CF-A7BA-97A0E010746F");

        public CreateAddImpactFactorComponent()
            : base("Add Impact Factor", "Add Impact Factor", "Add Impact Factor", "Norbevia", "Moving Load")
        { }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_movingloadanalysisdata_addimpactfactor_2;

        /// <summary>
        /// Each AddParameter call passes its arguments in this order: input type, key, two labels,
        /// an ITEMS path, access, requirement, default, option-list name and a condition string.
        /// Trailing arguments are left out when an input does not need them.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Add Impact Factor";
            data.APIKEY = "IMPF";
            // Element No. is the only input with an empty path, which keeps it outside ITEMS.
            data.AddParameter(MParameterInputType.Int, "KEY", "Element No.", "Element No.", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            // This input and every later one use index 0 of ITEMS, so one component instance
            // describes a single impact-factor item.
            data.AddParameter(MParameterInputType.Int, "ID", "ID", "ID", "ITEMS\\0\\", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            // Lane Type choices come from the IMPF\Lanetype list. LINE and SURFACE are the values
            // that the FACT_TYPE and FACT_TYPE2 conditions below test.
            data.AddParameter(MParameterInputType.Text, "LANE_TYPE", "Lane Type", "Lane Type", "ITEMS\\0\\", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required, null, "IMPF\\Lanetype");
            data.AddParameter(MParameterInputType.Text, "LANE_NAME", "Lane Name", "Lane Name", "ITEMS\\0\\", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required, null);
            // Tied to LANE_TYPE = LINE. FACTOR1 to FACTOR3 and ELEMTYPE are in turn tied to
            // particular FACT_TYPE values.
            data.AddParameter(MParameterInputType.Text, "FACT_TYPE", "Factor Type", "Factor Type", "ITEMS\\0\\", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required, null, "IMPF\\Factortype", "LANE_TYPE = LINE");
            // FACTOR1, FACTOR2 and FACTOR3 all share the ITEMS\0\FACTOR path and differ only by
            // condition: IMPACT_FACT goes with FACTOR1, EFF_SPAN_LEN_USER with FACTOR2 and
            // EFF_SPAN_LEN_AUTO with FACTOR3. FACTOR1 and FACTOR2 also name FACT_TYPE2, after a
            // ';'.
            data.AddParameter(MParameterInputType.Number, "FACTOR1", "Factor", "Factor", "ITEMS\\0\\FACTOR", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "FACT_TYPE=IMPACT_FACT ; FACT_TYPE2= IMPACT_FACT");
            data.AddParameter(MParameterInputType.Number, "FACTOR2", "User Input", "User Input", "ITEMS\\0\\FACTOR", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "FACT_TYPE=EFF_SPAN_LEN_USER ; FACT_TYPE2 = EFF_SPAN_LEN_USER");
            data.AddParameter(MParameterInputType.Number, "FACTOR3", "Factor", "Factor", "ITEMS\\0\\FACTOR", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO");
            // Choices come from IMPF\Elemtype. BEAM, TRUSS and PLATE are the values that the flag
            // groups below are tied to, and ELEMTYPE and all those flags also require
            // FACT_TYPE=EFF_SPAN_LEN_AUTO.
            data.AddParameter(MParameterInputType.Text, "ELEMTYPE", "Element Type", "Element Type", "ITEMS\\0\\", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required, null, "IMPF\\Elemtype", "FACT_TYPE=EFF_SPAN_LEN_AUTO");
            // FACT_TYPE2 is the surface-lane counterpart of FACT_TYPE. Its path is
            // ITEMS\0\FACT_TYPE, it is tied to LANE_TYPE=SURFACE, and it has its own
            // IMPF\Factortype2 list.
            data.AddParameter(MParameterInputType.Text, "FACT_TYPE2", "Factor Type", "Factor Type", "ITEMS\\0\\FACT_TYPE", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required, null, "IMPF\\Factortype2", "LANE_TYPE=SURFACE");

            // Separator Part
            data.AddSeparator("Part");
            // Beam part flags i, 1/4, 1/2, 3/4 and j fill PARTS\0 to PARTS\4 in that order, each
            // Optional and false by default. In these conditions the two pairs are joined with ','
            // rather than ';'.
            data.AddParameter(MParameterInputType.Bool2, "i", "i", "i", "ITEMS\\0\\PARTS\\0", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=BEAM");
            data.AddParameter(MParameterInputType.Bool2, "1/4", "1/4", "1/4", "ITEMS\\0\\PARTS\\1", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=BEAM");
            data.AddParameter(MParameterInputType.Bool2, "1/2", "1/2", "1/2", "ITEMS\\0\\PARTS\\2", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=BEAM");
            data.AddParameter(MParameterInputType.Bool2, "3/4", "3/4", "3/4", "ITEMS\\0\\PARTS\\3", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=BEAM");
            data.AddParameter(MParameterInputType.Bool2, "j", "j", "j", "ITEMS\\0\\PARTS\\4", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=BEAM");

            // Separator Components
            data.AddSeparator("Components");
            // Beam component flags take COMPONENTS\0 to COMPONENTS\5. The truss and plate groups
            // below reuse the same slots and are told apart only by their ELEMTYPE condition.
            data.AddParameter(MParameterInputType.Bool2, "My_max", "My_max", "My_max", "ITEMS\\0\\COMPONENTS\\0", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=BEAM");
            data.AddParameter(MParameterInputType.Bool2, "My_min", "My_min", "My_min", "ITEMS\\0\\COMPONENTS\\1", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=BEAM");
            data.AddParameter(MParameterInputType.Bool2, "Mz_max", "Mz_max", "Mz_max", "ITEMS\\0\\COMPONENTS\\2", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=BEAM");
            data.AddParameter(MParameterInputType.Bool2, "Mz_min", "Mz_min", "Mz_min", "ITEMS\\0\\COMPONENTS\\3", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=BEAM");
            data.AddParameter(MParameterInputType.Bool2, "Fx_max", "Fx_max", "Fx_max", "ITEMS\\0\\COMPONENTS\\4", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=BEAM");
            data.AddParameter(MParameterInputType.Bool2, "Fx_min", "Fx_min", "Fx_min", "ITEMS\\0\\COMPONENTS\\5", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=BEAM");
            // In the truss group, Max and Min reuse COMPONENTS\0 and \1 as Bool2 inputs, while a
            // to f occupy COMPONENTS\2 to \7 as plain Bool inputs marked Fixed with default false.
            data.AddParameter(MParameterInputType.Bool2, "Max", "Max", "Max", "ITEMS\\0\\COMPONENTS\\0", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=TRUSS");
            data.AddParameter(MParameterInputType.Bool2, "Min", "Min", "Min", "ITEMS\\0\\COMPONENTS\\1", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=TRUSS");
            data.AddParameter(MParameterInputType.Bool, "a", "a", "a", "ITEMS\\0\\COMPONENTS\\2", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=TRUSS");
            data.AddParameter(MParameterInputType.Bool, "b", "b", "b", "ITEMS\\0\\COMPONENTS\\3", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=TRUSS");
            data.AddParameter(MParameterInputType.Bool, "c", "c", "c", "ITEMS\\0\\COMPONENTS\\4", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=TRUSS");
            data.AddParameter(MParameterInputType.Bool, "d", "d", "d", "ITEMS\\0\\COMPONENTS\\5", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=TRUSS");
            data.AddParameter(MParameterInputType.Bool, "e", "e", "e", "ITEMS\\0\\COMPONENTS\\6", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=TRUSS");
            data.AddParameter(MParameterInputType.Bool, "f", "f", "f", "ITEMS\\0\\COMPONENTS\\7", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=TRUSS");

            // Separator Part
            data.AddSeparator("Part");
            // The plate part flags start with cent at PARTS\0, which moves i and j to PARTS\1 and
            // \2. The keys i2 and j2 keep these inputs distinct from the beam's i and j keys,
            // while their labels stay i and j.
            data.AddParameter(MParameterInputType.Bool2, "cent", "cent", "cent", "ITEMS\\0\\PARTS\\0", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");
            data.AddParameter(MParameterInputType.Bool2, "i2", "i", "i", "ITEMS\\0\\PARTS\\1", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");
            data.AddParameter(MParameterInputType.Bool2, "j2", "j", "j", "ITEMS\\0\\PARTS\\2", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");
            data.AddParameter(MParameterInputType.Bool2, "k", "k", "k", "ITEMS\\0\\PARTS\\3", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");
            data.AddParameter(MParameterInputType.Bool2, "l", "l", "l", "ITEMS\\0\\PARTS\\4", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");

            // Separator Components
            data.AddSeparator("Components");
            // Plate component flags use all eight slots, COMPONENTS\0 to \7, the same range the
            // truss group covers.
            data.AddParameter(MParameterInputType.Bool2, "Mxx_max", "Mxx_max", "Mxx_max", "ITEMS\\0\\COMPONENTS\\0", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");
            data.AddParameter(MParameterInputType.Bool2, "Mxx_min", "Mxx_min", "Mxx_min", "ITEMS\\0\\COMPONENTS\\1", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");
            data.AddParameter(MParameterInputType.Bool2, "Myy_max", "Myy_max", "Myy_max", "ITEMS\\0\\COMPONENTS\\2", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");
            data.AddParameter(MParameterInputType.Bool2, "Myy_min", "Myy_min", "Myy_min", "ITEMS\\0\\COMPONENTS\\3", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");
            data.AddParameter(MParameterInputType.Bool2, "Fxx_max", "Fxx_max", "Fxx_max", "ITEMS\\0\\COMPONENTS\\4", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");
            data.AddParameter(MParameterInputType.Bool2, "Fxx_min", "Fxx_min", "Fxx_min", "ITEMS\\0\\COMPONENTS\\5", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");
            data.AddParameter(MParameterInputType.Bool2, "Fyy_max", "Fyy_max", "Fyy_max", "ITEMS\\0\\COMPONENTS\\6", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");
            data.AddParameter(MParameterInputType.Bool2, "Fyy_min", "Fyy_min", "Fyy_min", "ITEMS\\0\\COMPONENTS\\7", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "FACT_TYPE=EFF_SPAN_LEN_AUTO, ELEMTYPE=PLATE");

            // The single output is a Data item with item access. Unlike the inputs, it is assigned
            // to data.Output rather than added with AddParameter.
            data.Output = new MParameter(MParameterInputType.Data, "AddImpactFactor", "Add Impact Factor", "Add Impact Factor", "Add Impact Factor", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
