using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.form
{
    /// <summary>
    /// Form action with no settings of its own. The name passed to the base class is
    /// "EarnedValueManageLog".
    /// </summary>
    [Bindable(true)]
    public class EarnedValueManageLog : Form<EarnedValueManageLog>
    {
        public EarnedValueManageLog() : base("EarnedValueManageLog")
        {
        }

        public EarnedValueManageLog(PropertyCollection properties) : base(properties)
        {
        }
    }     
}
