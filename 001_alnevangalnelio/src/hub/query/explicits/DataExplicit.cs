/*
 * Describes an explicit value read from a data path, with an optional dynamic flag, a data type
 * and attached ExplicitBehaviors. Simple settings live directly in the property collection.
 * Behaviors are kept both as a typed field and as a nested collection, which onPropertiesSet turns
 * back into the field.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.query.explicits
{
    [Bindable(true)]
	public class DataExplicit
	: Explicit
    {
        #region Identity

        private static class Names
        {
            public const String Data = "Data";
            public const String Path = "Path";
            public const String DataType = "DataType";
            public const String IsDynamic = "IsDynamic";
        }

        #endregion Identity

        #region Constructor

        public DataExplicit() : base(Names.Data) { }

        public DataExplicit(String path) : base(Names.Data)
        {
            Path(path);
        }

        public DataExplicit(String path, ExplicitBehaviors explicitBehaviors) : base(Names.Data)
        {
            Path(path);
            ExplicitBehaviors(explicitBehaviors);
        }

        public DataExplicit(PropertyCollection properties) : base(properties) { }

        #endregion Constructor

        #region Properties

        [Bindable(true)]
        [DisplayLabel()]
        [PathEditor()]
        public String Path()
        {
            return Properties.String(Names.Path);
        }

        public DataExplicit Path(String path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public bool IsDynamic()
        {
            // Reads false when no IsDynamic value is stored.
            return Properties.BoolOrDefault(Names.IsDynamic, false).Value;
        }

        public DataExplicit IsDynamic(bool isDynamic)
        {
            Properties.Bool(Names.IsDynamic, isDynamic, false);
            return this;
        }

        public EntityAttributeDataType DataType()
        {
            // Reads EntityAttributeDataType.Default when no data type is stored.
            return Properties.EnumOrDefault(Names.DataType, EntityAttributeDataType.Default);
        }

        public DataExplicit DataType(EntityAttributeDataType dataType)
        {
            Properties.Enum(Names.DataType, dataType, EntityAttributeDataType.Unassigned);
            return this;
        }

        [Bindable(true)]
        private ExplicitBehaviors _behaviors;

        public ExplicitBehaviors ExplicitBehaviors()
        {
            return _behaviors;
        }

        /// <summary>
        /// A null argument is ignored, leaving any earlier behaviors in place. Otherwise the
        /// behaviors' own collection is added to this one; when built with the parameterless
        /// constructor, it carries the Explicit name that onPropertiesSet looks up.
        /// </summary>
        public DataExplicit ExplicitBehaviors(ExplicitBehaviors behaviors)
        {
            if (behaviors != null)
            {
                _behaviors = behaviors;
                Properties.Add(behaviors.Properties);
            }

            return this;
        }

        #endregion Properties

        #region Overrides

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // The type is namespace-qualified because inside this class the name ExplicitBehaviors
            // refers to the method. When no nested entry exists, the field keeps its current
            // value.
            var behaviorsProperties = Properties.Properties(explicits.ExplicitBehaviors.Names.Explicit);
            if (behaviorsProperties != null)
            {
                _behaviors = new ExplicitBehaviors(behaviorsProperties);
            }
        }

        #endregion Overrides
    }
}
