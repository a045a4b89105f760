namespace alnevan.galnelio.hub.query
{
    /// <summary>
    /// Interface for any query-like construct that compiles text (XML generally) 
    /// based inputs into a query string.
    /// </summary>
    public interface IQuery
    {
        /// <summary>
        /// Returns a string from query-like construct.
        /// </summary>
        /// <returns>The string.</returns>
        string Query();
    }
}
