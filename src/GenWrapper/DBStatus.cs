/*
 * Declares four status values: None, DB, ToAdd and ToRemove.
 */
namespace GenWrapper
{
    public enum DBStatus
    {
        None, DB, ToAdd, ToRemove
    }
}
