/*
 * Declares a Grasshopper component that defines a pressure load type under the PSLT API key.
 * InitializeData registers the header inputs and a display-only LOADITEMS list. AddUserParameter
 * then reads each MData in that list and adds six numbered parameters per item under
 * PRESSURE_LOAD_ITEMS. Each generated key suffix and its path index come from the same counter, so
 * they always agree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateDefinePressureLoadTypeComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.octonary;
        public override GH_Exposure ExposureGen => GH_Exposure.octonary;
        public override Guid ComponentGuid => new Guid("44656669-6E65-5072-6573-737572654C6F");
        public CreateDefinePressureLoadTypeComponent() : base("Define Pressure Load Type", "Define Pressure Load Type", "Define Pressure Load Type", "Norbevia", "Static Loads") { }
        protected override Bitmap Icon => Properties.Resources.ico24_load_pressureload_pressureloads;

        protected override void InitializeData(MData data)
        {
            data.Name = "Define Pressure Load Type";
            data.APIKEY = "PSLT";
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID");
            data.AddParameter(MParameterInputType.Text, "NAME", "Pressure Load Type Name", "Pressure Load Type Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description");
            // Element type is required and has no default; its choices come from the
            // PSLT\ELEM_TYPE list path.
            data.AddParameter(MParameterInputType.Text, "ELEM_TYPE", "Element Type", "Element Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, listPath: @"PSLT\ELEM_TYPE");

            // LOADITEMS is DisplayOnly and has no path of its own; its contents reach the record
            // through the parameters AddUserParameter generates.
            data.AddParameter(MParameterInputType.Data, "LOADITEMS", "Load Items", "Load Items", "", GH_ParamAccess.list, RequireOptionEnum.DisplayOnly);

            data.Output = new MParameter(MParameterInputType.Data, "DefinePressureLoadType", "Define Pressure Load Type", "Define Pressure Load Type", description: "Define Pressure Load Type");
        }


        /// <summary>
        /// Flattens LOADITEMS into indexed parameters. For each item in order it reads LOADTYPE,
        /// LOADCASENAME and LOAD_P1 to LOAD_P4 and adds one Required parameter for each field. For
        /// two items this yields LOADTYPE0 at PRESSURE_LOAD_ITEMS\0\LOADTYPE through LOAD_P41 at
        /// PRESSURE_LOAD_ITEMS\1\LOAD_P4, twelve parameters in all; an empty list adds none.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {

            // The as-cast gives null when LOADITEMS does not hold a List<MData>, and the foreach
            // below needs a non-null list, so that input must hold this type.
            var l1 = data.GetValue("LOADITEMS") as System.Collections.Generic.List<MData>;
            var num = 0;

            foreach (var item in l1)
            {
                // The two text fields go through an as string cast, so a non-string value becomes
                // null; the four loads stay untyped objects and are passed on as read.
                var loadtype = item.GetValue("LOADTYPE") as string;
                var loadcasename = item.GetValue("LOADCASENAME") as string;
                var load_p1 = item.GetValue("LOAD_P1");
                var load_p2 = item.GetValue("LOAD_P2");
                var load_p3 = item.GetValue("LOAD_P3");
                var load_p4 = item.GetValue("LOAD_P4");

                // The object initializer copies the value read from the item into the new
                // parameter's Value.
                data.AddParameter(new MParameter(MParameterInputType.Text, "LOADTYPE" + num.ToString(), "", "", $@"PRESSURE_LOAD_ITEMS\{num}\LOADTYPE", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = loadtype });

                data.AddParameter(new MParameter(MParameterInputType.Text, "LOADCASENAME" + num.ToString(), "", "", $@"PRESSURE_LOAD_ITEMS\{num}\LOADCASENAME", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = loadcasename });
                
                data.AddParameter(new MParameter(MParameterInputType.Number, "LOAD_P1" + num.ToString(), "", "", $@"PRESSURE_LOAD_ITEMS\{num}\LOAD_P1", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = load_p1 });
                
                data.AddParameter(new MParameter(MParameterInputType.Number, "LOAD_P2" + num.ToString(), "", "", $@"PRESSURE_LOAD_ITEMS\{num}\LOAD_P2", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = load_p2 });
                
                data.AddParameter(new MParameter(MParameterInputType.Number, "LOAD_P3" + num.ToString(), "", "", $@"PRESSURE_LOAD_ITEMS\{num}\LOAD_P3", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = load_p3 });
                
                data.AddParameter(new MParameter(MParameterInputType.Number, "LOAD_P4" + num.ToString(), "", "", $@"PRESSURE_LOAD_ITEMS\{num}\LOAD_P4", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = load_p4 });

                // num advances once per item, after all six parameters, so all six share one
                // suffix and one path index.
                num++;
            }
        }
    }

}
