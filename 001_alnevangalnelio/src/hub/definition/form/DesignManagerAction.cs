/*
 * Form definition with no settings of its own: it is named "DesignManagerAction" when created new,
 * or it wraps a given property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.form
{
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
