namespace MetroTrack.DAL
{
    /// <summary>
    /// File names and IDs shared by the database classes; existing files depend on these exact
    /// values.
    /// </summary>
    internal static class clDALDefines
    {
        /// <summary>
        /// The name of the tool database
        /// </summary>
        internal const string TOOL_DATABASE_FILENAME = "Tools.mtt";
        
        /// <summary>
        /// The name of the customer database
        /// </summary>
        internal const string CUSTOMER_DATABASE_FILENAME = "Customers.mtt";

        /// <summary>
        /// The name of the job database
        /// </summary>
        internal const string JOB_DATABASE_FILENAME = "Jobs.mtt";

        /// <summary>
        /// The name of the well database
        /// </summary>
        internal const string WELL_DATABASE_FILENAME = "Wells.mtt";

        /// <summary>
        /// The name of the operator database
        /// </summary>
        internal const string OPERATOR_DATABASE_FILENAME = "Operators.mtt";

        /// <summary>
        /// The id of the tool database.
        /// </summary>
        internal const int TOOL_DATABASE_ID = 1147294831;

        /// <summary>
        /// The id of the job database.
        /// </summary>
        internal const int JOB_DATABASE_ID = 1147292271;

        /// <summary>
        /// The id of the well database.
        /// </summary>
        internal const int WELL_DATABASE_ID = 1147295589;

        /// <summary>
        /// The id of the customer database.
        /// </summary>
        internal const int CUSTOMER_DATABASE_ID = 1147290485;

        /// <summary>
        /// The id of the operator database.
        /// </summary>
        internal const int OPERATOR_DATABASE_ID = 1147293552;

        /// <summary>
        /// The temporary IDR included into the name of the file when generated (that's not in the file)
        /// </summary>
        internal const string TEMPORARY_IDR="_Temp";
    }
}
