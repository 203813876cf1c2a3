// Stand-in of Grasshopper (the canvas host of Rhino) for this project: not the real library.
// Data trees: GH_Path, GH_Structure<T> (the data a parameter holds) and DataTree<T>.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel.Data
{
    public class GH_Path
    {
        public GH_Path(int index) : this(new[] { index }) { }
        public GH_Path(params int[] args) { Indices = (int[])args.Clone(); }

        public int[] Indices { get; }
        public int Length => Indices.Length;
        public GH_Path AppendElement(int index) => new GH_Path(Indices.Concat(new[] { index }).ToArray());

        public override string ToString() => "{" + string.Join(";", Indices) + "}";
        public override bool Equals(object obj) => obj is GH_Path p && p.Indices.SequenceEqual(Indices);
        public override int GetHashCode() => Indices.Aggregate(17, (h, i) => h * 31 + i);
    }

    public interface IGH_Structure
    {
        int PathCount { get; }
        int DataCount { get; }
        IList<GH_Path> Paths { get; }
        IList get_Branch(int index);
        IEnumerable<IGH_Goo> AllData(bool skipNulls);
    }

    /// <summary>Branches of goo, each under a path, in the order the paths were first used.</summary>
    public class GH_Structure<T> : IGH_Structure, IEnumerable<T> where T : IGH_Goo
    {
        private readonly List<GH_Path> _paths = new List<GH_Path>();
        private readonly List<List<T>> _branches = new List<List<T>>();

        public IList<GH_Path> Paths => _paths;
        public IList<List<T>> Branches => _branches;
        public int PathCount => _paths.Count;
        public int DataCount => _branches.Sum(b => b.Count);

        public List<T> EnsurePath(GH_Path path)
        {
            int i = _paths.IndexOf(path);
            if (i >= 0) return _branches[i];
            _paths.Add(path);
            _branches.Add(new List<T>());
            return _branches[_branches.Count - 1];
        }

        /// <summary>Appends to the last branch ({0} when there is none).</summary>
        public void Append(T data) => Append(data, _paths.Count == 0 ? new GH_Path(0) : _paths[_paths.Count - 1]);
        public void Append(T data, GH_Path path) => EnsurePath(path).Add(data);

        public List<T> get_Branch(int index) => _branches[index];
        IList IGH_Structure.get_Branch(int index) => _branches[index];

        public IEnumerable<IGH_Goo> AllData(bool skipNulls) =>
            _branches.SelectMany(b => b).Cast<IGH_Goo>().Where(g => !skipNulls || g != null);

        public IEnumerator<T> GetEnumerator() => _branches.SelectMany(b => b).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Grasshopper
{
    /// <summary>Tree of raw values (not goo), as scripts build it.</summary>
    public class DataTree<T>
    {
        private readonly Dictionary<GH_Path, List<T>> _branches = new Dictionary<GH_Path, List<T>>();

        /// <summary>Puts data at index in the branch of path, padding the branch with defaults when it is shorter.</summary>
        public void Insert(T data, GH_Path path, int index)
        {
            if (!_branches.TryGetValue(path, out var b)) _branches[path] = b = new List<T>();
            while (b.Count < index) b.Add(default);
            b.Insert(index, data);
        }
    }
}
