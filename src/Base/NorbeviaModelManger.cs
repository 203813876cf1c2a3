/*
 * Pushes locally stored DBItem records for Grasshopper components to the remote model through a
 * shared NorbeviaCommand, sending Delete and Put calls on "/DB/{key}" paths. It also mirrors what
 * was written in MITModelService, so later runs know which ids each component owns. The entry
 * points collect items from LocalDBService by component instance, or trigger tool components, and
 * then hand them to the private Update or Delete. Those two do the work: table resets, stale-id
 * deletion, simple-record writes, merged ITEMS writes, and cleanup of element-generated nodes that
 * no element still uses. Keys are processed in the order NODE, ELEM, STLD, then any other key.
 * Exceptions in these paths are swallowed, so a failing call silently leaves the later steps
 * unrun.
 */
using GenWrapper;
using static GenWrapper.NorbeviaLink;
using Grasshopper;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Components;
using GrasshopperNorbeviaLink.LocalDB;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrasshopperNorbeviaLink.Base
{
    internal class NorbeviaModelManger
    {
        /// <summary>
        /// Single command object shared by every method that talks to the model; CheckConnection is
        /// the one method that builds its own.
        /// </summary>
        static NorbeviaCommand _cmd = new NorbeviaCommand("");

        static NorbeviaModelManger _instance;
        public static NorbeviaModelManger Instance
        {
            get
            {
                // Created on first access; the private constructor keeps this property the only
                // way to obtain an instance.
                if (_instance == null)
                    _instance = new NorbeviaModelManger();

                return _instance;
            }
        
        }
        private NorbeviaModelManger()
        {
        }

        /// <summary>
        /// cmd 모음.
        /// Keyvalue1 : API 문자열
        /// Keyvalue2 : 데이터
        /// 0 : Json
        /// Add/1 : JsonString 본체
        /// Add/2 : Id ( 이거슨 TextPanel 에선 불가능)
        /// JObject 의 특성은 참조가 아닌 복사라 다시 받아와서 값을 바꿔 넣어주어야 함. Object 의 dictionary 읽고 쓸 때 JObject 의 인덱서로 쓰기
        /// Norbevia 로부터 불러들이기 바람.
        /// </summary>
        /// <param name="instanceGuid"></param>
        internal void Update(Guid instanceGuid)
        {
            List<DBItem> items = LocalDBService.Get(instanceGuid);
            Update(items);
        }

        internal void Update(string compName, Guid instanceGuid)
        {
            // Any exception here is dropped, including one from logging; the private Update also
            // catches its own.
            try
            {
                // Update DB
                List<DBItem> items = LocalDBService.Get(instanceGuid);
                Update(items);
                // Reached even when the update fails internally, because the private Update
                // catches everything and returns normally.
                LogSender.SendLog(compName, instanceGuid);
            }
            catch { }
        }

        private void Update(List<DBItem> items)
        {
            try
            {
                // Tracks keys already cleared, so a table is deleted only once per call even when
                // several items of that key ask for it.
                HashSet<string> deletedTable = new HashSet<string>();
                foreach (DBItem item in items)
                {
                    // 테이블 최초 등록시, 기존 데이터 삭제 여부 확인
                    if (item.DeleteTableFirst && !deletedTable.Contains(item.APIKey))
                    {
                        // Deletes the key's path with no ids appended, which is the existing-data
                        // reset the item requested.
                        _cmd.Delete("/DB/" + item.APIKey + "/");
                        deletedTable.Add(item.APIKey);
                        // The flag is cleared on the item object itself, so a later pass over the
                        // same object does not reset the table again; other items of the same key
                        // keep their flag but are skipped by the set.
                        item.DeleteTableFirst = false;
                    }
                }

                foreach (DBItem item in items)
                {
                    // 아이템 등록시, 기존 데이터 중 TreeView에 표시되지 않는 데이터는 삭제
                    if (item.DeleteIds != null && item.DeleteIds.Count > 0)
                    {
                        // Ids are sent comma-joined in one call, for example DeleteIds 3 and 7 on
                        // key K become Delete("/DB/K/3,7"); the list is then emptied so they are
                        // not deleted twice.
                        string ids = string.Join(",", item.DeleteIds);
                        _cmd.Delete("/DB/" + item.APIKey + "/" + ids);
                        item.DeleteIds.Clear();
                    }
                }

                List<DBItem> elems = items.Where(x => x.APIKey == "ELEM").ToList();
                // When element records are present, the nodes they reference are pulled in, stale
                // NODE deletion below is suppressed and DeleteFreeNodes runs at the end.
                bool bElem = elems.Count > 0;
                if (bElem)
                    AddConnNode(elems, ref items);

                // 빌드 데이터 dictionary
                Dictionary<string, JObject> toAddSimple = new Dictionary<string, JObject>();
                Dictionary<string, JObject> toAdd = new Dictionary<string,JObject>();
                Dictionary<string, List<Guid>> compGuidDic = new Dictionary<string, List<Guid>>();
                // toAddSimple receives records without an ITEMS array and toAdd those with one,
                // while compGuidDic lists every contributing component per key.
                BuildJobjDic(items, toAddSimple, toAdd, compGuidDic);

                List<string> orderList = new List<string>();
                orderList.Add("STLD");
                orderList.Add("ELEM");
                orderList.Add("NODE");
                // IndexOf gives NODE 2, ELEM 1, STLD 0 and -1 for unlisted keys, so the stable
                // descending sort writes NODE, then ELEM, then STLD, then other keys in dictionary
                // order.
                List<string> keyList = toAddSimple.Keys.ToList().OrderByDescending(x => orderList.IndexOf(x)).ToList();
                foreach (string key in keyList)
                {
                    // Every key of toAddSimple is present here because BuildJobjDic fills both
                    // dictionaries for each item.
                    List<Guid> compGuids = compGuidDic[key];
                    List<DBItem> allList = new List<DBItem>();
                    foreach (Guid compGuid in compGuids)
                    {
                        // Records previously written for this key by these same components.
                        allList.AddRange(MITModelService.Get(key, compGuid));
                    }
                    List<int> allIds = allList.Select(x => x.Id).ToList();
                    JObject toAddSimpleJ = toAddSimple[key];
                    List<int> addIds = new List<int>();
                    foreach (KeyValuePair<string, JToken> kv in toAddSimpleJ)
                    {
                        addIds.Add(int.Parse(kv.Key));
                    }

                    // Ids written earlier but absent now; for example, earlier 1,2,3 and now 1,3
                    // gives 2.
                    List<int> deleteIDList = allIds.Where(x => !addIds.Contains(x)).ToList();
                    string deleteIDString = "";
                    foreach (int id in deleteIDList)
                    {
                        if (deleteIDString.Length > 0)
                            deleteIDString += ",";

                        deleteIDString += id.ToString();
                    }

                    // With elements present, stale NODE ids are not deleted here; DeleteFreeNodes
                    // handles element nodes after the records are refreshed.
                    if (!(key == "NODE" && bElem) && deleteIDString.Length > 0)
                    {
                        _cmd.Delete("/DB/" + key + "/" + deleteIDString);
                        // Removes the whole previous list from the record, not only the stale ids;
                        // the Put loop below records the current items again.
                        MITModelService.Remove(allList);
                    }

                    string _;
                    // The key's whole set is sent in one Put and the returned string is ignored.
                    _cmd.Put("/DB/" + key, toAddSimpleJ, out _);
                }

                foreach (DBItem item in items)
                {
                    // Every item is recorded, composite ones included, before the composite loop
                    // reads MITModelService, so their ids appear in its lookups.
                    MITModelService.Put(item);
                }
                if (bElem)
                    DeleteFreeNodes();

                // Composite records share one id across components, each contributing entries to
                // its ITEMS array. Each such id is therefore deleted remotely and rewritten with
                // the entries of every other component plus the new ones. For example, if id 5
                // holds two entries from component A and one from B, updating B deletes 5 and puts
                // 5 with A's two entries and B's new ones.
                foreach (string key in toAdd.Keys)
                {
                    List<Guid> compGuids = compGuidDic[key];
                    List<DBItem> allList = new List<DBItem>();
                    foreach (Guid compGuid in compGuids)
                    {
                        allList.AddRange(MITModelService.Get(key, compGuid));
                    }
                    List<int> allIds = allList.Select(x => x.Id).Distinct().ToList();
                    List<DBItem> currList = MITModelService.Get(key);
                    List<int> currIds = currList.Select(x => x.Id).ToList();
                    List<DBItem> added = items.Where(x => x.APIKey == key).ToList();
                    List<int> uniqList = new List<int>(allIds);
                    uniqList.AddRange(added.Select(x => x.Id));
                    // Only ids the record still holds are deleted, drawn from what these
                    // components wrote earlier and what is being written now.
                    List<int> idsInModel = uniqList.Where(x => currIds.Contains(x)).Distinct().ToList();
                    string deleteIDString = "";
                    foreach (int id in idsInModel)
                    {
                        if (deleteIDString.Length > 0)
                            deleteIDString += ",";

                        deleteIDString += id.ToString();
                    }
                    if (deleteIDString.Length > 0)
                    {
                        _cmd.Delete("/DB/" + key + "/" + deleteIDString);
                        MITModelService.Remove(allList);
                    }

                    // currList was read before the Remove above, so it still holds other
                    // components' records for the same ids.
                    List<DBItem> toPut = currList.Where(x => !compGuids.Contains(x.CompID)).ToList();
                    toPut.AddRange(added);

                    JObject argJ = new JObject();
                    foreach (DBItem item in toPut)
                    {
                        string itemId = item.Id.ToString();
                        // The first record for an id is copied by parsing its text, and later
                        // records append their ITEMS entries to that copy.
                        if (!argJ.ContainsKey(item.Id.ToString()))
                        {
                            argJ[item.Id.ToString()] = JObject.Parse(item.Data.ToString());
                        }
                        else
                        {
                            JArray currArray = argJ[itemId]["ITEMS"] as JArray;
                            foreach (JToken subJ in item.Data["ITEMS"] as JArray)
                            {
                                currArray.Add(subJ);
                            }
                        }
                    }

                    string addId;
                    // Added items are recorded again only when the Put reports success.
                    if (_cmd.Put("/DB/" + key, argJ, out addId))
                    {
                        foreach (DBItem item in added)
                        {
                            MITModelService.Put(item);
                        }
                    }

                }

                // Names are logged only for components still found in the active canvas document.
                GH_Document doc = Instances.ActiveCanvas.Document;
                List<(string, Guid)> infos = new List<(string, Guid)>();
                foreach (Guid compGuid in items.Select(x => x.CompID).Distinct().ToList())
                {
                    IGH_Component comp = doc.FindComponent(compGuid);
                    if(comp != null)
                    infos.Add((comp.Name, comp.InstanceGuid));
                }

                LogSender.SendLog(infos);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads each element's NODE array of ids and fetches from LocalDBService those not already
        /// among the NODE items. It then replaces items with a new list that includes them; ref
        /// lets the caller see the new list while the list originally passed in stays unchanged.
        /// </summary>
        private void AddConnNode(List<DBItem> elems, ref List<DBItem> items)
        {
            List<int> conns = new List<int>();
            foreach (DBItem elem in elems)
            {
                JArray arr = elem.Data["NODE"] as JArray;
                conns.AddRange(arr.Select(x => x.Value<int>()));
            }
            HashSet<int> nodeIdSet = new HashSet<int>(items.Where(x => x.APIKey == "NODE").Select(x => x.Id));
            // Example: elements using nodes 1,2 and 2,3, with NODE item 1 already present, give 2
            // and 3 to fetch.
            List<int> otherIds = conns.Distinct().Where(x => !nodeIdSet.Contains(x)).ToList();
            List<DBItem> otherNodes = LocalDBService.Get("NODE", otherIds).ToList();
            items = items.ToList();
            items.AddRange(otherNodes);
        }

        /// <summary>
        /// For a simple record, a later item with the same id replaces the earlier one. For a
        /// composite record, the first item's data is copied by parsing its text and later items
        /// with that id append their ITEMS entries to the copy.
        /// </summary>
        private static void BuildJobjDic(
            List<DBItem> items, 
            Dictionary<string, JObject> toAddSimple, 
            Dictionary<string, JObject> toAdd,
            Dictionary<string, List<Guid>> compGuidDic)
        {
            foreach (DBItem item in items)
            {
                if(!compGuidDic.ContainsKey(item.APIKey))
                {
                    compGuidDic.Add(item.APIKey, new List<Guid>());
                }
                List<Guid> compGuids = compGuidDic[item.APIKey];
                if (!compGuids.Contains(item.CompID))
                {
                    compGuids.Add(item.CompID);
                }

                string itemId = item.Id.ToString();
                // Whether Data holds an ITEMS array decides between the simple and the composite
                // dictionary.
                if (item.Data["ITEMS"] as JArray == null) // Simple
                {
                    if (!toAddSimple.ContainsKey(item.APIKey))
                    {
                        toAddSimple.Add(item.APIKey, new JObject());
                    }
                    JObject curr = toAddSimple[item.APIKey];
                    curr[item.Id.ToString()] = JObject.Parse(item.Data.ToString());
                    continue;
                }
                else
                {
                    if (!toAdd.ContainsKey(item.APIKey))
                    {
                        toAdd.Add(item.APIKey, new JObject());
                    }
                    JObject curr = toAdd[item.APIKey];
                    JToken token = curr[itemId];
                    if (token == null)
                    {
                        curr[itemId] = JObject.Parse(item.Data.ToString());
                        continue;
                    }
                    else
                    {
                        JArray currArray = token["ITEMS"] as JArray;
                        foreach (JToken subJ in item.Data["ITEMS"] as JArray)
                        {
                            currArray.Add(subJ);
                        }
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the private overload, this one has no catch around the local lookup.
        /// </summary>
        internal void Delete(Guid instanceGuid)
        {
            // Delete DB
            List<DBItem> items = LocalDBService.Get(instanceGuid);
            Delete(items);
        }

        private void Delete(List<DBItem> items)
        {
            try
            {
                Dictionary<string, Dictionary<int, List<int>>> idDictionary = new Dictionary<string, Dictionary<int, List<int>>>();
                Dictionary<string, List<Guid>> compIdDic = new Dictionary<string, List<Guid>>();
                // Keeps only items whose key matches their component's own key, so nodes stored
                // for elements are left to DeleteFreeNodes.
                items = items.Where(x => x.APIKey == x.CompApiKey).ToList();
                foreach (DBItem item in items)
                {
                    if (!idDictionary.ContainsKey(item.APIKey))
                        idDictionary.Add(item.APIKey, new Dictionary<int, List<int>>());
                    if (!compIdDic.ContainsKey(item.APIKey))
                        compIdDic.Add(item.APIKey, new List<Guid>());
                    if(!compIdDic[item.APIKey].Contains(item.CompID))
                    {
                        compIdDic[item.APIKey].Add(item.CompID);
                    }
                    Dictionary<int, List<int>> currentIdDict = idDictionary[item.APIKey];
                    if (!currentIdDict.ContainsKey(item.Id))
                        currentIdDict.Add(item.Id, new List<int>());

                    // Nonzero SubIDs are collected per id; an id with none is removed outright and
                    // nothing is re-added for it.
                    if (item.SubID != 0)
                        currentIdDict[item.Id].Add(item.SubID);
                }

                List<string> orderList = new List<string>();
                orderList.Add("STLD");
                orderList.Add("ELEM");
                orderList.Add("NODE");
                List<string> keyList = idDictionary.Keys.ToList();
                keyList = keyList.OrderByDescending(x => orderList.IndexOf(x)).ToList();
                foreach (string key in keyList)
                {
                    List<DBItem> currAll = MITModelService.Get(key);
                    List<DBItem> cmdAll = currAll.Where(x => compIdDic[key].Contains(x.CompID)).ToList();
                    Dictionary<int, List<int>> currentIdDict = idDictionary[key];
                    string sIds = string.Empty;

                    JObject result;
                    // Reads the remote table so that only ids actually present there are put into
                    // the delete call.
                    _cmd.Get("/DB/" + key, out result);
                    List<int> allIds = MObject.Parse(result).Select(x => x.MObjectId).ToList();

                    JObject reAdd = new JObject();
                    foreach (int id in currentIdDict.Keys)
                    {
                        if (allIds.Contains(id))
                        {
                            if (sIds.Length > 0)
                                sIds += ",";
                            sIds += id.ToString();
                        }
                        List<int> subIdList = currentIdDict[id];
                        if (subIdList.Count > 0)
                        {
                            // Records with the same id whose SubID is not being deleted, from any
                            // component, are rebuilt and put back after the id is removed.
                            // Example: id 8 with records of SubID 1, 2 and 3 and a delete of SubID
                            // 2 re-puts 8 with the ITEMS of records 1 and 3.
                            List<DBItem> needReAdd = currAll.Where(x => x.Id == id && !subIdList.Contains(x.SubID)).ToList();
                            if (needReAdd.Count > 0)
                            {
                                foreach (DBItem addI in needReAdd)
                                {
                                    if (!reAdd.ContainsKey(id.ToString()))
                                        reAdd.Add(id.ToString(), JObject.Parse(needReAdd[0].Data.ToString()));
                                    else
                                    {
                                        JArray currArray = reAdd[id.ToString()]["ITEMS"] as JArray;
                                        foreach (JToken r in addI.Data["ITEMS"] as JArray)
                                        {
                                            currArray.Add(r);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (sIds.Length > 0)
                    {
                        string _;
                        _cmd.Delete("/DB/" + key + "/" + sIds, out _);
                    }
                    if (reAdd.Count > 0)
                    {
                        string _;
                        _cmd.Put("/DB/" + key, reAdd, out _);
                    }
                    // Drops these components' records for the key whether or not the remote calls
                    // succeeded.
                    MITModelService.Remove(cmdAll);
                }
                if (keyList.Contains("ELEM"))
                    DeleteFreeNodes();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds one "apiKey/objectId/subId" string per ITEMS entry, or one ending in 0 when the
        /// object has no ITEMS array. For example, object 12 under key K with entry IDs 1 and 2
        /// gives "K/12/1" and "K/12/2".
        /// </summary>
        private List<string> GetKeyList(string result)
        {
            return GetKeyList(JObject.Parse(result));
        }

        private List<string> GetKeyList(JObject jObject)
        {
            List<string> KeyList = new List<string>();
            foreach (MObject obj in MObject.Parse(jObject))
            {
                int objectId = obj.MObjectId;
                string apiKey = obj.APIKey;
                List<int> idList = new List<int> { 0 };
                JArray array = obj.JSon["ITEMS"] as JArray;
                if (array != null)
                {
                    idList.Clear();
                    foreach (JToken token in array)
                    {
                        int id = token.Value<int>("ID");
                        idList.Add(id);
                    }
                }
                foreach (int id in idList)
                {
                    string currKey = $"{apiKey}/{objectId}/{id}";
                    KeyList.Add(currKey);
                }
            }
            return KeyList;
        }

        /// <summary>
        /// 격자 전체 중 쓰는 노드만 뽑아낸 상태로 돌아간다.
        /// </summary>
        private void DeleteFreeNodes()
        {
            // Only nodes recorded with CompApiKey ELEM, that is written on behalf of elements, are
            // candidates, so nodes from node components are never removed here. Example: recorded
            // elements use 1, 2 and 3 while element nodes 1 to 4 exist, so 4 is deleted.
            List<DBItem> elems = MITModelService.Get("ELEM");
            List<int> usingNodes = elems.SelectMany(x => x.Data["NODE"] as JArray).Select(x => (int)x).ToList();
            List<DBItem> FreeNodes = MITModelService.Get("NODE")
                .Where(x => x.CompApiKey == "ELEM" && !usingNodes.Contains(x.Id)).ToList();
            if (FreeNodes.Count == 0)
                return;

            string ids = "";
            foreach (DBItem node in FreeNodes)
            {
                if (ids.Length > 0)
                    ids += ",";
                ids += node.Id.ToString();
            }
            string _;
            // The record is updated only when the remote delete reports success; otherwise the
            // nodes stay candidates for the next call.
            if (_cmd.Delete("/DB/NODE/" + ids, out _))
            {
                MITModelService.Remove(FreeNodes);
            }
        }

        /// <summary>
        /// Tool components are not written as data; each one found on the active canvas has its
        /// button action invoked. The rest are gathered by component into a single Update, so their
        /// keys are ordered and merged together.
        /// </summary>
        internal void Update(List<MData> dataList)
        {
            try
            {
                if (dataList.Count == 0)
                    return;

                List<MData> tools = dataList.Where(x => x.IsToolComp).ToList();
                if (tools.Count > 0)
                {
                    foreach (MData local in tools)
                    {
                        var comp = Instances.ActiveCanvas.Document.FindComponent(local.ComponentId) as MToolComponentBase;

                        comp?.OnButtonClick();
                    }
                }

                // Tool entries are removed by reference, leaving only data components.
                dataList = dataList.Where(x => !tools.Contains(x)).ToList();
                List<DBItem> items = new List<DBItem>();
                foreach (Guid compGuid in dataList.Select(x => x.ComponentId).Distinct().ToList())
                {
                    items.AddRange(LocalDBService.Get(compGuid));
                }

                Update(items);
                LogSender.SendLog(
                    dataList.Select(x => (x.CompName, x.ComponentId)).Distinct().ToList());
            }
            catch (Exception)
            {
            }
        }
        internal JObject CheckConnection()
        {
            // Uses a fresh command object rather than the shared one.
            NorbeviaCommand cmd = new NorbeviaCommand("");
            return cmd.CheckConnection();
        }
    }
}
