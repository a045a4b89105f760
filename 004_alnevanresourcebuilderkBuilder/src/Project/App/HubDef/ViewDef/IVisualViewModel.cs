using alnevan.galnelio.hub.definition.visual;
using alnevan.resourcebuilder.kBuilder.Core;
using Gemini.Modules.Inspector;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef
{
    /// <summary>
    /// A visual of a view definition: its resource, its child visuals, the properties it hands on
    /// to them, and its selection in the designer.
    /// </summary>
    public interface IVisualViewModel : IViewModel
    {
        Visual Resource { get; }

        ICollectionViewModel<IResourceViewModel<Visual>> Visuals { get; }

        bool VisualIsSelected { get; set; }

        bool TreeIsSelected { get; set; }

        void AddInheritedProperties(InspectableObjectBuilder builder, IVisualViewModel visual);

        void Selected(bool open);
    }
}
