using System;

namespace alnevan.galnelio.kpi.domain.extract
{
    /// <summary>
    ///  Specify flags to use for extract execution.
    /// </summary>
    [Serializable]
    public enum DataStoreMode
    {
        /// <summary>
        /// No flag specified
        /// </summary>
        None = 0,

        /// <summary>
        /// Store the data in to an excel snapshot.
        /// </summary>
        Snapshot = 1 << 0,

        /// <summary>
        /// Store the data in to a data store.
        /// </summary>
        Continual = 1 << 1
    }
}
