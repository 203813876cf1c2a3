/*
 * Abstract base for moving-load components that must agree with the moving load code stored
 * through LocalDBService. AddUserParameter reads that code and maps it to a number. It then
 * rejects the component if its own name does not contain the code, and otherwise adds the number
 * as MVLD_CODE.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.LocalDB;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public abstract class MComponentBaseMVHL : MComponentBase3
    {
        public MComponentBaseMVHL(string name, string nickname, string description, string category, string subCategory) : base(name, nickname, description, category, subCategory)
        {
        }

        protected override void AddUserParameter(MData data)
        {
            // Only the first MVCD entry is used, and an empty result stops processing with an
            // exception.
            var dbitems = LocalDBService.Get("MVCD", null);
            if(dbitems.Count == 0)
            {
                throw new Exception("No Moving Load Code");
            }
            var dbitem = dbitems[0];
            string code = (((JValue)dbitem.Data["CODE"]).Value as string);
            int codenum = -1;
            // The code is upper-cased before matching, so "Eurocode" and "EUROCODE" map to the
            // same number.
            code = code.ToUpper();
            // A code not listed here leaves codenum at -1, yet it still goes on to the name check
            // and is sent as -1 if the name contains it.
            switch (code)
            {
                case "KSCE-LSD15": codenum = 13; break;
                case "KOREA": codenum = 6; break;
                case "AASHTO STANDARD": codenum = 1; break;
                case "AASHTO LRFD": codenum = 2; break;
                // This case also rewrites the code to "PENNDOT", so the component name must
                // contain that word rather than the stored text.
                case "AASHTO LRFD(PENDOT)":
                    codenum = 9;
                    code = "PENNDOT";
                    break;
                case "TAIWAN": codenum = 4; break;
                case "CANADA": codenum = 8; break;
                case "RUSSIA": codenum = 12; break;
                case "AUSTRAILIA": codenum = 14; break;
                case "CHINA": codenum = 3; break;
                case "INDIA": codenum = 7; break;
                case "BS": codenum = 10; break;
                case "EUROCODE": codenum = 11; break;
                case "POLAND": codenum = 15; break;
                case "SOUTH AFRICA": codenum = 16; break;
                case "FRANCE": codenum = 18; break;
            }

            // Example: a stored code "AASHTO LRFD" gives codenum 2, and a component whose name
            // contains "AASHTO LRFD" in any letter case passes; any other name raises an exception
            // that names the code.
            if (!this.Data.Name.ToUpper().Contains(code))
            {
                throw new Exception($"The component does not match the design code({code})");
            }
            data.AddParameter(new MParameter(MParameterInputType.Int, "MVLD_CODE", "", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = codenum });
        }
    }
}
