using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.ComponentModel;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// Represents the option of creating key of entities dictionary from entity
    /// </summary>
    /// <Example>
    /// Given an existing variable set:
    ///  ```JSON
    /// {
    ///     Projects: [
    ///         {
    ///            Name: "NN0001",
    ///            Id:"5551"
    ///         }
    ///      ]
    /// }
    /// ```
    /// and given a hub definition:
    /// ```XML
    /// <EntitiesVariable
    ///       EntityDef="City"
    ///       WhereCondition="Name='NN0001'"
    ///       entitiesIndex:Key='Id'
    ///       Entities='Variables/Projects'/>
    /// ```
    /// then the variable:
    /// ```JSON
    /// {
    ///     City: {
    ///          "5551":  {
    ///            "Name": "NN0001"
    ///          }
    ///     }
    /// }
    /// ```
    /// gets created.
    /// </Example>

    [Bindable(true)]
    public class EntitiesIndex : Propertied
    {
        /// <summary>
        /// Local key of entitiesIndex that sits either under entity.Name or under entity.EntityDef[Name].
        /// </summary>
        [PathEditor]
        [Bindable(true)]
        public string Name() => Properties.String("Name");

        /// <summary>
        /// Overrides local key of entitiesIndex
        /// </summary>
        /// <param name="name"> local key path.</param>
        /// <returns>this</returns>
        public EntitiesIndex Name(string name)
        {
            // Stored under the literal key "Name", which is separate from this object's own name
            // passed to the base constructor.
            Properties.String("Name", name);
            return this;
        }

        /// <summary>
        /// Local key of entitiesIndex that sits either under entity.Key or under entity.EntityDef[Key].
        /// </summary>
        [PathEditor]
        [Bindable(true)]
        public string Key() => Properties.String("Key");

        /// <summary>
        /// Overrides local key path of entitiesIndex.
        /// </summary>
        /// <param name="key"> local key path.</param>
        /// <returns>this</returns>
        public EntitiesIndex Key(string key)
        {
            // Key names the property whose value becomes the dictionary key, for example Id, which
            // gives the key "5551" in the example above.
            Properties.String("Key", key);
            return this;
        }

        /// <summary>
        /// Creates an instance of the EntitiesIndex.
        /// </summary>
        public EntitiesIndex()
            : base("EntitiesIndex")
        { }

        /// <summary>
        /// Creates an instance of the EntitiesIndex.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public EntitiesIndex(PropertyCollection properties)
            : base(properties)
        { }
    }
}
