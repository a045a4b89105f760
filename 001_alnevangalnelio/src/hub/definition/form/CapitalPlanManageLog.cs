/*
 * Form definition with no settings of its own. The parameterless constructor names it
 * "CapitalPlanManageLog", and the other constructor wraps an existing property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.hub.query;

namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class CapitalPlanManageLog : Form<CapitalPlanManageLog>
    {
        public CapitalPlanManageLog() : base("CapitalPlanManageLog")
        {
        }
        
        public CapitalPlanManageLog(PropertyCollection properties) : base(properties)
        {
        }     
    }
}
