/*
 * Form definition with no settings of its own: it is named "CashflowManageLog" when created new,
 * or it wraps a given property collection.
 */
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class CashflowManageLog : Form<CashflowManageLog>
    {
        public CashflowManageLog() : base("CashflowManageLog")
        {
        }

        public CashflowManageLog(PropertyCollection properties) : base(properties)
        {
        }
    }     
}
