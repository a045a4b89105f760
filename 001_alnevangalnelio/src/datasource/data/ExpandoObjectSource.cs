using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;

namespace alnevan.galnelio.datasource.data
{
    /// <summary>
    /// Rows are dynamic objects, usually ExpandoObjects. Binding asks this list for its fields
    /// through ITypedList, and the answer is worked out from the first row and the chain of
    /// accessors. An empty list exposes no fields.
    /// </summary>
    public class ExpandoObjectSource : List<dynamic>, ITypedList
    {
        /// <summary>
        /// The name of the list
        /// Recurrent values from deeper levels are set to a constant value. This is for DatasourceManager to be able to 
        /// proccess the entities differently from different levels
        /// </summary>
        private const string _listName = "ExpandoList";
        /// <summary>
        /// Copied into every placeholder row and object created below, so that the description
        /// provider looks up schemas in the same scope.
        /// </summary>
        public string ScopeId { get; set; }
        public string Name { get; set; }

        public ExpandoObjectSource(string name, string objectScopeId )
        {
            Name = name;
            ScopeId = objectScopeId;
        } 

        /// <summary>
        /// Leaves Name null. Nested collections created during property discovery use this form.
        /// </summary>
        public ExpandoObjectSource( string objectScopeId) : this (null, objectScopeId )
        {
        }

        /// <summary>
		/// The PropertyDescriptorCollection is accessed recursively all the way down the hierarchy to provide the properties
		/// Despite it being the first to be executed, we do need to go all the way down to the lowest level.
		/// This is because it is only at the lowest level (if there exist child EntityDefinition), that we are able to determine
        /// the subdescriptor at that level for the gidven attribute
        /// The method that is recursively called, addProperty() for adding Collection Properties and ExpandoObject is a recursive method and will always go down the hierarchy until the lowest level.
		/// In the event that there exist collection property i.e. The parent object exists in a list, addProperty actually crawls the rows of the Collection to locate the dynamic object
        /// containing the value of the attribute
		/// </summary>
		/// <param name="listAccessors"></param>
		/// <returns></returns>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            /*
             * For this level, we get the IDIctionary (masquerading as an ExpandoObject). We do this since ExpandoObjects contain the set of keys for each attribute
             * For the IDictionary, this can be used to inspect its entire keyset and to protect the parent from an empty list. The parent IDictionary is then used to create the child object(s)
             */
            if (Enumerable.Any(this))
            {
                // Only the first row is inspected. Later rows are taken to share its keys, and a
                // row that is not a dictionary gives null here.
                var parentDictionary = Enumerable.First(this) as IDictionary<string, object>;

                if (listAccessors != null && listAccessors.Length > 0)
                {
                    // Accessors are consumed one level at a time. The first one picks the branch,
                    // and the rest are passed down to the child.
                    var accessor = Enumerable.First(listAccessors) as ExpandoObjectPropertyDescriptor;
                    if (accessor != null)
                    {
                        if (accessor.PropertyType == typeof(ExpandoObject))
                        {
                            // For a one-to-one child, the walk continues inside the first row's
                            // nested object.
                            return getChildExpandoObjectProperties(parentDictionary, accessor, Enumerable.Skip(listAccessors, 1).ToArray());

                        }
                        else if (accessor.PropertyType == typeof(ExpandoObjectSource))
                        {
                            // For a one-to-many child, the walk continues inside the nested list,
                            // which may need a placeholder list first.
                            return getChildExpandoSourceProperties(parentDictionary, accessor, Enumerable.Skip(listAccessors, 1).ToArray());
                        }
                        else
                        {
                            // A scalar accessor has no children, so the accessor itself is the
                            // whole answer.
                            return new PropertyDescriptorCollection(new PropertyDescriptor[] { accessor });
                        }
                    }
                    else if (listAccessors.Length == 1)
                    {
                        /*
                         * This case will never occur in normal circumstance
                         * Since Expando objects are used by default (prior to 9.0.5.1) all accessors are ExpandoObjectPropertyDescriptor
                         */
                        return new PropertyDescriptorCollection(listAccessors);
                    }
                }
                else if (listAccessors == null || listAccessors.Length == 0)
                {
                    /**
                     * The parent is a list. In this case we detect the keyset of the rowobject i.e. First() and then use it to initialize the root-level descriptors.
                     * Note the child levels do get to benefit from this as they are processed via TypeDescriptor.GetProperties()
                     **/
                    if (Count > 0)
                    {
                        // At root level the first row's type descriptor supplies the fields. For
                        // an ExpandoObject carrying entityDef, that descriptor comes from the
                        // schema.
                        return TypeDescriptor.GetProperties(Enumerable.First(this));
                    }
                }
            }
            // Reached for an empty list, or for an accessor chain that no branch above handles.
            return new PropertyDescriptorCollection(new PropertyDescriptor[] { });
        }

