// Stand-in of Grasshopper (the canvas host of Rhino) for this project: not the real library.
// Grasshopper.Kernel: document objects, components and their parameter servers, data access with
// longest-list iterations, runtime messages, expiry and the document's solution loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Display;

namespace Grasshopper.Kernel
{
    public enum GH_ParamAccess { item = 0, list = 1, tree = 2 }

    [Flags]
    public enum GH_Exposure
    {
        hidden = -1, primary = 2, secondary = 4, tertiary = 8, quarternary = 16, quinary = 32,
        senary = 64, septenary = 128, octonary = 256, obscure = 65536,
    }

    /// <summary>Ordered by severity (Blank lowest).</summary>
    public enum GH_RuntimeMessageLevel { Blank = 0, Remark = 1, Warning = 2, Error = 3 }

    public enum GH_ParameterSide { Input = 0, Output = 1 }

    public abstract class GH_AssemblyInfo
    {
        public virtual string Name => "";
        public virtual string Description => "";
        public virtual string AuthorName => "";
        public virtual string AuthorContact => "";
        public virtual string Version => "";
        public virtual Guid Id => Guid.Empty;
        public virtual Bitmap Icon => null;
    }

    public interface IGH_InstanceDescription
    {
        Guid InstanceGuid { get; }
        string Name { get; set; }
        string NickName { get; set; }
        string Description { get; set; }
        string Category { get; set; }
        string SubCategory { get; set; }
    }

    public class GH_InstanceDescription : IGH_InstanceDescription
    {
        public GH_InstanceDescription() { }

        public GH_InstanceDescription(string name, string nickname, string description, string category, string subCategory)
        {
            Name = name; NickName = nickname; Description = description; Category = category; SubCategory = subCategory;
        }

        /// <summary>Copies the names; the instance gets its own InstanceGuid.</summary>
        public GH_InstanceDescription(IGH_InstanceDescription other)
            : this(other.Name, other.NickName, other.Description, other.Category, other.SubCategory) { }

        public Guid InstanceGuid { get; } = Guid.NewGuid();
        public string Name { get; set; } = "";
        public string NickName { get; set; } = "";
        public string Description { get; set; } = "";
        public string Category { get; set; } = "";
        public string SubCategory { get; set; } = "";
    }

    public interface IGH_DocumentObject : IGH_InstanceDescription
    {
        IGH_Attributes Attributes { get; set; }
        Guid ComponentGuid { get; }
        GH_Exposure Exposure { get; }
        Bitmap Icon_24x24 { get; }
        void CreateAttributes();
        GH_Document OnPingDocument();
        void ExpireSolution(bool recompute);
        void OnDisplayExpired(bool redraw);
        void AddedToDocument(GH_Document document);
        void RemovedFromDocument(GH_Document document);
        bool AppendMenuItems(ToolStripDropDown menu);
    }

    public abstract class GH_DocumentObject : GH_InstanceDescription, IGH_DocumentObject
    {
        protected IGH_Attributes m_attributes;
        internal GH_Document document;
        /// <summary>The component a parameter belongs to (null for top-level objects).</summary>
        internal GH_DocumentObject owner;

        protected GH_DocumentObject(IGH_InstanceDescription tag) : base(tag) { }

        public IGH_Attributes Attributes { get => m_attributes; set => m_attributes = value; }
        public virtual Guid ComponentGuid => GetType().GUID;
        public virtual GH_Exposure Exposure => GH_Exposure.primary;
        protected virtual Bitmap Icon => null;
        public Bitmap Icon_24x24 => Icon;

        public abstract void CreateAttributes();
        public virtual GH_Document OnPingDocument() => document ?? owner?.OnPingDocument();
        public virtual void ExpireSolution(bool recompute) { }
        public void OnDisplayExpired(bool redraw) { if (redraw) Instances.ActiveCanvas.Invalidate(); }
        public virtual void AddedToDocument(GH_Document document) { }
        public virtual void RemovedFromDocument(GH_Document document) { }
        public virtual bool AppendMenuItems(ToolStripDropDown menu) => false;
        public void RecordUndoEvent(string undoName) { }

        public static ToolStripMenuItem Menu_AppendItem(ToolStrip menu, string text) => Menu_AppendItem(menu, text, null);

        public static ToolStripMenuItem Menu_AppendItem(ToolStrip menu, string text, EventHandler click)
        {
            var item = new ToolStripMenuItem(text);
            if (click != null) item.Click += click;
            menu.Items.Add(item);
            return item;
        }
    }

