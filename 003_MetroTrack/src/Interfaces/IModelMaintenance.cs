using System.Collections;
using MetroTrack.DAL;
using MetroTrack.Data;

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

        /// <summary>
        /// Adds an operator name (see IModel).
        /// </summary>
        bool AddOperator(string pOperatorName);

        /// <summary>
        /// Adds a customer (see IModel).
        /// </summary>
        bool AddCustomer(clCustomerRecord pCustomerRecord);

        /// <summary>
        /// Adds a well (see IModel).
        /// </summary>
        bool AddWell(clWellRecord pWellRecord);

        /// <summary>
        /// Gets the operator names (see IModel).
        /// </summary>
        ArrayList GetOperators();
    }
}
