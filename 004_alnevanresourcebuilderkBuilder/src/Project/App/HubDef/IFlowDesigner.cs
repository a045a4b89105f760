using System.Windows;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef
{
    /// <summary>
    /// The diagram view of a hub definition: where new nodes go and how large they are drawn.
    /// </summary>
    public interface IFlowDesigner
    {
        Size GetNodeSize(ViewModel node);

        Point GetLastMousePosition();
    }
}
