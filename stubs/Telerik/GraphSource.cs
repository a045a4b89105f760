// Stand-in for Telerik's diagram graph-source contracts (Telerik.Windows.Diagrams.Core): only the
// members kBuilder implements and calls.
using System.Collections;
using System.Collections.Generic;

namespace Telerik.Windows.Diagrams.Core
{
    public interface ILink
    {
        object Source { get; set; }

        object Target { get; set; }
    }

    public interface IGraphSource
    {
        IEnumerable<ILink> Links { get; }

        IEnumerable Items { get; }
    }

    public interface IObservableGraphSource : IGraphSource
    {
        void AddLink(ILink link);

        void AddNode(object node);

        bool RemoveLink(ILink link);

        bool RemoveNode(object node);

        object CreateNode(IShape shape);

        ILink CreateLink(object source, object target);
    }

    public interface IContainerItem
    {
        IEnumerable Items { get; }

        bool AddItem(object item);

        bool RemoveItem(object item);
    }

    public interface IDiagramItem
    {
        object Content { get; }
    }
}
