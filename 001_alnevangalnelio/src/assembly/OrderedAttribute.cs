using System;

namespace alnevan.galnelio.assembly
{
    /// <summary>
    /// Names, at assembly level, a member of a type that holds an ordered list of items of the
    /// given type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class OrderedAttribute : Attribute
    {
        public OrderedAttribute(Type ownerType, string propertyName, Type itemType)
        {
            OwnerType = ownerType;
            PropertyName = propertyName;
            ItemType = itemType;
        }

        public Type OwnerType { get; private set; }

        public string PropertyName { get; private set; }

        public Type ItemType { get; private set; }
    }
}
