/*
 * Form definition with no settings of its own: it is named "AppListMoveAction" when created new,
 * or it wraps a given property collection.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.view;

namespace alnevan.galnelio.hub.definition.form
{
    public class AppListMoveAction : Form<AppListMoveAction>
    {
        public AppListMoveAction() : base("AppListMoveAction")
        {
        }
        
        public AppListMoveAction(PropertyCollection properties) : base(properties) 
        {
        }
    }
}
