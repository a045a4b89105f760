/*
 * Base for every condition: a named collection of child conditions whose loaded children are built
 * by ConditionFactory.CreateCondition. Subclasses keep their settings in Properties.
 * InitialDefinition records the condition's Definition text as it stood when first asked for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using Newtonsoft.Json;

namespace alnevan.galnelio.hub.condition
{
    [Abstract][IsCollection(false)][TrimBaseName][Bindable(true)]
    public class Condition : PropertiedCollection<Condition>
    {
        /// <summary>
        /// The Definition is read on the first access to InitialDefinition and kept after that, so
        /// later edits don't change it. It is not taken at construction.
        /// </summary>
        private readonly Lazy<string> _definition;

        public Condition(string name) : base(name, ConditionFactory.CreateCondition) 
        {
            _definition = new Lazy<string>(() => Definition);
        }

        /// <summary>
        /// A null sequence gives an empty condition, and null entries are skipped, so the children
        /// hold only real conditions.
        /// </summary>
        public Condition(string name, IEnumerable<Condition> conditions) : this(name)
        {
            if (conditions == null)
                return;
            
            foreach (var condition in conditions)
                if (condition != null)
                    Add(condition);
        }
        public Condition(PropertyCollection properties) : base(properties, ConditionFactory.CreateCondition)
        {
            _definition = new Lazy<string>(() => Definition);
        }

        /// <summary>
        /// Returns the parent, not this, so a chain goes on at the parent. A null parent throws
        /// NullReferenceException.
        /// </summary>
        public Condition MakeChildOf(Condition parent)
        {
            parent.Add(this);
            return parent;
        }
        
        /// <summary>
        /// JsonIgnore keeps this derived value out of Newtonsoft JSON output.
        /// </summary>
        [JsonIgnore]
        public string InitialDefinition => _definition.Value;
    }
}
