using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// Represents the option of creating key of other entities dictionary from entity.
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
    /// <EntitiesIndexVariable
    ///       EntityDef="City"
    ///       Key='Name'
    ///       Entities='Variables/Projects'/>
    /// ```
    /// then the value:
    /// ```JSON
    /// {
    ///     IndexEntities_<index-variable-name>: {
    ///          "City": {
    ///              "NN0001":  {
    ///                 "Id": "5551"
    ///              }
    ///          }
    ///     }
    /// }
    /// ```
    /// is added to context.
    /// Index variable can be used within context of the embedded statements.
    /// </Example>
    public class EntitiesIndexVariable : Variable<EntitiesIndexVariable>
    {
        /// <summary>
        /// "EntitiesIndex" is also the default variable name that the parameterless constructor
        /// passes.
        /// </summary>
        public static class Names
        {
            public const string EntitiesIndex = "EntitiesIndex";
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
        public EntitiesIndexVariable Key(string key)
        {
            // In the example above, Key='Name' indexes City entries by "NN0001".
            Properties.String("Key", key);
            return this;
        }

        /// <summary>
        /// The optional path to the VariableSet that contains source entity.
        /// </summary>
        [ExpressionEditor]
        [Bindable(true)]
        public string Entities() => Properties.String("Entities");

        /// <summary>
        /// Overrides the optional default path to the VariableSet that contains source entity for index creation.
        /// </summary>
        /// <param name="entities">The new source path.</param>
        /// <returns>this</returns>
        public EntitiesIndexVariable Entities(string entities)
        {
            // Optional source path, for example 'Variables/Projects'.
            Properties.String("Entities", entities);
            return this;
        }

        /// <summary>
        /// Creates an instance of the Variable.
        /// </summary>
        public EntitiesIndexVariable()
            : base("EntitiesIndex")
        { }

        /// <summary>
        /// Creates an instance of the Variable.
        /// </summary>
        /// <param name="name">The name</param>
        public EntitiesIndexVariable(string name)
            : base(name)
        { }

        /// <summary>
        /// Creates an instance of the Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public EntitiesIndexVariable(PropertyCollection properties)
            : base(properties)
        { }

    }
}
