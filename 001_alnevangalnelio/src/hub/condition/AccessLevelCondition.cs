/*
 * Condition stored under the name "AccessLevel" that holds no settings of its own, so each
 * constructor only hands a name or loaded properties to TypeCondition.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.condition
{
    [Bindable(true)]
    public class AccessLevelCondition : TypeCondition<AccessLevelCondition>
    {
        public AccessLevelCondition() : base("AccessLevel")
        {
        }
        public AccessLevelCondition(PropertyCollection properties) : base(properties)
        {
        }
    }
}
