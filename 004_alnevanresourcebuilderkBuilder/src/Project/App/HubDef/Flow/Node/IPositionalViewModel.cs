using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow.Node
{
    /// <summary>
    /// A diagram item placed by its own coordinates.
    /// </summary>
    public interface IPositionalViewModel : IViewModel
    {
        double X { get; set; }

        double Y { get; set; }
    }
}
