/*
 * Base for filters that return an untyped ArrayList of values taken from a database's records.
 */
using MetroTrack.Data;

namespace MetroTrack.DAL
{
    public abstract class clGenericFilter<TRecord> where TRecord : clDatabaseRecord, new()
    {
        public abstract System.Collections.ArrayList ApplyFilter(clDatabase<TRecord> pDatabase);
    }
}
