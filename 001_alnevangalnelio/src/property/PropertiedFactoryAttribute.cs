/*
 * Names the factory type PropertiedJsonConverter creates to deserialize an abstract or interface
 * type marked with this attribute.
 */
using System;

namespace alnevan.galnelio.property
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class PropertiedFactoryAttribute : Attribute
    {
        public PropertiedFactoryAttribute(Type factoryType)
        {
            FactoryType = factoryType;
        }

        public Type FactoryType { get; private set; }
    }    
}
