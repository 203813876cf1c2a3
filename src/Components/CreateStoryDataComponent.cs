/*
 * Defines the Story Data component, which collects the fields of one story record under the STOR
 * key. InitializeData declares the inputs and the output. AddUserParameter works on the filled-in
 * MData: it checks the story name and turns the METHOD input into the DeleteTableFirst flag. The
 * field keys match those in the default story table written by AutoGenerateStoryDataComponent.
 */
using System;
using System.Linq;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GenWrapper;
using Newtonsoft.Json.Linq;
using GrasshopperNorbeviaLink.LocalDB;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStoryDataComponent : MComponentBase3
    {
        protected override
            void AddUserParameter(MData data)
        {
            // A missing STORY_NAME entry and a null value both stop processing with an exception.
            // An empty string passes this check.
            var p = data.GetParameterList().Where(x => x.Key == "STORY_NAME").FirstOrDefault();
            if (p == null || p.Value == null)
            {
                throw new Exception("No Story Name");
            }
            var storyName = p.Value.ToString();

            // When METHOD is absent or not a string, it is treated as "REPLACE".
            var methodValue = data.GetValue("METHOD") as string ?? "REPLACE";

            // Check if story name exists in local DB - find the item's key if it exists
            int? existingKey = null;
            // Scans the local STOR table for a record with the same STORY_NAME. The loop stops at
            // the first match and keeps that record's MObjectId.
            var dbStories = MObject.Parse(LocalDBService.Get("STOR"));
            foreach (var mObject in dbStories)
            {
                if (mObject.GetStringValue("STORY_NAME") == storyName)
                {
                    existingKey = mObject.MObjectId;
                    break;
                }
            }

            // The comparison ignores case, so "replace" and "Replace" also set the flag. "ADD" or
            // any other value leaves DeleteTableFirst as it was.
            if (methodValue.Equals("REPLACE", StringComparison.OrdinalIgnoreCase))
            {
                // Always delete existing table first when Replace is selected
                data.DeleteTableFirst = true;
            }

            // METHOD is removed once it has been read, so only story fields remain in the
            // parameter list.
            data.RemoveParameter("METHOD");
        }
        /// <summary>
        /// Hidden in the Civil exposure; primary in the Gen exposure below.
        /// </summary>
        public override
        GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.hidden; }
        }
        public override
        GH_Exposure ExposureGen
        {
            get { return GH_Exposure.primary; }
        }
        public override
        Guid ComponentGuid
        {
            get { return new Guid("5370616E-496E-666F-726D-6174696F4E49"); }
        }
        /// <summary>
        /// The tab name "Structure" is passed directly here, without the numbered prefix that
        /// ComponentTool.GetTabName would add.
        /// </summary>
        public CreateStoryDataComponent() : 
            base("Story Data", "Story Data", "Story Data", "Norbevia", "Structure")
        { }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_structure_building_story;

        protected override 
            void InitializeData(MData data)
        {
            data.Name = "Story Data";
            // STOR is the same key that AddUserParameter reads from the local database.
            data.APIKEY = "STOR";

            // Set input parameters
            data.AddParameter(MParameterInputType.Text, "STORY_NAME", "Story Name", "Story Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "STORY_LEVEL", "Story Elevation", "Story Elevation", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // The rigid-diaphragm flag is the only field given a default, false.
            data.AddParameter(MParameterInputType.BoolNotButton, "bFLOOR_DIAPHRAGM", "Rigid Diaphragm", "Rigid Diaphragm", "", GH_ParamAccess.item, RequireOptionEnum.Required , false);
            data.AddParameter(MParameterInputType.Number, "WIND_FLOOR_WIDTH_X", "Wind Width X", "Wind Width X", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "WIND_FLOOR_WIDTH_Y", "Wind Width Y", "Wind Width Y", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "WIND_CENTER_X", "Wind Center X", "Wind Center X", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "WIND_CENTER_Y", "Wind Center Y", "Wind Center Y", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "WIND_ECCENT_X", "Wind Eccent. X", "Wind Eccent. X", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "WIND_ECCENT_Y", "Wind Eccent. Y", "Wind Eccent. Y", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "SEIS_ACC_ECCENT_X", "Seismic Acc Ecc. X", "Seismic Acc Ecc. X", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "SEIS_ACC_ECCENT_Y", "Seismic Acc Ecc. Y", "Seismic Acc Ecc. Y", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "SEIS_INHERENT_ECCENT_X", "Seismic Inh Ecc. X", "Seismic Inh Ecc. X", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "SEIS_INHERENT_ECCENT_Y", "Seismic Inh Ecc. Y", "Seismic Inh Ecc. Y", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "SEIS_TORSIONAL_AMP_FACTOR_X", "Seismic Torsion X", "Seismic Torsion X", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "SEIS_TORSIONAL_AMP_FACTOR_Y", "Seismic Torsion Y", "Seismic Torsion Y", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // METHOD defaults to "REPLACE", matching the fallback in AddUserParameter.
            data.AddParameter(MParameterInputType.Text, "METHOD", "Method", "Replace or Add", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "REPLACE", "STOR\\METHOD");

            // Set output parameters
            data.Output = new MParameter(MParameterInputType.Data, "Story Data", "Story Data", "Story Data", "Story Data");
        }

    }
}
