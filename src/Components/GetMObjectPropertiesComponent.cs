/*
 * Turns one input value into a set of outputs, one per property key, whose names follow the data.
 * GetPropertyValues flattens the input (wrapped objects, JSON objects and arrays, or a plain
 * value) into a key-to-value dictionary. UpdateOutputParams reads the first input item and
 * renames, adds or removes output parameters to match its keys. On the first iteration
 * SolveInstance compares the current outputs with the keys. When they differ, it schedules a later
 * solution that rebuilds the outputs and re-runs, because outputs cannot change mid-solution;
 * otherwise it writes each value to the output of the same name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using GrasshopperNorbeviaLink.Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class GetMObjectPropertiesComponent : MComponentBase, IGH_VariableParameterComponent
    {
        public GetMObjectPropertiesComponent()
          : base("Get Property", "Get Property", "", "Norbevia", "Tools")
        { }

        public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;

        public override GH_Exposure ExposureGen => GH_Exposure.tertiary;

        /// <summary>
        /// Kept so UpdateOutputParams can find the input by name and read its data outside a
        /// solution.
        /// </summary>
        Grasshopper.Kernel.IGH_Param _inputParam;

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_grasshopper_getproperty;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("DATA", "Norbevia Data", "Norbevia Data", GH_ParamAccess.item);
            _inputParam = pManager[0];
            // Every parameter event reported by the parameter server rebuilds the outputs from
            // freshly collected input data.
            this.Params.ParameterChanged += Params_ParameterChanged;
        }

        private void Params_ParameterChanged(object sender, GH_ParamServerEventArgs e)
        {
            UpdateOutputParams();
        }


        void UpdateOutputParams()
        {
            // A locked (disabled) component keeps its current outputs.
            if (Locked) return;

            var index = Params.IndexOfInputParam(_inputParam.Name);
            if (index < 0) return;
            var param = Params.Input[index];
            // Collects the input's data now, outside a solution, so the keys reflect what is wired
            // in at this moment.
            param.CollectData();

            // Only the first item, flattened across all branches, is inspected. With no data obj
            // stays null, so GetPropertyValues returns an empty dictionary and no outputs are
            // needed.
            var iter = param.VolatileData.AllData(false);
            object obj = null;
            if (iter.Count() > 0)
            {
                obj = iter.First();
            }

            // One fresh generic item parameter per key, named after that key.
            var currentPropertyList = GetPropertyValues(obj).Keys.ToList().Select(p => GetGHParameter(p)).ToList();
            var existingList = Params.Output.Select(p => p.Name).ToList();

            // Existing outputs are reused by position and only renamed, so wires on them survive.
            // For example, outputs A and B against keys ID, NAME and TYPE become ID and NAME, plus
            // a newly registered TYPE output.
            for (var i = 0; i < currentPropertyList.Count; i++)
            {
                var prop = currentPropertyList[i];
                if (Params.Output.Count > i)
                {
                    var p = Params.Output[i];
                    p.Name = prop.Name;
                    p.NickName = prop.NickName;
                }
                else
                {
                    Params.RegisterOutputParam(prop);
                }
            }
            for (var i = currentPropertyList.Count; i < Params.Output.Count; i++)
            {
                var p = Params.Output[i];
                Params.UnregisterOutputParameter(p, true);
            }
            // Tells Grasshopper the parameter layout changed so the component is redrawn.
            Params.OnParametersChanged();
        }

        List<string> GetPropertyList(IEnumerable<IGH_Goo> objectGoos)
        {
            List<string> propertyList = new List<string>();
            propertyList.Add("ID");
            foreach (var input in objectGoos)
            {
                MObjectGoo mObjectGoo = input as MObjectGoo;
                if (mObjectGoo != null && mObjectGoo.Value != null)
                {
                    foreach (var prop in mObjectGoo.Value.JSon)
                    {
                        propertyList.Add(prop.Key);
                    }
                }
            }
            propertyList = propertyList.Distinct().ToList();
            return propertyList;
        }

        List<string> GetPropertyList(object obj)
        {
            List<string> propertyList = new List<string>();

            switch (obj)
            {
                case MDataGoo _:
                    propertyList.Add("NAME");
                    propertyList.Add("ID");
                    propertyList.Add("API KEY");
                    var dataGoo = obj as MDataGoo;

                    foreach (var prop in dataGoo.Value.JSon) { }
                    break;

            }


            propertyList = propertyList.Distinct().ToList();
            return propertyList;
        }

        /// <summary>
        /// Name and nickname are both the key, and the user cannot edit the nickname. Each output
        /// carries one item per iteration.
        /// </summary>
        Param_GenericObject GetGHParameter(string key)
        {
            Param_GenericObject param = new Param_GenericObject();
            param.Name = key;
            param.NickName = key;
            param.MutableNickName = false;
            param.Access = GH_ParamAccess.item;
            return param;
        }



        /// <summary>
        /// Left empty: outputs are created at runtime by UpdateOutputParams from the incoming data.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            object obj = null;
            // Missing input raises an error on the component rather than producing empty outputs.
            if (!DA.GetData(0, ref obj)) throw new Exception("No Object");

            var properties = GetPropertyValues(obj); // setting value list (key string, value object)

            // The layout check runs once per solution, on the first iteration, and only against
            // the first item's keys.
            if (DA.Iteration == 0)
            {
                // An empty first item leaves the outputs untouched and sets nothing.
                if (properties == null || properties.Count == 0) return;

                var propertyList = Params.Output.Select(x => x.Name).ToList();

                // Outputs are stale when the counts differ or any output name is not a current
                // key. For example, outputs ID and NAME against keys ID and TYPE fail the second
                // test.
                if (Params.Output.Count != properties.Count
                    || Params.Output.Select(p => p.Name).Any(n => !properties.ContainsKey(n))
                    )
                {
                    // Outputs cannot be added or removed while solving, so the rebuild and a fresh
                    // solve are deferred by 10 ms through the document's schedule, and this pass
                    // ends without setting any output.
                    OnPingDocument().ScheduleSolution(10, a =>
                    {
                        UpdateOutputParams();
                        ExpireSolution(true);
                    });
                    return;
                }

            }
            // Each value goes to the output whose name equals its key.
            foreach (var key in properties.Keys)
            {
                var value = properties[key];
                DA.SetData(key, value);
            }

        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();
            // Reports this component's name and instance id after every solve.
            LogSender.SendLog(
           this.Name, this.InstanceGuid);
        }

        /// <summary>
        /// Builds a fresh dictionary on each call, and null gives an empty one. Wrapper types
        /// recurse into their JSON or wrapped value, so the result depends on the runtime type of
        /// input.
        /// </summary>
        public Dictionary<string, object> GetPropertyValues(object input)
        {

            Dictionary<string, object> dic = new Dictionary<string, object>();
            if (input is null) return dic;

            switch (input)
            {
                case MDataGoo _:
                    var mdataGoo = input as MDataGoo;
                    if (mdataGoo.Value == null) return dic;
                    var mdata = mdataGoo.Value;

                    // The JSON is flattened by this same method, and Command and ID come from the
                    // data's own fields.
                    var mdList = GetPropertyValues(mdata.JSon);
                    if (!string.IsNullOrEmpty(mdata.APIKEY))
                    {
                        dic.Add("Command", mdata.APIKEY);
                    }
                    // ID is added only for a positive key. Dictionary.Add needs unique keys, so a
                    // JSON entry also named ID or Command makes the call throw.
                    if (mdata.Key > 0)
                    {
                        dic.Add("ID", mdata.Key);
                    }
                    foreach (var kv in mdList) dic.Add(kv.Key, kv.Value);
                    return dic;

                case MObjectGoo _:
                    var objGoo = input as MObjectGoo;
                    if (objGoo.Value == null) return dic;
                    var mobj = objGoo.Value;
                    var list = GetPropertyValues(mobj.JSon);

                    // Same rule as for MDataGoo: ID is added only for a positive id, and a JSON
                    // entry named ID alongside it makes Add throw.
                    if (mobj.MObjectId > 0)
                    {
                        dic.Add("ID", mobj.MObjectId);
                    }
                    foreach (var kv in list) dic.Add(kv.Key, kv.Value);

                    return dic;

                case GH_ObjectWrapper _:
                    var goWrapper = input as GH_ObjectWrapper;
                    if (goWrapper == null || goWrapper is null) return dic;
                    if (goWrapper.Value == null) return dic;
                    return GetPropertyValues(goWrapper.Value); // GetPropertyValues 재귀호출

                case JArray _:
                    {
                        var jArray = input as JArray;
                        // Array items are keyed by their 1-based position as text, so [a, b] gives
                        // 1 → a and 2 → b. The items stay JSON tokens.
                        for (int i = 0; i < jArray.Count; i++)
                        {
                            dic.Add((i + 1).ToString(), jArray[i]);
                        }
                    }
                    break;


                case JObject _:
                    {
                        var jObject = input as JObject;

                        foreach (var kv in jObject)
                        {
                            // Non-null scalars are unwrapped to their underlying value (string,
                            // number, bool). JSON nulls, nested objects and arrays are kept as
                            // tokens.
                            if (kv.Value is JValue value && value.Value != null)
                            {
                                dic.Add(kv.Key, value.Value);
                            }
                            else
                            {
                                dic.Add(kv.Key, kv.Value);
                            }
                        }
                    }
                    break;


                default:
                    // Any other value becomes a single entry named Value, and a GH_Integer is
                    // unwrapped to its int.
                    if (input is GH_Integer)
                    {
                        dic.Add("Value", ((GH_Integer)input).Value);
                    }
                    else
                    {
                        dic.Add("Value", input);
                    }
                    break;
            }

            return dic;
        }

        void ToDataTree(object data, ref Grasshopper.DataTree<object> Tree, IEnumerable<int> path, bool graftData = false)
        {

            IEnumerable list;

            if (!(data is IEnumerable) || data is string)
                list = new object[] { data };
            else
                list = data as IEnumerable;


            //advanced track number.If graft data, it will be added path, else it will be added index
            var p = 0;
            //advanced index, will be reseted when each sub list
            var i = 0;

            var iPath = path.ToList();

            if (graftData) iPath.Add(p);

            foreach (var obj in list)
            {
                //IEnumerable  recursive
                if (obj is IEnumerable && !(obj is string))
                {
                    ToDataTree(obj, ref Tree, iPath, false);
                    iPath[iPath.Count - 1]++;
                }
                else
                {
                    Tree.Insert(obj, new Grasshopper.Kernel.Data.GH_Path(iPath.ToArray()), i);

                    if (graftData)
                        iPath[iPath.Count - 1]++;
                    else
                        i++;
                }
            }
        }


        /// <summary>
        /// Every insert, remove, create and destroy request is refused, so the user cannot edit the
        /// parameter lists and outputs change only through UpdateOutputParams.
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
    }
}
