// Stand-in of Grasshopper (the canvas host of Rhino) for this project: not the real library.
// Parameters: IGH_Param, GH_Param<T> (wires, data collection with Grasshopper's casts), persistent
// (typed-in) data and the standard Param_* types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Display;
using Rhino.Geometry;
using System.Drawing;

namespace Grasshopper.Kernel
{
    public interface IGH_Param : IGH_ActiveObject
    {
        GH_ParamAccess Access { get; set; }
        bool Optional { get; set; }
        Type Type { get; }
        IList<IGH_Param> Sources { get; }
        IList<IGH_Param> Recipients { get; }
        int SourceCount { get; }
        void AddSource(IGH_Param source);
        void RemoveSource(IGH_Param source);
        void RemoveAllSources();
        IGH_Structure VolatileData { get; }
        void CollectData();
        void ClearData();
        void AddVolatileData(GH_Path path, int index, object data);
        void AddVolatileDataList(GH_Path path, IEnumerable list);
        void AddVolatileDataTree(IGH_Structure tree);
    }

    /// <summary>Typed-in values of a parameter, used when it has no sources (stand-in helper interface).</summary>
    public interface IGH_PersistentParam : IGH_Param
    {
        void SetPersistentData(params object[] values);
    }

    public abstract class GH_Param<T> : GH_ActiveObject, IGH_Param where T : class, IGH_Goo
    {
        private readonly List<IGH_Param> _sources = new List<IGH_Param>();
        private readonly List<IGH_Param> _recipients = new List<IGH_Param>();
        protected GH_Structure<T> m_data = new GH_Structure<T>();

        protected GH_Param(IGH_InstanceDescription tag, GH_ParamAccess access) : base(tag)
        {
            Access = access;
            CreateAttributes();
        }

        protected GH_Param(string name, string nickname, string description, string category, string subcategory, GH_ParamAccess access)
            : this(new GH_InstanceDescription(name, nickname, description, category, subcategory), access) { }

        public GH_ParamAccess Access { get; set; }
        public bool Optional { get; set; }
        public Type Type => typeof(T);
        public IList<IGH_Param> Sources => _sources;
        public IList<IGH_Param> Recipients => _recipients;
        public int SourceCount => _sources.Count;
        public IGH_Structure VolatileData => m_data;

        public override void CreateAttributes() => m_attributes = new GH_LinkedParamAttributes(this, owner?.Attributes);

        /// <summary>The goo every item is converted to; a new T by default (null when T is abstract).</summary>
        protected virtual T InstantiateT() =>
            typeof(T).IsAbstract || typeof(T).IsInterface || typeof(T).GetConstructor(Type.EmptyTypes) == null ? null : (T)Activator.CreateInstance(typeof(T));

        /// <summary>Wires source into this parameter (and this into source's recipients); expires this.</summary>
        public void AddSource(IGH_Param source)
        {
            if (source == null || _sources.Contains(source)) return;
            _sources.Add(source);
            if (!source.Recipients.Contains(this)) source.Recipients.Add(this);
            Changed();
        }

        public void RemoveSource(IGH_Param source)
        {
            if (!_sources.Remove(source)) return;
            source.Recipients.Remove(this);
            Changed();
        }

        public void RemoveAllSources() { foreach (var s in _sources.ToList()) RemoveSource(s); }

        protected void Changed()
        {
            ExpireSolution(false);
            (owner as GH_Component)?.Params.OnParameterChanged(this);
        }

        public void ClearData() => m_data = new GH_Structure<T>();

        /// <summary>Takes the sources' data (same paths; every item duplicated and cast to T), or the persistent
        /// data when there are no sources.</summary>
        public virtual void CollectData()
        {
            ClearRuntimeMessages();
            ClearData();
            if (_sources.Count == 0)
            {
                if (this is GH_PersistentParam<T> pp) AddVolatileDataTree(pp.PersistentData);
                return;
            }
            // Collected items are copied branch by branch onto the same paths, with no grafting,
            // flattening, reversing or simplifying; real Grasshopper applies those to collected
            // data according to the parameter's settings.
            foreach (var s in _sources)
            {
                var d = s.VolatileData;
                for (int i = 0; i < d.PathCount; i++)
                    AddVolatileDataList(d.Paths[i], d.get_Branch(i).Cast<IGH_Goo>().Select(g => g?.Duplicate()).ToList());
            }
        }

        public void AddVolatileData(GH_Path path, int index, object data)
        {
            var b = m_data.EnsurePath(path);
            while (b.Count <= index) b.Add(null);
            b[index] = ToT(data);
        }

        public void AddVolatileDataList(GH_Path path, IEnumerable list)
        {
            var b = m_data.EnsurePath(path);
            foreach (var o in list) b.Add(ToT(o));
        }

        public void AddVolatileDataTree(IGH_Structure tree)
        {
            for (int i = 0; i < tree.PathCount; i++) AddVolatileDataList(tree.Paths[i], tree.get_Branch(i));
        }

        /// <summary>A raw value or goo as T: T itself; else a new T's CastFrom; else the goo's cast to T.
        /// Failure leaves a null item and an Error message on the parameter.</summary>
        internal T ToT(object v)
        {
            if (v == null || v is T) return (T)v;
            var t = InstantiateT();
            if (t != null && t.CastFrom(v)) return t;
            var goo = GooConvert.Wrap(v);
            if (GooConvert.Cast(goo, InstantiateT, out T r)) return r;
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Data conversion failed from {goo.TypeName} to {InstantiateT()?.TypeName ?? typeof(T).Name}");
            return null;
        }

