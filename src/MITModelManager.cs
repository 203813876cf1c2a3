/*
 * Keeps an in-memory store of DBItem rows for each Grasshopper document. MITModelManager groups
 * rows by APIKey and then by "Id/SubID", so a row with the same pair replaces the earlier one.
 * MITModelService keeps one manager per document ID, created on first access through the active
 * canvas document and dropped when that document is removed from the document server. Public
 * service calls take a reader-writer lock: reads use the read lock, while puts and removals use
 * the write lock.
 */
using GenWrapper;
using Grasshopper;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace GrasshopperNorbeviaLink
{
    class MITModelManager
    {
        /// <summary>
        /// The outer key is the APIKey and the inner key is "Id/SubID"; for example, Id 3 and SubID
        /// 7 give "3/7".
        /// </summary>
        private Dictionary<string, Dictionary<string, DBItem>> _dic = new Dictionary<string, Dictionary<string, DBItem>>();

        /// <summary>
        /// An unknown API key yields an empty list rather than null; matches are copied into a new
        /// list.
        /// </summary>
        internal List<DBItem> Get(string key, Guid compId)
        {
            if(_dic.ContainsKey(key) == false)
            {
                return new List<DBItem>();
            }

            return _dic[key].Values.Where(x => x.CompID == compId).ToList();
        }


        /// <summary>
        /// Scans every API key group, because rows aren't indexed by component.
        /// </summary>
        internal List<DBItem> Get(Guid compId)
        {
            return _dic.Values.SelectMany(x => x.Values.Where(y => y.CompID == compId)).ToList();
        }

        internal List<DBItem> Get(string key)
        {
            if (_dic.ContainsKey(key) == false)
            {
                return new List<DBItem>();
            }
            return _dic[key].Values.ToList();
        }

        internal void Put(DBItem item)
        {
            if (_dic.ContainsKey(item.APIKey) == false)
            {
                _dic.Add(item.APIKey, new Dictionary<string, DBItem>());
            }
            var apiKeyDic = _dic[item.APIKey];
            var key = $"{item.Id}/{item.SubID}";
            // A repeated key pair overwrites, so putting the same row twice leaves one entry.
            if(apiKeyDic.ContainsKey(key))
            {
                apiKeyDic[key] = item;
            }
            else
            {
                apiKeyDic.Add(key, item);
            }
        }

        internal void Remove(List<DBItem> items)
        {
            foreach (var item in items)
            {
                Remove(item);
            }
        }

        internal void Remove(Guid compId)
        {
            // Matches are first copied into a separate list, so the inner dictionaries aren't
            // changed while being enumerated.
            var items = Get(compId);

            Remove(items);
        }

        private void Remove(DBItem item)
        {
            if (_dic.ContainsKey(item.APIKey) == false)
            {
                return;
            }
            var key = $"{item.Id}/{item.SubID}";
            // Removal matches on the key pair alone, so it drops whichever row currently holds
            // that pair.
            _dic[item.APIKey].Remove(key);
        }
    }

    public static class MITModelService
    {
        static readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();
        static private Dictionary<Guid, MITModelManager> _dbDic = new Dictionary<Guid, MITModelManager>();

        /// <summary>
        /// Ensures the DocumentRemoved handler is attached a single time for the lifetime of this
        /// static class.
        /// </summary>
        static bool _initEvent = false;

        /// <summary>
        /// Returns the manager for the active canvas document, creating it on first use, or null
        /// when the canvas has no document.
        /// </summary>
        static private MITModelManager GetCurrentDB()
        {
            var doc = Instances.ActiveCanvas.Document;
            if (doc == null) return null;
            var docKey = doc.DocumentID;
            if (_dbDic.ContainsKey(docKey) == false)
            {
                _dbDic[docKey] = new MITModelManager();
            }

            if(_initEvent == false)
            {
                Instances.DocumentServer.DocumentRemoved += DocumentServer_DocumentRemoved;
                _initEvent = true;
            }

            return _dbDic[docKey];
        }

        /// <summary>
        /// Drops the removed document's manager, discarding all its rows with it.
        /// </summary>
        private static void DocumentServer_DocumentRemoved(GH_DocumentServer sender, GH_Document doc)
        {
            _dbDic.Remove(doc.DocumentID);
        }

        public static void Put(DBItem item)
        {
            _lock.EnterWriteLock();
            try
            {
                var db = GetCurrentDB();
                db.Put(item);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        public static List<DBItem> Get(string key, Guid compId)
        {
            _lock.EnterReadLock();
            try
            {
                var db = GetCurrentDB();
                var items = db.Get(key, compId);
                return items;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        public static List<DBItem> Get(Guid compId)
        {
            _lock.EnterReadLock();
            try
            {
                var db = GetCurrentDB();
                var items = db.Get(compId);
                return items;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        internal static void Remove(List<DBItem> items)
        {
            _lock.EnterWriteLock();
            try
            {
                var db = GetCurrentDB();
                db.Remove(items);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        internal static void Remove(Guid compId)
        {
            _lock.EnterWriteLock();
            try
            {
                var db = GetCurrentDB();
                db.Remove(compId);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        public static List<DBItem> Get(string key)
        {
            _lock.EnterReadLock();
            try
            {
                var db = GetCurrentDB();
                var items = db.Get(key);
                return items;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
    }
}