    public interface IGH_ActiveObject : IGH_DocumentObject
    {
        bool Locked { get; set; }
        GH_RuntimeMessageLevel RuntimeMessageLevel { get; }
        IList<string> RuntimeMessages(GH_RuntimeMessageLevel level);
        void AddRuntimeMessage(GH_RuntimeMessageLevel level, string text);
        void ClearRuntimeMessages();
        void ComputeData();
    }

    /// <summary>An object that computes: runtime messages, lock state, expiry and recomputation.</summary>
    public abstract class GH_ActiveObject : GH_DocumentObject, IGH_ActiveObject
    {
        private readonly List<KeyValuePair<GH_RuntimeMessageLevel, string>> _messages = new List<KeyValuePair<GH_RuntimeMessageLevel, string>>();
        /// <summary>True when the object's data is out of date (new objects start expired).</summary>
        internal bool expired = true;

        protected GH_ActiveObject(IGH_InstanceDescription tag) : base(tag) { }

        public bool Locked { get; set; }
        public bool MutableNickName { get; set; } = true;

        public void AddRuntimeMessage(GH_RuntimeMessageLevel level, string text)
        {
            lock (_messages)
                if (!_messages.Any(m => m.Key == level && m.Value == text)) _messages.Add(new KeyValuePair<GH_RuntimeMessageLevel, string>(level, text));
        }

        public IList<string> RuntimeMessages(GH_RuntimeMessageLevel level)
        {
            lock (_messages) return _messages.Where(m => m.Key == level).Select(m => m.Value).ToList();
        }

        public GH_RuntimeMessageLevel RuntimeMessageLevel
        {
            get { lock (_messages) return _messages.Count == 0 ? GH_RuntimeMessageLevel.Blank : _messages.Max(m => m.Key); }
        }

        public virtual void ClearRuntimeMessages() { lock (_messages) _messages.Clear(); }

        /// <summary>Collects the inputs and computes the outputs.</summary>
        public abstract void ComputeData();

        internal virtual IEnumerable<IGH_Param> InputParams => new[] { (IGH_Param)this };
        internal virtual IEnumerable<IGH_Param> OutputParams => new[] { (IGH_Param)this };

        internal static GH_ActiveObject TopLevel(IGH_Param p) => (GH_ActiveObject)(((GH_DocumentObject)p).owner ?? (GH_DocumentObject)p);

        /// <summary>Marks this object and everything downstream of it expired.</summary>
        internal void Expire()
        {
            if (expired) return;
            expired = true;
            foreach (var p in OutputParams.ToList())
                foreach (var r in p.Recipients.ToList()) TopLevel(r).Expire();
        }

        /// <summary>Expires this object (a component's parameter expires its component) and everything downstream;
        /// with recompute, runs a new solution unless one is running, in which case the object is only marked.</summary>
        public override void ExpireSolution(bool recompute)
        {
            var top = (GH_ActiveObject)(owner ?? this);
            top.expired = false;
            top.Expire();
            var doc = OnPingDocument();
            if (recompute && doc != null && !doc.IsSolving) doc.NewSolution(false);
        }
    }

    public interface IGH_Component : IGH_ActiveObject
    {
        GH_ComponentParamServer Params { get; }
    }

    public interface IGH_PreviewArgs
    {
        DisplayPipeline Display { get; }
    }

    public interface IGH_PreviewObject
    {
        void DrawViewportWires(IGH_PreviewArgs args);
    }

    public interface IGH_VariableParameterComponent
    {
        bool CanInsertParameter(GH_ParameterSide side, int index);
        bool CanRemoveParameter(GH_ParameterSide side, int index);
        IGH_Param CreateParameter(GH_ParameterSide side, int index);
        bool DestroyParameter(GH_ParameterSide side, int index);
        void VariableParameterMaintenance();
    }

    public abstract class GH_Component : GH_ActiveObject, IGH_Component, IGH_PreviewObject
    {
        /// <summary>Creates the parameter server and registers the inputs and outputs, as Grasshopper does.</summary>
        protected GH_Component(string name, string nickname, string description, string category, string subCategory)
            : base(new GH_InstanceDescription(name, nickname, description, category, subCategory))
        {
            Params = new GH_ComponentParamServer(this);
            RegisterInputParams(new GH_InputParamManager(this));
            RegisterOutputParams(new GH_OutputParamManager(this));
        }

        public GH_ComponentParamServer Params { get; }

