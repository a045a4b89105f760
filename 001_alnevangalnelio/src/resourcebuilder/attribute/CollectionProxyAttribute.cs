/*
 * Despite its name, it derives from EditorAttribute and may only be placed on methods. It stores
 * an add-method name and a remove-method name as given, and nothing here checks them.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class CollectionProxyAttribute : EditorAttribute
    {
        public CollectionProxyAttribute(string addMethod, string removeMethod)
        {
            AddMethod = addMethod;
            RemoveMethod = removeMethod;
        }

        public string AddMethod { get; private set; }

        public string RemoveMethod { get; private set; }
    }
}
