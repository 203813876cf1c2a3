/*
 * Keeps a client-side cache of structural model records, grouped by API key such as NODE or ELEM,
 * and syncs it with a REST service over HTTP. The static NorbeviaLink methods lock the one shared
 * LocalModel and forward to it. LocalModel holds records staged by components in _dbLocal and a
 * per-activation snapshot of server records in _dbServer, and sends its changes through
 * NorbeviaCommand. Post, Put or GetNode stage records marked ToAdd; an Update or Delete pass then
 * sends PUT, POST and DELETE requests key by key, mirrors what it sent into the snapshot and drops
 * it from the cache. Update, Init, UpdateEnd and the list- or key-taking Delete end by
 * deactivating, which discards the snapshot and node cache so the next call reads the server
 * again.
 */
using GrasshopperNorbeviaLink;
using Newtonsoft.Json.Linq;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace GenWrapper
{
  /// <summary>
  /// Every entry point takes the lock on the shared model before forwarding, so calls from
  /// different threads run one at a time against the same caches.
  /// </summary>
  internal class NorbeviaLink
  {
    /// <summary>
    /// The single model shared by all callers; it lives for the whole process, so its local cache
    /// persists across update passes until a send, a delete or Init removes entries.
    /// </summary>
    private static LocalModel _model = new LocalModel();

    private static LocalModel Model
    {
      get
      {
        lock (_model) { return _model; }
      }
    }
    private static NorbeviaCommand _cmd = new NorbeviaCommand();

    internal static bool Delete(Guid compId, string command)
    {
      lock (Model)
        return Model.Delete(compId, command);
    }


    private static bool CheckLazyUpdate(string command)
    {
      return true;
    }

    internal static bool Get(string command, out JObject result)
    {
      lock (Model)
        return Model.Get(command, out result);
    }

    internal static bool GetIDData(string command, out List<DBItem> result)
    {
      lock (Model)
        return Model.GetIDData(command, out result);
    }

    /// <summary>
    /// Stages only; the server sees these records after an Update pass sends them.
    /// </summary>
    internal static bool Post(Guid compId, string command, JObject json)
    {
      lock (Model)
        return Model.Post(compId, command, json);
    }
    internal static bool Put(Guid compId, string command, JObject json, bool assign = true)
    {
      lock (Model)
        return Model.Put(compId, command, json, assign);
    }

    /// <summary>
    /// Returns the id of an existing node within the length tolerance of pt, or stages a new one;
    /// LocalModel.GetNode shows how the id is chosen.
    /// </summary>
    internal static int GetNodeIndex(Guid compId, Point3d pt, int sttId = 1, bool autoAdd = true)
    {
      lock (Model)
        return Model.GetNode(compId, pt, autoAdd, sttId);
    }

    /// <summary>
    /// Call after a series of Get, Post, Put or GetNodeIndex calls so that the next series reads
    /// fresh server data and rebuilds the node cache.
    /// </summary>
    internal static void UpdateEnd()
    {
      lock (Model)
        Model.UpdateEnd();
    }

    /// <summary>
    /// Sends the data of every component in the active document, as the Model Builder's button
    /// does for its inputs.
    /// </summary>
    internal static void UpdateNow()
    {
      var dataList = Grasshopper.Instances.ActiveCanvas.Document.Objects
        .OfType<GrasshopperNorbeviaLink.Base.MComponentBase3>().Select(x => x.Data).ToList();
      GrasshopperNorbeviaLink.Base.NorbeviaModelManger.Instance.Update(dataList);
    }

    internal static void Init(List<GrasshopperNorbeviaLink.Components.MData> dataList)
    {
      lock (Model)
        Model.Init(dataList);
    }

    internal static void Update(List<GrasshopperNorbeviaLink.Components.MData> dataList)
    {
      lock (Model)
        Model.Update(dataList);
    }


    internal static void Delete(List<GrasshopperNorbeviaLink.Components.MData> dataList, bool deleteFreeNode = false)
    {
      lock (Model)
        Model.Delete(dataList, deleteFreeNode);
    }

    internal static void Delete(string key, Guid compId)
    {
      lock (Model)
        Model.Delete(key, compId);
    }

    internal static bool CheckExist(Guid componentGuid, int itemkey, List<int> subIdList)
    {
      lock (Model)
        return Model.CheckExist(componentGuid, itemkey, subIdList);
    }

    internal static JObject CheckConnection()
    {
      lock (Model)
        return Model.CheckConnection();
    }
    
    
    /// <summary>
    /// Holds no lock of its own; callers reach it through NorbeviaLink, which locks it around every
    /// call.
    /// </summary>
    private class LocalModel
    {
      NorbeviaCommand _cmd = new NorbeviaCommand();
      private bool _activated;
      /// <summary>
      /// Staged records per API key, keyed by record id; entries survive deactivation and stay
      /// until sent, deleted or pruned by Init.
      /// </summary>
      Dictionary<string, Dictionary<int, DBItem>> _dbLocal = new Dictionary<string, Dictionary<int, DBItem>>();

      /// <summary>
      /// Server records per API key as JSON keyed by id string, filled lazily by ReadSource; null
      /// while deactivated.
      /// </summary>
      Dictionary<string, JObject> _dbServer = new Dictionary<string, JObject>();
      private double _unitFactor;
      /// <summary>
      /// Node id to point, used by GetNode's tolerance search; null until first needed in an
      /// activation.
      /// </summary>
      private Dictionary<int, Point3d> _nodeDic;

      public bool Activated
      {
        get { return _activated; }
      }
      /// <summary>
      /// Creates an empty server snapshot only on the first call after DeActivate; later calls keep
      /// it, so within one activation each key is fetched from the server at most once.
      /// </summary>
      private void Activate(bool force = false)
      {
        if (_activated) return;
        _activated = true;

        _dbServer = new Dictionary<string, JObject>();
      }

      /// <summary>
      /// With _dbServer null, every snapshot read must follow an Activate; dropping _nodeDic makes
      /// BuildNodeDic rebuild from fresh data next time.
      /// </summary>
      public void DeActivate()
      {
        _activated = false;
        _dbServer = null;
        _nodeDic = null;
      }
      /// <summary>
      /// Creates an empty per-key cache on first use, so callers never get null and the new
      /// dictionary stays in _dbLocal for later calls.
      /// </summary>
      private Dictionary<int, DBItem> GetLocalDB(string key)
      {
        if (!_dbLocal.ContainsKey(key))
        {
          _dbLocal.Add(key, new Dictionary<int, DBItem>());
        }
        return _dbLocal[key];
      }
      /// <summary>
      /// Returns at once if the key was already read in this activation. The response may wrap the
      /// records under the key itself or its upper-case form, and then that inner object is stored;
      /// otherwise the whole response is stored. A failed request leaves an empty object, so the
      /// key's snapshot is empty, while a missing URL or API key throws.
      /// </summary>
      private void ReadSource(string key)
      {
        if (_dbServer.ContainsKey(key)) return;
        _cmd.Get($"/DB/{key}", out JObject jSOn);
        if (jSOn.ContainsKey(key))
        {
          jSOn = jSOn[key] as JObject;
        }
        else if (jSOn.ContainsKey(key.ToUpper()))
        {
          jSOn = jSOn[key.ToUpper()] as JObject;

        }
        _dbServer.Add(key, new JObject(jSOn));
      }

      /// <summary>
      /// Returns the first cached node whose distance to pt is below the LengthTol setting,
      /// checking staged and server nodes alike. Without a match it returns -1 when autoAdd is
      /// false; otherwise it takes the lowest free id not below sttId or 1, stages the node as a
      /// ToAdd record through Post and adds it to the node cache so the next nearby point reuses
      /// it. For example, with nodes 1, 2 and 4 and sttId 1 the new node gets 3; with sttId 0 the
      /// search still starts at 1.
      /// </summary>
      public int GetNode(Guid compId, Point3d pt, bool autoAdd, int sttId)
      {
        Activate();
        BuildNodeDic();
        double tol = GrasshopperNorbeviaLink.OptionBase<GrasshopperNorbeviaLink.Components.NorbeviaSettingOption>.INSTANCE.LengthTol;

        foreach (var id in _nodeDic.Keys)
        {
          var nodePt = _nodeDic[id];
          // Strict comparison: a point exactly at the tolerance distance does not match.
          if (pt.DistanceTo(nodePt) < tol)
          {
            return id;
          }
        }
        if (!autoAdd)
          return -1;

        int index = Math.Max(sttId, 1);

        while (_nodeDic.ContainsKey(index))
        {
          index++;
        }
        // Builds {"5":{"X":..,"Y":..,"Z":..}} for id 5, the id-keyed shape that Post expects.
        JObject nodeJSon = new JObject();
        nodeJSon.Add("X", pt.X);
        nodeJSon.Add("Y", pt.Y);
        nodeJSon.Add("Z", pt.Z);
        JObject json = new JObject();
        json.Add(index.ToString(), nodeJSon);
        Post(compId, "/DB/NODE", json);
        _nodeDic.Add(index, pt);
        return index;

      }

      /// <summary>
      /// Built once per activation from the merged staged and server NODE records, skipping those
      /// marked ToRemove and those with null data. Each remaining record must hold numeric X, Y and
      /// Z values.
      /// </summary>
      private void BuildNodeDic()
      {
        if (null != _nodeDic)
          return;
        _nodeDic = new Dictionary<int, Point3d>();

        var db = GetDBAll("NODE", true);
        List<int> keyList = new List<int>();
        foreach (var item in db.Values)
        {
          keyList.Add(item.Id);
          JObject data = item.Data;
          if (data == null) continue;
          double x = data["X"].Value<double>();
          double y = data["Y"].Value<double>();
          double z = data["Z"].Value<double>();

          Point3d pt = new Point3d(x, y, z);
          _nodeDic.Add(item.Id, pt);
        }
      }

      /// <summary>
      /// Returns the live snapshot object, so edits made through it change the cached server state
      /// for the rest of the activation.
      /// </summary>
      private JObject GetServerDB(string item)
      {
        ReadSource(item);
        return _dbServer[item];
      }
      /// <summary>
      /// Parses ids from the command and drops from the local cache only those the server snapshot
      /// lacks, so a staged record that also exists on the server stays cached. No request is sent,
      /// a command without ids changes nothing, and the result is always true.
      /// </summary>
      internal bool Delete(Guid compId, string command)
      {
        Activate();
        string key;
        List<int> ids;
        GetKey(command, out key, out ids);

        var local = GetLocalDB(key);
        var server = GetServerDB(key);
        server.GetKeyList();

        if (ids.Count != 0)
        {
          foreach (var id in ids)
          {
            if (!server.ContainsKey(id.ToString()))
            {
              local.Remove(id);
            }
          }
        }
        return true;
      }


      /// <summary>
      /// Answers from the merged view of staged and server records, excluding ToRemove ones, with
      /// no request beyond the first read of the key. Each entry comes back keyed by id with a
      /// COMPONENT_ID field; server-only records carry Guid.Empty. With ids in the command only
      /// those are returned, and ids not found are simply absent.
      /// </summary>
      internal bool Get(string command, out JObject result)
      {
        Activate();
        result = null;
        string key;
        List<int> ids;
        GetKey(command, out key, out ids);

        var db = GetDBAll(key, true);
        JObject j = new JObject();

        if (ids.Count == 0)
        {
          foreach (var item in db.Values)
          {
            JObject data = item.Data;
            // The item is given a fresh copy while data keeps the object handed out, so stamping
            // COMPONENT_ID below marks only the returned object, not the item's own data.
            if (item.Data != null)
            {
              item.Data = new JObject(item.Data);
            }
            if(data!=null)
              data["COMPONENT_ID"] = item.CompID.ToString(); 

            // Records with null data appear with a null value instead of being skipped.
            j.Add(item.Id.ToString(), data);
          }
        }
        else
        {
          foreach (var item in db.Values)
          {
            if (ids.Contains(item.Id))
            {
              JObject data = item.Data;
              if (item.Data != null)
              {
                item.Data = new JObject(item.Data);
              }
              if (data != null)
                data["COMPONENT_ID"] = item.CompID.ToString();

              j[item.Id.ToString()] = data;
            }
          }
        }
        Console.WriteLine(j.Count);
        result = j;
        return true;
      }

      /// <summary>
      /// Splits a command such as "/DB/NODE/1,2,3" on slashes, dropping empty parts, into DB, NODE
      /// and 1,2,3: the second part, upper-cased, becomes the key and a third part, if present, is
      /// parsed as comma-separated integer ids. A command with fewer than two parts or a
      /// non-integer id throws.
      /// </summary>
      private void GetKey(string command, out string key, out List<int> ids)
      {
        var keyS = command.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        key = keyS[1].ToUpper();
        ids = new List<int>();
        if (keyS.Length > 2)
        {
          ids = keyS[2].Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x)).ToList();
        }
      }

      /// <summary>
      /// An id not yet in the local cache gets a new record there. Each record is marked ToAdd
      /// under CompId.
      /// </summary>
      internal bool Post(Guid CompId, string command, JObject json, bool assign = true)
      {
        Activate();
        if (json == null)
          return false;
        string key;
        List<int> ids;
        GetKey(command, out key, out ids);

        var db = GetLocalDB(key);


        // Each top-level property is one record: its name is the integer id and its value the
        // record object.
        foreach (var item in json)
        {
          JObject j = item.Value as JObject;
          int id = int.Parse(item.Key);
          if (!db.ContainsKey(id))
            db.Add(id, new DBItem(key, CompId, id, j));
          if (db.ContainsKey(id))
          {
            var dbItem = db[id];
            dbItem.Id = id;

            // When the record already holds an ITEMS array, the incoming record is cloned and
            // stored items whose ID it lacks are appended, so items merge by ID with incoming
            // values winning. Stored IDs 1 and 2 with incoming IDs 2 and 3 give 2 (incoming), 3,
            // then 1. A record just added holds the incoming object itself, so nothing is
            // appended.
            JArray itemDataJson = dbItem.Data["ITEMS"] as JArray;
            if(itemDataJson!=null)
            {
              j = j.DeepClone() as JObject;
              JArray itemjson = j["ITEMS"] as JArray;

              List<int> jsonIdList = new List<int>();
              foreach (var jsonItem in itemjson)
              {
                int jsonId = jsonItem["ID"].Value<int>();
                jsonIdList.Add(jsonId);
              }
              foreach (var jsonItem in itemDataJson)
              {
                int jsonId = jsonItem["ID"].Value<int>();
                if (!jsonIdList.Contains(jsonId))
                {
                  itemjson.Add(jsonItem);
                }
              }
            }
            dbItem.Data = j;
            // An earlier component's claim on the same id is replaced by this caller's.
            dbItem.Status = DBStatus.ToAdd;
            dbItem.CompID = CompId;
          }
        }
        return true;
      }

      /// <summary>
      /// Stages records exactly as Post does, with the same ITEMS merge, ToAdd status and component
      /// reassignment; nothing is sent until an Update pass.
      /// </summary>
      internal bool Put(Guid CompId, string command, JObject json, bool assign)
      {
        Activate();
        if (json == null)
          return false;
        string key;
        List<int> ids;
        GetKey(command, out key, out ids);

        var db = GetLocalDB(key);

        foreach (var item in json)
        {
          JObject j = item.Value as JObject;
          int id = int.Parse(item.Key);
          if (!db.ContainsKey(id))
            db.Add(id, new DBItem(key, CompId, id, j));
          if (db.ContainsKey(id))
          {
            var dbItem = db[id];
            dbItem.Id = id;

            JArray itemDataJson = dbItem.Data["ITEMS"] as JArray;
            if(itemDataJson!=null)
            {
              j = j.DeepClone() as JObject;
              JArray itemjson = j["ITEMS"] as JArray;
              List<int> jsonIdList = new List<int>();
              foreach(var jsonItem in itemjson)
              {
                int jsonId = jsonItem["ID"].Value<int>();
                jsonIdList.Add(jsonId);
              }
              foreach(var jsonItem in itemDataJson)
              {
                int jsonId = jsonItem["ID"].Value<int>();
                if(!jsonIdList.Contains(jsonId))
                {
                  itemjson.Add(jsonItem);
                }
              }
            }
            dbItem.Data = j;
            dbItem.Status = DBStatus.ToAdd;
            dbItem.CompID = CompId;
          }
        }
        return true;
      }

      /// <summary>
      /// Ends a session of staging calls: the next call reads the server again and rebuilds the
      /// node cache.
      /// </summary>
      internal void UpdateEnd()
      {
        DeActivate();
      }

      /// <summary>
      /// Splits keys between two id-keyed objects: ids only in source go to deletedIds, ids only in
      /// target go to add, and every target id also in source goes to modify whether or not its
      /// value changed. Target ids 1, 2 and source ids 2, 3 give add 1, modify 2 and deleted 3.
      /// </summary>
      private void Compare(JObject target, JObject source, out JObject modify, out JObject add, out List<string> deletedIds)
      {
        modify = new JObject();
        add = new JObject();
        deletedIds = new List<string>();

        Dictionary<string, JObject> dicTarget = new Dictionary<string, JObject>();
        foreach (var itm in target)
        {
          string key = itm.Key;
          JObject j = itm.Value as JObject;
          dicTarget.Add(key, j);
        }


        Dictionary<string, JObject> dicSource = new Dictionary<string, JObject>();
        foreach (var itm in source)
        {
          string key = itm.Key;
          JObject j = itm.Value as JObject;
          dicSource.Add(key, j);
        }

        deletedIds = dicSource.Keys.Where(x => !dicTarget.ContainsKey(x)).ToList();
        var newIds = dicTarget.Keys.Where(x => !dicSource.ContainsKey(x)).ToList();

        add = new JObject();
        foreach (var key in newIds)
        {
          add.Add(key, dicTarget[key]);
        }



        foreach (var itm in target)
        {
          if (newIds.Contains(itm.Key)) continue;
          modify.Add(itm.Key, itm.Value);
        }
      }

      /// <summary>
      /// Collects the distinct node ids referenced by the NODE arrays of every ELEM record not
      /// marked ToRemove, staged or on the server. Zero entries are skipped, and records without
      /// data or without a NODE array add nothing. A pair whose second name is KEY would count the
      /// record's own id instead.
      /// </summary>
      List<int> FindUsingNodeIds(bool skipInComponent = false)
      {
        List<Tuple<string, string>> checkList = new List<Tuple<string, string>>();
        checkList.Add(new Tuple<string, string>("ELEM", "NODE"));

        List<int> usingIds = new List<int>();

        foreach (var item in checkList)
        {
          var db = GetDBAll(item.Item1, true);
          foreach (var dbItem in db.Values)
          {
            if (item.Item2 == "KEY")
            {
              usingIds.Add(dbItem.Id);
            }
            else
            {
              var j = dbItem.Data;
              if (j == null)
                continue;
              var nodeJSon = j[item.Item2];
              if (nodeJSon == null) continue;

              if (nodeJSon is JArray)
              {
                var vals = (nodeJSon as JArray);
                foreach (var v in vals)
                {
                  int nodeId = v.Value<int>();
                  if (nodeId == 0) continue;
                  usingIds.Add(nodeId);
                }
              }
            }
          }
        }
        usingIds = usingIds.Distinct().ToList();

        return usingIds;
      }


      /// <summary>
      /// Server keys must all be integers, because int.Parse runs on each one. The result is a copy
      /// of the local dictionary with the server records it lacks added as stored (DB) items, so
      /// pending local edits win and callers can change it without touching the cache.
      /// </summary>
      private Dictionary<int, DBItem> GetDBAll(string apiKey, bool exceptRemove = false)
      {

        // Reading the server first makes sure the key's snapshot exists before it is merged with
        // the staged records.
        var server = GetServerDB(apiKey);
        var local = new Dictionary<int, DBItem>(GetLocalDB(apiKey));

        foreach (var itm in server)
        {
          int id = int.Parse(itm.Key);
          if (!local.ContainsKey(id))
            local.Add(id, new DBItem(apiKey, Guid.Empty, id, itm.Value.DeepClone() as JObject) { Status = DBStatus.DB });
        }
        // With exceptRemove, ToRemove records are left out of the result; without it the merged
        // copy is returned whole.
        Dictionary<int, DBItem> newDic = new Dictionary<int, DBItem>();
        if (exceptRemove)
        {
          foreach (var itm in local)
          {
            if (itm.Value.Status != DBStatus.ToRemove)
            {
              newDic.Add(itm.Key, itm.Value);
            }
          }
        }

        return exceptRemove ? newDic : local;
      }

      /// <summary>
      /// Sends the given component data to the server key by key, runs tool components, clears
      /// unreferenced nodes and then deactivates. NODE is added whenever ELEM is present, and keys
      /// run NODE, ELEM, STLD, then any other key, because IndexOf gives 2, 1 and 0 for the listed
      /// keys and -1 for the rest; keys ELEM and STLD become NODE, ELEM, STLD. Any exception skips
      /// the remaining steps and the log, but DeActivate still runs.
      /// </summary>
      internal void Update(List<GrasshopperNorbeviaLink.Components.MData> dataList)
      {
        Activate();

        try
        {
          var compId = dataList.Select(x => x.ComponentId).Distinct().ToList();
          {
            var apiKeys = dataList.Select(x => x.APIKEY).Distinct().ToList();
            if (apiKeys.Contains("ELEM") && !apiKeys.Contains("NODE"))
              apiKeys.Add("NODE");

            List<string> orderList = new List<string>();
            orderList.Add("STLD");
            orderList.Add("ELEM");
            orderList.Add("NODE");

            apiKeys = apiKeys.OrderByDescending(x => orderList.IndexOf(x)).ToList();

            foreach (var apiKey in apiKeys)
            {
              // Tool components are left out here and handled below; a key with no plain data,
              // such as an added NODE with no NODE entries, sends nothing through UpdateDB.
              var dataListEach = dataList.Where(x => x.APIKEY == apiKey && !x.IsToolComp).ToList();

              if (dataListEach.Count > 0)
                UpdateDB(compId, apiKey, dataListEach);
              var toolComp = dataList.Where(x => x.APIKEY == apiKey && x.IsToolComp).Select(x => x.ComponentId).Distinct().ToList();
              if (toolComp.Count > 0)
              {
                foreach (var id in toolComp)
                {
                  // Tool components are looked up on the active canvas and their button action is
                  // run; ids not found there, or of another type, are passed over by the null
                  // check.
                  var comp = Grasshopper.Instances.ActiveCanvas.Document.FindComponent(id) as GrasshopperNorbeviaLink.Components.MToolComponentBase;
                  comp?.OnButtonClick();
                }
              }
            }
            // Runs after the ELEM records have been mirrored into the snapshot, so nodes those
            // elements now use count as used.
            if (apiKeys.Contains("ELEM"))
            {
              RemoveFreeNodes();
            }
          }

          LogSender.SendLog(dataList.Select(x => (x.CompName, x.ComponentId)).Distinct().ToList());
        }
        catch (Exception ex)
        {

        }
        DeActivate();
      }

      /// <summary>
      /// Deletes the given records key by key in the same NODE, ELEM, STLD order as Update, then
      /// clears unused nodes when ELEM is involved or deleteFreeNode is set. Unlike Update,
      /// DeleteDB runs for every key even when it has no entries, which still removes the
      /// components' ToRemove records. DeActivate runs even after an exception.
      /// </summary>
      internal void Delete(List<GrasshopperNorbeviaLink.Components.MData> dataList, bool deleteFreeNode = false)
      {
        Activate();

        try
        {
          var compId = dataList.Select(x => x.ComponentId).Distinct().ToList();
          var apiKeys = dataList.Select(x => x.APIKEY).Distinct().ToList();
          if (apiKeys.Contains("ELEM") && !apiKeys.Contains("NODE"))
            apiKeys.Add("NODE");

          {
            List<string> orderList = new List<string>();
            orderList.Add("STLD");
            orderList.Add("ELEM");
            orderList.Add("NODE");

            apiKeys = apiKeys.OrderByDescending(x => orderList.IndexOf(x)).ToList();

            foreach (var apiKey in apiKeys)
            {
              var dataListEach = dataList.Where(x => x.APIKEY == apiKey).ToList();
              DeleteDB(compId, apiKey, dataListEach);
            }
            if (apiKeys.Contains("ELEM") | deleteFreeNode)
            {
              RemoveFreeNodes(deleteFreeNode);
            }
          }
        }
        catch (Exception ex)
        {

        }
        DeActivate();
      }

      /// <summary>
      /// Deletes from the server every NODE in the snapshot that no live ELEM references, in one
      /// request such as "/DB/NODE/4,9,", and removes those ids from the snapshot. No request is
      /// sent when no node is free. Staged local nodes are kept unless clearFreeNode is set, in
      /// which case unreferenced ones are dropped from the cache too.
      /// </summary>
      private void RemoveFreeNodes(bool clearFreeNode = false)
      {
        List<int> usingIds = FindUsingNodeIds(clearFreeNode);

        var allServer = GetServerDB("NODE");
        var local = GetLocalDB("NODE");

        allServer.GetKeyList();
        List<int> idRemove = new List<int>();
        foreach (var itm in allServer)
        {
          int id = int.Parse(itm.Key);
          if (!usingIds.Contains(id))
          {
            idRemove.Add(id);
          }
        }
        if (idRemove.Count > 0)
        {
          string cmd = $"/DB/NODE/";
          foreach (var id in idRemove)
          {
            cmd += $"{id},";
          }
          _cmd.Delete(cmd);
        }

        foreach (var id in idRemove)
        {
          allServer.Remove(id.ToString());
        }

        if (clearFreeNode)
        {
          var remFreeLocalId = local.Keys.Where(x => !usingIds.Contains(x)).ToList();

          foreach (int id in remFreeLocalId)
          {
            local.Remove(id);
          }
        }
      }

      /// <summary>
      /// Sends one key's data: first deletes server records that these components marked ToRemove,
      /// then sends entries the server already has as one PUT and the rest as one POST, both
      /// wrapped in Assign. After each send the records are written into the snapshot and dropped
      /// from the local cache, whatever the request returned.
      /// </summary>
      private void UpdateDB(List<Guid> compId, string apiKey, List<GrasshopperNorbeviaLink.Components.MData> dataList)
      {
        var db = GetLocalDB(apiKey);
        List<DBItem> target = new List<DBItem>();
        List<DBItem> removeTarget = new List<DBItem>();
        foreach (var dbItem in db.Values)
        {
          if (compId.Contains(dbItem.CompID) && dbItem.Status == DBStatus.ToRemove)
          {
            removeTarget.Add(dbItem);
          }
          else
            target.Add(dbItem);
        }

        var serverDb = GetServerDB(apiKey);

        var allKeys = serverDb.GetKeyList().Select(x => int.Parse(x)).ToList();

        string delCommand = "";
        // Only ids the server holds go into the DELETE; every ToRemove record of these components
        // is still removed from the snapshot.
        foreach (DBItem remItm in removeTarget)
        {
          if (allKeys.Contains(remItm.Id))
          {
            delCommand += $"{remItm.Id},";
          }
        }
        string t = $"/DB/{apiKey}";
        if (delCommand.Length > 0)
        {
          _cmd.Delete(t + "/" + delCommand);

          foreach (DBItem remItm in removeTarget)
          {
            serverDb.Remove(remItm.Id.ToString());
          }
        }

        JObject editJSon = new JObject();
        JObject addJSon = new JObject();

        foreach (var itm in dataList)
        {

          string idKey = itm.Key.ToString();

          // Ids the server already has are edits for PUT; all others are additions for POST.
          if (allKeys.Contains(itm.Key))
          {
            // Several entries may share a key. When the earlier one has ITEMS, items the later
            // entry carries are removed from it by ID and the later entry is merged in; Merge
            // appends arrays by default, so IDs 1, 2 then 2, 3 give 1, 2, 3 with the later 2.
            // Without ITEMS the later entry simply replaces the earlier one.
            JObject itemDataJson = editJSon[idKey] as JObject;
            if(itemDataJson!=null && itemDataJson.ContainsKey("ITEMS"))
            {
              JArray itemsJson = itemDataJson["ITEMS"] as JArray;

              List<int> jsonIdList = (itm.JSon["ITEMS"] as JArray).Select(x => x["ID"].Value<int>()).ToList();

              for (int i = 0; i < itemsJson.Count; i++)
              {
                var item = itemsJson[i];
                int id = item["ID"].Value<int>();
                if (jsonIdList.Contains(id))
                {
                  item.Remove();
                  // Stepping back keeps the index on the element that slid into the removed slot.
                  i--;
                }
              }
              itemDataJson.Merge(itm.JSon);
            }
            else
            {
              editJSon[idKey] = itm.JSon;
            }
            
          }
          else
          {
            // Same per-key merge as for edits, applied to additions.
            JObject itemDataJson = addJSon[idKey] as JObject;
            if(itemDataJson != null && itemDataJson.ContainsKey("ITEMS"))
            {
              JArray itemsJson = itemDataJson["ITEMS"] as JArray;

              List<int> jsonIdList = (itm.JSon["ITEMS"] as JArray).Select(x => x["ID"].Value<int>()).ToList();

              for (int i = 0; i < itemsJson.Count; i++)
              {
                var item = itemsJson[i];
                int id = item["ID"].Value<int>();
                if (jsonIdList.Contains(id))
                {
                  item.Remove();
                  i--;
                }
              }
              itemDataJson.Merge(itm.JSon);
            }
            else
            {
              addJSon[idKey] = itm.JSon;
            }
            
          }
        }

        // The snapshot takes the sent values so later lookups in this activation see them without
        // another read.
        if (editJSon.Count > 0)
        {
          _cmd.Put(t, editJSon, true);
          foreach (var itm in editJSon)
          {
            serverDb[itm.Key] = itm.Value;
            db.Remove(int.Parse(itm.Key));
          }
        }

        if (addJSon.Count > 0)
        {
          _cmd.Post(t, addJSon, true);
          foreach (var itm in addJSon)
          {
            serverDb[itm.Key] = itm.Value;
            db.Remove(int.Parse(itm.Key));
          }
        }
      }

      /// <summary>
      /// Deletes one key's records: those these components marked ToRemove plus every key in
      /// dataList, limited to ids the server holds, in a single DELETE; all of them are then
      /// removed from the snapshot and local cache. The first entry's SubID picks the mode: above
      /// zero, entries name items inside a record's ITEMS array rather than whole records.
      /// </summary>
      private void DeleteDB(List<Guid> compId, string apiKey, List<GrasshopperNorbeviaLink.Components.MData> dataList)
      {
        if (dataList.Count > 0 && dataList[0].SubID>0)
        {
          //APIKEY의 Subtype을 삭제하는 경우
          var db = GetLocalDB(apiKey);

          List<DBItem> removeTargetMain = new List<DBItem>();
          foreach (var dbItem in db.Values)
          {
            if (compId.Contains(dbItem.CompID) && dbItem.Status == DBStatus.ToRemove)
            {
              removeTargetMain.Add(dbItem);
            }
          }

          var serverDb = GetServerDB(apiKey);

          var mainIds = serverDb.GetKeyList().Select(x => int.Parse(x)).ToList();

          var mainDeleteIds = removeTargetMain.Select(x => x.Id).ToList();
          mainDeleteIds.AddRange(dataList.Select(x => x.Key));

          Dictionary<int, List<int>> deleteSubDic = new Dictionary<int, List<int>>();
          foreach(var itm in dataList)
          {
            if (deleteSubDic.ContainsKey(itm.Key))
              deleteSubDic[itm.Key].Add(itm.SubID);
            else
              deleteSubDic.Add(itm.Key, new List<int>() { itm.SubID});
          }

          mainDeleteIds = mainDeleteIds.Distinct().ToList();

          string delCommand = "";
          JObject editJSon = new JObject();

          foreach (int id in mainDeleteIds)
          {
            if (mainIds.Contains(id))
            {
              if(deleteSubDic.ContainsKey(id))
              {
                // When fewer sub ids are listed than the record has items, the remaining items are
                // kept and the record is queued for a PUT after the DELETE, so it is sent again
                // with only those items. ITEMS 1, 2, 3 with sub id 2 resend 1 and 3; listing as
                // many sub ids as there are items sends only the DELETE.
                var subIds = deleteSubDic[id];
                var server = serverDb[id.ToString()];
                var subJson = server["ITEMS"] as JArray;
                if(subJson.Count != subIds.Count)
                {
                  JArray newSub = new JArray();


                  foreach (var itm in subJson)
                  {
                    int subId = itm["ID"].Value<int>();
                    if(!subIds.Contains(subId))
                    {
                      newSub.Add(itm);
                    }
                  }
                  server["ITEMS"] = newSub;
                  editJSon.Add(id.ToString(), server);
                }
              }
              // Every listed id the server holds is deleted, including those re-sent by the PUT
              // below.
              delCommand += $"{id},";
            }
          }
          string t = $"/DB/{apiKey}";
          if (delCommand.Length > 0)
          {
            _cmd.Delete(t + "/" + delCommand);
          }
          if(editJSon.Count>0)
          {
            // This overload's assign flag defaults to true, so the body is wrapped in Assign.
            _cmd.Put(t, editJSon);
          }
          foreach (int id in mainDeleteIds)
          {
            serverDb.Remove(id.ToString());
            db.Remove(id);
          }
        }
        else
        {
          var db = GetLocalDB(apiKey);

          List<DBItem> removeTargetMain = new List<DBItem>();
          foreach (var dbItem in db.Values)
          {
            if (compId.Contains(dbItem.CompID) && dbItem.Status == DBStatus.ToRemove)
            {
              removeTargetMain.Add(dbItem);
            }
          }

          var serverDb = GetServerDB(apiKey);

          var mainIds = serverDb.GetKeyList().Select(x => int.Parse(x)).ToList();

          var mainDeleteIds = removeTargetMain.Select(x => x.Id).ToList();
          mainDeleteIds.AddRange(dataList.Select(x => x.Key));
          mainDeleteIds = mainDeleteIds.Distinct().ToList();

          string delCommand = "";
          foreach (int id in mainDeleteIds)
          {
            if (mainIds.Contains(id))
            {
              delCommand += $"{id},";
            }
          }
          string t = $"/DB/{apiKey}";
          if (delCommand.Length > 0)
          {
            _cmd.Delete(t + "/" + delCommand);
          }

          foreach (int id in mainDeleteIds)
          {
            serverDb.Remove(id.ToString());
            db.Remove(id);
          }

        }
      }

      /// <summary>
      /// Sends NODE changes for one component's data: it deletes server nodes that component marked
      /// ToRemove, then sends the staged nodes referenced by the data's NODE arrays, as a PUT for
      /// ids the server has and a POST for the rest. Sent nodes move from the local cache into the
      /// snapshot. Every data entry must carry a NODE array.
      /// </summary>
      private void UpdateNodeDB(Guid compId, List<GrasshopperNorbeviaLink.Components.MData> dataList)
      {
        string key = "NODE";


        List<int> nodeIds = new List<int>();

        foreach (var itm in dataList)
        {
          foreach (var itm2 in (itm.JSon["NODE"] as JArray))
          {
            nodeIds.Add(itm2.Value<int>());
          }
        }
        nodeIds = nodeIds.Distinct().ToList();

        var db = GetLocalDB(key);
        List<DBItem> target = new List<DBItem>();
        List<DBItem> removeTarget = new List<DBItem>();
        foreach (var dbItem in db.Values)
        {
          if (dbItem.CompID == compId && dbItem.Status == DBStatus.ToRemove)
          {
            removeTarget.Add(dbItem);
          }
          else if (nodeIds.Contains(dbItem.Id))
          {
            target.Add(dbItem);
          }
        }

        var serverDb = GetServerDB(key);
        var allKeys = serverDb.GetKeyList().Select(x => int.Parse(x)).ToList();

        string delCommand = "";
        foreach (DBItem remItm in removeTarget)
        {
          if (allKeys.Contains(remItm.Id))
          {
            delCommand += $"{remItm.Id},";
          }
        }
        string t = $"/DB/{key}";
        if (delCommand.Length > 0)
        {
          _cmd.Delete(t + "/" + delCommand);

          foreach (DBItem remItm in removeTarget)
          {
            serverDb.Remove(remItm.Id.ToString());
          }
        }


        JObject editJSon = new JObject();
        JObject addJSon = new JObject();

        foreach (var itm in target)
        {
          string strKey = itm.Id.ToString();
          if (allKeys.Contains(itm.Id))
          {
            editJSon[strKey] = itm.Data;
          }
          else
          {
            addJSon[strKey] = itm.Data;
          }
        }

        if (editJSon.Count > 0)
        {
          _cmd.Put(t, editJSon, true);
          foreach (var itm in editJSon)
          {
            serverDb[itm.Key] = itm.Value;
            db.Remove(int.Parse(itm.Key));
          }
        }
        if (addJSon.Count > 0)
        {
          _cmd.Post(t, addJSon, true);
          foreach (var itm in addJSon)
          {
            serverDb[itm.Key] = itm.Value;
            db.Remove(int.Parse(itm.Key));
          }
        }
      }

      /// <summary>
      /// Prunes the local cache to match the given component data: keys that no entry names are
      /// dropped, and in each remaining key ids that no entry of that key carries are dropped.
      /// Entries with an empty API key are ignored. It sends nothing and ends deactivated, so the
      /// next call reads the server again.
      /// </summary>
      internal void Init(List<GrasshopperNorbeviaLink.Components.MData> dataList)
      {

        var compIds = dataList.Select(x => x.ComponentId).Distinct().ToList();
        var dic = dataList.Where(x => !string.IsNullOrEmpty(x.APIKEY)).GroupBy(x => x.APIKEY).ToDictionary(x => x.Key, x => x.ToList());
        foreach (string key in _dbLocal.Keys.Where(x => !dic.ContainsKey(x)).ToList())
        {
          _dbLocal.Remove(key);
        }

        Activate();

        foreach (var key in _dbLocal.Keys)
        {
          var db = _dbLocal[key];


          var existIds = dic[key].Select(x => x.Key).ToList();
          foreach (var id in db.Keys.Where(x => !existIds.Contains(x)).ToList())
            db.Remove(id);
        }

        DeActivate();
      }

      /// <summary>
      /// Removes this component's ToRemove records for one key by running DeleteDB with no entries.
      /// ELEM brings in NODE, and NODE is handled first, since IndexOf ranks it above ELEM; unused
      /// nodes are then cleared for ELEM. DeActivate runs even after an exception.
      /// </summary>
      internal void Delete(string key, Guid compId)
      {
        Activate();
        try
        {
          var compIds = new List<Guid>() { compId };

          var ids = new List<string>() { key };


          if (ids.Contains("ELEM") && !ids.Contains("NODE"))
            ids.Add("NODE");

          List<string> orderList = new List<string>();
          orderList.Add("ELEM");
          orderList.Add("NODE");

          ids = ids.OrderByDescending(x => orderList.IndexOf(x)).ToList();
          foreach (var apiKey in ids)
          {
            DeleteDB(compIds, apiKey, new List<GrasshopperNorbeviaLink.Components.MData>());
          }
          if (ids.Contains("ELEM"))
          {
            RemoveFreeNodes();
          }
        }
        catch (Exception ex)
        {

        }
        DeActivate();
      }

      /// <summary>
      /// Reports whether another component already holds itemkey: it scans every key's local cache
      /// for a ToAdd or DB record with that id and a different component. Server-only records are
      /// not consulted, and a match under any API key counts.
      /// </summary>
      internal bool CheckExist(Guid componentGuid, int itemkey, List<int> subIdList)
      {
        foreach(var apiKeyItem in _dbLocal.Values)
        {
          foreach(var dbKey in apiKeyItem.Keys)
          {
            var db = apiKeyItem[dbKey];

            if(db.Status == DBStatus.ToAdd || db.Status == DBStatus.DB)
            {
              if(db.Id == itemkey)
              {
                if(db.CompID!=componentGuid)
                {
                  return true;
                }
              }
            }
          }
        }
        return false;
      }

      internal JObject CheckConnection()
      {
        return _cmd.CheckConnection();
      }

      /// <summary>
      /// Like Get, but returns the merged records as DBItem objects instead of JSON; server-only
      /// items have Guid.Empty and status DB.
      /// </summary>
      internal bool GetIDData(string command, out List<DBItem> result)
      {
        Activate();
        result = null;
        result = new List<DBItem>();

        string key;
        List<int> ids;
        GetKey(command, out key, out ids);

        var db = GetDBAll(key, true);
        JObject j = new JObject();

        if (ids.Count == 0)
        {
          result = db.Values.ToList();
        }
        else
        {
          result = db.Values.Where(x => ids.Contains(x.Id)).ToList();
        }
        Console.WriteLine(j.Count);
        return true;
      }
    }


    /// <summary>
    /// Sends requests to the configured base URL followed by the command path, with the API key in
    /// the MAPI-Key header. The static lock is shared by all instances, so only one request runs at
    /// a time across the process.
    /// </summary>
    public class NorbeviaCommand
    {
      /// <summary>
      /// Gains a line for each PUT, POST or DELETE and an ERROR line for each failure; nothing here
      /// clears it, so it grows for the life of the instance.
      /// </summary>
      public StringBuilder _log = new StringBuilder();
      private readonly string _url;
      private string Url => string.IsNullOrEmpty(_url) ? GrasshopperNorbeviaLink.OptionBase<GrasshopperNorbeviaLink.Components.NorbeviaSettingOption>.INSTANCE.APIURL : _url;
      private string MApiKey => GrasshopperNorbeviaLink.OptionBase<GrasshopperNorbeviaLink.Components.NorbeviaSettingOption>.INSTANCE.APIKey;

      static object Lock = new object();
      /// <summary>
      /// An empty url falls back to the URL from settings. Both it and the API key are re-read
      /// from settings on every request, so a shared command follows a change of settings.
      /// </summary>
      public NorbeviaCommand(string url = "")
      {
        _url = url;
      }
      /// <summary>
      /// Returns true with the parsed body, or an empty object when the body is the empty-message
      /// object; a failure during the request returns false with an empty result. A missing URL or
      /// API key throws before the request, so callers see that as an exception rather than false.
      /// </summary>
      public bool Get(string command, out JObject result)
      {
        lock (Lock)
        {
          Check();
          Console.WriteLine("Get:" + command);

          result = new JObject();
          try
          {
            var webClient = new WebClient();
            if (MApiKey.Length > 0)
              webClient.Headers.Add("MAPI-Key", MApiKey);
            string s = new StreamReader(webClient.OpenRead(Url + command)).ReadToEnd();
            if (s != "{\"message\":\"\"}")
            {
              result = JObject.Parse(s);
            }

            return true;
          }
          catch (Exception ex)
          {
            Console.WriteLine(ex.Message);
          }
          return false;
        }
      }

      /// <summary>
      /// Runs outside the try blocks of the request methods, so its exception reaches their
      /// callers.
      /// </summary>
      private void Check()
      {
        if (string.IsNullOrEmpty(Url))
          throw new Exception("Empty API URL");
        if (string.IsNullOrEmpty(MApiKey))
          throw new Exception("Empty API Key");
      }

      /// <summary>
      /// With assign, the body becomes {"Assign": json}, so {"1":{...}} is sent as
      /// {"Assign":{"1":{...}}}. Returns true once a response body is read; WebRequest throws on
      /// error status codes, which lands in the catch and returns false.
      /// </summary>
      public bool Put(string command, JObject json, bool assign = true)
      {
        lock (Lock)
        {
          Check();
          try
          {
            if (assign)
              json = new JObject() { { "Assign", json } };

            _log.AppendLine($"PUT {command} {json}");

            WebRequest request = WebRequest.Create(Url + command);
            request.Method = "PUT";
            request.ContentType = "application/json";
            if (MApiKey.Length > 0)
            {
              request.Headers.Add("MAPI-Key", MApiKey);
            }
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
              Console.WriteLine(json);
              streamWriter.Write(json);
            }
            using (var streamReader = new StreamReader(request.GetResponse().GetResponseStream()))
            {
              var a = streamReader.ReadToEnd();
              if (GrasshopperNorbeviaLink.OptionBase<GrasshopperNorbeviaLink.Base.TestOption>.INSTANCE.TestMode)
                CompareResult(json, a);
              return true;
            }
          }
          catch (Exception ex)
          {
            _log.AppendLine($"ERROR");
            Console.WriteLine(ex.Message + "\t" + json);
          }
          return false;
        }
      }

      /// <summary>
      /// Always wraps the body in Assign and hands back the response text; result stays empty on
      /// failure.
      /// </summary>
      public bool Put(string command, JObject json, out string result)
      {
        lock (Lock)
        {
          result = "";
          Check();
          try
          {
            json = new JObject() { { "Assign", json } };

            _log.AppendLine($"PUT {command} {json}");

            WebRequest request = WebRequest.Create(Url + command);
            request.Method = "PUT";
            request.ContentType = "application/json";
            if (MApiKey.Length > 0)
            {
              request.Headers.Add("MAPI-Key", MApiKey);
            }
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
              Console.WriteLine(json);
              streamWriter.Write(json);
            }
            using (var streamReader = new StreamReader(request.GetResponse().GetResponseStream()))
            {
              result = streamReader.ReadToEnd();

              if (GrasshopperNorbeviaLink.OptionBase<GrasshopperNorbeviaLink.Base.TestOption>.INSTANCE.TestMode)
                CompareResult(json, result);
              return true;
            }
          }
          catch (Exception ex)
          {
            _log.AppendLine($"ERROR");
            Console.WriteLine(ex.Message + "\t" + json);
          }
          return false;
        }
      }

      /// <summary>
      /// Ids travel in the path, for example "/DB/NODE/3,7,", and the request stream is opened and
      /// closed with no body written.
      /// </summary>
      public bool Delete(string command)
      {
        lock (Lock)
        {
          Check();
          try
          {
            _log.AppendLine("DELETE " + command);

            WebRequest request = WebRequest.Create(Url + command);
            request.Method = "DELETE";
            request.ContentType = "application/json";
            if (MApiKey.Length > 0)
            {
              request.Headers.Add("MAPI-Key", MApiKey);
            }

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
            }
            using (var streamReader = new StreamReader(request.GetResponse().GetResponseStream()))
            {
              var a = streamReader.ReadToEnd();

              return true;
            }
          }
          catch (Exception ex)
          {
            _log.AppendLine($"ERROR");
            Console.WriteLine(ex.Message + "\t");
          }
          return false;
        }
      }

      /// <summary>
      /// Same request as the other Delete, also returning the response body, or an empty string on
      /// failure.
      /// </summary>
      public bool Delete(string command, out string result)
      {
        lock (Lock)
        {
          result = "";
          Check();
          try
          {
            _log.AppendLine("DELETE " + command);

            WebRequest request = WebRequest.Create(Url + command);
            request.Method = "DELETE";
            request.ContentType = "application/json";
            if (MApiKey.Length > 0)
            {
              request.Headers.Add("MAPI-Key", MApiKey);
            }

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {

            }
            using (var streamReader = new StreamReader(request.GetResponse().GetResponseStream()))
            {
              result = streamReader.ReadToEnd();
              return true;
            }
          }
          catch (Exception ex)
          {
            _log.AppendLine($"ERROR");
            Console.WriteLine(ex.Message + "\t");
          }
          return false;
        }
      }

      /// <summary>
      /// Discards the response body and keeps the assign wrapping choice.
      /// </summary>
      public bool Post(string command, JObject json, bool assign = true)
      {
        string tmpResult;
        return Post(command, json, out tmpResult, assign);
      }
      /// <summary>
      /// On failure result stays null, unlike Put and Delete, which leave an empty string.
      /// </summary>
      public bool Post(string command, JObject json, out string result, bool assign = true)
      {
        result = null;
        lock (Lock)
        {
          Check();
          try
          {
            if (assign)
              json = new JObject() { { "Assign", json } };
            _log.AppendLine($"POST {command} {json}");


            WebRequest request = WebRequest.Create(Url + command);
            request.Method = "POST";
            request.ContentType = "application/json";
            if (MApiKey.Length > 0)
            {
              request.Headers.Add("MAPI-Key", MApiKey);
            }
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
              streamWriter.Write(json);
            }
            using (var streamReader = new StreamReader(request.GetResponse().GetResponseStream()))
            {
              result = streamReader.ReadToEnd();
              if (GrasshopperNorbeviaLink.OptionBase<GrasshopperNorbeviaLink.Base.TestOption>.INSTANCE.TestMode)
                CompareResult(json, result);
              return true;
            }
          }
          catch (Exception ex)
          {
            _log.AppendLine($"ERROR");
            Console.WriteLine(ex.Message + "\t" + json);
          }
          return false;
        }
      }

      private void CompareResult(JObject json, string result)
      {
      }

      /// <summary>
      /// Walks json's properties and stops at the first that differs from json2, filling diff:
      /// nested objects are compared recursively and other values through Compare. Properties found
      /// only in json2 are not checked.
      /// </summary>
      private bool CheckSameValue(JObject json, JObject json2, out string diff)
      {
        diff = "";
        foreach (var key in json)
        {
          var k = key.Key;
          var v = key.Value;

          var v2 = json2[k];

          if (v.ToString() != v2.ToString())
          {
            JObject jSon1 = v as JObject;
            if (null != jSon1)
            {
              JObject jSon2 = v2 as JObject;
              if (null != jSon2)
              {
                if (!CheckSameValue(jSon1, jSon2, out diff))
                  return false;
                continue;
              }
            }
            if (!Compare(v, v2, out diff))
            {
              return false;
            }
          }
        }
        return true;
      }

      /// <summary>
      /// Equal text matches at once. Differing types fail unless both are numbers, so 1 and 1.0
      /// compare by value. Arrays must have equal length and match element by element; numbers
      /// match within 0.00001, so 2.000001 and 2.000004 match. Any other differing value fails and
      /// leaves diff empty.
      /// </summary>
      private bool Compare(JToken value, JToken value2, out string diff)
      {
        diff = "";

        if (value.ToString() == value2.ToString())
        {
          return true;
        }

        if (value.Type != value2.Type)
        {
          bool t1 = value.Type == JTokenType.Integer || value.Type == JTokenType.Float;
          bool t2 = value2.Type == JTokenType.Integer || value2.Type == JTokenType.Float;
          if (!t1 || !t2)
          {

            diff = $"{value}\r\n{value2}";

            return false;
          }
        }
        switch (value.Type)
        {
          case JTokenType.Array:

            JArray arr = value as JArray;
            JArray arr2 = value2 as JArray;

            if (arr.Count != arr2.Count)
            {
              diff = $"{arr}\r\n{arr2}";
              return false;
            }

            for (int i = 0; i < arr.Count; i++)
            {
              var a = arr[i];
              var b = arr2[i];

              if (!Compare(a, b, out diff))
                return false;
            }
            return true;
          case JTokenType.Float:
          case JTokenType.Integer:


            double d = value.Value<double>();
            double d2 = value2.Value<double>();
            if (Math.Abs(d - d2) < 0.00001)
            {
              return true;
            }
            else
            {
              diff = $"{d}\r\n{d2}";
              return false;
            }
        }

        return false;
      }

      /// <summary>
      /// Verifies the API key and returns the parsed reply, an empty object for an empty-message
      /// reply, or null when the URL is not absolute http or https or the request fails. The path
      /// starts with a slash, so any path in the configured URL is dropped and only scheme, host
      /// and port are kept. Reads and writes time out after 10 seconds.
      /// </summary>
      internal JObject CheckConnection()
      {
        lock (Lock)
        {
          Check();
          Console.WriteLine("Get:CheckConnection");
          JObject result = new JObject();
          try
          {
            if (!Uri.TryCreate(Url.Trim(), UriKind.Absolute, out Uri baseUrl)
              || (baseUrl.Scheme != Uri.UriSchemeHttp && baseUrl.Scheme != Uri.UriSchemeHttps))
            {
              return null;
            }


            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(baseUrl, "/mapikey/verify"));
            req.Headers.Add("MAPI-Key", this.MApiKey);
            req.Timeout = 10000;
            req.ReadWriteTimeout = 10000;

            using (WebResponse res = req.GetResponse())
            {
              using (Stream resStream = res.GetResponseStream())
              {
                using (StreamReader reader = new StreamReader(resStream))
                {
                  string s = reader.ReadToEnd();
                  if (s != "{\"message\":\"\"}")
                  {
                    result = JObject.Parse(s);
                  }
                  return result;
                }
              }
            }
          }
          catch (Exception ex)
          {
            Console.WriteLine(ex.Message);
          }
          return null;
        }
      }
    }
  }
}
