using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive
{
    /// <summary>
    /// A directive node of a hub definition's flow.
    /// </summary>
    public interface IDirectiveViewModel : IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>
    {
        bool Disabled { get; set; }
    }
}
