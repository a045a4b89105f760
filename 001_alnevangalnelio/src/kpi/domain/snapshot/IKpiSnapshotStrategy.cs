using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
    /// <summary>
    /// Defines a provider for Snapshot services.
    /// </summary>
    /// <typeparam name="TOutputStreaming">Interface for the output method the caller will use to 
    /// reference their output method to stream a file out of the server. In the current implementation 
    /// this will always be an HttpResponse object or an 'IOutputStream' object. An interface is further 
    /// provided for these two classes that enables them to be passed to kHub in this way. kHub can then
    /// in turn pipe the stream to which ever output buffer is needed The core kernal will determine the right
    /// wrapper for the stream object to return.</typeparam>
    public interface IKpiSnapshotStrategy<out TOutputStreaming> where TOutputStreaming : class
    {
        /// <summary>
        /// Get a list of entities within a Project that are of a specific definition name. Will 
        /// always return entities from other projects/folders which are currently shared into the 
        /// current project, also return any unshared items (entities and references) if opted into
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="partitionId"></param>
        /// <param name="entityDef"></param>
        /// <param name="domainShareId"></param>
        /// <returns></returns>
        Task<Int64[]> GetEntityIds(Int64 projectId, Int64 partitionId, String entityDef, String domainShareId = null);

        /// <summary>
        /// A manifest is simply a friendly way to get information about the opertion whilst you call it. This is
        /// handy for user interfaces. Such information as the total entities in a snapshot applicable to the entity filter, the 
        /// total of unqiue formats, number of attributes, number of reference attributes, entities included and so on. 
        /// To keep the data small and loading fast you need to supply a list of entities you want information for. 
        /// </summary>
        /// <param name="partitionId"></param>
        /// <param name="entityDef"></param>
        /// <param name="entityIds"></param>
        /// <returns></returns>
        Task<Document[]> GetManifestDocuments(Int64 projectId, Int64 partitionId, String entityDef, IEnumerable<Int64> entityIds, String domainShareId = null);

        /// <summary>
        /// Copy in a viwable PDF file
        /// </summary>
        /// <param name="partitionId"></param>
        /// <param name="entityId"></param>
        /// <param name="name"></param>
        /// <param name="outputStreamWriter"></param>
        /// <returns></returns>
        Task GetPortableViewData(Int64 partitionId, Int64 entityId, String name, Func<TOutputStreaming, Task> outputStreamWriter, String domainShareId = null);

        /// <summary>
        /// Get the references for an entity, in a JSON file.
        /// </summary>
        /// <param name="partitionId"></param>
        /// <param name="entityId"></param>
        /// <returns></returns>
        Task GetReferenceData(Int64 partitionId, Int64 entityId, Func<TOutputStreaming, Task> outputStreamWriter, String domainShareId = null);

        /// <summary>
        /// Get the entity from the snapshot in the same structure as you would via 
        /// api/35/project/*/*/*/entity
        /// </summary>
        /// <param name="partitionId"></param>
        /// <param name="entityId"></param>
        /// <returns></returns>
        Task GetEntityData(Int64 partitionId, Int64 entityId,Func<TOutputStreaming, Task> outputStreamWriter, String domainShareId = null);
    }
}
