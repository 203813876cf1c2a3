// Stand-in of GH_IO (Grasshopper's serialization library) for this project: not the real library.
// Only the members the plug-in, the host program and the tests call: an in-memory chunk tree whose
// items are keyed by (name, index).
using System;
using System.Collections.Generic;
using System.Linq;
using GH_IO.Serialization;

namespace GH_IO
{
    /// <summary>Objects that write themselves to and read themselves from a chunk.</summary>
    public interface GH_ISerializable
    {
        bool Write(GH_IWriter writer);
        bool Read(GH_IReader reader);
    }
}

namespace GH_IO.Serialization
{
    public interface GH_IWriter
    {
        GH_IWriter CreateChunk(string name);
        void SetInt32(string itemName, int value);
        void SetString(string itemName, string value);
        void SetString(string itemName, int itemIndex, string value);
        void SetBoolean(string itemName, bool value);
    }

    public interface GH_IReader
    {
        bool ChunkExists(string name);
        GH_IReader FindChunk(string name);
        bool ItemExists(string itemName);
        bool ItemExists(string itemName, int itemIndex);
        bool TryGetInt32(string itemName, ref int value);
        string GetString(string itemName);
        string GetString(string itemName, int itemIndex);
        bool GetBoolean(string itemName);
    }

    /// <summary>A named chunk holding items and child chunks, kept in memory. Names are case-insensitive.</summary>
    public class GH_LooseChunk : GH_IWriter, GH_IReader
    {
        private readonly Dictionary<(string, int), object> _items = new Dictionary<(string, int), object>();
        private readonly List<GH_LooseChunk> _chunks = new List<GH_LooseChunk>();

        public GH_LooseChunk(string name) { Name = name; }

        public string Name { get; }

        private static (string, int) Key(string name, int index) => (name.ToLowerInvariant(), index);

        private object Get(string name, int index)
        {
            if (!_items.TryGetValue(Key(name, index), out var v))
                throw new KeyNotFoundException($"Item '{name}'({index}) does not exist in chunk '{Name}'.");
            return v;
        }

        private static bool Named(GH_LooseChunk c, string name) => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase);

        public GH_IWriter CreateChunk(string name)
        {
            _chunks.RemoveAll(c => Named(c, name));
            var chunk = new GH_LooseChunk(name);
            _chunks.Add(chunk);
            return chunk;
        }

        public void SetInt32(string itemName, int value) => _items[Key(itemName, 0)] = value;
        public void SetString(string itemName, string value) => _items[Key(itemName, 0)] = value;
        public void SetString(string itemName, int itemIndex, string value) => _items[Key(itemName, itemIndex)] = value;
        public void SetBoolean(string itemName, bool value) => _items[Key(itemName, 0)] = value;

        public bool ChunkExists(string name) => _chunks.Any(c => Named(c, name));
        public GH_IReader FindChunk(string name) => _chunks.FirstOrDefault(c => Named(c, name));
        public bool ItemExists(string itemName) => _items.ContainsKey(Key(itemName, 0));
        public bool ItemExists(string itemName, int itemIndex) => _items.ContainsKey(Key(itemName, itemIndex));

        public bool TryGetInt32(string itemName, ref int value)
        {
            if (!_items.TryGetValue(Key(itemName, 0), out var v) || !(v is int i)) return false;
            value = i;
            return true;
        }

        public string GetString(string itemName) => (string)Get(itemName, 0);
        public string GetString(string itemName, int itemIndex) => (string)Get(itemName, itemIndex);
        public bool GetBoolean(string itemName) => (bool)Get(itemName, 0);
    }
}
