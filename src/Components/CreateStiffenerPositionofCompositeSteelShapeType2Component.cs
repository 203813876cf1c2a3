/*
 * Turns a deck shape name such as "[GB]Top-Left" into integer position and part codes, the bare
 * deck name and one generated name per stiffener item, and adds them all as parameters on the same
 * MData. InitializeData declares the user inputs: DECKNAME, REF_POS and the DATA list.
 * AddUserParameter reads DECKNAME and DATA back out of that data and appends the derived DECK_POS,
 * DECK_PART, DECK_NAME, NUM, EACHSTIFFNOS and STIF_NAME entries. The derived values depend only on
 * the deck name string and on the number of stiffener items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino.Geometry;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStiffenerPositionofCompositeSteelShapeType2Component : MComponentBase3
    {
        override protected void AddUserParameter(MData data)
        {
            string DECKSHAPENAME = data.GetValue("DECKNAME") as string;
            int DECK_POS = 0, DECK_PART = 0;
            // Splitting on ']' with empty entries removed leaves the bracketed prefix at index 0
            // and the rest at index 1, so "[GB]Top-Left" yields "Top-Left". A name with nothing
            // after ']' has no index 1, and the lookup throws.
            string DECKNAME = DECKSHAPENAME.Split("]".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1];

            // The match uses the full name with its prefix, and the same suffix can map
            // differently per prefix. Top-Right gives part 2 under [GB] but part 1 under [GI], and
            // Bottom-Left gives position 3 under [GB] and [GT] but position 2 under [GI]. A name
            // that matches no case leaves both codes at 0.
            switch (DECKSHAPENAME)
            {
                case "[GB]Top-Left":
                    DECK_POS = 0; DECK_PART = 0;
                    break;
                case "[GI]Top-Left":
                    DECK_POS = 0; DECK_PART = 0;
                    break;
                case "[GB]Top-Center":
                    DECK_POS = 0; DECK_PART = 1;
                    break;
                case "[GB]Top-Right":
                    DECK_POS = 0; DECK_PART = 2;
                    break;
                case "[GI]Top-Right":
                    DECK_POS = 0; DECK_PART = 1;
                    break;
                case "[GB]Web-Left":
                    DECK_POS = 1; DECK_PART = 0;
                    break;
                case "[GI]Web":
                case "[GT]Web-Left":
                    DECK_POS = 1; DECK_PART = 0;
                    break;
                case "[GB]Web-Right":
                    DECK_POS = 2; DECK_PART = 0;
                    break;
                case "[GT]Web-Right":
                    DECK_POS = 2; DECK_PART = 0;
                    break;
                case "[GB]Bottom-Left":
                    DECK_POS = 3; DECK_PART = 0;
                    break;
                case "[GI]Bottom-Left":
                    DECK_POS = 2; DECK_PART = 0;
                    break;
                case "[GT]Bottom-Left":
                    DECK_POS = 3; DECK_PART = 0;
                    break;
                case "[GB]Bottom-Center":
                case "[GT]Bottom-Center":
                    DECK_POS = 3; DECK_PART = 1;
                    break;

                case "[GB]Bottom-Right":
                    DECK_POS = 3; DECK_PART = 2;
                    break;
                case "[GI]Bottom-Right":
                    DECK_POS = 2; DECK_PART = 1;
                    break;
                case "[GT]Bottom-Right":
                    DECK_POS = 3; DECK_PART = 2;
                    break;
            }

            data.AddParameter(new MParameter(MParameterInputType.Int, "DECK_POS", "", "", "", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = DECK_POS }); ;
            data.AddParameter(new MParameter(MParameterInputType.Int, "DECK_PART", "", "", "", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = DECK_PART }); ;
            data.AddParameter(new MParameter(MParameterInputType.Text, "DECK_NAME", "", "", "", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = DECKNAME });


            // NUM, EACHSTIFFNOS and the STIF_NAME entries are added only when DATA holds a
            // List<MData>; otherwise only the three deck parameters are added.
            var stilist = data.GetValue("DATA") as List<MData>;
            if(stilist != null)
            {
                data.AddParameter(new MParameter(MParameterInputType.Int, "NUM", "", "", "", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = stilist.Count });
                // NUM and EACHSTIFFNOS both take the same value, the number of stiffener items.
                data.AddParameter(new MParameter(MParameterInputType.Int, "EACHSTIFFNOS", "", "", "", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = stilist.Count });

                string[] NAMEPARTS = DECKNAME.Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // Each stiffener name is the first letter of the deck name, then the first letter
                // of the part after '-', then a 1-based index. "Top-Left" with two items gives
                // "TL1" and "TL2", while "Web" has no '-' part and gives "W1" and "W2".
                string TYPENAME = NAMEPARTS[0][0].ToString();
                string CENTER = NAMEPARTS.Length > 1 ? NAMEPARTS[1][0].ToString() : "";
                for (int si = 0; si < stilist.Count; si++)
                {
                    // The DATA\{si}\ argument ties each generated name to the si-th item of the
                    // DATA list.
                    data.AddParameter(new MParameter(MParameterInputType.Text, "STIF_NAME", "", "", $@"DATA\{si}\", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = TYPENAME + CENTER + (si+1) });
                }
            }
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;
        public override Guid ComponentGuid => new Guid("53746966-6665-6E65-7250-6F736974696F");
        public CreateStiffenerPositionofCompositeSteelShapeType2Component() : base("Stiffener Position of Composite Steel Shape(Type2)", "Stiffener Position of Composite Steel Shape(Type2)", "Stiffener Position of Composite Steel Shape(Type2)", "Norbevia", "Properties"){}
        protected override Bitmap Icon => Resources.ico24_properties_stiffenerpositionofcompoistesteelshapet2;
        protected override void InitializeData(MData data)
        {
            data.Name = "Stiffener Position of Composite Steel Shape(Type2)";
            // DECKNAME is display-only and is tied to the SECT\DECK_NAME key; AddUserParameter
            // expects its value to be one of the bracket-prefixed names.
            data.AddParameter(MParameterInputType.Text, "DECKNAME", "Deck Name", "Deck Name", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "SECT\\DECK_NAME");
            data.AddParameter(MParameterInputType.Int, "REF_POS", "Reference Positions", "Reference Positions", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\REF_POS");
            // DATA uses list access, so the number of stiffener items read back in
            // AddUserParameter is the number of items connected here.
            data.AddParameter(MParameterInputType.Data, "DATA", "Stiffener Items", "Stiffener Items", "", GH_ParamAccess.list, RequireOptionEnum.Required);
            data.Output = new MParameter(MParameterInputType.Data, "StiffenerPositionofCompositeSteelShapeType2", "Stiffener Position of Composite Steel Shape(Type2)", "Stiffener Position of Composite Steel Shape(Type2)", "Stiffener Position of Composite Steel Shape(Type2)", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
