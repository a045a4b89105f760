/*
 * Form definition with no settings of its own. The parameterless constructor names it
 * "ContactsFromGroupAction", and the other constructor wraps an existing property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.view;


namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class ContactsFromGroupAction: Form<ContactsFromGroupAction>
    {
        public ContactsFromGroupAction() : base("ContactsFromGroupAction")
        {
        }
        
        public ContactsFromGroupAction(PropertyCollection properties) :
            base(properties)
        {
                          
        }      
    }       
}
