/*
 * Abstract base for set operations between two inputs. Each input is given either as an entity
 * expression (FirstEntities, SecondEntities) or as a list expression (FirstList, SecondList), and
 * a nested SetOptions object goes with them. The options are kept both as the cached _options
 * wrapper and as a nested property collection under "Options". The setter writes both, and
 * onPropertiesSet rebuilds the wrapper when a stored collection exists. SetOptions itself holds a
 * single Match setting.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// Because T is SetVariable, inherited fluent setters return SetVariable even when they are
    /// called on a subclass.
    /// </summary>
    public abstract class SetVariable : Variable<SetVariable>
    {
        public static class SetVariableNames
        {
            public const string Set = "Set";
        }

        /// <summary>
        /// C# runs this initializer before the base constructor, so Options() is non-null by
        /// default. If onPropertiesSet runs during base construction, the wrapper it builds from a
        /// stored "Options" collection is not overwritten afterwards. Calling Options(null) makes
        /// Options() return null.
        /// </summary>
        private SetOptions _options = new SetOptions();

        public SetVariable() : base(SetVariableNames.Set)
        {

        }

        public SetVariable(string name) : base(name)
        {

        }

        public SetVariable(PropertyCollection properties) : base(properties)
        {

        }

        [System.ComponentModel.Bindable(true)]
        [ExpressionEditor]
        public string FirstEntities() => Properties.String("FirstEntities");

        public SetVariable FirstEntities(string entities)
        {
            Properties.String("FirstEntities", entities);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        [ExpressionEditor]
        public string SecondEntities() => Properties.String("SecondEntities");

        public SetVariable SecondEntities(string entities)
        {
            Properties.String("SecondEntities", entities);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        [ExpressionEditor]
        public string FirstList() => Properties.String("FirstList");

        public SetVariable FirstList(string list)
        {
            Properties.String("FirstList", list);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        [ExpressionEditor]
        public string SecondList() => Properties.String("SecondList");

        public SetVariable SecondList(string list)
        {
            Properties.String("SecondList", list);
            return this;
        }

        public SetOptions Options() => _options;

        public SetVariable Options(SetOptions options)
        {
            _options = options;
            Properties.Properties("Options", options != null ? options.Properties : null);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection props = Properties.Properties("Options");
            if (props != null)
            {
                _options = new SetOptions(props);
            }
        }
    }

    public class SetOptions : Propertied
    {
        public SetOptions() : base("Options")
        {

        }

        public SetOptions(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// Falls back to EntityDataIdentityEqualityOptions.Default when "Match" is absent.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public EntityDataIdentityEqualityOptions Match() => Properties.EnumOrDefault<EntityDataIdentityEqualityOptions>("Match", EntityDataIdentityEqualityOptions.Default);

        public SetOptions Match(EntityDataIdentityEqualityOptions options)
        {
            Properties.Enum("Match", options);
            return this;
        }
    }
}
