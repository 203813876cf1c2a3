/*
 * Keeps one LocalDBManager per open Grasshopper document, keyed by document id, and sends every
 * static call to the manager of the active canvas's document. Each wrapper runs inside one
 * process-wide ReaderWriterLockSlim. The Get overloads and GetUsedSubIds take the read lock, and
 * every other wrapper takes the write lock. A document's manager is created on first access and
 * dropped when the document server reports that document removed. The removal handler is attached
 * once, on the first access.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Rhino.Geometry;
using GenWrapper;

namespace GrasshopperNorbeviaLink.LocalDB
{
    public static class LocalDBService
    {
        /// <summary>
        /// One lock is shared by all documents, so a write in any document blocks readers and
        /// writers in every other document.
        /// </summary>
        static readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();

        /// <summary>
        /// Returns null when the active canvas has no document, and otherwise returns the manager
        /// for that document's id.
        /// </summary>
        static LocalDBManager GetCurrentDB()
        {
            var doc = Grasshopper.Instances.ActiveCanvas.Document;
            if (doc == null) return null;

            var docId = doc.DocumentID;
            // The first access for a document id creates an empty manager, so that document's data
            // starts empty and stays until the document is removed.
            if (!_dbDic.ContainsKey(docId))
            {
                _dbDic[docId] = new LocalDBManager();
            }

            // The flag keeps later calls from subscribing again; each duplicate subscription would
            // run the removal handler one extra time.
            if (!_initEvent)
            {
                Grasshopper.Instances.DocumentServer.DocumentRemoved += DocumentServer_DocumentRemoved;
                _initEvent = true;
            }

            return _dbDic[docId];
        }

        /// <summary>
        /// Drops the manager of a removed document. A later access with the same id would start a
        /// fresh, empty manager.
        /// </summary>
        private static void DocumentServer_DocumentRemoved(Grasshopper.Kernel.GH_DocumentServer sender, Grasshopper.Kernel.GH_Document doc)
        {
            _dbDic.Remove(doc.DocumentID);
        }

        /// <summary>
        /// Maps a Grasshopper document id to that document's store; entries are added by
        /// GetCurrentDB and removed by the removal handler.
        /// </summary>
        static Dictionary<Guid, LocalDBManager> _dbDic = new Dictionary<Guid, LocalDBManager>();
        static bool _initEvent = false;

        /// <summary>
        /// The finally block releases the write lock even when the manager call throws, so a failed
        /// call cannot leave the lock held.
        /// </summary>
        public static void Put(DBItem item)
        {
            _lock.EnterWriteLock();
            try
            {
                GetCurrentDB().Put(item);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Takes the write lock, unlike GetUsedSubIds, so it waits for all readers and writers to
        /// finish. All arguments pass to the manager unchanged.
        /// </summary>
        internal static int FindAvailableId(string apiKey, int start, Guid compId, int compIter, bool priorOnly, bool deleteTableFirst)
        {
            _lock.EnterWriteLock();
            try
            {
                return GetCurrentDB().FindAvailableId(apiKey, start, compId, compIter, priorOnly, deleteTableFirst);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        internal static HashSet<int> GetUsedSubIds(string apiKey, int id, Guid compId, int compIter, bool deleteTableFirst)
        {
            // Under the read lock, this call can run at the same time as Get calls and other
            // GetUsedSubIds calls.
            _lock.EnterReadLock();
            try
            {
                return GetCurrentDB().GetUsedSubIds(apiKey, id, compId, compIter, deleteTableFirst);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// A null ids list is passed through to the manager as it is.
        /// </summary>
        public static List<DBItem> Get(string apiKey, List<int> ids = null)
        {
            _lock.EnterReadLock();
            try
            {
                return GetCurrentDB().Get(apiKey, ids);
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
                return GetCurrentDB().Get(compId);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        public static void Remove(Guid compId)
        {
            _lock.EnterWriteLock();
            try
            {
                GetCurrentDB().Remove(compId);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        public static void Clear()
        {
            _lock.EnterWriteLock();
            try
            {
                GetCurrentDB().Clear();
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }
        
        /// <summary>
        /// Passes compGuid and compIterMax to the manager unchanged, under the write lock.
        /// </summary>
        public static void DeleteOverCompIter(Guid compGuid, int compIterMax)
        {
            _lock.EnterWriteLock();
            try
            {
                GetCurrentDB().DeleteOverCompIter(compGuid, compIterMax);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Unlike the other Get overloads, this one returns a single item for one component and
        /// iteration.
        /// </summary>
        public static DBItem Get(Guid compId, int compIter)
        {
            _lock.EnterReadLock();
            try
            {
                return GetCurrentDB().Get(compId, compIter);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        public static void DeleteFreeNodes()
        {
            _lock.EnterWriteLock();
            try
            {
                GetCurrentDB().DeleteFreeNodes();
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        internal static void Delete(List<Guid> compIds)
        {
            _lock.EnterWriteLock();
            try
            {
                GetCurrentDB().Delete(compIds);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        internal static void Delete(DBItem item)
        {
            _lock.EnterWriteLock();
            try
            {
                GetCurrentDB().Delete(item);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        internal static void Delete(Guid guid)
        {
            _lock.EnterWriteLock();
            try
            {
                var db = GetCurrentDB();
                // This is the only wrapper that checks for a missing document. With no active
                // document it returns early, and finally still releases the lock.
                if (db == null) return;
                db.Delete(guid);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Takes the write lock because with isCheckUnique a new node is inserted when none is
        /// found at the point.
        /// </summary>
        internal static DBItem GetNode(Point3d pt, Guid compId, string compApiKey = null, int sttId = 0, bool isCheckUnique = false, bool fixId = false)
        {
            _lock.EnterWriteLock();
            try
            {
                return GetCurrentDB().GetNode(pt, compId, compApiKey, sttId, isCheckUnique, fixId);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Passes the component id list to the current document's manager under the write lock.
        /// </summary>
        internal static void Init(List<Guid> compIds)
        {
            _lock.EnterWriteLock();
            try
            {
                GetCurrentDB().Init(compIds);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Like the other mutating wrappers, it acts only on the active document's manager.
        /// </summary>
        internal static void ClearFixed()
        {
            _lock.EnterWriteLock();
            try
            {
                GetCurrentDB().ClearFixed();
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }
    }
}
