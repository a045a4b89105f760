/*
 * Carries an entity, one of its attributes, and the attribute's old and new values to handlers of
 * a value-change event; the constructor sets those four, and outside code can only read them.
 */
using System;

namespace alnevan.galnelio.entity
{
    public class EntityAttributeValueChangedArgs : EventArgs
    {
        public EntityAttributeValueChangedArgs(Entity entity, EntityAttribute attribute, object oldValue, object newValue)
        {
            this.Entity = entity;
            this.Attribute = attribute;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public Entity Entity { get; private set; }
        public EntityAttribute Attribute { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
        public ValueChangeType ChangeType { get; private set; }
    }
}
