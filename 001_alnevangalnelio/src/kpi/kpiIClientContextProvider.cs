namespace alnevan.galnelio.kpi
{
    /// <summary>
    /// Defines a contract for providing a Kpi client context.
    /// </summary>
    public interface kpiIClientContextProvider
    {
        /// <summary>
        /// The client context that this provider provides.
        /// </summary>
        kpiClientContext Context { get;  }
    }
}