        protected abstract void RegisterInputParams(GH_InputParamManager pManager);
        protected abstract void RegisterOutputParams(GH_OutputParamManager pManager);
        protected abstract void SolveInstance(IGH_DataAccess DA);
        protected virtual void BeforeSolveInstance() { }
        protected virtual void AfterSolveInstance() { }
        protected virtual void AppendAdditionalComponentMenuItems(ToolStripDropDown menu) { }
        /// <summary>Draws the geometry of the outputs.</summary>
        public virtual void DrawViewportWires(IGH_PreviewArgs args) => GH_PreviewUtil.DrawWires(args.Display, Params.Output.SelectMany(p => p.VolatileData.AllData(true)));

        public override void CreateAttributes() => m_attributes = new GH_ComponentAttributes(this);

        internal override IEnumerable<IGH_Param> InputParams => Params.Input;
        internal override IEnumerable<IGH_Param> OutputParams => Params.Output;

        /// <summary>Grasshopper's own item (Enabled: toggles Locked), then the component's additional items.</summary>
        public override bool AppendMenuItems(ToolStripDropDown menu)
        {
            var enabled = Menu_AppendItem(menu, "Enabled", (s, e) => { Locked = !Locked; ExpireSolution(true); });
            enabled.Checked = !Locked;
            AppendAdditionalComponentMenuItems(menu);
            return true;
        }

