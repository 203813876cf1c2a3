namespace GrasshopperNorbeviaLink.Base
{
    using GrasshopperNorbeviaLink.Components;
    using GrasshopperNorbeviaLink.LocalDB;
    using GrasshopperNorbeviaLink.UI;
    using GenWrapper;
    using Rhino.Geometry;
    using GH_IO.Serialization;
    using Grasshopper;
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Data;
    using Grasshopper.Kernel.Parameters;
    using Grasshopper.Kernel.Types;
    using Rhino.Geometry.Collections;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public abstract class MComponentBase3 : GH_Component
    {
        /// <summary>
        /// Template parameter list, created on first access of Data and not reassigned afterwards
        /// in this class; each solve iteration reads its values into a separate MData built from
        /// it, not into this one.
        /// </summary>
        private MData _data;
        /// <summary>
        /// Exposed read-only through the Form property; this class never assigns it, so it stays
        /// null unless a subclass sets it.
        /// </summary>
        protected Form _form;
        /// <summary>
        /// Set by SolveInstance once it is past the capture-mode check and cleared by
        /// AfterSolveInstance, so the end-of-solve database and manager work runs only after a
        /// solve that actually ran.
        /// </summary>
        private Boolean _solving = false;
        /// <summary>
        /// One manager for every instance of every subclass: SolveInstance calls Start on it for
        /// each iteration of a component with an APIKEY, and AfterSolveInstance hands it the
        /// document and calls End.
        /// </summary>
        private static UpdateManager _manager = new UpdateManager();
        /// <summary>
        /// Called exactly once, from the Data getter, with the freshly created MData; the subclass
        /// adds its parameters here, and the base class appends the Auto ID toggle and expands "#"
        /// list paths afterwards.
        /// </summary>
        protected abstract void InitializeData(MData data);
        /// <summary>
        /// Highest DA.Iteration seen since the last AfterSolveInstance; three iterations 0, 1 and 2
        /// leave it at 2. It starts at -1 but is reset to 0 after each solve with an APIKEY.
        /// </summary>
        protected Int32 _indexMax = -1;
        /// <summary>
        /// Static re-entry guard for ClearNRecalc; while it is true a second call returns at once
        /// and AfterSolveInstance passes recalc=false to the update manager.
        /// </summary>
        private static Boolean _recalc = false;

        /**
         * 조건부 parameter 갱신.
         * 1. value update.
         * 2. visible 처리를 한다.
         */
        private void UpdateConditionalParameter()
        {
            // Resolves drop-down values into a key-to-value map and uses it to show or hide
            // conditional parameters, swap optional flags on the ID inputs, and add or remove
            // inputs and custom UI rows; a locked component keeps its current inputs untouched.
            if (this.Locked)
            {
                return;
            }

            // Keys are upper-cased on insert so later lookups such as "AUTOID" match regardless of
            // how the parameter key was cased; UpdateVisible receives this map to evaluate each
            // parameter's condition.
            var dicValue = new Dictionary<String, Object>();
            // Null when the component is using Grasshopper's default attributes (CreateAttributes
            // falls back to them for hidden exposure), in which case no drop-down values are read
            // and no UI rows are touched.
            var attr = this.m_attributes as CustomUIAttributes;
            var pms = Data.GetParameterList();

            // First pass: only unconditional drop-downs, whose values never depend on another
            // selection, seed the map that every conditional pass evaluates against.
            foreach (var p in Data.GetParameterList())
            {
                if (p.IsDropDownList == true && p.IsConditional == false)
                {
                    if (attr != null && attr.GetValue(p.Key, out var v) == true)
                    {
                        p.SetValue(v);
                        dicValue.Add(p.Key.ToUpper(), p.Value);
                    }
                }
            }

            // The ID inputs follow the Auto ID selection: when it is true they become optional,
            // when false they become required again.
            if (dicValue.ContainsKey("AUTOID"))
            {
                // The stored value is parsed from its text form, so anything other than
                // "True"/"False" (any case) throws FormatException here.
                var autoID = Boolean.Parse(dicValue["AUTOID"].ToString());

                // ElemID 의 optional 속성 주기
                var lst = new List<String>();
                // Which inputs carry an ID depends on APIKEY: ELEM has both ELEM ID and NODE ID,
                // NODE has only NODE ID, and every other key uses the generic KEY input.
                if (Data.APIKEY == "ELEM")
                {
                    lst.Add("ELEM ID");
                    lst.Add("NODE ID");
                }
                else if (Data.APIKEY == "NODE")
                {
                    lst.Add("NODE ID");
                }
                else
                {
                    lst.Add("KEY");
                }

                foreach (var key_o in lst)
                {
                    var key = key_o;
                    var elemParam = pms.FirstOrDefault(x => x.Key == key);
                    if (elemParam != null)
                    {
                        // The lookup is by FullName, which is what both RegisterInputParams and
                        // GetParameter use as the input Name; -1 means the input is not currently
                        // registered and nothing is swapped.
                        var index = (this.Params as GH_ComponentParamServer).IndexOfInputParam(elemParam.FullName);
                        if (index != -1)
                        {
                            var currParam = (this.Params.Input[index] as IGH_Param);
                            // The swap is skipped when the flag already matches, so repeated
                            // selection changes do not keep recreating the same input.
                            if (currParam.Optional != autoID)
                            {
                                // The old sources are captured before the old input is removed so
                                // every incoming wire is reattached to the replacement.
                                var s = currParam.Sources;
                                var newParam = GetParameter(elemParam);
                                newParam.Optional = autoID;

                                foreach (var @ref in s)
                                {
                                    newParam.AddSource(@ref);
                                }

                                // Registering at the old index pushes the old input one slot down,
                                // and unregistering it next leaves the replacement exactly where
                                // the old one was.
                                this.Params.RegisterInputParam(newParam, index);
                                this.Params.UnregisterInputParameter(currParam);
                            }
                        }
                    }
                }
            }

            // Second pass: conditional drop-downs that were visible before this call are
            // re-evaluated against the unconditional values; those still visible contribute their
            // selection to the map.
            foreach (var p in pms)
            {
                if (p.IsDropDownList && p.IsConditional && p.Visible == true)
                {
                    p.UpdateVisible(dicValue);
                    if (p.Visible && attr != null && attr.GetValue(p.Key, out var v) == true)
                    {
                        p.SetValue(v);
                        dicValue.Add(p.Key.ToUpper(), p.Value);
                    }
                }
            }

            // conditional에 대해
            foreach (var p in pms)
            {
                // Third pass: only conditional drop-downs not yet in the map are considered, which
                // picks up ones that were hidden before and whose controlling value became known
                // in the passes above.
                if (dicValue.ContainsKey(p.Key.ToUpper()) == false &&
                    p.IsDropDownList && p.IsConditional)
                {
                    // 1. conditional에 의해 visible이 결정되고
                    p.UpdateVisible(dicValue);

                    // 2. visible인 항목에 대해서
                    if (p.Visible && attr != null && attr.GetValue(p.Key, out var v) == true)
                    {
                        // 2.1. 1st value를 업데이트 한다.
                        p.SetValue(v);
                        dicValue.Add(p.Key.ToUpper(), p.Value);
                    }
                }
            }
            // The same pass is repeated once more so a conditional whose controlling value was
            // only added in the previous pass can also be resolved; a dependency chain deeper than
            // these passes is not resolved in one call.
            foreach (var p in pms)
            {
                if (dicValue.ContainsKey(p.Key.ToUpper()) == false &&
                    p.IsDropDownList && p.IsConditional)
                {
                    // 1. conditional에 의해 visible이 결정되고
                    p.UpdateVisible(dicValue);

                    // 2. visible인 항목에 대해서
                    if (p.Visible && attr != null && attr.GetValue(p.Key, out var v) == true)
                    {
                        // 2.1. 1st value를 업데이트 한다.
                        p.SetValue(v);
                        dicValue.Add(p.Key.ToUpper(), p.Value);
                    }
                }
            }

            // Set only when a row is added to the custom UI, which happens only with non-null
            // attributes, so the refresh at the end can dereference attr.
            var addedItems = false;
            // 결정된 visible에 의해 param들의 활성화 여부를 관리한다.
            var pp = Data.GetParameterList();
            // Keys in declaration order; a newly shown input is inserted before the first existing
            // input whose key comes later in this list, keeping inputs in declared order.
            List<string> allParam = pp.Select(x => x.Key).ToList();
            for (Int32 i = 0; i < pp.Count; i++)
            {
                var p = pp[i];
                if (p.IsConditional == false)
                {
                    continue;
                }

                var index = -1;
                // Finds the live input through its "[Key]" Description tag; IndexOfInputParam
                // returns -1 when nothing matches, and -1 then means "not registered".
                var pm = Params.FirstOrDefault(x => x.Description.StartsWith("[" + p.Key + "]"));
                if (pm != null)
                {
                    index = Params.IndexOfInputParam(pm.InstanceGuid);
                }

                // Visibility is recomputed for every conditional parameter against the final map,
                // including those skipped by the passes above.
                p.UpdateVisible(dicValue);

                // no checkbox.
                // no checkbox일 경우 conditional parameter를 항상 보여준다.
                if (p.RequireOption == RequireOptionEnum.Fixed)
                {
                    // Fixed parameters are left out of the add and remove logic below.
                    continue;
                }

                // Drop-downs are rows in the custom UI rather than wired inputs, so their
                // visibility is applied by adding or removing rows instead of registering
                // parameters.
                if (p.IsDropDownList)
                {
                    // custom UI 에서  hide/reveal을 담당한다.
                    if (attr != null)
                    {
                        // Rows are added only when the parameter is visible and absent and removed
                        // only when hidden and present, so repeated calls do not duplicate or
                        // double-remove rows.
                        var existed = attr.Exist(p.Key);

                        if (p.Visible && existed == false)
                        {
                            attr.AddParameter(p);
                            addedItems = true;
                        }
                        // parameter대로 추가/제거
                        else if (p.Visible == false && existed == true)
                        {
                            attr.RemoveInput(p);
                        }
                    }
                }
                else
                {
                    if (p.Visible == true)
                    {
                        // index < 0 means the conditional input is visible but not yet registered,
                        // so a new input is created and inserted in declared order.
                        if (index < 0)
                        {
                            var item = GetParameter(p);
                            var clone = Params.ToList();
                            var added = false;

                            // Example: declared keys [A, B, C], inputs [A, C], showing B with i =
                            // 1: A has k = 0, not greater than 1; C has k = 2, so B is inserted at
                            // position 1, giving [A, B, C].
                            for (var ii = 0; ii < clone.Count; ii++)
                            {
                                var param = clone[ii];
                                var name = param.Name;
                                if (param.Description.Contains("["))
                                {
                                    // A Description of "[WIDTH]Section width" splits on the
                                    // brackets into "WIDTH" and "Section width"; the first piece
                                    // is the key, which is what allParam holds.
                                    name = param
                                        .Description
                                        .Split("[]".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0];
                                }

                                // Inputs whose name is not a declared key give k = -1, which is
                                // never greater than i, so they never decide the insertion point.
                                var k = allParam.IndexOf(name);
                                if (k > i)
                                {
                                    Params.RegisterInputParam(item, ii);
                                    added = true;
                                    break;
                                }
                            }

                            // 못찾았으면 그냥 붙인다.
                            if (!added)
                            {
                                // No input with a later key exists, so the new input goes to the
                                // end of the input list.
                                Params.RegisterInputParam(item);
                            }
                        }
                    }
                    else
                    {
                        // A hidden conditional that is still registered is unregistered, which
                        // also drops the wires feeding it.
                        if (index >= 0)
                        {
                            var current = Params.Input[index];
                            Params.UnregisterInputParameter(current);
                        }
                    }
                }
            }

            if (addedItems)
            {
                // Refreshes the custom UI's current values once after all new drop-down rows are
                // in place rather than after each addition.
                attr.UpdateCurrentValue();
            }

            // Tells Grasshopper the input set changed so the component layout and wires are
            // refreshed after the additions and removals above.
            Params.OnParametersChanged();
        }

        /// <summary>
        /// Registers one input through the matching pManager.Add method for its InputType, then
        /// immediately tags it via SetOptional; an InputType not listed in the switch registers
        /// nothing.
        /// </summary>
        private void RegisterInputParams(
            Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager, MParameter p)
        {
            switch (p.InputType)
            {
                case MParameterInputType.Int:
                    pManager.AddIntegerParameter(p.FullName, p.Key, p.Desc, p.Access);
                    SetOptional(pManager, p);
                    break;

                case MParameterInputType.Number:
                    pManager.AddNumberParameter(p.FullName, p.Key, p.Desc, p.Access);
                    SetOptional(pManager, p);
                    break;

                case MParameterInputType.Text:
                    pManager.AddTextParameter(p.FullName, p.Key, p.Desc, p.Access);
                    SetOptional(pManager, p);
                    break;

                case MParameterInputType.Bool:
                case MParameterInputType.Bool2:
                case MParameterInputType.BoolNotButton:
                    pManager.AddBooleanParameter(p.FullName, p.Key, p.Desc, p.Access);
                    SetOptional(pManager, p);
                    break;

                case MParameterInputType.Data:
                    // Data inputs on this path are MDataParam instances carrying the component's
                    // own Category and SubCategory.
                    pManager.AddParameter(new MDataParam(p.FullName, p.Key, p.Desc,
                        Category, SubCategory, p.Access));
                    SetOptional(pManager, p);
                    break;

                case MParameterInputType.Point:
                    pManager.AddPointParameter(p.FullName, p.Key, p.Desc, p.Access);
                    SetOptional(pManager, p);
                    break;

                case MParameterInputType.Vector:
                    pManager.AddVectorParameter(p.FullName, p.Key, p.Desc, p.Access);
                    SetOptional(pManager, p);
                    break;

                case MParameterInputType.Curve:
                    pManager.AddCurveParameter(p.FullName, p.Key, p.Desc, p.Access);
                    SetOptional(pManager, p);
                    break;

                case MParameterInputType.Brep:
                    pManager.AddBrepParameter(p.FullName, p.Key, p.Desc, p.Access);
                    SetOptional(pManager, p);
                    break;

                case MParameterInputType.Line:
                    pManager.AddLineParameter(p.FullName, p.Key, p.Desc, p.Access);
                    SetOptional(pManager, p);
                    break;
                case MParameterInputType.Geometry:
                    pManager.AddGeometryParameter(p.FullName, p.Key, p.Desc, p.Access);
                    SetOptional(pManager, p);
                    break;
                case MParameterInputType.Plane:
                    pManager.AddPlaneParameter(p.FullName, p.Key, p.Desc, p.Access);
                    SetOptional(pManager, p);
                    break;
            }
        }

        /// <summary>
        /// Builds a standalone input for the paths that insert parameters after registration, using
        /// the same Name, "[Key]" Description tag and Optional flag as RegisterInputParams so the
        /// later lookups find it; NickName follows the global full-name setting.
        /// </summary>
        private IGH_Param GetParameter(MParameter p)
        {
            switch (p.InputType)
            {
                case MParameterInputType.Int:
                    var pinteger = new Param_Integer()
                    {
                        Name = p.FullName,
                        NickName = CentralSettings.CanvasFullNames ? p.FullName : p.Key,
                        Description = "[" + p.Key + "]" + p.Desc,
                        Access = p.Access,
                        Optional = p.IsOptional,
                    };
                    return pinteger;

                case MParameterInputType.Number:
                    var pnumber = new Param_Number()
                    {
                        Name = p.FullName,
                        NickName = CentralSettings.CanvasFullNames ? p.FullName : p.Key,
                        Description = "[" + p.Key + "]" + p.Desc,
                        Access = p.Access,
                        Optional = p.IsOptional,
                    };
                    return pnumber;

                case MParameterInputType.Text:
                    var pstring = new Param_String()
                    {
                        Name = p.FullName,
                        NickName = CentralSettings.CanvasFullNames ? p.FullName : p.Key,
                        Description = "[" + p.Key + "]" + p.Desc,
                        Access = p.Access,
                        Optional = p.IsOptional,
                    };
                    return pstring;

                case MParameterInputType.Bool:
                case MParameterInputType.Bool2:
                case MParameterInputType.BoolNotButton:
                    var pbool = new Param_Boolean()
                    {
                        Name = p.FullName,
                        NickName = CentralSettings.CanvasFullNames ? p.FullName : p.Key,
                        Description = "[" + p.Key + "]" + p.Desc,
                        Access = p.Access,
                        Optional = p.IsOptional,
                    };
                    return pbool;

                // On this path a Data input is created as Param_GenericObject, whereas
                // RegisterInputParams creates an MDataParam for the same InputType.
                case MParameterInputType.Data:
                    var pgeneric = new Param_GenericObject()
                    {
                        Name = p.FullName,
                        NickName = CentralSettings.CanvasFullNames ? p.FullName : p.Key,
                        Description = "[" + p.Key + "]" + p.Desc,
                        Access = p.Access,
                        Optional = p.IsOptional,
                    };
                    return pgeneric;

                case MParameterInputType.Line:
                    var pLine = new Param_Line()
                    {
                        Name = p.FullName,
                        NickName = CentralSettings.CanvasFullNames ? p.FullName : p.Key,
                        Description = "[" + p.Key + "]" + p.Desc,
                        Access = p.Access,
                        Optional = p.IsOptional,
                    };
                    return pLine;

                case MParameterInputType.Curve:
                    var pCurve = new Param_Curve()
                    {
                        Name = p.FullName,
                        NickName = CentralSettings.CanvasFullNames ? p.FullName : p.Key,
                        Description = "[" + p.Key + "]" + p.Desc,
                        Access = p.Access,
                        Optional = p.IsOptional,
                    };
                    return pCurve;

                case MParameterInputType.Brep:
                    var pSurface = new Param_Brep()
                    {
                        Name = p.FullName,
                        NickName = CentralSettings.CanvasFullNames ? p.FullName : p.Key,
                        Description = "[" + p.Key + "]" + p.Desc,
                        Access = p.Access,
                        Optional = p.IsOptional,
                    };
                    return pSurface;

                case MParameterInputType.Geometry:
                    var pGeometry = new Param_Geometry()
                    {
                        Name = p.FullName,
                        NickName = CentralSettings.CanvasFullNames ? p.FullName : p.Key,
                        Description = "[" + p.Key + "]" + p.Desc,
                        Access = p.Access,
                        Optional = p.IsOptional,
                    };
                    return pGeometry;

                case MParameterInputType.Point:
                    var pPoint = new Param_Point()
                    {
                        Name = p.FullName,
                        NickName = CentralSettings.CanvasFullNames ? p.FullName : p.Key,
                        Description = "[" + p.Key + "]" + p.Desc,
                        Access = p.Access,
                        Optional = p.IsOptional,
                    };
                    return pPoint;

                case MParameterInputType.Vector:
                    var pVector = new Param_Vector()
                    {
                        Name = p.FullName,
                        NickName = CentralSettings.CanvasFullNames ? p.FullName : p.Key,
                        Description = "[" + p.Key + "]" + p.Desc,
                        Access = p.Access,
                        Optional = p.IsOptional,
                    };
                    return pVector;

                case MParameterInputType.Plane:
                    var pPlane = new Param_Plane()
                    {
                        Name = p.FullName,
                        NickName = CentralSettings.CanvasFullNames ? p.FullName : p.Key,
                        Description = "[" + p.Key + "]" + p.Desc,
                        Access = p.Access,
                        Optional = p.IsOptional,
                    };
                    return pPlane;
            }

            // Reached for an InputType with no case above.
            return null;
        }

        /// <summary>
        /// Applies Optional and the "[Key]" Description tag to the most recently added input, so it
        /// must be called right after the matching pManager.Add call and before any other input is
        /// added.
        /// </summary>
        private void SetOptional(
            Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager, MParameter parameter)
        {
            var param = pManager[pManager.ParamCount - 1];
            param.Optional = parameter.IsOptional;
            // This "[Key]" prefix is the tag GetData, UpdateByDialog, GetInputParamIndexByKey and
            // the full-name handler all look inputs up by.
            param.Description = "[" + parameter.Key + "]" + parameter.Desc;
        }

        /// <summary>
        /// Reads one parameter's value for the current iteration into p.Value, dispatching by
        /// InputType to the typed readers below.
        /// </summary>
        internal void GetData(IGH_DataAccess dA, MParameter p)
        {
            // Cleared first so a hidden conditional, an unlisted InputType, or a reader that finds
            // neither data nor a default leaves null rather than an older value.
            p.Value = null;
            // Hidden conditional parameters have no input to read and keep the null just set.
            if (p.IsConditional && p.Visible == false)
            {
                return;
            }

            // Int, Text, Vector, Line, Curve, Brep and Plane use the two-type reader with a
            // concrete goo type; Number, Bool and Data use the single-type reader; Point and
            // Geometry have their own readers.
            switch (p.InputType)
            {
                case MParameterInputType.Int:
                    GetData<Int32, GH_Integer>(dA, p);
                    break;

                case MParameterInputType.Number:
                    GetData<Double>(dA, p);
                    break;

                case MParameterInputType.Text:
                    GetData<String, GH_String>(dA, p);
                    break;

                case MParameterInputType.Bool:
                case MParameterInputType.Bool2:
                case MParameterInputType.BoolNotButton:
                    GetData<Boolean>(dA, p);
                    break;

                case MParameterInputType.Data:
                    GetData<MData>(dA, p);
                    break;

                case MParameterInputType.Point:
                    GetDataPoint(dA, p);
                    break;

                case MParameterInputType.Vector:
                    GetData<Vector3d, GH_Goo<Vector3d>>(dA, p);
                    break;

                case MParameterInputType.Line:
                    GetData<Line, GH_Line>(dA, p);
                    break;

                case MParameterInputType.Curve:
                    GetData<Curve, GH_Curve>(dA, p);
                    break;

                case MParameterInputType.Brep:
                    GetData<Brep, GH_Brep>(dA, p);
                    break;

                case MParameterInputType.Geometry:
                    GetGeometryData(dA, p);
                    break;

                case MParameterInputType.Plane:
                    GetData<Plane, GH_Plane>(dA, p);
                    break;
            }
        }

        /// <summary>
        /// Reads through GH_Goo&lt;T&gt; for reference types other than string and through raw T
        /// otherwise; precedence is the wired value, then for raw non-drop-down items a dialog
        /// value, then DefaultValue. The result tells whether a value was set this way.
        /// </summary>
        private Boolean GetData<T>(IGH_DataAccess dA, MParameter p)
        {
            var setted = false;
            // String is excluded so text is read as a raw value; Double and Boolean are value
            // types and also take the raw path.
            var classType = (typeof(T) != typeof(String) && typeof(T).IsClass);

            // 먼저 full name을 찾아
            var pm = Params.Input.FirstOrDefault(x => x.Description.StartsWith("[" + p.Key + "]"));
            // The "[Key]" Description tag is tried first; matching Name against Key covers inputs
            // whose Description lacks that tag.
            if (pm == null)
            {
                // key 이름을 찾는다.
                pm = Params.Input.FirstOrDefault(x => x.Name == p.Key);
            }

            // -1 when neither lookup matched.
            var index = Params.Input.IndexOf(pm);

            switch (p.Access)
            {
                case GH_ParamAccess.item:
                    if (classType)
                    {
                        GH_Goo<T> item = null;
                        // Hidden parameters are never read from their wire and fall through to the
                        // default.
                        if (p.IsHide == false && dA.GetData(index, ref item))
                        {
                            p.SetValue(item.Value);
                            setted = true;
                        }
                        else
                        {
                            if (p.DefaultValue != null)
                            {
                                p.SetValue(p.DefaultValue);
                                setted = true;
                            }
                        }
                    }
                    else
                    {
                        var attr = this.m_attributes as CustomUIAttributes;
                        T item;
                        // Drop-down values are not wired inputs; the selected text is taken from
                        // the custom UI and converted to T by ConvertValue.
                        if (p.IsDropDownList && attr != null)
                        {
                            if (attr.GetValue(p.Key, out var v) == true)
                            {
                                p.SetValue(ConvertValue<T>(v));
                            }
                        }
                        else
                        {
                            item = default;
                            // Order for a raw item: the wired value, then a value entered through
                            // the parameter dialog for this key, then DefaultValue; if none
                            // applies, Value stays null from GetData.
                            if (p.IsHide == false && dA.GetData(index, ref item))
                            {
                                p.SetValue(item);
                                setted = true;
                            }
                            // 매개변수 창에 지정된 값이 있으면 그 값을 대체한다.
                            // 0. dlg로 열리는 값인가.
                            // 1. dialog를 통해 입력된 parameter
                            // 억지로 통합한다.
                            else if (attr != null && attr.DlgValue != null && attr.DlgValue.ContainsKey(p.Key))
                            {
                                p.SetValue(attr.DlgValue[p.Key]);
                                setted = true;
                            }
                            else if (p.DefaultValue != null)
                            {
                                p.SetValue(p.DefaultValue);
                                setted = true;
                            }
                        }
                    }
                    break;

                // List access follows the same wired-then-default order but does not consult
                // drop-downs or dialog values.
                case GH_ParamAccess.list:
                    if (classType == true)
                    {
                        var item = new List<GH_Goo<T>>();
                        if (p.IsHide == false && dA.GetDataList(index, item))
                        {
                            p.SetValue(item.Select(x => x.Value).ToList());
                            setted = true;
                        }
                        else
                        {
                            if (p.DefaultValue != null)
                            {
                                p.SetValue(p.DefaultValue);
                                setted = true;
                            }
                        }
                    }
                    else
                    {
                        var item = new List<T>();
                        if (p.IsHide == false && dA.GetDataList(index, item))
                        {
                            p.SetValue(item);
                            setted = true;
                        }
                        else if (p.DefaultValue != null)
                        {
                            p.SetValue(p.DefaultValue);
                            setted = true;
                        }
                    }
                    break;

                case GH_ParamAccess.tree:
                    // value type은 값이 0이라도 default로 잡힌다.
                    {
                        // Tree access has no default fallback; when nothing is read, Value stays
                        // null.
                        if (p.IsHide == false && dA.GetDataTree(index, out GH_Structure<GH_Goo<T>> tree))
                        {
                            ConvertTree<T>(tree, out List<List<T>> listlist);
                            p.SetValue(listlist);
                            setted = true;
                        }
                    }
                    break;
            }

            return setted;
        }

        /// <summary>
        /// Same precedence as the single-type reader, but reads through a concrete goo type such as
        /// GH_Integer or GH_String, and a list of text defaults is split into items.
        /// </summary>
        private Boolean GetData<T, GH_T>(IGH_DataAccess dA, MParameter p) where GH_T : GH_Goo<T>
        {
            var setted = false;
            // Int32, Vector3d, Line and Plane are value types and String is excluded, so those
            // take the raw path; Curve and Brep are classes and are read through GH_T.
            var classType = typeof(T).IsClass && typeof(T) != typeof(String);

            // full-name으로 찾아본다.
            var pm = Params.Input.FirstOrDefault(x => x.Description.StartsWith("[" + p.Key + "]"));
            if (pm == null)
            {
                // key로 찾아본다(backward compatibility).
                pm = Params.Input.FirstOrDefault(x => x.Name == p.Key);
            }

            var index = Params.Input.IndexOf(pm);

            switch (p.Access)
            {
                case GH_ParamAccess.item:
                    if (classType)
                    {
                        GH_T item;
                        item = default;
                        if (p.IsHide == false && dA.GetData(index, ref item))
                        {
                            p.SetValue(item.Value);
                            setted = true;
                        }
                        else
                        {
                            if (p.DefaultValue != null)
                            {
                                p.SetValue(p.DefaultValue);
                                setted = true;
                            }
                        }
                    }
                    else
                    {
                        var attr = this.m_attributes as CustomUIAttributes;
                        // A drop-down on a raw type takes its value from the custom UI selection,
                        // converted from text by ConvertValue.
                        if (p.IsDropDownList && attr != null)
                        {
                            if (attr.GetValue(p.Key, out var v) == true)
                            {
                                p.SetValue(ConvertValue<T>(v));
                            }
                        }
                        else
                        {
                            T item;
                            item = default;
                            // Wired value first, then a dialog value for this key, then
                            // DefaultValue.
                            if (p.IsHide == false && dA.GetData(index, ref item))
                            {
                                p.SetValue(item);
                                setted = true;
                            }
                            else if (attr != null && attr.DlgValue != null && attr.DlgValue.ContainsKey(p.Key))
                            {
                                p.SetValue(attr.DlgValue[p.Key]);
                                setted = true;
                            }
                            else
                            {
                                if (p.DefaultValue != null)
                                {
                                    p.SetValue(p.DefaultValue);
                                    setted = true;
                                }
                            }
                        }
                    }
                    break;

                case GH_ParamAccess.list:
                    if (classType == true)
                    {
                        var item = new List<GH_T>();
                        if (p.IsHide == false && dA.GetDataList(index, item))
                        {
                            p.SetValue(item.Select(x => x.Value).ToList());
                            setted = true;
                        }
                        else
                        {
                            if (p.DefaultValue != null)
                            {
                                p.SetValue(p.DefaultValue);
                                setted = true;
                            }
                        }
                    }
                    else
                    {
                        var item = new List<T>();
                        if (p.IsHide == false && dA.GetDataList(index, item))
                        {
                            p.SetValue(item);
                            setted = true;
                        }
                        // list에서 invalid 값을 넣으면 invalid item으로 마킹하지만
                        // 우리는 그대로 보여준다.
                        // 이 경우 defalt value가 나옴.
                        else
                        {
                            if (p.DefaultValue != null)
                            {
                                Object val = p.DefaultValue;
                                // For text lists the default is one comma-separated string: "a,
                                // b,,c" becomes ["a", "b", "c"] after splitting, dropping empty
                                // pieces and trimming.
                                if (typeof(T) == typeof(String))
                                {
                                    val = (p.DefaultValue as String)
                                        .Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                                        .Select(x => x.Trim())
                                        .ToList();
                                }
                                p.SetValue(val);
                                setted = true;
                            }
                        }
                    }
                    break;

                case GH_ParamAccess.tree:
                    // value type은 값이 0이라도 default로 잡힌다.
                    {
                        if (p.IsHide == false && dA.GetDataTree(index, out GH_Structure<GH_T> tree))
                        {
                            ConvertTree<T, GH_T>(tree, out List<List<T>> listlist);
                            p.SetValue(listlist);
                            setted = true;
                        }
                    }
                    break;
            }

            return setted;
        }

        /// <summary>
        /// Points are read through GH_Point for all three access kinds; item and list fall back to
        /// DefaultValue, tree does not, and there is no drop-down or dialog path.
        /// </summary>
        private Boolean GetDataPoint(IGH_DataAccess dA, MParameter p)
        {
            var setted = false;

            var pm = Params.Input.FirstOrDefault(x => x.Description.StartsWith("[" + p.Key + "]"));
            if (pm == null)
            {
                pm = Params.Input.FirstOrDefault(x => x.Name == p.Key);
            }

            var index = Params.Input.IndexOf(pm);

            switch (p.Access)
            {
                case GH_ParamAccess.item:
                    {
                        GH_Point item = null;
                        if (p.IsHide == false && dA.GetData(index, ref item))
                        {
                            p.SetValue(item.Value);
                            setted = true;
                        }
                        else
                        {
                            if (p.DefaultValue != null)
                            {
                                p.SetValue(p.DefaultValue);
                                setted = true;
                            }
                        }
                    }
                    break;

                case GH_ParamAccess.list:
                    {
                        var item = new List<GH_Point>();
                        if (p.IsHide == false && dA.GetDataList(index, item))
                        {
                            p.SetValue(item.Select(x => x.Value).ToList());
                            setted = true;
                        }
                        else
                        {
                            if (p.DefaultValue != null)
                            {
                                p.SetValue(p.DefaultValue);
                                setted = true;
                            }
                        }
                    }
                    break;

                case GH_ParamAccess.tree:
                    // value type은 값이 0이라도 default로 잡힌다.
                    {
                        if (p.IsHide == false && dA.GetDataTree(index, out GH_Structure<GH_Point> tree))
                        {
                            // Each branch of points becomes one inner list, in branch order.
                            ConvertTree(tree, out List<List<Point3d>> listlist);
                            p.SetValue(listlist);
                            setted = true;
                        }
                    }
                    break;
            }

            return setted;
        }

        /// <summary>
        /// Converts a drop-down's selected text to the target type with System.Convert; a string is
        /// returned unchanged, and non-numeric or non-boolean text throws FormatException from
        /// Convert.
        /// </summary>
        private Object ConvertValue<T>(String selected)
        {
            var type = typeof(T);
            if (type == typeof(String))
            {
                return selected;
            }
            else if (type == typeof(Boolean))
            {
                return System.Convert.ToBoolean(selected);
            }
            else if (type == typeof(Int32))
            {
                return System.Convert.ToInt16(selected);
            }
            else if (type == typeof(Double))
            {
                return System.Convert.ToDouble(selected);
            }
            // Any target type other than the four handled above throws.
            throw new Exception();
        }

        /// <summary>
        /// Reads the Geometry input kind: an item must be a box or a brep, while list and tree
        /// items are unwrapped through ScriptVariable, with null items kept as null.
        /// </summary>
        private Boolean GetGeometryData(IGH_DataAccess dA, MParameter p)
        {
            var setted = false;
            // Always true, so each access kind runs its read branch.
            var classType = true;

            var pm = Params.Input.FirstOrDefault(x => x.Description.StartsWith("[" + p.Key + "]"));
            if (pm == null)
            {
                pm = Params.Input.FirstOrDefault(x => x.Name == p.Key);
            }

            var index = Params.Input.IndexOf(pm);

            switch (p.Access)
            {
                case GH_ParamAccess.item:
                    if (classType)
                    {
                        IGH_GeometricGoo item = null;
                        if (p.IsHide == false && dA.GetData(index, ref item))
                        {
                            // Box is tested before Brep, so box goo is stored as a Box value and
                            // brep goo as a Brep.
                            if (item is GH_Box gBox)
                            {
                                p.SetValue(gBox.Value);
                            }
                            // 정육면체인 GH_Box의 경우에만 geometry에서 Box로 파싱 성공
                            else if (item is GH_Brep brep)
                            {
                                p.SetValue(brep.Value);
                            }
                            else
                            {
                                // Any other geometry reaching an item input, such as a curve or a
                                // point, stops the read by throwing.
                                throw new Exception("The solid type is not supported.");
                            }
                            setted = true;
                        }
                        else
                        {
                            if (p.DefaultValue != null)
                            {
                                p.SetValue(p.DefaultValue);
                                setted = true;
                            }
                        }
                    }

                    break;

                case GH_ParamAccess.list:
                    if (classType)
                    {
                        var item = new List<IGH_GeometricGoo>();
                        if (p.IsHide == false && dA.GetDataList(index, item))
                        {
                            // ScriptVariable returns the underlying geometry object of each goo,
                            // so the stored list holds plain geometry values.
                            p.SetValue(item.Select(x => x?.ScriptVariable()).ToList());
                            setted = true;
                        }
                        else
                        {
                            if (p.DefaultValue != null)
                            {
                                p.SetValue(p.DefaultValue);
                                setted = true;
                            }
                        }
                    }

                    break;

                case GH_ParamAccess.tree:
                    {
                        if (p.IsHide == false &&
                            dA.GetDataTree(index, out GH_Structure<IGH_GeometricGoo> tree))
                        {
                            // Each branch becomes one inner list in branch order; path indices are
                            // discarded.
                            p.SetValue(tree.Branches
                                .Select(b => b.Select(x => x?.ScriptVariable()).ToList())
                                .ToList());
                            setted = true;
                        }
                    }


                    break;
            }

            return setted;
        }

        private Boolean GetPlaneData(IGH_DataAccess dA, MParameter p)
        {
            var setted = false;
            var classType = true;

            var pm = Params.Input.FirstOrDefault(x => x.Description.StartsWith("[" + p.Key + "]"));
            if (pm == null)
            {
                pm = Params.Input.FirstOrDefault(x => x.Name == p.Key);
            }

            var index = Params.Input.IndexOf(pm);

            switch (p.Access)
            {
                case GH_ParamAccess.item:
                    if (classType)
                    {
                        GH_Plane item = null;
                        if (p.IsHide == false && dA.GetData(index, ref item))
                        {
                            p.SetValue(item.Value);
                        }
                        else
                        {
                            if (p.DefaultValue != null)
                            {
                                p.SetValue(p.DefaultValue);
                                setted = true;
                            }
                        }
                    }

                    break;

                case GH_ParamAccess.list:
                    if (classType)
                    {
                        var item = new List<GH_Plane>();
                        if (p.IsHide == false && dA.GetDataList(index, item))
                        {

                        }
                        else
                        {
                            if (p.DefaultValue != null)
                            {
                                p.SetValue(p.DefaultValue);
                                setted = true;
                            }
                        }
                    }

                    break;

                case GH_ParamAccess.tree:
                    {
                        if (p.IsHide == false && dA.GetDataTree(index, out GH_Structure<GH_Plane> tree))
                        {
                        }
                    }


                    break;
            }
            return setted;
        }

        /// <summary>
        /// Flattens a data tree into one inner list per branch in branch order, dropping path
        /// information; {0;0}[1,2] and {0;1}[3] become [[1,2],[3]].
        /// </summary>
        internal void ConvertTree<T>(
            GH_Structure<GH_Goo<T>> tree, out List<List<T>> listlist)
        {
            // Stays null for a null tree and also for a tree with no branches, so callers see null
            // rather than an empty outer list.
            listlist = null;
            if (tree == null)
            {
                return;
            }

            foreach (var branch in tree.Branches)
            {
                var items = new List<T>();
                foreach (var x in branch)
                {
                    items.Add(x.Value);
                }

                if (listlist == null)
                {
                    listlist = new List<List<T>>();
                }
                listlist.Add(items);
            }
        }

        /// <summary>
        /// Same flattening as above, for trees typed by a concrete goo class.
        /// </summary>
        internal void ConvertTree<T, GH_T>(
            GH_Structure<GH_T> tree, out List<List<T>> listlist) where GH_T : GH_Goo<T>
        {
            listlist = null;
            if (tree == null)
            {
                return;
            }

            foreach (var branch in tree.Branches)
            {
                var items = new List<T>();
                foreach (var x in branch)
                {
                    items.Add(x.Value);
                }

                if (listlist == null)
                {
                    listlist = new List<List<T>>();
                }
                listlist.Add(items);
            }
        }

        /// <summary>
        /// Same flattening as above, specialised to GH_Point so it yields Point3d lists.
        /// </summary>
        internal void ConvertTree(
            GH_Structure<GH_Point> tree, out List<List<Point3d>> listlist)
        {
            listlist = null;
            if (tree == null)
            {
                return;
            }

            foreach (var branch in tree.Branches)
            {
                var items = new List<Point3d>();
                foreach (var x in branch)
                {
                    items.Add(x.Value);
                }

                if (listlist == null)
                {
                    listlist = new List<List<Point3d>>();
                }
                listlist.Add(items);
            }
        }

        /// <summary>
        /// Appends one inner list of booleans per branch, in branch order, to the list passed in.
        /// </summary>
        internal void ConvertBoolTree(
            GH_Structure<GH_Boolean> tree, List<List<Boolean>> listlist)
        {
            foreach (var branch in tree.Branches)
            {
                var items = new List<Boolean>();
                foreach (var x in branch)
                {
                    items.Add(x.Value);
                }

                if (listlist == null)
                {
                    listlist = new List<List<Boolean>>();
                }
                listlist.Add(items);
            }
        }

        #region for CustomUI

        /// <summary>
        /// Hidden-exposure components get Grasshopper's default attributes, so no drop-down UI
        /// exists and every method that casts m_attributes to CustomUIAttributes gets null.
        /// </summary>
        public override void CreateAttributes()
        {
            if (this.Exposure == GH_Exposure.hidden)
            {
                base.CreateAttributes();
                return;
            }

            var pms = Data.GetParameterList();
            // The button callback is wired only for components with an APIKEY; without one the
            // custom UI receives null for it.
            var attr = String.IsNullOrEmpty(Data.APIKEY) == true ?
                new CustomUIAttributes(this, SelectionChanged, null) 
                : new CustomUIAttributes(this, SelectionChanged, OnButtonClick);
            // Initial drop-down rows: unconditional ones plus conditional ones currently visible,
            // excluding those flagged NoCheckBox.
            var items = pms.Where(x => x.IsDropDownList == true &&
                (x.IsConditional == false || x.Visible == true)).ToList();
            items = items.Where(x => x.NoCheckBox == false).ToList();

            // Set first, so the action(0, 0) of UpdateCurrentValue reveals the conditional inputs of the defaults.
            m_attributes = attr;
            // With no qualifying drop-downs the attributes are still installed but
            // UpdateCurrentValue is not called.
            if (items.Count > 0)
            {
                foreach (var pm in items)
                {
                    attr.AddParameter(pm);
                }

                attr.UpdateCurrentValue();
            }
        }

        /// <summary>
        /// Both arguments are ignored; any selection change re-runs the full conditional update.
        /// </summary>
        private void SelectionChanged(Int32 arg1, Int32 arg2)
        {
            UpdateConditionalParameter();
        }

        /// <summary>
        /// Applies values entered through the parameter dialog: an input with a dialog value
        /// becomes optional and shows the value in brackets after its name, an input without one
        /// gets its declared Optional flag and plain FullName back. The component's attributes must
        /// be CustomUIAttributes, since attr is used without a null check.
        /// </summary>
        internal void UpdateByDialog()
        {
            var pms = Data.GetParameterList();
            var attr = m_attributes as CustomUIAttributes;
            foreach (var p in pms)
            {
                var pm = Params.Input.FirstOrDefault(x => x.Description.StartsWith("[" + p.Key + "]"));
                if (pm != null)
                {
                    if (attr.DlgValue != null && attr.DlgValue.ContainsKey(p.Key))
                    {
                        var v = attr.DlgValue[p.Key];
                        pm.Optional = true;
                        // A FullName of "Width" with dialog value 10 becomes "Width[10]"; NickName
                        // follows only in full-name mode, so the short nickname stays the key.
                        pm.Name = p.FullName + "[" + v + "]";
                        if (CentralSettings.CanvasFullNames)
                        {
                            pm.NickName = pm.Name;
                        }
                    }
                    else
                    {
                        pm.Optional = p.IsOptional;
                        pm.Name = p.FullName;
                    }
                }
            }
            // Expiring re-solves with the new optional flags and values; OnParametersChanged then
            // refreshes the displayed names.
            this.ExpireSolution(true);
            Params.OnParametersChanged();
        }

        /// <summary>
        /// Returns the input index for a declared key, or -1 when the key is not declared or no
        /// input carries it; inputs are matched the same two ways GetData uses.
        /// </summary>
        internal Int32 GetInputParamIndexByKey(String paramKey)
        {
            var paramMComp = Data.GetParameterList().FirstOrDefault(x => x.Key == paramKey);
            if (paramMComp == null)
            {
                return -1;
            }

            var param = Params.Input.FirstOrDefault(
                x => x.Description.StartsWith("[" + paramMComp.Key + "]"));
            if (param == null)
            {
                param = Params.Input.FirstOrDefault(x => x.Name == paramMComp.Key);
            }

            if (param == null)
            {
                return -1;
            }

            return Params.Input.IndexOf(param);
        }

        #endregion

        // constructor.
        // 실행되는 순서 3.
        // 라이노 재실행시 불림.
        public MComponentBase3(
            String name,
            String nickname,
            String description,
            String category,
            String subCategory)
            : base(name,
                  nickname,
                  description,
                  category,
                  ComponentTool.GetTabName(subCategory))
        {
            // Every instance re-labels its inputs when the global full-name setting changes.
            CentralSettings.CanvasFullNamesChanged += CentralSettings_CanvasFullNamesChanged;
        }

        /// <summary>
        /// Switches each input's NickName between its full Name (including any "[value]" suffix
        /// from the dialog) and the key taken from the front of its "[Key]" Description tag.
        /// </summary>
        private void CentralSettings_CanvasFullNamesChanged()
        {
            foreach (var p in this.Params.Input.ToList())
            {
                if (CentralSettings.CanvasFullNames)
                {
                    // full name
                    p.NickName = p.Name;
                }
                else
                {
                    // "[WIDTH]Section width" splits into "WIDTH" and "Section width"; the first
                    // piece becomes the short nickname.
                    var nickName = p.Description.Split(
                        "[]".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0];
                    p.NickName = nickName;
                }
            }
        }

        // lazy loading.
        // 서브클래스가 이 객체를 참조할 때 불림.
        internal MData Data
        {
            // Builds the template once: the subclass declares parameters, "#" list paths are
            // expanded, the Auto ID toggle may be appended, and names are translated.
            get
            {
                if (_data == null)
                {
                    _data = new MData(InstanceGuid, this.Name);
                    // parameter를 서브클래스가 선언하게 한다.
                    InitializeData(_data);
                    // A "#" list path set after AddParameter (ValueListSource) expands as AddParameter's does.
                    foreach (var p in _data.GetParameterList().Where(x => x.DropDownListPath == "#"))
                        p.DropDownListPath = _data.ExpandListPath(p.DropDownListPath, p.Key);
                    // Data.APIKEY here re-enters this getter, which returns _data because it is
                    // already assigned; the toggle is added when AUTOID is set, or when an APIKEY
                    // exists and the KEY input is optional.
                    if (_data.AUTOID || (!String.IsNullOrEmpty(Data.APIKEY) &&
                        _data.GetParameter("KEY")?.RequireOption == RequireOptionEnum.Optional))
                    {
                        _data.AddParameter(MParameterInputType.Bool, "AUTOID", "Auto ID",
                            "Auto Asign Object ID", "", GH_ParamAccess.item,
                            RequireOptionEnum.DisplayOnly, true);
                    }
                    // Translation runs after the Auto ID toggle is appended, so the toggle is
                    // included.
                    ApplyLanguage();
                }

                return _data;
            }
        }

        /// <summary>
        /// Delegates translation of this component to LanguageManager.
        /// </summary>
        private void ApplyLanguage()
        {
            LanguageManager.Translate(this);
        }

        // 실행되는 순서 2.

        // 서브클래스가 조건부 객체를 control할 때 불림.
        // 조건부 parameter 상태는 controlling 하는 값이 바뀔 때 불림.
        // 그리고, parameter 초기화할 때 불림.
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Only inputs that are neither hidden, drop-down nor conditional are registered
            // statically; drop-downs become custom UI rows and conditional inputs are added by
            // UpdateConditionalParameter below.
            foreach (var p in Data.GetParameterList())
            {
                if (p.IsHide == false && p.IsDropDownList == false &&
                    p.IsConditional == false)
                {
                    RegisterInputParams(pManager, p);
                }
            }
            // The conditional pass runs right after the static inputs are registered so declared
            // order can be used to position the conditional ones.
            UpdateConditionalParameter();
        }

        // viewport에 geometry를 preview해줌

        // select된 항목에 대해, setData에 설정된 geometry들을 축약해서 보여줌.
        public override void DrawViewportWires(IGH_PreviewArgs args)
        {
            // The normal preview is always drawn; the orange outline is added only while the
            // component is selected.
            base.DrawViewportWires(args);

            if (Attributes.Selected)
            {
                DrawHighlightedGeometry(args);
            }
        }

        /// <summary>
        /// 선택시 입력 geometry의 외곽선을 강조해서 그린다
        /// </summary>
        private void DrawHighlightedGeometry(IGH_PreviewArgs args)
        {
            // Uses the first input whose SubCategory is "Geometry"; components without such an
            // input draw no highlight.
            var inputGeometry = Params.Input.FirstOrDefault(p => p.SubCategory == "Geometry");
            if (inputGeometry == null)
            {
                return;
            }

            // A point input's own volatile data is drawn (edges of surfaces, breps and boxes,
            // curves, lines and points); any other input kind draws the data of its upstream
            // sources instead.
            if (inputGeometry is Param_Point inputPoint)
            {
                var tree = inputGeometry.VolatileData;
                for (int i = 0; i < tree.PathCount; i++)
                {
                    foreach (IGH_Goo goo in tree.get_Branch(i))
                    {
                        if (goo is GH_Surface gsurface && gsurface.Value != null)
                        {
                            foreach (BrepEdge edge in gsurface.Value.Edges)
                            {
                                args.Display.DrawCurve(
                                    edge, Color.Orange, 3);
                            }
                        }
                        else if (goo is GH_Brep gBrep && gBrep.Value != null)
                        {
                            foreach (BrepEdge edge in gBrep.Value.Edges)
                            {
                                args.Display.DrawCurve(
                                    edge, Color.Orange, 3);
                            }
                        }
                        else if (goo is GH_Box gBox)
                        {
                            // A box is drawn by converting it to a brep and drawing its edges.
                            var box = gBox.Value;
                            var brep = box.ToBrep();
                            if (brep != null)
                            {
                                foreach (var edge in brep.Edges)
                                {
                                    args.Display.DrawCurve(edge, Color.Orange, 3);
                                }
                            }
                        }
                        else if (goo is GH_Curve gCurve && gCurve.Value != null)
                        {
                            args.Display.DrawCurve(gCurve.Value, Color.Orange, 3);
                        }
                        else if (goo is GH_Line gLine)
                        {
                            args.Display.DrawLine(gLine.Value, Color.Orange, 3);
                        }
                        else if (goo is GH_Point gPoint)
                        {
                            args.Display.DrawPoint(gPoint.Value, Color.Orange);
                        }
                    }
                }
            }
            else
            {
                foreach (var source in inputGeometry.Sources)
                {
                    // Only sources that are preview objects are drawn; unlike the point-input
                    // branch, points are not drawn here.
                    if (source is IGH_PreviewObject ipob)
                    {
                        var tree = source.VolatileData;
                        for (int i = 0; i < tree.PathCount; i++)
                        {
                            foreach (IGH_Goo goo in tree.get_Branch(i))
                            {
                                if (goo is GH_Surface gsurface && gsurface.Value != null)
                                {
                                    foreach (BrepEdge edge in gsurface.Value.Edges)
                                    {
                                        args.Display.DrawCurve(
                                            edge, Color.Orange, 3);
                                    }
                                }
                                else if (goo is GH_Brep gBrep && gBrep.Value != null)
                                {
                                    foreach (BrepEdge edge in gBrep.Value.Edges)
                                    {
                                        args.Display.DrawCurve(
                                            edge, Color.Orange, 3);
                                    }
                                }
                                else if (goo is GH_Box gBox)
                                {
                                    var box = gBox.Value;
                                    var brep = box.ToBrep();
                                    if (brep != null)
                                    {
                                        foreach (var edge in brep.Edges)
                                        {
                                            args.Display.DrawCurve(edge, Color.Orange, 3);
                                        }
                                    }
                                }
                                else if (goo is GH_Curve gCurve && gCurve.Value != null)
                                {
                                    args.Display.DrawCurve(gCurve.Value, Color.Orange, 3);
                                }
                                else if (goo is GH_Line gLine)
                                {
                                    args.Display.DrawLine(gLine.Value, Color.Orange, 3);
                                }
                            }
                        }
                    }
                }
            }
        }

        // render icon for design tool.
        public override GH_Exposure Exposure
        {
            // Chooses between the two exposure values by a global option flag, so the same
            // component can appear in a different panel position or be hidden depending on that
            // setting.
            get
            {
                return OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen ?
                    this.ExposureGen : this.ExposureCivil;
            }
        }

        /// <summary>
        /// Not overridden, these return the default GH_Exposure value.
        /// </summary>
        public virtual GH_Exposure ExposureCivil { get; }
        public virtual GH_Exposure ExposureGen { get; }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);
            // Three entries are appended after Grasshopper's own component menu items.
            Menu_AppendItem(menu, "Delete from Civil NX",
                new EventHandler(DeleteFromCivilNX_Click));
            Menu_AppendItem(menu, "Clear Temp DB Civil NX",
                new EventHandler(ClearTempDB_Click));
            Menu_AppendItem(menu, "Clean && Recalculate Element",
                new EventHandler(ClearNRecalulateAllElement_Click));
        }

        private void ClearNRecalulateAllElement_Click(Object sender, EventArgs e)
        {
            ClearNRecalc();
        }

        // local db
        public static void ClearNRecalc()
        {
            // Static and document-wide; a call made while one is already running returns
            // immediately.
            if (_recalc == true)
            {
                return;
            }

            // Set before any expiry so AfterSolveInstance calls made while it is true pass
            // recalc=false and do not start another recalculation.
            _recalc = true;

            // Works on the active canvas's document, not necessarily the document that contains
            // the component whose menu was used.
            var doc = Instances.ActiveCanvas.Document;

            var id_inst = new List<Guid>();

            // Only ELEM and NODE components are cleared and re-solved; components with any other
            // APIKEY keep their records.
            foreach (var obj in doc.Objects)
            {
                if (obj is MComponentBase3 comp &&
                    (comp.Data.APIKEY == "ELEM" || comp.Data.APIKEY == "NODE"))
                {
                    id_inst.Add(obj.InstanceGuid);
                }
            }

            // Records are deleted before any component is expired, so the re-solves below start
            // without stale records for these instances; free nodes are then removed.
            LocalDBService.Delete(id_inst);
            LocalDBService.DeleteFreeNodes();

            // 2. update all element
            foreach (var obj in doc.Objects)
            {
                // Each matching component is expired with recompute, which rebuilds its records
                // from its current inputs.
                if (obj is MComponentBase3 comp &&
                    (comp.Data.APIKEY == "ELEM" || comp.Data.APIKEY == "NODE"))
                {
                    comp.ExpireSolution(true);
                }
            }

            // The flag is cleared after the expiry loop so later solves can trigger automatic
            // recalculation again.
            _recalc = false;
        }

        /// <summary>
        /// Deletes this instance from the model through the model manager; any exception from the
        /// delete is caught and ignored.
        /// </summary>
        private void DeleteFromCivilNX_Click(Object sender, EventArgs e)
        {
            try
            {
                NorbeviaModelManger.Instance.Delete(this.InstanceGuid);
            }
            catch (Exception)
            {

            }
        }

        private void ClearTempDB_Click(Object sender, EventArgs e)
        {
            // Collects every MComponentBase3 in the active document regardless of APIKEY and
            // reinitialises the local database with those instance ids; nothing is recalculated
            // here.
            var doc = Instances.ActiveCanvas.Document;

            var id_inst = new List<Guid>();

            foreach (var obj in doc.Objects)
            {
                if (obj is MComponentBase3)
                {
                    id_inst.Add(obj.InstanceGuid);
                }
            }

            LocalDBService.Init(id_inst);
        }

        // 실행되는 순서 1.

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The output order depends on APIKEY: ELEM puts Output2 before Output and returns,
            // skipping OutputList; every other key puts Output first and Output2 second.
            if (Data.APIKEY == "ELEM")
            {
                if (Data.Output2 != null)
                {
                    pManager.AddParameter(new MDataParam(Data.Output2.FullName, Data.Output2.Key, Data.Output2.Desc,
                        Category, SubCategory, GH_ParamAccess.item));
                }
                pManager.AddParameter(new MDataParam(Data.Output.FullName, Data.Output.Key, Data.Output.Desc,
                    Category, SubCategory, GH_ParamAccess.item));
                return;
            }
            else
            {
                pManager.AddParameter(new MDataParam(Data.Output.FullName, Data.Output.Key, Data.Output.Desc,
                    Category, SubCategory, GH_ParamAccess.item));
                if (Data.Output2 != null)
                {
                    pManager.AddParameter(new MDataParam(Data.Output2.FullName, Data.Output2.Key, Data.Output2.Desc,
                        Category, SubCategory, GH_ParamAccess.item));
                }
            }

            // Only Curve and Point entries of OutputList register outputs; other InputTypes are
            // skipped.
            if (Data.OutputList.Count > 0)
            {
                foreach (var o in Data.OutputList)
                {
                    switch (o.InputType)
                    {
                        case MParameterInputType.Curve:
                            pManager.AddCurveParameter(o.FullName, o.Key, o.Desc, o.Access);
                            break;
                        case MParameterInputType.Point:
                            pManager.AddPointParameter(o.FullName, o.Key, o.Desc, o.Access);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // In capture mode nothing is read or output and _solving stays false, so
            // AfterSolveInstance also does nothing.
            if (GlobalOption.CaptureMode)
            {
                return;
            }

            _solving = true;

            // Components without an APIKEY never start the shared update manager.
            if (!String.IsNullOrEmpty(Data.APIKEY))
            {
                _manager.Start();
            }

            try
            {
                SoliveInstanceInternal(DA);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void SoliveInstanceInternal(IGH_DataAccess DA)
        {
            // Runs once per Grasshopper iteration: reads every parameter, lets the subclass add
            // parameters, builds and records the data under this instance and iteration, and
            // outputs it.
            var param_iter = DA.Iteration;
            // Tracks the highest iteration index reached in this solve for the database trim in
            // AfterSolveInstance.
            _indexMax = Math.Max(_indexMax, param_iter);

            // A new MData built from the template Data for this iteration; the template itself is
            // not passed to GetData.
            var data = new MData(Data, InstanceGuid, Name);
            foreach (var p in data.GetParameterList())
            {
                GetData(DA, p);
            }

            // The subclass hook runs after all declared inputs are read and before Build.
            AddUserParameter(data);
            data.Build();
            // The iteration index is passed along with the instance id, so each iteration is
            // updated under its own index.
            data.Update(InstanceGuid, DA.Iteration);

            var goo = new MDataGoo(data);
            // The output is addressed by FullName, which must match the name RegisterOutputParams
            // gave it.
            DA.SetData(Data.Output.FullName, goo);

            if (Data.Output2 != null)
            {
                UpateOutput2(DA, data);
            }

            if (Data.OutputList.Count > 0)
            {
                UpdateOutputList(DA, data);
            }
        }

        // 실행되는 순서 5.
        protected virtual void UpateOutput2(IGH_DataAccess da, MData data)
        {
            // Turns the built data's NODE id array into one NODE MData per id using local database
            // records, and outputs them in the order of the id array. The built JSon must contain
            // a NODE array of integers.
            var datums = new List<MData>();
            var nodeIds = data.JSon["NODE"] as JArray;
            var idList = nodeIds.Select(x => x.Value<Int32>()).ToList();

            // When the returned record count differs from the id count, each id is resolved to one
            // record below.
            var uiIds = GrasshopperNorbeviaLink.LocalDB.LocalDBService.Get("NODE", idList);

            // uiPath를 지원하기 위해 밑에 코드로 대체
            if (idList.Count != uiIds.Count)
            {
                var tmpIds = new List<DBItem>();
                for (int i = 0; i < idList.Count; i++)
                {
                    // Records from this component are preferred, and the last match wins: for ids
                    // [5, 7] with records 5 (other), 5 (this), 7 (other), id 5 takes this
                    // component's record and id 7 takes the other one, giving two records.
                    var snippets = uiIds.Where(x => x.Id == idList[i]).ToList();
                    var compatibles = snippets
                        .Where(x => x.CompID == InstanceGuid).ToList();

                    if (compatibles.Count > 0)
                    {
                        snippets = compatibles;
                    }
                    if (snippets.Count > 0)
                    {
                        // Ids with no record at all are dropped rather than output as empty items.
                        tmpIds.Add(snippets.Last());
                    }
                }
                uiIds = tmpIds;
            }

            var outputs = new List<MDataGoo>();
            foreach (var uiSnipet in uiIds)
            {
                var item = new MData(InstanceGuid, Name);
                // Each output carries APIKEY "NODE", the database id as Key and the stored record
                // data as its JSon.
                item.APIKEY = "NODE";
                item.Key = uiSnipet.Id;
                item.JSon = uiSnipet.Data;
                datums.Add(item);

                outputs.Add(new MDataGoo(item));
            }

            // Records are reordered to follow the id array, since the database lookup may return
            // them in another order.
            outputs = outputs.OrderBy(x => idList.IndexOf(x.Value.Key)).ToList();
            da.SetDataList(Data.Output2.FullName, outputs);
        }

        /// <summary>
        /// Hook for subclasses with extra outputs, called only when OutputList is non-empty; the
        /// base does nothing.
        /// </summary>
        protected virtual void UpdateOutputList(IGH_DataAccess da, MData data)
        {

        }

        /// <summary>
        /// Hook called on each iteration's MData before Build; the base adds nothing.
        /// </summary>
        protected virtual void AddUserParameter(MData data)
        {
        }

        /// <summary>
        /// Gives internal callers outside the subclass hierarchy a way to run the protected hook.
        /// </summary>
        internal void AddUserParameter2(MData data)
        {
            // internal function can not be override
            AddUserParameter(data);
        }

        // 실행되는 순서 3.

        // trans 객체 채지 않음.
        protected override void BeforeSolveInstance()
        {
        }

        // 실행되는 순서 4
        protected override void AfterSolveInstance()
        {
            // Skips everything unless SolveInstance ran this solve, such as in capture mode.
            if (_solving == false)
            {
                return;
            }
            _solving = false;

            // API에 의해 3D model로 보낸다.
            // View 창에서 확인하기 위함.
            if (!String.IsNullOrEmpty(Data.APIKEY))
            {
                // Hands the local database this instance id and the highest iteration index
                // reached in this solve.
                GrasshopperNorbeviaLink.LocalDB.LocalDBService.DeleteOverCompIter(InstanceGuid, _indexMax);
                // element를 생성한다. 그리고 혹시 역계산이 필요할 수 있으니
                // document를 기억하라고 한다.
                _manager.Document = OnPingDocument();
                // Automatic recalculation is requested only for NODE and ELEM components, only
                // when the AutoRecalc option is on, and not while ClearNRecalc is running.
                var recalc = (Data.APIKEY == "NODE" || Data.APIKEY == "ELEM") 
                    && OptionBase<TestOption>.INSTANCE.AutoRecalc && _recalc == false;
                _manager.End(recalc);
                // Reset for the next solve.
                _indexMax = 0;
            }
            else
            {
                // parameter 없는 경우 preview component가 solve된 시점

                // send data.
                LogSender.SendLog(this.Name, InstanceGuid);
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.DEV;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                // The id is looked up by the runtime type, so each subclass gets its own id from
                // GuidManager rather than sharing one.
                return GuidManager.GetGuid(this.GetType());
            }
        }

        /// <summary>
        /// Read-only access to the form a subclass stores in _form.
        /// </summary>
        public Form Form => _form;

        /// <summary>
        /// Helper that subclasses can call from their own output registration to add an
        /// MObjectParam output.
        /// </summary>
        protected void RegisterOutputParamsMObject(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new MObjectParam(InstDescDefs.MObjectDesc,
                GH_ParamAccess.item));
        }

        private void OnButtonClick()
        {
            try
            {
                // A component showing any warning or error does not push its data; only a clean
                // solve is sent to the model manager.
                var quit = new List<String>();
                quit.AddRange(RuntimeMessages(GH_RuntimeMessageLevel.Warning));
                quit.AddRange(RuntimeMessages(GH_RuntimeMessageLevel.Error));
                if (quit.Count > 0)
                {
                    return;
                }

                // Pushes this instance to the model by name and instance id; any exception in this
                // handler is caught and ignored.
                NorbeviaModelManger.Instance.Update(Name, InstanceGuid);

                // send data.
                if (!String.IsNullOrEmpty(Data.APIKEY) && Data.APIKEY.StartsWith("OPE"))
                {
                    LogSender.SendLog(this.Name, InstanceGuid);
                }
            }
            catch (Exception)
            {
            }
        }

        public override void RemovedFromDocument(GH_Document document)
        {
            // Removes this instance's local database records when the component is deleted from
            // the document.
            LocalDBService.Delete(InstanceGuid);
        }
    }
}
