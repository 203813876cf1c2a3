/*
 * Keeps DBItem records in memory, indexed by component, component iteration, API key, API key plus
 * id, and node position. Put stamps each registration with an increasing order number, and every
 * index stores SortedDictionaries keyed by that number, so lookups return items in insertion
 * order. Delete undoes all of an item's registrations in every index. FindAvailableId and
 * GetUsedSubIds report which ids are taken, using per-key UsedIdIndex sets that Put and Delete
 * keep current. GetNode reuses or creates NODE records by proximity through a tolerance-sized
 * grid.
 */
using Newtonsoft.Json.Linq;
using GenWrapper;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrasshopperNorbeviaLink.LocalDB
{
    internal class LocalDBManager
    {
        private readonly Dictionary<Guid, SortedDictionary<long, DBItem>> _componentData = new Dictionary<Guid, SortedDictionary<long, DBItem>>();
        private readonly Dictionary<string, SortedDictionary<long, DBItem>> _apiKeyIndex = new Dictionary<string, SortedDictionary<long, DBItem>>();
        private readonly Dictionary<Tuple<string, int>, SortedDictionary<long, DBItem>> _idIndex = new Dictionary<Tuple<string, int>, SortedDictionary<long, DBItem>>();
        private readonly Dictionary<Tuple<Guid, int>, SortedDictionary<long, DBItem>> _iterationIndex = new Dictionary<Tuple<Guid, int>, SortedDictionary<long, DBItem>>();
        /// <summary>
        /// Iterations that currently hold items, per component, so FindAvailableId can walk a range
        /// of them with GetViewBetween.
        /// </summary>
        private readonly Dictionary<Guid, SortedSet<int>> _iterations = new Dictionary<Guid, SortedSet<int>>();
        /// <summary>
        /// Every order number under which an item was Put; the same item may be Put more than once,
        /// and Delete removes all of them.
        /// </summary>
        private readonly Dictionary<DBItem, List<long>> _registrations = new Dictionary<DBItem, List<long>>();
        private long _nextOrder;
        private readonly Dictionary<string, UsedIdIndex> _usedIds = new Dictionary<string, UsedIdIndex>();
        /// <summary>
        /// At most one cached allocation scope per API key; Put and Delete keep it in step so
        /// repeated FindAvailableId calls avoid rescanning.
        /// </summary>
        private readonly Dictionary<string, AllocationScope> _allocationScopes = new Dictionary<string, AllocationScope>();
        /// <summary>
        /// Spatial hash of NODE items by cell; _nodeCells records each order's cell for removal,
        /// and _unindexedNodes holds orders that could not be bucketed.
        /// </summary>
        private readonly Dictionary<Cell, SortedDictionary<long, DBItem>> _nodeGrid = new Dictionary<Cell, SortedDictionary<long, DBItem>>();
        private readonly Dictionary<long, Cell> _nodeCells = new Dictionary<long, Cell>();
        private readonly HashSet<long> _unindexedNodes = new HashSet<long>();
        /// <summary>
        /// -1 means no grid has been built yet, so Put skips grid upkeep until FindNearbyNode first
        /// builds it.
        /// </summary>
        private double _nodeGridCellSize = -1.0;

        /// <summary>
        /// Grid coordinates produced by Math.Floor, held as doubles and compared exactly on all
        /// three axes.
        /// </summary>
        private struct Cell : IEquatable<Cell>
        {
            internal double X;
            internal double Y;
            internal double Z;

            internal Cell(double x, double y, double z)
            {
                X = x;
                Y = y;
                Z = z;
            }

            public bool Equals(Cell other)
            {
                return X == other.X
                    && Y == other.Y
                    && Z == other.Z;
            }

            public override bool Equals(object obj)
            {
                return obj is Cell other && Equals(other);
            }

            public override int GetHashCode()
            {
                return ((X.GetHashCode() * 397) ^ Y.GetHashCode()) * 397
                    ^ Z.GetHashCode();
            }
        }

        /// <summary>
        /// Ids counted as taken for one component iteration: items of the same component from
        /// earlier iterations, plus other components' items unless OnlyComponent is set. Put and
        /// Delete reuse Includes to keep Ids current.
        /// </summary>
        private sealed class AllocationScope
        {
            internal Guid Component;
            internal int Iteration;
            internal bool OnlyComponent;
            internal readonly UsedIdIndex Ids = new UsedIdIndex();

            internal bool Includes(DBItem item)
            {
                return item.CompID == Component
                    ? item.CompIter < Iteration
                    : !OnlyComponent;
            }
        }

        private static void Add<TKey>(Dictionary<TKey, SortedDictionary<long, DBItem>> index, TKey key, long order, DBItem item)
        {
            if (!index.TryGetValue(key, out var values))
            {
                index[key] = values = new SortedDictionary<long, DBItem>();
            }
            values.Add(order, item);
        }

        /// <summary>
        /// Drops the key when its last entry goes, so ContainsKey on an index means a live item
        /// remains; Delete relies on that.
        /// </summary>
        private static void Remove<TKey>(Dictionary<TKey, SortedDictionary<long, DBItem>> index, TKey key, long order)
        {
            if (!index.TryGetValue(key, out var values)) return;
            values.Remove(order);
            if (values.Count == 0) index.Remove(key);
        }

        internal void Put(DBItem item)
        {
            long order = _nextOrder++;
            Add(_componentData, item.CompID, order, item);
            Add(_apiKeyIndex, item.APIKey, order, item);
            Add(_idIndex, Tuple.Create(item.APIKey, item.Id), order, item);
            Add(_iterationIndex, Tuple.Create(item.CompID, item.CompIter), order, item);
            if (!_iterations.TryGetValue(item.CompID, out var iterations))
            {
                _iterations[item.CompID] = iterations = new SortedSet<int>();
            }
            iterations.Add(item.CompIter);
            if (!_registrations.TryGetValue(item, out var registeredOrders))
            {
                _registrations[item] = registeredOrders = new List<long>();
            }
            registeredOrders.Add(order);

            // Ids are counted per registration, so an item Put twice needs both registrations
            // removed before its id is free.
            if (!_usedIds.TryGetValue(item.APIKey, out var usedIds))
            {
                _usedIds[item.APIKey] = usedIds = new UsedIdIndex();
            }
            usedIds.Add(item.Id);
            // A cached scope that covers this item is updated in place so it stays valid without a
            // rebuild.
            if (_allocationScopes.TryGetValue(item.APIKey, out var allocationScope)
                && allocationScope.Includes(item))
                allocationScope.Ids.Add(item.Id);
            // Before the grid exists nothing is added here; EnsureNodeGrid indexes all nodes when
            // it builds the grid.
            if (item.APIKey == "NODE" && _nodeGridCellSize > 0.0) AddToGrid(order, item);
        }

        internal List<DBItem> Get(string apiKey, List<int> ids = null)
        {
            if (!_apiKeyIndex.TryGetValue(apiKey, out var values))
                return new List<DBItem>();
            if (ids == null) return values.Values.ToList();

            var items = new List<KeyValuePair<long, DBItem>>();
            // Duplicate ids are collapsed so no item appears twice, and the merged matches are
            // sorted by order to restore insertion order across ids.
            foreach (var id in new HashSet<int>(ids))
            {
                if (_idIndex.TryGetValue(Tuple.Create(apiKey, id), out var idValues))
                    items.AddRange(idValues);
            }
            items.Sort((a, b) => a.Key.CompareTo(b.Key));
            return items.Select(x => x.Value).ToList();
        }

        internal List<DBItem> Get(Guid compId)
        {
            if (!_componentData.TryGetValue(compId, out var values))
                return new List<DBItem>();
            return values.Values.ToList();
        }

        internal DBItem Get(Guid compId, int compIter)
        {
            // Earliest-registered item of that iteration, or null.
            return _iterationIndex.TryGetValue(Tuple.Create(compId, compIter), out var values)
                ? values.First().Value
                : null;
        }

        internal void Remove(Guid compId)
        {
            Delete(compId);
        }

        internal void Clear()
        {
            _componentData.Clear();
            _apiKeyIndex.Clear();
            _idIndex.Clear();
            _iterationIndex.Clear();
            _iterations.Clear();
            _registrations.Clear();
            _usedIds.Clear();
            _allocationScopes.Clear();
            _nodeGrid.Clear();
            _nodeCells.Clear();
            _unindexedNodes.Clear();
            _nodeGridCellSize = -1.0;
            _nextOrder = 0;
        }

        internal void Delete(DBItem item)
        {
            if (!_registrations.TryGetValue(item, out var registeredOrders)) return;

            var iteration = Tuple.Create(item.CompID, item.CompIter);
            foreach (var order in registeredOrders)
            {
                Remove(_componentData, item.CompID, order);
                Remove(_apiKeyIndex, item.APIKey, order);
                Remove(_idIndex, Tuple.Create(item.APIKey, item.Id), order);
                Remove(_iterationIndex, iteration, order);
                // Decrements once per registration, matching the one increment per Put.
                _usedIds[item.APIKey].Remove(item.Id);
                if (_allocationScopes.TryGetValue(item.APIKey, out var allocationScope)
                    && allocationScope.Includes(item))
                    allocationScope.Ids.Remove(item.Id);
                if (_nodeCells.TryGetValue(order, out var nodeCell))
                {
                    Remove(_nodeGrid, nodeCell, order);
                    _nodeCells.Remove(order);
                }
                _unindexedNodes.Remove(order);
            }
            // Iteration and API key bookkeeping is trimmed only once every registration is gone,
            // using the empty-key removal in Remove.
            if (!_iterationIndex.ContainsKey(iteration))
            {
                var iterations = _iterations[item.CompID];
                iterations.Remove(item.CompIter);
                if (iterations.Count == 0) _iterations.Remove(item.CompID);
            }
            if (!_apiKeyIndex.ContainsKey(item.APIKey))
            {
                _usedIds.Remove(item.APIKey);
            }
            _registrations.Remove(item);
        }

        internal void Delete(Guid compId)
        {
            DeleteInternal(Get(compId));
        }

        internal void Delete(Guid compId, int compIter)
        {
            var item = Get(compId, compIter);
            if (item != null)
                Delete(item);
        }

        internal void Delete(List<Guid> compIds)
        {
            foreach (var compId in compIds)
            {
                Delete(compId);
            }
        }

        internal void DeleteInternal(List<DBItem> items)
        {
            foreach (var item in items)
            {
                Delete(item);
            }
        }

        internal void DeleteOverCompIter(Guid compGuid, int compIterMax)
        {
            DeleteInternal(Get(compGuid).Where(x => x.CompIter > compIterMax).ToList());
        }

        /// <summary>
        /// Collects every node id listed in each ELEM item's NODE array, then deletes unreferenced
        /// NODE items, except those whose CompApiKey is NODE.
        /// </summary>
        internal void DeleteFreeNodes()
        {
            var usingNodes = new HashSet<int>();

            foreach (var item in Get("ELEM"))
            {
                foreach (JToken tmp in (JArray)item.Data["NODE"])
                {
                    usingNodes.Add((int)tmp);
                }
            }

            DeleteInternal(Get("NODE").Where(x => x.CompApiKey != "NODE" && !usingNodes.Contains(x.Id)).ToList());
        }

        /// <summary>
        /// Returns the lowest id at or after start that is not taken. With neither flag set, every
        /// stored item of the key counts. Otherwise only items passing the AllocationScope rule
        /// count: the same component at an earlier iteration, or other components unless
        /// deleteTableFirst.
        /// </summary>
        internal int FindAvailableId(string apiKey, int start, Guid compId, int compIter, bool priorOnly, bool deleteTableFirst)
        {
            if (!priorOnly && !deleteTableFirst)
            {
                return _usedIds.TryGetValue(apiKey, out var usedIds) ? usedIds.FindFree(start) : start;
            }

            // If no counted item uses start itself, start is returned without touching the cached
            // scope.
            if (!_idIndex.TryGetValue(Tuple.Create(apiKey, start), out var item) || !item.Values.Any(x => x.CompID == compId ? x.CompIter < compIter : !deleteTableFirst)) return start;

            // The cached scope is reused only for the same component and mode, and only when
            // compIter has not moved backwards, because the scope can only gain ids here.
            if (!_allocationScopes.TryGetValue(apiKey, out var allocationScope)
                || allocationScope.Component != compId
                || allocationScope.OnlyComponent != deleteTableFirst
                || compIter < allocationScope.Iteration)
            {
                allocationScope = new AllocationScope
                {
                    Component = compId,
                    Iteration = compIter,
                    OnlyComponent = deleteTableFirst
                };
                if (_apiKeyIndex.TryGetValue(apiKey, out var values))
                {
                    foreach (var value in values.Values)
                    {
                        if (allocationScope.Includes(value))
                            allocationScope.Ids.Add(value.Id);
                    }
                }
                _allocationScopes[apiKey] = allocationScope;
            }
            else if (compIter > allocationScope.Iteration)
            {
                if (_iterations.TryGetValue(compId, out var iterations))
                {
                    foreach (var itr in iterations.GetViewBetween(allocationScope.Iteration, compIter - 1))
                    {
                        foreach (var added in _iterationIndex[Tuple.Create(compId, itr)].Values)
                        {
                            if (added.APIKey == apiKey)
                                allocationScope.Ids.Add(added.Id);
                        }
                    }
                }
                allocationScope.Iteration = compIter;
            }

            return allocationScope.Ids.FindFree(start);
        }

        /// <summary>
        /// SubIDs already used under one key and id, counted with the same rule as
        /// FindAvailableId's restricted path; empty when nothing uses the id.
        /// </summary>
        internal HashSet<int> GetUsedSubIds(string apiKey, int id, Guid compId, int compIter, bool deleteTableFirst)
        {
            return _idIndex.TryGetValue(Tuple.Create(apiKey, id), out var values)
                ? new HashSet<int>(values.Values.Where(x => x.CompID == compId ? x.CompIter < compIter : !deleteTableFirst).Select(x => x.SubID))
                : new HashSet<int>();
        }

        /// <summary>
        /// With autoAdd and fixId, only the node holding sttId is considered; if it is missing or
        /// at least tol away, a new node is created with sttId unchanged. Otherwise the
        /// earliest-registered node within tol is reused, or, when autoAdd is set, a new node takes
        /// the first free NODE id at or after sttId, with 0 moved to 1.
        /// </summary>
        internal DBItem GetNode(Point3d pt, Guid compId, string compApiKey, int sttId, bool autoAdd = false, bool fixId = false)
        {
            double tol = Components.NorbeviaSettingOption.INSTANCE.LengthTol;
            if (autoAdd & fixId)
            {
                if (_idIndex.TryGetValue(Tuple.Create("NODE", sttId), out var exists))
                {
                    var item = exists.First().Value;
                    if (pt.DistanceTo(NodePoint(item)) < tol) return item;
                }
            }
            else
            {
                var item = FindNearbyNode(pt, tol);
                if (item != null) return item;
                if (!autoAdd) return null;
                if (sttId == 0) sttId++;
                sttId = FindAvailableId("NODE", sttId, compId, -1, false, false);
            }

            var data = new JObject { { "X", pt.X }, { "Y", pt.Y }, { "Z", pt.Z } };
            var node = new DBItem("NODE", compId, sttId, data, -1, 0, compApiKey);
            Put(node);
            return node;
        }

        private static Point3d NodePoint(DBItem item)
        {
            return new Point3d(
                item.Data["X"].Value<double>(),
                item.Data["Y"].Value<double>(),
                item.Data["Z"].Value<double>());
        }

        /// <summary>
        /// Floors each coordinate divided by the cell size; fails for invalid points or cells at or
        /// beyond the fixed magnitude bound.
        /// </summary>
        private bool TryCell(Point3d point, out Cell cell)
        {
            cell = new Cell(
                Math.Floor(point.X / _nodeGridCellSize),
                Math.Floor(point.Y / _nodeGridCellSize),
                Math.Floor(point.Z / _nodeGridCellSize));
            return point.IsValid
                && Math.Abs(cell.X) < 1.125899906842624e+15
                && Math.Abs(cell.Y) < 1.125899906842624e+15
                && Math.Abs(cell.Z) < 1.125899906842624e+15;
        }

        /// <summary>
        /// Unbucketed nodes make FindNearbyNode fall back to a linear scan so they are still found.
        /// </summary>
        private void AddToGrid(long order, DBItem item)
        {
            if (TryCell(NodePoint(item), out var cell))
            {
                Add(_nodeGrid, cell, order, item);
                _nodeCells[order] = cell;
            }
            else
            {
                _unindexedNodes.Add(order);
            }
        }

        /// <summary>
        /// The 1e-9 floor keeps the division in TryCell finite; any change in tolerance rebuilds
        /// the whole grid.
        /// </summary>
        private void EnsureNodeGrid(double tol)
        {
            double cellSize = Math.Max(tol, 1e-9);
            if (_nodeGridCellSize == cellSize) return;

            _nodeGridCellSize = cellSize;
            _nodeGrid.Clear();
            _nodeCells.Clear();
            _unindexedNodes.Clear();
            if (_apiKeyIndex.TryGetValue("NODE", out var nodes))
            {
                foreach (var node in nodes)
                    AddToGrid(node.Key, node.Value);
            }
        }

        private DBItem FindNearbyNode(Point3d pt, double tol)
        {
            if (!_apiKeyIndex.TryGetValue("NODE", out var nodes)) return null;
            // Zero, negative, NaN or infinite tolerances cannot size a grid, so a linear scan in
            // insertion order is used.
            if (!(tol > 0.0) || double.IsInfinity(tol))
                return nodes.Values.FirstOrDefault(x => pt.DistanceTo(NodePoint(x)) < tol);

            EnsureNodeGrid(tol);
            if (!TryCell(pt, out var cell) || _unindexedNodes.Count > 0)
                return nodes.Values.FirstOrDefault(x => pt.DistanceTo(NodePoint(x)) < tol);

            DBItem found = null;
            long bestOrder = long.MaxValue;
            // The cell edge is at least tol, so a node closer than tol lies in pt's cell or one of
            // its 26 neighbours; e.g. with tol 0.01, X 0.015 falls in cell 1 and X 0.006 in cell
            // 0.
            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dy = -1; dy <= 1; dy++)
                {
                    for (int dz = -1; dz <= 1; dz++)
                    {
                        var cellKey = new Cell(cell.X + dx, cell.Y + dy, cell.Z + dz);
                        if (!_nodeGrid.TryGetValue(cellKey, out var cellNodes))
                            continue;
                        foreach (var node in cellNodes)
                        {
                            // Cell entries run in order, so the rest of a cell is skipped once the
                            // best hit is earlier; the result matches the linear scan's first hit.
                            if (node.Key >= bestOrder)
                                break;
                            if (pt.DistanceTo(NodePoint(node.Value)) >= tol)
                                continue;
                            found = node.Value;
                            bestOrder = node.Key;
                            break;
                        }
                    }
                }
            }
            return found;
        }

        internal void Init(List<Guid> compIds)
        {
            var keep = new HashSet<Guid>(compIds);
            // Deletes the items of every component not listed in compIds.
            Delete(_componentData.Keys.Where(x => !keep.Contains(x)).ToList());
        }

        internal void ClearFixed()
        {
            // Deletes every item flagged Fixed, under any API key.
            DeleteInternal(_apiKeyIndex.Values.SelectMany(x => x.Values).Where(x => x.Fixed).ToList());
        }
    }
}