        public override void ComputeData() => CollectData();
    }

    public abstract class GH_PersistentParam<T> : GH_Param<T>, IGH_PersistentParam where T : class, IGH_Goo
    {
        protected GH_PersistentParam(IGH_InstanceDescription tag) : base(tag, GH_ParamAccess.item) { }

        public GH_Structure<T> PersistentData { get; private set; } = new GH_Structure<T>();

        /// <summary>Replaces the persistent data with the values (each cast to T) in branch {0}.</summary>
        public void SetPersistentData(params object[] values)
        {
            PersistentData = new GH_Structure<T>();
            var b = PersistentData.EnsurePath(new GH_Path(0));
            foreach (var v in values) b.Add(ToT(v));
            Changed();
        }
    }

    /// <summary>A persistent parameter whose geometry is drawn in the viewport preview.</summary>
    public abstract class GH_PersistentGeometryParam<T> : GH_PersistentParam<T>, IGH_PreviewObject where T : class, IGH_GeometricGoo
    {
        protected GH_PersistentGeometryParam(IGH_InstanceDescription tag) : base(tag) { }
        public void DrawViewportWires(IGH_PreviewArgs args) => GH_PreviewUtil.DrawWires(args.Display, m_data.AllData(true));
    }

    public static class GH_PreviewUtil
    {
        /// <summary>Draws points, lines, curves and the edges of boxes and Breps in the preview colour.</summary>
        public static void DrawWires(DisplayPipeline display, IEnumerable<IGH_Goo> data)
        {
            // Every item is drawn in one fixed dark red, whether or not the object is selected,
            // whereas Grasshopper takes the wire colour for normal and selected objects from the
            // preview arguments.
            var colour = Color.DarkRed;
            void Edges(Brep b) { if (b != null) foreach (var e in b.Edges) display.DrawCurve(e, colour, 1); }
            foreach (var goo in data)
                switch (goo)
                {
                    case GH_Point p: display.DrawPoint(p.Value, colour); break;
                    case GH_Line l: display.DrawLine(l.Value, colour, 1); break;
                    case GH_Curve c when c.Value != null: display.DrawCurve(c.Value, colour, 1); break;
                    case GH_Box b: Edges(b.Value.ToBrep()); break;
                    case GH_Brep b: Edges(b.Value); break;
                    case GH_Surface b: Edges(b.Value); break;
                }
        }
    }
}

namespace Grasshopper.Kernel.Parameters
{
    public class Param_GenericObject : GH_PersistentParam<IGH_Goo>
    {
        public Param_GenericObject() : base(new GH_InstanceDescription("Data", "Data", "Contains a collection of generic data", "Params", "Primitive")) { }
    }

    public class Param_String : GH_PersistentParam<GH_String>
    {
        public Param_String() : base(new GH_InstanceDescription("Text", "Txt", "Contains a collection of text fragments", "Params", "Primitive")) { }
    }

    public class Param_Number : GH_PersistentParam<GH_Number>
    {
        public Param_Number() : base(new GH_InstanceDescription("Number", "Num", "Contains a collection of floating point numbers", "Params", "Primitive")) { }
    }

    public class Param_Integer : GH_PersistentParam<GH_Integer>
    {
        public Param_Integer() : base(new GH_InstanceDescription("Integer", "Int", "Contains a collection of integer numbers", "Params", "Primitive")) { }
    }

    public class Param_Boolean : GH_PersistentParam<GH_Boolean>
    {
        public Param_Boolean() : base(new GH_InstanceDescription("Boolean", "Bool", "Contains a collection of boolean values", "Params", "Primitive")) { }
    }

    public class Param_Point : GH_PersistentGeometryParam<GH_Point>
    {
        public Param_Point() : base(new GH_InstanceDescription("Point", "Pt", "Contains a collection of three-dimensional points", "Params", "Geometry")) { }
    }

    public class Param_Vector : GH_PersistentGeometryParam<GH_Vector>
    {
        public Param_Vector() : base(new GH_InstanceDescription("Vector", "Vec", "Contains a collection of three-dimensional vectors", "Params", "Geometry")) { }
    }

    public class Param_Plane : GH_PersistentGeometryParam<GH_Plane>
    {
        public Param_Plane() : base(new GH_InstanceDescription("Plane", "Pln", "Contains a collection of three-dimensional planes", "Params", "Geometry")) { }
    }

    public class Param_Line : GH_PersistentGeometryParam<GH_Line>
    {
        public Param_Line() : base(new GH_InstanceDescription("Line", "Ln", "Contains a collection of line segments", "Params", "Geometry")) { }
    }

    public class Param_Curve : GH_PersistentGeometryParam<GH_Curve>
    {
        public Param_Curve() : base(new GH_InstanceDescription("Curve", "Crv", "Contains a collection of generic curves", "Params", "Geometry")) { }
    }

    public class Param_Brep : GH_PersistentGeometryParam<GH_Brep>
    {
        public Param_Brep() : base(new GH_InstanceDescription("Brep", "Brep", "Contains a collection of Breps (Boundary REPresentations)", "Params", "Geometry")) { }
    }

    public class Param_Geometry : GH_PersistentGeometryParam<IGH_GeometricGoo>
    {
        public Param_Geometry() : base(new GH_InstanceDescription("Geometry", "Geo", "Contains a collection of generic geometry", "Params", "Geometry")) { }
    }
}
