using alnevan.galnelio.datasource.data;
using System.Collections.Generic;
using System.Resources;

namespace alnevan.galnelio.reporting
{
    /// <summary>
    /// Builds IReport instances from layout XML plus data. The two CreateAppReport overloads differ
    /// only in taking one data holder or several.
    /// </summary>
    public interface IReportGenerator
    {
        /// <summary>
        /// Creates the application report.
        /// </summary>
        /// <param name="reportLayoutXml">The report layout XML.</param>
        /// <param name="dataHolder">The data holder.</param>
        /// <param name="variableProvider">The variable provider.</param>
        /// <param name="objectScopeId">The ObjectScopeId.</param>
        /// <param name="images">Images included in the datasource.</param>
        /// <param name="entityImageIds">EntityId's to pull images from included in the datasource.</param>
        /// <returns>An instance of IReport.</returns>
        IReport CreateAppReport(
            string reportLayoutXml,
            IDataSourceDataHolder dataHolder,
            IVariableProvider variableProvider,
            string objectScopeId = null,
            IEnumerable<DataSourceImageData> images = null,
            IEnumerable<DataSourceEntityImage> entityImageIds = null);

        /// <summary>
        /// Creates the application report.
        /// </summary>
        /// <param name="reportLayoutXml">The report layout XML.</param>
        /// <param name="dataHolders">The data holders.</param>
        /// <param name="variableProvider">The variable provider.</param>
        /// <param name="objectScopeId">The ObjectScopeId.</param>
        /// <param name="images">Images included in the datasource.</param>
        /// <param name="entityImageIds">EntityId's to pull images from included in the datasource.</param>
        /// <returns>An instance of IReport.</returns>
        IReport CreateAppReport(
            string reportLayoutXml,
            IEnumerable<IDataSourceDataHolder> dataHolders,
            IVariableProvider variableProvider,
            string objectScopeId = null,
            IEnumerable<DataSourceImageData> images = null,
            IEnumerable<DataSourceEntityImage> entityImageIds = null);

        /// <summary>
        /// Builds a report for a log entry from the hub namespace, rather than from report layout
        /// XML.
        /// </summary>
        IReport CreateLogReport(hub.LogInfo logInfo, IDataSourceDataHolder dataHolder, IVariableProvider variableProvider);
    }
}
