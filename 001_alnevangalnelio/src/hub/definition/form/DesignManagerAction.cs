using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.user;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.hub.widget;
using alnevan.galnelio.resourcebuilder.token;
using alnevan.galnelio.resource;
using alnevan.galnelio.hub.extension;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.hub.attribute;

namespace alnevan.galnelio.hub.definition.form
{
    /// <summary>
    /// Form action stored as "DesignManagerAction" with no settings of its own.
    /// </summary>
    [Bindable(true)]
    public class DesignManagerAction : Form<DesignManagerAction>
    {
        public DesignManagerAction(): base("DesignManagerAction")
        {   
        }

        public DesignManagerAction(PropertyCollection properties): base(properties)
        {
        }
    }  
}
