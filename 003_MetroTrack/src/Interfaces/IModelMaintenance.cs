using MetroTrack.DAL;

namespace MetroTrack.Interfaces
{
    /// <summary>
    /// Additional operations that should be implemented by the model class.
    /// </summary>
    public interface IModelMaintenance
    {
        /// <summary>
        /// Gives maintenance code direct access to the data access layer behind the model.
        /// </summary>
        clDataAccessLayer GetAccessLayerObject();
    }
}
