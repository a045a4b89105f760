using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition {

    /// <summary>
    /// Used to select and display a Document at a specific HubPath.
    /// </summary>
    [Bindable(BindableSupport.Yes)]
    public class DocumentSelector : Propertied
    {
        public DocumentSelector() : base("DocumentSelector")
        {
        }

        public DocumentSelector(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Creates an instance of this entity and inserts it at the hubpath specified, 
        /// making the document available in the detail pane.
        /// </summary>
        [Bindable(BindableSupport.Yes)]
        [EntityDefEditor(true, true)] 
        public string EntityDef()
        {
            return Properties.String("EntityDef");
        }

        public DocumentSelector EntityDef(string entityDef)
        {
            Properties.String("EntityDef", entityDef);

            return this;
        }

        /// <summary>
        /// Root of Hub from which the document will be selected.
        /// </summary>
        [Bindable(BindableSupport.Yes)]
        public string HubPath()
        {
            return Properties.String("HubPath");
        }

        public DocumentSelector HubPath(string hubPath)
        {
            Properties.String("HubPath", hubPath);

            return this;
        }
    }
}
