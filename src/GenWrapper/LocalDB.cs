/*
 * Keeps a per-activation cache of JSON tables fetched by key from a remote database through a
 * NorbeviaCommand, and maps 3D points to node numbers. Read fetches each table once, checking the
 * unit table first so UnitFactor is current, and stores the response in two objects; Get and
 * GetSource read through it. GetNode builds a number-to-point map from the NODE table on first
 * use, matches points within a 10 mm tolerance, can allocate new numbers, and marks NODE in the
 * changed list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Rhino.Geometry;
using static GenWrapper.NorbeviaLink;
using Rhino.Geometry.Collections;
using System.Runtime.Remoting.Messaging;
using Newtonsoft.Json.Linq;



namespace GenWrapper
{
    class LocalDB
    {
        NorbeviaCommand _cmd;
        List<string> _itemList;
        JObject _db;
        JObject _dbSource;
        bool _activated = false;
        /// <summary>
        /// Millimetres per database length unit, set by CheckConnection; stays 1 until a table is
        /// first fetched.
        /// </summary>
        double _unitFactor = 1;
        /// <summary>
        /// Null means not built yet; activation and deactivation set it to null so BuildNodeMap
        /// reloads it.
        /// </summary>
        Dictionary<int, Point3d> _nodeMap = new Dictionary<int, Point3d>();
        /// <summary>
        /// Keys marked by Change, in first-marked order and without duplicates.
        /// </summary>
        List<string> _changed;


        public bool Activated { get { return _activated; } }

        public double UnitFactor { get { return _unitFactor;} }


        /// <summary>
        /// Returns early while active so caches survive repeated calls; the first call after
        /// DeActivate starts with a new command, empty caches and an empty changed list.
        /// </summary>
        internal void Activate(bool force = false) 
        {
            if (_activated) return;

            _cmd = new NorbeviaCommand();
            _itemList = new List<string>();
            _db = new JObject();
            _dbSource = new JObject();
            
            _activated = true;
            _nodeMap = null;
            _changed = new List<string>();
        }

        internal void DeActivate() 
        {
            _activated = false;
            _nodeMap = null;
        }

        void BuildNodeMap()
        {
            if (_nodeMap != null) return;

            _nodeMap = new Dictionary<int, Point3d>();
            Read("NODE");
            var node = Get("NODE");
            _nodeMap.Clear();
            // Each property is named by a node number and holds X, Y and Z; int.Parse throws on a
            // name that is not an integer.
            foreach (var t in node["NODE"])
            {
                var prop = (JProperty)t;
                int nodeNum = int.Parse(prop.Name);
                double x = prop.Value.Value<double>("X");
                double y = prop.Value.Value<double>("Y");
                double z = prop.Value.Value<double>("Z");
                Point3d pt = new Point3d(x, y, z);
                _nodeMap.Add(nodeNum, pt);
            }
        }

        internal JToken Get(string key)
        {
            Read(key);
            return _db[key];
        }

        internal List<string> GetChanged()
        {
            Activate();
            return _changed;
        }
        // if key is already exist, nothing happen.
        internal void Read(string key)
        {
            Activate();

            JObject rs;
            // Cached keys return without contacting the server, so the unit factor is refreshed
            // only on uncached reads.
            if (_db.ContainsKey(key)) return;
            if (!CheckConnection()) { throw new Exception("Connection Error"); }


            if (!_cmd.Get("/DB/" + key, out rs)) { throw new Exception("Connection Error"); }

            _db.Add(key, rs);
            _dbSource.Add(key, new JObject(rs));
        }

        private bool CheckConnection() {
            JObject object_unit;
            if (!_cmd.Get("/DB/UNIT", out object_unit))
                return false;

            var dist = (object_unit["UNIT"]["1"]["DIST"]).Value<string>();
            _unitFactor = 1.0;

            // For example "FT" gives 304.8 mm per unit; any unlisted unit throws instead of
            // keeping the default.
            switch (dist)
            {
                case "M":
                    _unitFactor = 1E+3;
                    break;
                case "CM":
                    _unitFactor = 1E+2;
                    break;
                case "MM":
                    _unitFactor = 1.0;
                    break;
                case "FT":
                    _unitFactor = 30.48 * 1E+1;
                    break;
                case "IN":
                    _unitFactor = 2.54 * 1E+1;
                    break;
                default:
                    throw new Exception($"Invalid Unit : {dist}");
            }

            return true;
        }

        internal int GetNode(Point3d pt, bool autoAdd)
        {
            Activate();
            BuildNodeMap();

            // check exist
            double tol = 10.0 / _unitFactor;

            // The tolerance is 10 mm in database units, e.g. for "M" 10/1000 = 0.01, and the first
            // node in enumeration order within it wins.
            foreach (var node in _nodeMap)
            {
                if (node.Value.DistanceTo(pt) < tol)
                {
                    return node.Key;
                }
            }

            // 0 means no matching node was found.
            if (!autoAdd) return 0;

            // realible than _nodeMap.Count + 1;
            Change("NODE");

            // Picks the smallest unused positive number, e.g. keys 1, 2, 4 give 3; the new point
            // then goes into _nodeMap so later calls in this activation match it.
            int nodeNum = 1;
            while (_nodeMap.ContainsKey(nodeNum))
                nodeNum++;

            _nodeMap.Add(nodeNum, pt);

            return nodeNum;
        }

        internal void Change(string key)
        {
            if (_changed.Contains(key)) return;
            _changed.Add(key);
        }

        internal JToken GetSource(string item)
        {
            Read(item);
            // Reads through the cache like Get, but returns the second object stored by Read.
            return _dbSource[item];
        }
    }
}
