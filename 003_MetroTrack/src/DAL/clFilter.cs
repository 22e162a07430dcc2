/*
 * Base for filters that take a typed database and return a list of its records.
 */
using MetroTrack.Data;

namespace MetroTrack.DAL
{
    public abstract class clFilter<TRecord> where TRecord : clDatabaseRecord, new()
    {
        public abstract System.Collections.Generic.List<TRecord> ApplyFilter(clDatabase<TRecord> pDatabase);
    }
}
