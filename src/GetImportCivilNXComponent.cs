/*
 * On a button press, fetches every listed model table through the link's command interface. Each
 * non-empty table is exposed as its own list output, and its rows are recorded in the local
 * database and model stores under this instance's id. Outputs can't be reshaped during a solve, so
 * a pass that finds mismatched outputs sets Updating, schedules UpdateOutParams and re-expires.
 * The second pass reuses the cached _dic and emits the data. The variable-parameter hooks all
 * refuse, so only this code changes the outputs.
 */
using GenWrapper;
using static GenWrapper.NorbeviaLink;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using GrasshopperNorbeviaLink.Components;
using GrasshopperNorbeviaLink.LocalDB;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


namespace GrasshopperNorbeviaLink
{
    public class GetImportCivilNXComponent: MToolComponentBase, IGH_VariableParameterComponent
    {
        /// <summary>
        /// Fetched objects keyed by table name, holding only tables that returned objects; it
        /// survives the scheduled re-solve so the second pass skips the fetch, and is reset to null
        /// after a finished import.
        /// </summary>
        private Dictionary<string, List<MObject>> _dic;

        public override Guid ComponentGuid => new Guid("{AD6BA30E-5BF0-4F69-B898-BF52737595F2}");

        public GetImportCivilNXComponent() : base("Import NX Model", "GetMObjAll", "", "Norbevia", "01.Tools")
        {
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

        public override GH_Exposure ExposureGen => GH_Exposure.secondary;

        protected override Bitmap Icon => Properties.Resources.ico24_mods_umdgsd_midasgsd;
        /// <summary>
        /// Set when a re-solve is scheduled after reshaping outputs, so that next pass proceeds
        /// without a button press.
        /// </summary>
        public bool Updating { get; private set; }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("REQUEST", "Request", "Request", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The REQUEST output is set on every solve, before the early return, so downstream
            // components receive it even when nothing is imported.
            MData data = new MData(InstanceGuid, Name);
            data.IsToolComp = true;
            data.APIKEY = Name;
            data.JSon["COMPONENT NAME"] = Name;
            DA.SetData("REQUEST", new MDataGoo(data));

            if (!ButtonPressed && !Updating)
            {
                return;
            }

            var keys = new List<string>() {
                "NODE", "ELEM", "GRUP", "BNGR", "LDGR", "MATL",
                "TDMT", "TDME", "TMAT", "EDMP", "SECT", "TSGR", "THIK",
                "TDGR", "TDNT", "TDNA", "STLD", "MLFC", "SKEW", "CONS",
                "MCON", "NSPR", "GSTP", "GSPR", "ELNK", "FRLS", "OFFS", "RIGD",
                "NMAS", "LTOM", "BODF", "NBOF", "CNLD", "SDSP", "BMLD", "PRST",
                "PTNS", "PRES", "STMP", "NTMP", "ETMP", "BTMP", "GTMP", "TDPL",
                "FBLD", "FBLA", "PNLD", "PNLA", "TMLD", "STAG", "IFGS", "EFCT",
                "SPFC", "SPLC", "MVCD", "LLAN", "LLANOP", "SLAN", "SINF", "MLSP",
                "MVHL", "MVHC", "MVLD", "DYLA", "SMPT", "SMLC", "AETL", "CSCS",
                "STCT", "LCOM-GEN", "ACTL", "PDEL", "BUCK", "EIGV", "MVCT", "SMCT",
                "PSLT", "SPAN", "WIND", "SEIS", "WALL", "STOR", "DRLS", "LCOM-CONC",
                "LCOM-STEEL", "LCOM-SRC", "LCOM-STLCOMP", "LCOM-SEISMIC",
                "SLANPop", "MVLDch", "MVLDid", "MVLDbs", "MVLDeu", "MVLDpl", "MVLDtr", "CRGR",
                "CJFG", "LLANch", "LLANid", "LLANtr", "SLANch", "SLANop", "IMPF"
            };
            // Cleared straight away so a scheduled pass is honoured only once.
            Updating = false;
            if (_dic == null)
            {
                _dic = new Dictionary<string, List<MObject>>();
                foreach (var key in keys)
                {
                    var path = $"/DB/{key}";
                    var r = new NorbeviaCommand("");
                    // One GET per table path "/DB/<name>"; a table whose reply parses to no
                    // objects is left out of _dic and so gets no output.
                    r.Get(path, out var json);
                    
                    var objs = MObject.Parse(json);
                    if (objs.Count > 0)
                    {
                        _dic.Add(key, objs);
                    }
                }
            }

            List<string> outputNames = Params.Output.Where(x => x.Name != "REQUEST").Select(x => x.Name).ToList();

            // Outputs match only when counts agree and every output name is a fetched table; when
            // both are empty, nothing is rescheduled. Example: fetched {NODE, ELEM} against
            // outputs {NODE} differs in count and triggers a reshape.
            if (_dic.Count != outputNames.Count || (_dic.Count > 0 && !outputNames.All(x => _dic.ContainsKey(x))))
            {
                Updating = true;
                // The reshape runs in the callback scheduled 10 ms later, outside this solve, and
                // ExpireSolution(true) then starts the second pass with Updating still set.
                OnPingDocument().ScheduleSolution(10, a =>
                {

                    UpdateOutParams(_dic, outputNames);
                    ExpireSolution(true);

                });
                return;

            }

            var tbList = new List<DBItem>();

            foreach (var key in _dic.Keys)
            {
                var list = _dic[key];
                var goolist = list.Select(x => new MObjectGoo(x)).ToList();
                DA.SetDataList(key, goolist);

                foreach (var item in list)
                {
                    
                    var jobj = item.JSon;
                    // An object with an ITEMS array becomes one row per element: its JSON is
                    // copied by reparsing and its ITEMS is replaced with that single element,
                    // passing the element's ID, or 0 if absent. An object without ITEMS becomes
                    // one row with 0.
                    var jarr = jobj["ITEMS"] as JArray;
                    if (jarr != null)
                    {
                        foreach (JObject jitem in jarr)
                        {
                            var jobj2 = JObject.Parse(jobj.ToString());
                            var jarr2 = new JArray();
                            jarr2.Add(jitem);
                            jobj2["ITEMS"] = jarr2;
                            int id = 0;
                            if (jitem["ID"] != null)
                            {
                                id = jitem["ID"].Value<int>();
                            }
                            var tbItem = new DBItem(key, InstanceGuid, item.MObjectId, jobj2, -1, id, "IMPORT");
                            tbItem.Fixed = true;
                            tbList.Add(tbItem);
                        }
                    }
                    else
                    {
                        
                        var tbItem = new DBItem(key, InstanceGuid, item.MObjectId, item.JSon, -1, 0, "IMPORT");
                        tbItem.Fixed = true;
                        tbList.Add(tbItem);
                    }

                }
            }

            // Earlier rows for this instance are cleared from both stores before the new ones are
            // added, so a repeated import replaces them rather than adding to them.
            LocalDBService.Delete(InstanceGuid);
            MITModelService.Remove(InstanceGuid);
            
            foreach (var tbItem in tbList)
            {
                LocalDBService.Put(tbItem);
                MITModelService.Put(tbItem);
            }

            Updating = false;
            // Dropping the cache makes the next import fetch every table again.
            _dic = null;
        }

        /// <summary>
        /// Removes outputs whose table was not fetched, then inserts outputs for new tables. start
        /// counts keys in _dic order from 1, so the k-th key is inserted at index k, after REQUEST
        /// at 0. Example: keys NODE and ELEM with no existing outputs insert NODE at 1 and ELEM at
        /// 2. Existing outputs keep their places.
        /// </summary>
        private void UpdateOutParams(Dictionary<string, List<MObject>> dic, List<string> outputNames)
        {
            foreach (var name in outputNames)
            {
                if (dic.ContainsKey(name) == false)
                {
                    var outputIndex = this.Params.IndexOfOutputParam(name);
                    if (outputIndex >= 0)
                    {
                        var output = this.Params.Output[outputIndex];
                        Params.UnregisterOutputParameter(output, true);
                    }
                }
            }
            var start = 0;
            foreach (var key in dic.Keys)
            {
                start++;
                if (outputNames.Contains(key) == false)
                {
                    var param = new Param_GenericObject()
                    {
                        Name = key,
                        NickName = key,
                        MutableNickName = false,
                        Access = GH_ParamAccess.list
                    };
                    Params.RegisterOutputParam(param, start);
                }
            }
            Params.OnParametersChanged();
        }

        protected override void AfterSolveInstance()
        {
            // The usage log is sent only when the button was pressed for this solve.
            if(ButtonPressed)
            {
                LogSender.SendLog(Name, InstanceGuid);
            }
            base.AfterSolveInstance();
        }

        /// <summary>
        /// All four variable-parameter hooks refuse or return null, so users can't add or remove
        /// parameters on the canvas.
        /// </summary>
        public bool CanInsertParameter(GH_ParameterSide side, int index)
        {
            return false;
        }

        public bool CanRemoveParameter(GH_ParameterSide side, int index)
        {
            return false;
        }

        public IGH_Param CreateParameter(GH_ParameterSide side, int index)
        {
            return null;
        }

        public bool DestroyParameter(GH_ParameterSide side, int index)
        {
            return false;
        }

        public void VariableParameterMaintenance()
        {
            
        }

        /// <summary>
        /// Clears this instance's rows from the local database store when the component leaves the
        /// document.
        /// </summary>
        public override void RemovedFromDocument(GH_Document document)
        {
            LocalDBService.Remove(InstanceGuid);
        }
    }
}
