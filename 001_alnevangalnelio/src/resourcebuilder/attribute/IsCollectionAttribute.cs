using System;
using System.Collections.Generic;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    /// <summary>
    /// Not sealed so derived types can override CollectionFilterTypes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class IsCollectionAttribute : Attribute
    {
        /// <summary>
        /// A shortcut that always sets IsCollection to true.
        /// </summary>
        public IsCollectionAttribute(params Type[] collectionTypes)
            : this(true, collectionTypes) { }

        /// <summary>
        /// Passing false marks the member as not being a collection.
        /// </summary>
        public IsCollectionAttribute(bool isCollection = true, params Type[] requires)
        {
            IsCollection = isCollection;
            CollectionTypes = requires;
        }

        public bool IsCollection { get; private set; }

        public IEnumerable<Type> CollectionTypes { get; private set; }

        //Hack: Added to only allow derived types to be specified by filtering the collectionTypes property. Nasty, but it works for now.
        public virtual Type[] CollectionFilterTypes { get; set; }
    }
}
