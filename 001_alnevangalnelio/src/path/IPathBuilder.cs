namespace alnevan.galnelio.path
{
    /// <summary>
    /// Builds a path from a start path and the nodes added to it.
    /// </summary>
    public interface IPathBuilder
    {
        void SetPath(string path);

        void AddNodes(params string[] nodes);

        string GetPath();
    }
}
