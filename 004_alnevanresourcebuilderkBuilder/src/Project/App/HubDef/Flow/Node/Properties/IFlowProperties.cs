using System.Collections.Generic;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow.Node.Properties
{
    /// <summary>
    /// A diagram item whose properties are listed in the flow's properties panel.
    /// </summary>
    public interface IFlowProperties
    {
        IEnumerable<ViewModel> Properties { get; }
    }
}