        /// <summary>
        /// The parent dictionary contains a single entry for a parent that is an ExpandoObject. We not only need to hand over the 
        /// set of children accessors but need to 
        /// </summary>
        /// <param name="parentDictionary"></param>
        /// <param name="accessor"></param>
        /// <param name="childAccessors"></param>
        /// <returns></returns>
        private PropertyDescriptorCollection getChildExpandoObjectProperties(IDictionary<string, object> parentDictionary, ExpandoObjectPropertyDescriptor accessor, PropertyDescriptor[] childAccessors)
        {
            /*
             * If the ExpandoObject does not yet exist in the current dictionary, we need to create it. Note the child attributes may not exist hence we set the entityDef
             * This ExpandoObject will never have attributes
             */
            object property;
            // A missing key is normal when the first row lacks the child. A placeholder is then
            // built so its schema can still describe the fields, but it is never stored back into
            // the parent.
            if (!parentDictionary.TryGetValue(accessor.Name, out property) || property == null)
            {
                property = new ExpandoObject();
                ((dynamic)property).ScopeId = ScopeId;
                ((dynamic)property).entityDef = accessor.LinkedEntityDefName;
            }

            // Each recursion removes one accessor. When none remain, the current object is the
            // level being bound.
            if (childAccessors.Length > 0)
            {
                /*
                 * Here we determine the child hierarchy of the ExpandObject and return the correct set of properties.
                 * This is done in analogous fashion to the way we obtain properties from the parent, IDictionary
                 * We need to take note however that it is perfectly possible to crawl the tail end of a descriptor stack and that no matching key is available in the dictionary
                 */
                var childAccessor = childAccessors[0] as ExpandoObjectPropertyDescriptor;
                // childAccessor is null if the accessor is not an ExpandoObjectPropertyDescriptor,
                // and reading PropertyType would then throw.
                if (childAccessor.PropertyType == typeof(ExpandoObjectSource))
                {
                    var currentParentDictionary = property as IDictionary<string, object>;
                    return getChildExpandoSourceProperties(currentParentDictionary, childAccessor, Enumerable.Skip(childAccessors, 1).ToArray());
                }
                else if (childAccessor.PropertyType == typeof(ExpandoObject))
                {
                    var currentParentDictionary = property as IDictionary<string, object>;
                    return getChildExpandoObjectProperties(currentParentDictionary, childAccessor, Enumerable.Skip(childAccessors, 1).ToArray());
                }
                else
                {
                    return new PropertyDescriptorCollection(new PropertyDescriptor[] { childAccessor });
                }
            }
            else
            {
                // Fields come from the entityDef and ScopeId on the object, through the custom
                // provider. A placeholder object therefore gets its schema fields even though it
                // holds no values.
                return TypeDescriptor.GetProperties(property);
            }
        }

        /// <summary>
        /// There are two cases for processing Collections. The first is where we are dealing with a list and the second is where we are still discovering
        /// hidden child objects.
        /// 
        /// In the initial phase we simply leave the list empty
        /// In the second phase, when we have to crawl a collection, we must provide a concrete Collection Type for each DynamicObject in that collection.
        /// </summary>
        /// <param name="parentDictionary"></param>
        /// <param name="accessor"></param>
        /// <param name="childAccessors"></param>
        /// <returns></returns>
        private PropertyDescriptorCollection getChildExpandoSourceProperties(IDictionary<string, object> parentDictionary, ExpandoObjectPropertyDescriptor accessor, PropertyDescriptor[] childAccessors)
        {
            // Taken from the key when it holds an ExpandoObjectSource, otherwise a placeholder
            // list is built below.
            ExpandoObjectSource currentChildCollection = null;
            // A missing child list is replaced by a one-row placeholder that only carries the
            // scope and entity definition. That row is enough for schema lookup, and nothing is
            // written back to the parent.
            if (!parentDictionary.ContainsKey(accessor.Name) || !(parentDictionary[accessor.Name] is ExpandoObjectSource))
            {
                /*
                 * Create the child collection instance.
                 * Create the inner dynamic object that wil lhold the unbound properties of the child object - This is important because TypeDescriptor.GetProperties
                 * cannot be called on ExpandoObject.
                 */
                currentChildCollection = new ExpandoObjectSource(ScopeId);
                var collectionRow = new ExpandoObject();
                ((dynamic)collectionRow).ScopeId = ScopeId;
                ((dynamic)collectionRow).entityDef = accessor.LinkedEntityDefName;

                // add it to the current collection
                currentChildCollection.Add(collectionRow);
            }
            else
            {
                currentChildCollection = parentDictionary[accessor.Name] as ExpandoObjectSource;
            }

            // Recurses with the remaining accessors. With none left, the placeholder row's schema
            // fields are returned.
            return currentChildCollection?.GetItemProperties(childAccessors);
        }

        /// <summary>
        /// Returns the name of this expando list. We hide the name of each sub-object at every level so that the the sub 
        /// list will always be named ExpandoList. This makes it easier to handle these objects in DataSourceManager.
        /// </summary>
        /// <param name="listAccessors"></param>
        /// <returns></returns>
        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            // The same name is returned at every depth, whatever accessors are passed.
            return _listName;
        }

    }
}
