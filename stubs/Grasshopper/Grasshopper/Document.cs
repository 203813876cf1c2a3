// Stand-in of Grasshopper (the canvas host of Rhino) for this project: not the real library.
// The document (objects, solutions, scheduled solutions), the document server and the global
// services (Instances, CentralSettings).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;

namespace Grasshopper.Kernel
{
    public class GH_Document
    {
        public delegate void GH_ScheduleDelegate(GH_Document doc);

        private readonly object _solveLock = new object();
        private readonly List<KeyValuePair<DateTime, GH_ScheduleDelegate>> _scheduled = new List<KeyValuePair<DateTime, GH_ScheduleDelegate>>();
        internal readonly ConcurrentQueue<Action> editorActions = new ConcurrentQueue<Action>();
        /// <summary>The thread running SolveUntilQuiet (null when none).</summary>
        internal volatile Thread loopThread;
        private volatile bool _solving;

        public Guid DocumentID { get; } = Guid.NewGuid();
        public List<IGH_DocumentObject> Objects { get; } = new List<IGH_DocumentObject>();
        internal bool IsSolving => _solving;

        /// <summary>Places the object: it gets this document, its attributes, and AddedToDocument.</summary>
        public void AddObject(IGH_DocumentObject obj, bool update)
        {
            ((GH_DocumentObject)obj).document = this;
            if (obj.Attributes == null) obj.CreateAttributes();
            Objects.Add(obj);
            obj.AddedToDocument(this);
        }

        /// <summary>Removes the object and its wires; what was downstream of it is expired.</summary>
        public void RemoveObject(IGH_DocumentObject obj, bool update)
        {
            if (!Objects.Contains(obj)) return;
            obj.RemovedFromDocument(this);
            var active = (GH_ActiveObject)obj;
            foreach (var p in active.InputParams.ToList()) p.RemoveAllSources();
            foreach (var p in active.OutputParams.ToList())
                foreach (var r in p.Recipients.ToList()) r.RemoveSource(p);
            Objects.Remove(obj);
            ((GH_DocumentObject)obj).document = null;
        }

        public IGH_Component FindComponent(Guid instanceGuid) =>
            Objects.OfType<IGH_Component>().FirstOrDefault(c => c.InstanceGuid == instanceGuid);

        /// <summary>Queues callback to run after the current (or next) solution, after delay ms; thread-safe.</summary>
        public void ScheduleSolution(int delay, GH_ScheduleDelegate callback)
        {
            lock (_scheduled) _scheduled.Add(new KeyValuePair<DateTime, GH_ScheduleDelegate>(DateTime.UtcNow.AddMilliseconds(delay), callback));
        }

        private bool HasWork()
        {
            lock (_scheduled) if (_scheduled.Count > 0) return true;
            return Objects.OfType<GH_ActiveObject>().Any(o => o.expired);
        }

        /// <summary>Solves every expired object, sources before targets; then runs the scheduled callbacks
        /// (waiting until they are due) and solves again whatever they expired, until nothing is left.
        /// The callbacks run between solutions, so an ExpireSolution(true) in them solves at once, as in Grasshopper.</summary>
        public void NewSolution(bool expireAllObjects)
        {
            lock (_solveLock)
            {
                if (_solving) return;
                if (expireAllObjects) foreach (var o in Objects.OfType<GH_ActiveObject>()) o.expired = true;
                for (int round = 0; round < 100; round++)
                {
                    _solving = true;
                    try { foreach (var o in Objects.OfType<GH_ActiveObject>().ToList()) Solve(o); }
                    finally { _solving = false; }
                    List<KeyValuePair<DateTime, GH_ScheduleDelegate>> due;
                    lock (_scheduled) { due = _scheduled.ToList(); _scheduled.Clear(); }
                    if (due.Count == 0) break;
                    var wait = due.Max(d => d.Key) - DateTime.UtcNow;
                    if (wait > TimeSpan.Zero) Thread.Sleep(wait);
                    foreach (var d in due) d.Value(this);
                }
            }
        }

        private static void Solve(GH_ActiveObject o)
        {
            if (!o.expired) return;
            o.expired = false;
            foreach (var p in o.InputParams.ToList())
                foreach (var s in p.Sources.ToList()) Solve(GH_ActiveObject.TopLevel(s));
            o.ComputeData();
        }

        /// <summary>Host helper (not in Grasshopper): solves, then keeps running scheduled callbacks and
        /// DocumentEditor actions (also those that timer threads queue later) and solving what they expire,
        /// until nothing has been pending for 1.5 s (true) or timeoutMs has passed (false).</summary>
        public bool SolveUntilQuiet(int timeoutMs)
        {
            var clock = Stopwatch.StartNew();
            loopThread = Thread.CurrentThread;
            try
            {
                NewSolution(false);
                var quietSince = clock.ElapsedMilliseconds;
                while (clock.ElapsedMilliseconds < timeoutMs)
                {
                    bool work = false;
                    while (editorActions.TryDequeue(out var a)) { a(); work = true; }
                    if (HasWork()) { NewSolution(false); work = true; }
                    if (work) quietSince = clock.ElapsedMilliseconds;
                    else if (clock.ElapsedMilliseconds - quietSince >= 1500) return true;
                    Thread.Sleep(20);
                }
                return false;
            }
            finally { loopThread = null; }
        }
    }

    public class GH_DocumentServer
    {
        public delegate void DocumentRemovedEventHandler(GH_DocumentServer sender, GH_Document doc);

        private readonly List<GH_Document> _documents = new List<GH_Document>();

        public event DocumentRemovedEventHandler DocumentRemoved;

        public void AddDocument(GH_Document doc) { if (!_documents.Contains(doc)) _documents.Add(doc); }

        public void RemoveDocument(GH_Document doc)
        {
            if (_documents.Remove(doc)) DocumentRemoved?.Invoke(this, doc);
        }
    }
}

namespace Grasshopper
{
    public static class Instances
    {
        private static GH_Canvas _canvas;

        /// <summary>The canvas whose Document is the one being worked on (created on first use).</summary>
        public static GH_Canvas ActiveCanvas { get => _canvas ?? (_canvas = new GH_Canvas()); set => _canvas = value; }
        public static GH_DocumentServer DocumentServer { get; } = new GH_DocumentServer();
        public static GH_DocumentEditor DocumentEditor { get; } = new GH_DocumentEditor();
        public static GH_CursorServer CursorServer { get; } = new GH_CursorServer();
    }

    public static class CentralSettings
    {
        private static bool _canvasFullNames;

        public static event Action CanvasFullNamesChanged;

        /// <summary>Whether parameters show their full names; a change raises CanvasFullNamesChanged.</summary>
        public static bool CanvasFullNames
        {
            get => _canvasFullNames;
            set { if (_canvasFullNames == value) return; _canvasFullNames = value; CanvasFullNamesChanged?.Invoke(); }
        }
    }
}