        /// <summary>Clears messages and outputs, collects the inputs and runs SolveInstance once per iteration
        /// (longest list over item inputs, branch by branch). An exception ends the solution with an Error message.</summary>
        public override void ComputeData()
        {
            ClearRuntimeMessages();
            foreach (var p in Params.Output) p.ClearData();
            foreach (var p in Params.Input) p.CollectData();
            if (Locked) return;
            var missing = Params.Input.Where(p => !p.Optional && p.VolatileData.DataCount == 0).ToList();
            foreach (var p in missing) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Input parameter {p.NickName} failed to collect data");
            if (missing.Count > 0) return;

            var da = new GH_DataAccess(this);
            try
            {
                BeforeSolveInstance();
                var flat = Params.Input.Where(p => p.Access != GH_ParamAccess.tree).ToList();
                var pathSource = flat.OrderByDescending(p => p.VolatileData.PathCount).FirstOrDefault()?.VolatileData;
                int branches = Math.Max(1, pathSource?.PathCount ?? 1);
                for (int b = 0; b < branches; b++)
                {
                    da.branch = b;
                    da.path = pathSource != null && b < pathSource.PathCount ? pathSource.Paths[b] : new GH_Path(b);
                    da.count = Math.Max(1, flat.Where(p => p.Access == GH_ParamAccess.item).Select(p => da.Branch(p)?.Count ?? 0).DefaultIfEmpty(0).Max());
                    for (da.item = 0; da.item < da.count; da.item++, da.iteration++) SolveInstance(da);
                }
            }
            catch (Exception e)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
            }
            try { AfterSolveInstance(); }
            catch (Exception e) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message); }
        }

        public class GH_InputParamManager
        {
            private readonly GH_Component _owner;
            internal GH_InputParamManager(GH_Component owner) { _owner = owner; }

            public int ParamCount => _owner.Params.Input.Count;
            public IGH_Param this[int index] => _owner.Params.Input[index];
            public IGH_Param Param(int index) => this[index];

            public int AddParameter(IGH_Param parameter) { _owner.Params.RegisterInputParam(parameter); return ParamCount - 1; }
            private int Add(IGH_Param p, string name, string nickname, string description, GH_ParamAccess access)
            {
                p.Name = name; p.NickName = nickname; p.Description = description; p.Access = access;
                return AddParameter(p);
            }

            public int AddTextParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_String(), name, nickname, description, access);
            public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Number(), name, nickname, description, access);
            public int AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Integer(), name, nickname, description, access);
            public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Boolean(), name, nickname, description, access);
            public int AddGenericParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_GenericObject(), name, nickname, description, access);
            public int AddPointParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Point(), name, nickname, description, access);
            public int AddVectorParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Vector(), name, nickname, description, access);
            public int AddPlaneParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Plane(), name, nickname, description, access);
            public int AddLineParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Line(), name, nickname, description, access);
            public int AddCurveParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Curve(), name, nickname, description, access);
            public int AddBrepParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Brep(), name, nickname, description, access);
            public int AddGeometryParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Geometry(), name, nickname, description, access);
        }

        public class GH_OutputParamManager
        {
            private readonly GH_Component _owner;
            internal GH_OutputParamManager(GH_Component owner) { _owner = owner; }

            public int ParamCount => _owner.Params.Output.Count;
            public IGH_Param this[int index] => _owner.Params.Output[index];

            public int AddParameter(IGH_Param parameter) { _owner.Params.RegisterOutputParam(parameter); return ParamCount - 1; }
            private int Add(IGH_Param p, string name, string nickname, string description, GH_ParamAccess access)
            {
                p.Name = name; p.NickName = nickname; p.Description = description; p.Access = access;
                return AddParameter(p);
            }

            public int AddTextParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_String(), name, nickname, description, access);
            public int AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Integer(), name, nickname, description, access);
            public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Boolean(), name, nickname, description, access);
            public int AddGenericParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_GenericObject(), name, nickname, description, access);
            public int AddPointParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Point(), name, nickname, description, access);
            public int AddLineParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Line(), name, nickname, description, access);
            public int AddCurveParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Curve(), name, nickname, description, access);
        }
    }

    public class GH_ParamServerEventArgs : EventArgs
    {
        public GH_ParamServerEventArgs(GH_ParameterSide side, IGH_Param parameter) { ParameterSide = side; Parameter = parameter; }
        public GH_ParameterSide ParameterSide { get; }
        public IGH_Param Parameter { get; }
    }

    /// <summary>A component's inputs and outputs; enumerates the inputs, then the outputs.</summary>
    public class GH_ComponentParamServer : IEnumerable<IGH_Param>
    {
        public delegate void ParameterChangedEventHandler(object sender, GH_ParamServerEventArgs e);

        private readonly GH_Component _owner;
        internal GH_ComponentParamServer(GH_Component owner) { _owner = owner; }

        public List<IGH_Param> Input { get; } = new List<IGH_Param>();
        public List<IGH_Param> Output { get; } = new List<IGH_Param>();

        /// <summary>Raised when a parameter's sources or persistent data change.</summary>
        public event ParameterChangedEventHandler ParameterChanged;

        internal void OnParameterChanged(IGH_Param p) =>
            ParameterChanged?.Invoke(this, new GH_ParamServerEventArgs(Input.Contains(p) ? GH_ParameterSide.Input : GH_ParameterSide.Output, p));

        private bool Register(List<IGH_Param> list, IGH_Param p, int index)
        {
            if (p == null || list.Contains(p)) return false;
            ((GH_DocumentObject)p).owner = _owner;
            list.Insert(index < 0 || index > list.Count ? list.Count : index, p);
            return true;
        }

        public bool RegisterInputParam(IGH_Param new_param) => Register(Input, new_param, Input.Count);
        public bool RegisterInputParam(IGH_Param new_param, int index) => Register(Input, new_param, index);
        public bool RegisterOutputParam(IGH_Param new_param) => Register(Output, new_param, Output.Count);
        public bool RegisterOutputParam(IGH_Param new_param, int index) => Register(Output, new_param, index);

        /// <summary>Removes an input; isolate also removes its wires.</summary>
        public bool UnregisterInputParameter(IGH_Param param) => UnregisterInputParameter(param, true);
        public bool UnregisterInputParameter(IGH_Param param, bool isolate)
        {
            if (!Input.Remove(param)) return false;
            if (isolate) param.RemoveAllSources();
            ((GH_DocumentObject)param).owner = null;
            return true;
        }

        /// <summary>Removes an output; isolate also removes the wires from it.</summary>
        public bool UnregisterOutputParameter(IGH_Param param) => UnregisterOutputParameter(param, true);
        public bool UnregisterOutputParameter(IGH_Param param, bool isolate)
        {
            if (!Output.Remove(param)) return false;
            if (isolate) foreach (var r in param.Recipients.ToList()) r.RemoveSource(param);
            ((GH_DocumentObject)param).owner = null;
            return true;
        }

        public int IndexOfInputParam(string name) => Input.FindIndex(p => p.Name == name);
        public int IndexOfInputParam(Guid id) => Input.FindIndex(p => p.InstanceGuid == id);
        public int IndexOfOutputParam(string name) => Output.FindIndex(p => p.Name == name);
        public int IndexOfOutputParam(Guid id) => Output.FindIndex(p => p.InstanceGuid == id);

        /// <summary>Tells the component that its parameter layout changed.</summary>
        public void OnParametersChanged() => _owner.Attributes?.ExpireLayout();

        public IEnumerator<IGH_Param> GetEnumerator() => Input.Concat(Output).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public interface IGH_DataAccess
    {
        int Iteration { get; }
        bool GetData<T>(int index, ref T destination);
        bool GetData<T>(string name, ref T destination);
        bool GetDataList<T>(int index, List<T> list);
        bool GetDataList<T>(string name, List<T> list);
        bool GetDataTree<T>(int index, out GH_Structure<T> tree) where T : IGH_Goo;
        bool GetDataTree<T>(string name, out GH_Structure<T> tree) where T : IGH_Goo;
        bool SetData(int paramIndex, object data);
        bool SetData(string paramName, object data);
        bool SetDataList(int paramIndex, IEnumerable data);
        bool SetDataList(string paramName, IEnumerable data);
        bool SetDataTree(int paramIndex, IGH_Structure tree);
    }

    /// <summary>Data access for one iteration: item inputs give the item of this iteration (the last one when
    /// their branch is shorter), list inputs the whole branch, tree inputs the whole structure.</summary>
    internal sealed class GH_DataAccess : IGH_DataAccess
    {
        private readonly GH_Component _c;
        internal int iteration, branch, item, count;
        internal GH_Path path;

        internal GH_DataAccess(GH_Component component) { _c = component; }

        public int Iteration => iteration;

        private IGH_Param In(int i) => i >= 0 && i < _c.Params.Input.Count ? _c.Params.Input[i] : null;
        private IGH_Param Out(int i) => i >= 0 && i < _c.Params.Output.Count ? _c.Params.Output[i] : null;

        internal IList Branch(IGH_Param p)
        {
            var d = p.VolatileData;
            return d.PathCount == 0 ? null : d.get_Branch(Math.Min(branch, d.PathCount - 1));
        }

        private bool Cast<T>(IGH_Goo goo, out T r)
        {
            if (goo == null) { r = default; return false; }
            if (GooConvert.Cast(goo, GooConvert.Make<T>, out r)) return true;
            _c.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Invalid cast: {goo.TypeName} » {typeof(T).Name}");
            return false;
        }

        public bool GetData<T>(int index, ref T destination)
        {
            var p = In(index);
            var b = p == null ? null : Branch(p);
            if (b == null || b.Count == 0) return false;
            var i = p.Access == GH_ParamAccess.item ? Math.Min(item, b.Count - 1) : 0;
            if (!Cast((IGH_Goo)b[i], out T r)) return false;
            destination = r;
            return true;
        }

        public bool GetData<T>(string name, ref T destination) => GetData(_c.Params.IndexOfInputParam(name), ref destination);

        public bool GetDataList<T>(int index, List<T> list)
        {
            var p = In(index);
            var b = p == null ? null : Branch(p);
            if (b == null || b.Count == 0) return false;
            foreach (IGH_Goo goo in b)
                if (Cast(goo, out T r)) list.Add(r);
            return true;
        }

        public bool GetDataList<T>(string name, List<T> list) => GetDataList(_c.Params.IndexOfInputParam(name), list);

        public bool GetDataTree<T>(int index, out GH_Structure<T> tree) where T : IGH_Goo
        {
            tree = null;
            var p = In(index);
            if (p == null) return false;
            tree = new GH_Structure<T>();
            var d = p.VolatileData;
            for (int i = 0; i < d.PathCount; i++)
            {
                var dst = tree.EnsurePath(d.Paths[i]);
                foreach (IGH_Goo goo in d.get_Branch(i)) dst.Add(Cast(goo, out T r) ? r : default);
            }
            return true;
        }

        public bool GetDataTree<T>(string name, out GH_Structure<T> tree) where T : IGH_Goo =>
            GetDataTree(_c.Params.IndexOfInputParam(name), out tree);

        public bool SetData(int paramIndex, object data)
        {
            var p = Out(paramIndex);
            if (p == null) return false;
            p.AddVolatileData(path, item, data);
            return true;
        }

        public bool SetData(string paramName, object data) => SetData(_c.Params.IndexOfOutputParam(paramName), data);

        /// <summary>With several iterations in a branch, each iteration's list gets its own sub-branch {path;i}.</summary>
        public bool SetDataList(int paramIndex, IEnumerable data)
        {
            var p = Out(paramIndex);
            if (p == null || data == null) return false;
            p.AddVolatileDataList(count > 1 ? path.AppendElement(item) : path, data);
            return true;
        }

        public bool SetDataList(string paramName, IEnumerable data) => SetDataList(_c.Params.IndexOfOutputParam(paramName), data);

        public bool SetDataTree(int paramIndex, IGH_Structure tree)
        {
            var p = Out(paramIndex);
            if (p == null || tree == null) return false;
            p.AddVolatileDataTree(tree);
            return true;
        }
    }
}
